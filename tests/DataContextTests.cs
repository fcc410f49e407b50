/*
 * Stores one translation through the business layer and reads it back through the Entity Framework
 * context, checking the seeded default language and vertical and the translation's links to both.
 */
using System.Data.Entity;
using System.Linq;
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class DataContextTests : DatabaseTest
    {
        [Fact]
        public void TranslationsComeWithTheirVerticalAndLanguage()
        {
            new Business.Translation().AddData(DefaultVerticalId, DefaultLanguageId, "lbl_Save", "Save");
            using (DataContext context = new DataContext())
            {
                Assert.Equal(new[] { "en-US" }, context.Languages.Select(a => a.Code));
                Assert.Equal(new[] { "General" }, context.Verticals.Select(a => a.Description));
                // Include loads both navigation properties with the row, and Single needs exactly
                // one translation, which holds because the base constructor rebuilds the database
                // for each test.
                DataLayer.Tables.Translation translation = context.Translations.Include(a => a.Verticals).Include(a => a.Languages).Single();
                Assert.Equal("Save", translation.Value);
                Assert.Equal("General", translation.Verticals.Description);
                Assert.Equal("en-US", translation.Languages.Code);
            }
        }
    }
}
