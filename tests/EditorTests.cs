/*
 * Exercises the editor side of the store, where a key has a text row in the default language and a
 * matching row in a target language. The constructor adds Portuguese as that target, and AddPair
 * writes both rows of a key. BindData joins the two rows into one item, with Value holding the
 * default text and TransLang the target text. It also searches, pages and seeds empty verticals.
 * The other tests cover adding, updating and deleting pairs, client inserts and the guarded
 * Update.
 */
using System.Linq;
using LORLARIA.TranslationLayer.Business;
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class EditorTests : DatabaseTest
    {
        /// <summary>
        /// xUnit builds a fresh instance for every test, so this Portuguese insert runs once per
        /// test.
        /// </summary>
        private readonly long portuguese;
        private readonly Business.Translation translations = new Business.Translation();

        public EditorTests()
        {
            portuguese = new BLLanguage().Insert(new BLLanguage { Description = "Portuguese", Code = "pt-PT" }).Single().ID;
        }

        /// <summary>
        /// Both rows use the AddData form without a client argument, which stores ClientID as NULL.
        /// </summary>
        private void AddPair(long verticalId, string key, string text, string translated)
        {
            translations.AddData(verticalId, DefaultLanguageId, key, text);
            translations.AddData(verticalId, portuguese, key, translated);
        }

        [Fact]
        public void BindDataPairsDefaultTextWithTargetText()
        {
            AddPair(DefaultVerticalId, "lbl_Open", "Open", "Abrir");
            AddPair(DefaultVerticalId, "lbl_Save", "Save", "Guardar");
            // lbl_Close gets no Portuguese row, and lbl_Save gets a second Portuguese row for
            // client 5. A call for client 0 returns neither, so only the two shared pairs are
            // listed.
            translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Close", "Close");
            translations.AddData(DefaultVerticalId, portuguese, 5, "lbl_Save", "Gravar");

            Assert.Equal(new[] { "Open=Abrir", "Save=Guardar" }, translations.BindData(DefaultVerticalId, portuguese, 0, 10, 0, "").Select(a => a.Value + "=" + a.TransLang));
            Assert.Equal(2, translations.CountData(DefaultVerticalId, portuguese, 0));
        }

        [Fact]
        public void BindDataSearchesKeyOrValueAndPages()
        {
            AddPair(DefaultVerticalId, "lbl_Open", "Open", "Abrir");
            AddPair(DefaultVerticalId, "lbl_Save", "Save", "Guardar");
            AddPair(DefaultVerticalId, "lbl_Print", "Print", "Imprimir");

            // Matching ignores case and also looks at the target text, so GUARD finds the pair
            // through Guardar.
            Assert.Equal(new[] { "Save" }, translations.BindData(DefaultVerticalId, portuguese, 0, 10, 0, "GUARD").Select(a => a.Value));
            Assert.Equal(new[] { "Print" }, translations.BindData(DefaultVerticalId, portuguese, 0, 10, 0, "lbl_pr").Select(a => a.Value));
            // With a page size of 1, page index 2 is the third of Open, Save and Print. A blank
            // search filters nothing out.
            Assert.Equal(new[] { "Print" }, translations.BindData(DefaultVerticalId, portuguese, 0, 1, 2, " ").Select(a => a.Value));
            // Lowercase a matches Open through Abrir and Save through lbl_Save, but not Print.
            // Page 1 of size 1 is therefore Save.
            Assert.Equal(new[] { "Save" }, translations.BindData(DefaultVerticalId, portuguese, 0, 1, 1, "a").Select(a => a.Value));
            Assert.Equal(3, translations.CountData(DefaultVerticalId, portuguese, 0));
        }

        [Fact]
        public void BindDataSeedsAnEmptyVerticalFromTheDefaultVertical()
        {
            AddPair(DefaultVerticalId, "lbl_Save", "Save", "Guardar");
            long retail = new BLVertical().Insert(new BLVertical { Description = "Retail" }).Single().ID;

            // Retail has no rows, so BindData copies the default vertical's pair into it. The
            // count of 4 below is the two originals plus two copies, and the second call finds the
            // copies instead of seeding again.
            Business.Translation pair = translations.BindData(retail, portuguese, 0, 10, 0, "").Single();
            Assert.Equal("Save", pair.Value);
            Assert.Equal("Guardar", pair.TransLang);
            Assert.Equal(retail, pair.ID_Verticals);
            Assert.Equal(4L, Scalar("SELECT count(*) FROM Translations"));
            Assert.Single(translations.BindData(retail, portuguese, 0, 10, 0, ""));
        }

        [Fact]
        public void BindDataSeedsOnceForAClientAndForTheDefaultLanguage()
        {
            translations.AddData(DefaultVerticalId, DefaultLanguageId, 5, "lbl_Save", "Save");
            translations.AddData(DefaultVerticalId, portuguese, 5, "lbl_Save", "Guardar");
            long retail = new BLVertical().Insert(new BLVertical { Description = "Retail" }).Single().ID;

            // For client 5, only that client's two rows are copied into retail, and repeating the
            // call adds nothing.
            Assert.Equal("Save=Guardar", translations.BindData(retail, portuguese, 5, 10, 0, "").Select(a => a.Value + "=" + a.TransLang).Single());
            Assert.Single(translations.BindData(retail, portuguese, 5, 10, 0, ""));
            Assert.Equal(2L, Scalar("SELECT count(*) FROM Translations WHERE ID_Verticals = @p0 AND ClientID = 5", retail));

            long shop = new BLVertical().Insert(new BLVertical { Description = "Shop" }).Single().ID;
            // With the default language as the target, shop receives a single row rather than a
            // pair.
            Assert.Single(translations.BindData(shop, DefaultLanguageId, 5, 10, 0, ""));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM Translations WHERE ID_Verticals = @p0", shop));
        }

        [Fact]
        public void BindAddDataListsKeysStillToTranslateAndBindUpdateDataGivesOnePair()
        {
            AddPair(DefaultVerticalId, "lbl_Save", "Save", "Guardar");
            translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Close", "Close");
            // BindAddData lists default-language keys that still have no Portuguese row.
            Assert.Equal(new[] { "lbl_Close" }, translations.BindAddData(DefaultVerticalId, portuguese, 0).Select(a => a.Key));

            Business.Translation pair = translations.BindData(DefaultVerticalId, portuguese, 0, 10, 0, "").Single();
            // The pair is fetched again by the default row's ID and the target row's TransValueID.
            Business.Translation update = translations.BindUpdateData(pair.ID, pair.TransValueID).Single();
            Assert.Equal("Save", update.Value);
            Assert.Equal("Guardar", update.TransLang);
        }

        [Fact]
        public void PairsAreAddedUpdatedAndDeleted()
        {
            long id = translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Save", "Save");
            long transValueId = translations.AddData(DefaultVerticalId, portuguese, 0, "lbl_Save", "Guardar");

            Business.Translation pair = translations.UpdateData(id, transValueId, DefaultVerticalId, portuguese, "lbl_Store", "Store", "Armazenar").Single();
            Assert.Equal("lbl_Store|Store|Armazenar", pair.Key + "|" + pair.Value + "|" + pair.TransLang);

            // DeleteData removes both rows, so a second data-layer delete of the first ID gives
            // false.
            Assert.True(translations.DeleteData(id, transValueId));
            Assert.Equal(0L, Scalar("SELECT count(*) FROM Translations"));
            Assert.False(new DataLayer.DLTranslation().DeleteData(id));
        }

        [Fact]
        public void EachAddDataFormStoresItsClient()
        {
            long shared = translations.AddData(DefaultVerticalId, DefaultLanguageId, 0, "lbl_A", "A");
            long client = translations.AddData(DefaultVerticalId, DefaultLanguageId, 5, "lbl_B", "B");
            long plain = translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_C", "C");
            // This form takes the creating user first, read back from CREATEDUSER, and ends with
            // the iPad flag and the device type.
            long imported = translations.AddData(7, DefaultVerticalId, portuguese, 0, "lbl_D", "D", true, "iPad");

            // ClientID 0 is stored as NULL, the same as the overload without a client, while 5 is
            // stored as given.
            Assert.Equal(System.DBNull.Value, Scalar("SELECT ClientID FROM Translations WHERE ID = @p0", shared));
            Assert.Equal(5, Scalar("SELECT ClientID FROM Translations WHERE ID = @p0", client));
            Assert.Equal(System.DBNull.Value, Scalar("SELECT ClientID FROM Translations WHERE ID = @p0", plain));
            Business.Translation row = new Translation().GetTranslationById(imported);
            Assert.Equal("0|D|iPad|True", row.ClientID + "|" + row.Value + "|" + row.UI_Type + "|" + row.IsIpad);
            Assert.Equal(7, Scalar("SELECT CREATEDUSER FROM Translations WHERE ID = @p0", imported));
        }

        [Fact]
        public void InsertClientDataWritesOneRowPerLanguage()
        {
            // The Portuguese text comes before the default text, and one client 5 row is written
            // for each language.
            translations.InsertClientData(DefaultVerticalId, portuguese, 5, "lbl_Save", "Guardar", "Save");
            Assert.Equal("Save", translations.GetTranslation(DefaultVerticalId, DefaultLanguageId, 5, "lbl_Save").Value);
            Assert.Equal("Guardar", translations.GetTranslation(DefaultVerticalId, portuguese, 5, "lbl_Save").Value);
            Assert.Equal(2L, Scalar("SELECT count(*) FROM Translations WHERE ClientID = 5"));
        }

        [Fact]
        public void UpdateKeepsHandEditedRowsUnlessTold()
        {
            long id = translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Save", "Save");
            Assert.Equal(id, translations.Update(3, id, 0, 0, "lbl_Save", "Store", false, false, "BO"));
            Assert.Equal("Store", Scalar("SELECT Value FROM Translations WHERE ID = @p0", id));

            // Once IsManualChange is set, the same call returns -1 and keeps the old value. With
            // both flags true the row is overwritten, and an unknown ID also gives -1.
            Scalar("UPDATE Translations SET IsManualChange = 1");
            Assert.Equal(-1, translations.Update(3, id, 0, 0, "lbl_Save", "Keep", false, false, "BO"));
            Assert.Equal("Store", Scalar("SELECT Value FROM Translations WHERE ID = @p0", id));
            Assert.Equal(id, translations.Update(3, id, 0, 0, "lbl_Save", "Keep", true, true, "iPad"));
            Assert.Equal("Keep", Scalar("SELECT Value FROM Translations WHERE ID = @p0", id));
            Assert.Equal(-1, translations.Update(3, 999, 0, 0, "lbl_Save", "Keep", true, true, "iPad"));
        }

        [Fact]
        public void UpdateTranslationReplacesInTheLowercasedValue()
        {
            long id = translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Save", "Save File");
            // The stored value is lowercased before replacing, so FILE matches save file and
            // leaves save Doc.
            Assert.Equal(id, translations.UpdateTranslation(id, "FILE", "Doc"));
            Assert.Equal("save Doc", Scalar("SELECT Value FROM Translations WHERE ID = @p0", id));
        }
    }
}
