using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORLARIA.TranslationLayer.Tests
{
    /// <summary>
    /// Gives each test a fresh database made from the schema, with the seeded default language,
    /// vertical (both ID 1, which Translation keeps in statics) and client 0, and an empty
    /// translation cache.
    /// </summary>
    public abstract class DatabaseTest
    {
        protected const long DefaultLanguageId = 1;
        protected const long DefaultVerticalId = 1;

        protected DatabaseTest()
        {
            using (SQLiteConnection connection = Open())
            {
                List<string> tables = new List<string>();
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%'";
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tables.Add(reader.GetString(0));
                    }
                }
                foreach (string table in tables)
                {
                    command.CommandText = "DROP TABLE [" + table + "]";
                    command.ExecuteNonQuery();
                }
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
                command.ExecuteNonQuery();
            }
            Translation.ClearTranslationCache();
        }

        // Read once: under the test runner on Mono, once Entity Framework has run, the
        // configuration shows only machine.config's connection strings.
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["CH.Data.My.MySettings.ConnectionString"].ConnectionString;

        private static SQLiteConnection Open()
        {
            SQLiteConnection connection = new SQLiteConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>Runs one query with its values as parameters and gives the first column of the first row.</summary>
        protected static object Scalar(string sql, params object[] values)
        {
            using (SQLiteConnection connection = Open())
            {
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int index = 0; index < values.Length; index++)
                {
                    command.Parameters.AddWithValue("@p" + index, values[index]);
                }
                return command.ExecuteScalar();
            }
        }
    }
}
