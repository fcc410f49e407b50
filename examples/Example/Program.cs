using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using LORLARIA.TranslationLayer;

namespace Example
{
    /// <summary>
    /// Prints the text of a key for the default client (ClientID 0) in the default vertical and
    /// language: the first run stores the default text given, a later run reads it back.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Example.exe KEY DEFAULT-TEXT");
                return 1;
            }

            // The database file named in App.config gets the schema when it has no tables yet.
            string connectionString = ConfigurationManager.ConnectionStrings["CH.Data.My.MySettings.ConnectionString"].ConnectionString;
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = 'Languages'";
                if (Convert.ToInt64(command.ExecuteScalar()) == 0)
                {
                    command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
                    command.ExecuteNonQuery();
                }
            }

            string text = Translation.GetString(0, Translation.GetVerticalId(), Translation.GetLanguageId(), args[0], args[1]);
            Console.WriteLine(args[0] + " = " + text);
            return 0;
        }
    }
}
