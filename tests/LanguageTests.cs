/*
 * Covers language maintenance through BLLanguage and the language readers on both Translation
 * types, starting from one default language, en-US. Update writes only the fields a BLLanguage
 * carries and leaves the rest of the row as it was. An insert or update with IsDefault set moves
 * the default mark, so only one language keeps it. Business.Translation's bindData lists the
 * languages that are not default.
 */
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
            // bindData with an argument ignores case, so pt-pt finds pt-PT.
            Assert.Equal("Português", new BLLanguage().bindData("pt-pt").Single().Description);

            Assert.True(new BLLanguage().Delete(id));
            Assert.False(new BLLanguage().Delete(id));
            Assert.Equal("en-US", new BLLanguage().bindData().Single().Code);
        }

        [Fact]
        public void UpdateKeepsTheColumnsItDoesNotCarry()
        {
            // These columns are not carried by BLLanguage.Update, so the read-back below shows
            // whether Update left them alone.
            Scalar("UPDATE Languages SET ERPCode = 'EN', INTCode = 'ENG', IsActive = 1, CREATEDUSER = 4");
            new BLLanguage().Update(new BLLanguage { ID = DefaultLanguageId, Description = "English (US)", Code = "en-US", IsDefault = true });
            Assert.Equal("English (US)|EN|ENG|True|4", string.Join("|", new[] { "Description", "ERPCode", "INTCode", "IsActive", "CREATEDUSER" }.Select(column => Scalar("SELECT " + column + " FROM Languages"))));
        }

        [Fact]
        public void InsertAndUpdateKeepOneDefault()
        {
            BLLanguage french = new BLLanguage().Insert(new BLLanguage { Description = "French", Code = "fr-FR", IsDefault = true }).Single();
            Assert.Equal(french.ID, new BLLanguage().GetDefaultLanguage().ID);
            // Once French is default, GetAllLanguages with an empty filter leaves it out and
            // returns only en-US.
            Assert.Equal(new[] { "en-US" }, new BLLanguage().GetAllLanguages(string.Empty).Select(a => a.Code));

            // Making en-US default again clears French's mark, so French becomes the one language
            // listed by Business.Translation.
            new BLLanguage().Update(new BLLanguage { ID = DefaultLanguageId, Description = "English", Code = "en-US", IsDefault = true });
            Assert.Equal(new[] { DefaultLanguageId }, new BLLanguage().bindData().Where(a => a.IsDefault).Select(a => a.ID));
            Assert.Equal("fr-FR", new Business.Translation().bindData().Single().Code);
        }

        [Fact]
        public void InsertAndUpdateWorkWhenNoLanguageIsDefault()
        {
            // With no language marked default, these updates and the insert below are expected to
            // succeed all the same.
            new BLLanguage().Update(new BLLanguage { ID = DefaultLanguageId, Description = "English", Code = "en-US", IsDefault = false });
            new BLLanguage().Update(new BLLanguage { ID = DefaultLanguageId, Description = "English (US)", Code = "en-US", IsDefault = false });
            long french = new BLLanguage().Insert(new BLLanguage { Description = "French", Code = "fr-FR", IsDefault = true }).Single().ID;
            Assert.Equal(french, new BLLanguage().GetDefaultLanguage().ID);
            Assert.Equal("English (US)", new BLLanguage().bindData("en-US").Single().Description);
        }

        [Fact]
        public void FilterMatchesDescriptionOrCodeIgnoringCase()
        {
            new BLLanguage().Insert(new BLLanguage { Description = "German", Code = "de-DE" });
            Assert.Equal("de-DE", new BLLanguage().bindData("GERM").Single().Code);
            // DE-de matches the code de-DE, so the code comparison ignores case as well.
            Assert.Equal("German", new BLLanguage().bindData("DE-de").Single().Description);
            Assert.Empty(new BLLanguage().bindData("xx"));
        }

        [Fact]
        public void TranslationGivesTheDefaultLanguage()
        {
            new BLLanguage().Insert(new BLLanguage { Description = "German", Code = "de-DE" });
            // The static GetLanguageId gives the default language's ID, and GetLanguage lists the
            // default first.
            Assert.Equal(DefaultLanguageId, Translation.GetLanguageId());
            Assert.Equal("en-US", new Business.Translation().LoadDefaultLanguage().Single().Code);
            Assert.Equal(new[] { "en-US", "de-DE" }, new Translation().GetLanguage().Select(a => a.Code));
            Assert.True(new Translation().GetLanguage().First().IsDefault);
        }
    }
}
