/*
 * Tests the runtime lookup Translation.GetString, which serves text by client, vertical, language
 * and key through a cache that ClearTranslationCache empties. A missing key is stored as a shared
 * row with the trimmed default text, and that text is returned. Keys match regardless of case, and
 * a client's own text wins over shared text for the same key. The two-argument GetString reads the
 * database every time and adds nothing for a missing key.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class LookupTests : DatabaseTest
    {
        [Fact]
        public void MissingKeyIsStoredWithItsDefaultAndReadBack()
        {
            // The key and the default arrive padded with spaces, and both the stored row and the
            // returned text are trimmed.
            Assert.Equal("New", Translation.GetString(0, DefaultVerticalId, DefaultLanguageId, " lbl_New ", "New "));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM Translations WHERE [Key] = 'lbl_New' AND Value = 'New' AND ClientID IS NULL"));

            Translation.ClearTranslationCache();
            // After the cache is cleared, the stored New wins over the new default Other, and no
            // second row is added.
            Assert.Equal("New", Translation.GetString(0, DefaultVerticalId, DefaultLanguageId, "lbl_New", "Other"));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM Translations"));
        }

        [Fact]
        public void ClientTextComesBeforeSharedText()
        {
            Business.Translation translations = new Business.Translation();
            translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Save", "Save");
            translations.AddData(DefaultVerticalId, DefaultLanguageId, 5, "lbl_Save", "Keep");
            translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Cancel", "Cancel");

            Assert.Equal("Keep", Translation.GetString(5, DefaultVerticalId, DefaultLanguageId, "lbl_Save", "x"));
            Assert.Equal("Cancel", Translation.GetString(0, DefaultVerticalId, DefaultLanguageId, "LBL_CANCEL", "x"));
            Assert.Equal("Save", Translation.GetString(0, DefaultVerticalId, DefaultLanguageId, "lbl_Save", "x"));
            // Both shared rows are now in the cached list beside the client's row.
            Assert.Equal("Keep", Translation.GetString(5, DefaultVerticalId, DefaultLanguageId, "lbl_Save", "x"));
            Assert.Equal("Cancel", Translation.GetString(5, DefaultVerticalId, DefaultLanguageId, "lbl_Cancel", "x"));
            Assert.Equal(3L, Scalar("SELECT count(*) FROM Translations"));

            // With the cache filled for another client, the client's text is read from the database.
            translations.AddData(DefaultVerticalId, DefaultLanguageId, 6, "lbl_Open", "Open");
            Translation.ClearTranslationCache();
            Assert.Equal("Open", Translation.GetString(6, DefaultVerticalId, DefaultLanguageId, "lbl_Open", "x"));
            // Shared text for client 0 and client 5's own text are still found after the cache was
            // refilled for client 6.
            Assert.Equal("Save", Translation.GetString(0, DefaultVerticalId, DefaultLanguageId, "lbl_Save", "x"));
            Assert.Equal("Keep", Translation.GetString(5, DefaultVerticalId, DefaultLanguageId, "lbl_Save", "x"));
        }

        [Fact]
        public void LookupsAtTheSameTimeShareTheCacheSafely()
        {
            ConcurrentBag<Exception> errors = new ConcurrentBag<Exception>();
            // 400 lookups run on 8 threads over 40 keys, one in three as client 0 and the rest as
            // client 5. The first calls for a key insert it, so lookups race with inserts.
            // Failures are collected in the bag because Parallel.For would otherwise rethrow them
            // wrapped in an AggregateException.
            Parallel.For(0, 400, new ParallelOptions { MaxDegreeOfParallelism = 8 }, index =>
            {
                try
                {
                    // The expected text always equals the default passed, whether it comes from
                    // the cache, from the database or from a fresh insert.
                    Assert.Equal("Text" + index % 40, Translation.GetString(index % 3 == 0 ? 0 : 5, DefaultVerticalId, DefaultLanguageId, "lbl_" + index % 40, "Text" + index % 40));
                }
                catch (Exception error)
                {
                    errors.Add(error);
                }
            });
            Assert.Empty(errors);
        }

        [Fact]
        public void ClearTranslationCacheMakesTheNextLookupReadTheDatabase()
        {
            new Business.Translation().AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Save", "Save");
            Assert.Equal("Save", Translation.GetString(0, DefaultVerticalId, DefaultLanguageId, "lbl_Save", "x"));
            Scalar("UPDATE Translations SET Value = 'Store'");

            // The cached Save is still returned although the row now holds Store.
            Assert.Equal("Save", Translation.GetString(0, DefaultVerticalId, DefaultLanguageId, "lbl_Save", "x"));
            Translation.ClearTranslationCache();
            Assert.Equal("Store", Translation.GetString(0, DefaultVerticalId, DefaultLanguageId, "lbl_Save", "x"));
        }

        [Fact]
        public void LookupWithoutClientReadsTheDatabaseAndStoresNothing()
        {
            new Business.Translation().AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Save", "Save");
            Assert.Equal("Save", Translation.GetString("lbl_save", "x"));
            Scalar("UPDATE Translations SET Value = 'Store'");
            Assert.Equal("Store", Translation.GetString("lbl_Save", "x"));

            // Here a missing key gives null rather than the default.
            Assert.Null(Translation.GetString("lbl_Missing", "Missing"));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM Translations"));
        }
    }
}
