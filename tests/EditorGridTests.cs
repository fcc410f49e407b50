using System.Linq;
using LORLARIA.TranslationLayer.Business;
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class EditorGridTests : DatabaseTest
    {
        private readonly long portuguese;
        private readonly Business.Translation translations = new Business.Translation();

        public EditorGridTests()
        {
            portuguese = new BLLanguage().Insert(new BLLanguage { Description = "Portuguese", Code = "pt-PT" }).Single().ID;
        }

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

            Assert.Equal(new[] { "Save" }, translations.BindData(DefaultVerticalId, portuguese, 0, 10, 0, "GUARD").Select(a => a.Value));
            Assert.Equal(new[] { "Print" }, translations.BindData(DefaultVerticalId, portuguese, 0, 10, 0, "lbl_pr").Select(a => a.Value));
            Assert.Equal(new[] { "Print" }, translations.BindData(DefaultVerticalId, portuguese, 0, 1, 2, " ").Select(a => a.Value));
            Assert.Equal(new[] { "Save" }, translations.BindData(DefaultVerticalId, portuguese, 0, 1, 1, "a").Select(a => a.Value));
            Assert.Equal(3, translations.CountData(DefaultVerticalId, portuguese, 0));
        }

        [Fact]
        public void BindDataSeedsAnEmptyVerticalFromTheDefaultVertical()
        {
            AddPair(DefaultVerticalId, "lbl_Save", "Save", "Guardar");
            long retail = new BLVertical().Insert(new BLVertical { Description = "Retail" }).Single().ID;

            Business.Translation pair = translations.BindData(retail, portuguese, 0, 10, 0, "").Single();
            Assert.Equal("Save", pair.Value);
            Assert.Equal("Guardar", pair.TransLang);
            Assert.Equal(retail, pair.ID_Verticals);
            Assert.Equal(4L, Scalar("SELECT count(*) FROM Translations"));
            Assert.Single(translations.BindData(retail, portuguese, 0, 10, 0, ""));
        }

        [Fact]
        public void BindAddDataListsKeysStillToTranslateAndBindUpdateDataGivesOnePair()
        {
            AddPair(DefaultVerticalId, "lbl_Save", "Save", "Guardar");
            translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Close", "Close");
            Assert.Equal(new[] { "lbl_Close" }, translations.BindAddData(DefaultVerticalId, portuguese, 0).Select(a => a.Key));

            Business.Translation pair = translations.BindData(DefaultVerticalId, portuguese, 0, 10, 0, "").Single();
            Business.Translation update = translations.BindUpdateData(pair.ID, pair.TransValueID).Single();
            Assert.Equal("Save", update.Value);
            Assert.Equal("Guardar", update.TransLang);
        }
    }
}
