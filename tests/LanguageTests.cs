using System.Linq;
using LORLARIA.TranslationLayer.Business;
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class LanguageTests : DatabaseTest
    {
        [Fact]
        public void LanguagesAreInsertedListedUpdatedAndDeleted()
        {
            BLLanguage language = new BLLanguage { Description = "Portuguese", Code = "pt-PT" };
            long id = new BLLanguage().Insert(language).Single().ID;
            Assert.True(id > DefaultLanguageId);

            Assert.Equal(new[] { "en-US", "pt-PT" }, new BLLanguage().bindData().Select(a => a.Code));
            Assert.Equal(new[] { "pt-PT" }, new Business.Translation().bindData().Select(a => a.Code));

            language.Description = "Português";
            new BLLanguage().Update(language);
            Assert.Equal("Português", new BLLanguage().bindData("pt-pt").Single().Description);

            Assert.True(new BLLanguage().Delete(id));
            Assert.Equal("en-US", new BLLanguage().bindData().Single().Code);
        }
    }
}
