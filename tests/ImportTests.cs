/*
 * Builds Excel workbooks with EPPlus and imports them for client 5 through SaveImportTranslation.
 * Each test then checks three results: the status and description the import writes into columns 6
 * and 7 of the same file, the values stored per key, and the PI_ImportTranslation record of the
 * run. The tests cover update types 1 to 4 on new, existing and manually changed keys, and rows
 * that fail for blank fields or for their language code.
 */
using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class ImportTests : DatabaseTest
    {
        private const int Client = 5;
        private readonly Business.Translation translations = new Business.Translation();
        private long importId;

        /// <summary>Writes the rows under the header into a new workbook in a temporary folder, and imports it for client 5.</summary>
        private bool Import(int updateType, params string[][] rows)
        {
            // A new folder per import keeps each run's workbook apart, and the trailing separator
            // is needed because the folder is joined to file names by plain concatenation.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(folder + "import.xlsx")))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Translations");
                string[] header = { "LanguageCode", "Key", "Value", "IsIpad", "UI_Type" };
                foreach (string[] row in new[] { header }.Concat(rows))
                {
                    int line = sheet.Dimension == null ? 1 : sheet.Dimension.End.Row + 1;
                    for (int column = 0; column < row.Length; column++)
                    {
                        // Empty strings become empty cells: a blank Value or UI_Type fails the
                        // row, while a blank LanguageCode still imports under the language passed
                        // in.
                        sheet.Cells[line, column + 1].Value = row[column] == string.Empty ? null : row[column];
                    }
                }
                package.Save();
            }
            string message = null;
            // As Record shows, labels.xlsx is stored as FileName and 9 as CreatorUserId, while
            // import.xlsx is the file actually read; importId comes back by ref for Record.
            bool result = new Translation().SaveImportTranslation(Client, (int)DefaultVerticalId, "Labels", (int)DefaultLanguageId, updateType, folder, "labels.xlsx", ".xlsx", "import.xlsx", 9, ref message, ref importId);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(folder + "import.xlsx")))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                Statuses = Enumerable.Range(1, sheet.Dimension.End.Row).Select(line => sheet.Cells[line, 6].Text + "|" + sheet.Cells[line, 7].Text).ToArray();
            }
            return result;
        }

        /// <summary>UploadStatus|UploadDescription of each line of the imported file, the header first.</summary>
        private string[] Statuses { get; set; }

        private string Value(string key, long languageId = DefaultLanguageId)
        {
            Business.Translation row = new Translation().GetTranslationbyKey((int)languageId, Client, (int)DefaultVerticalId, key);
            // Null when client 5 has no row for the key in that language.
            return row == null ? null : row.Value;
        }

        private string Record()
        {
            // One query per column, joined with '|', for example labels.xlsx|True|2|0|UpdateAll|9
            // for two successes, no failures, type 1 and creator 9.
            return string.Join("|", new[] { "FileName", "FileStatus", "SuccessCount", "FailureCount", "ImportType", "CreatorUserId" }
                .Select(column => Scalar("SELECT " + column + " FROM PI_ImportTranslation WHERE ID = @p0", importId)));
        }

        [Fact]
        public void ImportAddsAndUpdatesRowsAndRecordsTheOutcome()
        {
            translations.AddData(1, DefaultVerticalId, DefaultLanguageId, Client, "lbl_Save", "Save", false, "BO");

            // Type 1 updates the existing lbl_Save and inserts lbl_New, whose blank language code
            // falls back to the default language.
            Assert.True(Import(1, new[] { "en-US", "lbl_Save", "Store", "TRUE", "iPad" }, new[] { "", "lbl_New", "New", "", "BO" }));

            Assert.Equal(new[] { "UploadStatus|UploadDescription", "Success|", "Success|" }, Statuses);
            Assert.Equal("Store", Value("lbl_Save"));
            Assert.Equal("New", Value("lbl_New"));
            Assert.Equal(true, new Translation().GetTranslationbyKey((int)DefaultLanguageId, Client, (int)DefaultVerticalId, "lbl_Save").IsIpad);
            Assert.True(importId > 0);
            Assert.Equal("labels.xlsx|True|2|0|UpdateAll|9", Record());
        }

        [Fact]
        public void UpdateTypesDecideWhichRowsChange()
        {
            translations.AddData(1, DefaultVerticalId, DefaultLanguageId, Client, "lbl_Hand", "Hand", false, "BO");
            translations.AddData(1, DefaultVerticalId, DefaultLanguageId, Client, "lbl_Old", "Old", false, "BO");
            // Marking lbl_Hand as a manual change is what makes update type 2 leave it alone
            // below.
            Scalar("UPDATE Translations SET IsManualChange = 1 WHERE [Key] = 'lbl_Hand'");

            // Type 2 updates lbl_Old and inserts lbl_New2, but skips lbl_Hand and still counts it
            // as a success with a note.
            Assert.True(Import(2, new[] { "", "lbl_Hand", "X", "", "BO" }, new[] { "", "lbl_Old", "Old2", "", "BO" }, new[] { "", "lbl_New2", "N2", "", "BO" }));
            Assert.Equal(new[] { "Hand", "Old2", "N2" }, new[] { Value("lbl_Hand"), Value("lbl_Old"), Value("lbl_New2") });
            Assert.Equal("Success|User modified record is not updated.", Statuses[1]);

            // Type 3 only inserts: lbl_Old keeps Old2 and lbl_New3 is added.
            Assert.True(Import(3, new[] { "", "lbl_Old", "Old3", "", "BO" }, new[] { "", "lbl_New3", "N3", "", "BO" }));
            Assert.Equal(new[] { "Old2", "N3" }, new[] { Value("lbl_Old"), Value("lbl_New3") });
            Assert.Equal(new[] { "Success|Translation exists can't be updated.", "Success|" }, Statuses.Skip(1));

            // Type 4 only updates: lbl_Old becomes Old4 and lbl_New4 is not inserted, so Value
            // gives null.
            Assert.True(Import(4, new[] { "", "lbl_Old", "Old4", "", "BO" }, new[] { "", "lbl_New4", "N4", "", "BO" }));
            Assert.Equal(new[] { "Old4", null }, new[] { Value("lbl_Old"), Value("lbl_New4") });
            Assert.Equal(new[] { "Success|", "Success|New translation is not Inserted." }, Statuses.Skip(1));
            // Record reads the last import only, because each Import call overwrites importId.
            Assert.Equal("labels.xlsx|True|2|0|ModifiedOnly|9", Record());
        }

        [Fact]
        public void FailedRowsAreCountedAndMissingLanguagesCreated()
        {
            // The rows fail on a blank Value, fail on a blank UI_Type, fail on language code xx-XX
            // and succeed for pt-PT; with failures present the import returns false.
            Assert.False(Import(1, new[] { "en-US", "lbl_A", "", "", "BO" }, new[] { "en-US", "lbl_B", "B", "", "" }, new[] { "xx-XX", "lbl_C", "C", "", "BO" }, new[] { "pt-PT", "lbl_D", "D", "", "BO" }));

            string missing = "Error|Mandatory Fields are missing!.The mandatory fields are Language Id, Key, Value.";
            Assert.Equal(new[] { missing, missing }, Statuses.Skip(1).Take(2));
            Assert.StartsWith("Error|", Statuses[3]);
            Assert.Equal("Success|", Statuses[4]);
            Assert.Null(Value("lbl_C"));
            // The import created pt-PT as a new language, and its ID is needed to read lbl_D back.
            long portuguese = new Business.BLLanguage().bindData("pt-PT").Single().ID;
            Assert.Equal("D", Value("lbl_D", portuguese));
            // FileStatus is False, with one success and three failures.
            Assert.Equal("labels.xlsx|False|1|3|UpdateAll|9", Record());
        }
    }
}
