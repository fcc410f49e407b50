/*
 * Checks how a client gets its own copy of a translation. Saving against a shared row inserts a
 * new client row and leaves the shared row's text unchanged. Saving against a row that client
 * already owns updates that row in place and sets IsManualChange. One save method carries the iPad
 * flag and the other carries the device type string; both tests start from one shared row added
 * with AddData and read results back through GetTranslationById and raw Scalar queries.
 */
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class ClientOverrideTests : DatabaseTest
    {
        [Fact]
        public void SaveClientTranslationsCopiesASharedRowThenUpdatesTheClientRow()
        {
            long shared = new Business.Translation().AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Save", "Save");

            // Client 5 saves over the shared row, and the returned ID differs from shared, so a
            // new row was inserted rather than the shared one edited.
            long own = new Translation().SaveClientTranslations(shared, 5, "Keep", true);
            Assert.NotEqual(shared, own);
            Business.Translation row = new Translation().GetTranslationById(own);
            Assert.Equal("lbl_Save|Keep|5|True", row.Key + "|" + row.Value + "|" + row.ClientID + "|" + row.IsIpad);
            Assert.Equal("Save", Scalar("SELECT Value FROM Translations WHERE ID = @p0", shared));

            // This time the call passes the client's own row ID with the same client 5, so the
            // same ID comes back. The count of 2 below shows that only the first save added a row.
            Assert.Equal(own, new Business.Translation().SaveClientTranslations(own, 5, "Store", false));
            Assert.Equal("Store", new Translation().GetTranslationById(own).Value);
            Assert.Equal(true, Scalar("SELECT IsManualChange FROM Translations WHERE ID = @p0", own));
            Assert.Equal(2L, Scalar("SELECT count(*) FROM Translations"));

            // Another client's row is copied, not taken over.
            long other = new Translation().SaveClientTranslations(own, 6, "Theirs", false);
            Assert.NotEqual(own, other);
            Assert.Equal("Store|5", new Translation().GetTranslationById(own).Value + "|" + new Translation().GetTranslationById(own).ClientID);
            Assert.Equal(6, new Translation().GetTranslationById(other).ClientID);
        }

        [Fact]
        public void SaveClientTranslationsForDeviceTypeUpdatesOnlyTheClientsOwnRow()
        {
            long shared = new Business.Translation().AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Save", "Save");

            long own = new Translation().SaveClientTranslationsForDeviceType(shared, 5, 1, 1, "iPad", "lbl_Save", "Keep");
            Business.Translation row = new Translation().GetTranslationById(own);
            Assert.Equal("lbl_Save|Keep|5|iPad", row.Key + "|" + row.Value + "|" + row.ClientID + "|" + row.UI_Type);

            // Passing the client row's ID changes its value and device type on that row, while the
            // shared row still reads Save.
            Assert.Equal(own, new Business.Translation().SaveClientTranslationsForDeviceType(own, 5, 1, 1, "Android", "lbl_Save", "Store"));
            Assert.Equal("Store|Android", new Translation().GetTranslationById(own).Value + "|" + new Translation().GetTranslationById(own).UI_Type);
            Assert.Equal(true, Scalar("SELECT IsManualChange FROM Translations WHERE ID = @p0", own));
            Assert.Equal("Save", Scalar("SELECT Value FROM Translations WHERE ID = @p0", shared));
        }
    }
}
