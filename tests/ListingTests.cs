/*
 * Checks the listing, lookup, search and replace calls against four seeded rows. lbl_A and lbl_B
 * belong to client 5 and lbl_C to client 6, while lbl_D comes from the shorter AddData and is
 * reached by client 0 and by a null client. The assertions pin down ordering, client scoping and
 * case handling.
 */
using System.Linq;
using LORLARIA.TranslationLayer.Business;
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class ListingTests : DatabaseTest
    {
        private readonly Business.Translation translations = new Business.Translation();
        private int count;

        public ListingTests()
        {
            translations.AddData(1, DefaultVerticalId, DefaultLanguageId, 5, "lbl_B", "Beta", true, "iPad");
            translations.AddData(1, DefaultVerticalId, DefaultLanguageId, 5, "lbl_A", "Alpha", false, "BO");
            translations.AddData(1, DefaultVerticalId, DefaultLanguageId, 6, "lbl_C", "Gamma", true, "ipad");
            translations.AddData(DefaultVerticalId, DefaultLanguageId, "lbl_D", "Delta");
            // The shorter AddData takes no iPad flag, so lbl_D is flagged here for the iPad
            // listings.
            Scalar("UPDATE Translations SET IsIPad = 1 WHERE [Key] = 'lbl_D'");
        }

        [Fact]
        public void ListingsGiveTheirRows()
        {
            Assert.Equal(new[] { "lbl_C", "lbl_D" }, new Translation().GetTranslations(DefaultVerticalId, DefaultLanguageId, 1, 2, ref count).Select(a => a.Key));
            Assert.Equal(3, count);
            // Only client 5's own rows appear, ordered by key although lbl_B was added first; the
            // shared lbl_D is left out.
            Assert.Equal(new[] { "lbl_A", "lbl_B" }, new Translation().GetAllTranslations(5, DefaultVerticalId, DefaultLanguageId, 0, 10, ref count).Select(a => a.Key));
            // The iPad listing does add the shared lbl_D next to client 5's lbl_B, and drops
            // lbl_A.
            Assert.Equal(new[] { "lbl_B", "lbl_D" }, new Translation().GetAllIPadTranslations(5, DefaultVerticalId, DefaultLanguageId, 0, 10, ref count).Select(a => a.Key));
            // The type filter ignores case: IPAD matches the ipad stored for client 6.
            Assert.Equal(new[] { "lbl_C" }, new Translation().GetTranslationsByType(6, DefaultVerticalId, DefaultLanguageId, "IPAD", 0, 10, ref count).Select(a => a.Key));
            Assert.Equal(1, count);

            Business.Translation row = new Translation().GetTranslationbyKey((int)DefaultLanguageId, 5, (int)DefaultVerticalId, "LBL_B");
            Assert.Equal("Beta", row.Value);
            Assert.Equal("iPad", new Translation().GetTranslationById(row.ID).UI_Type);
            Assert.Null(new Translation().GetTranslationbyKey((int)DefaultLanguageId, 6, (int)DefaultVerticalId, "lbl_B"));
        }

        [Fact]
        public void GetAllTranslationsSearchesAndFiltersByDeviceType()
        {
            // Type "0" filters nothing, and an empty search matches both client 5 rows.
            Assert.Equal(new[] { "Alpha", "Beta" }, new Translation().GetAllTranslations(5, DefaultVerticalId, DefaultLanguageId, false, "0", "", 0, 10, ref count).Select(a => a.Value));
            // The search matches the key regardless of case, and the row carries its language
            // code.
            Business.Translation row = new Translation().GetAllTranslations(5, DefaultVerticalId, DefaultLanguageId, false, "0", "LBL_b", 0, 10, ref count).Single();
            Assert.Equal("en-US|Beta", row.LanguageCode + "|" + row.Value);
            // BO keeps Alpha and drops Beta although both contain an a, because Beta is typed
            // iPad.
            Assert.Equal(new[] { "Alpha" }, new Translation().GetAllTranslations(5, DefaultVerticalId, DefaultLanguageId, false, "BO", "a", 0, 10, ref count).Select(a => a.Value));
            Assert.Equal(1, count);
        }

        [Fact]
        public void BusinessListingsGiveTheirRows()
        {
            // This business overload gives lbl_B before lbl_A, the order in which they were added.
            Assert.Equal(new[] { "lbl_B", "lbl_A" }, translations.GetAllTranslations(DefaultVerticalId, DefaultLanguageId, 5).Select(a => a.Key));
            Assert.Equal("lbl_D", translations.GetAllTranslations(DefaultVerticalId, DefaultLanguageId, null).Single().Key);
            Assert.Equal("Delta", translations.GetTranslation(DefaultVerticalId, DefaultLanguageId, 0, "LBL_D").Value);
            Assert.Null(translations.GetTranslation(DefaultVerticalId, DefaultLanguageId, 6, "lbl_D"));

            // Paging here spans all clients, so the total is 4 and page 1 of size 2 holds lbl_C
            // and lbl_D.
            Assert.Equal(new[] { "lbl_C", "lbl_D" }, translations.GetAllTranslationsPaging(DefaultVerticalId, DefaultLanguageId, 1, 2, ref count).Select(a => a.Key));
            Assert.Equal(4, count);
        }

        [Fact]
        public void ReplaceTranslationsReplacesInClientAndSharedRowsOnly()
        {
            // lbl_E contains ta but belongs to client 6, so replacing for client 5 must leave it
            // unchanged.
            translations.AddData(1, DefaultVerticalId, DefaultLanguageId, 6, "lbl_E", "Data", false, "BO");
            Assert.Equal(new[] { "Alpha", "Beta", "Delta" }, new Translation().GetReplaceTranslations(5, DefaultVerticalId, DefaultLanguageId, false, "A", 0, 1, ref count).Select(a => a.Value));
            Assert.Equal(new[] { "Beta", "Delta" }, new Translation().GetReplaceTranslations(5, DefaultVerticalId, DefaultLanguageId, true, "a", 0, 10, ref count).Select(a => a.Value));
            Assert.Equal(2, count);

            // Traced by the result below: Beta becomes beTa and Delta becomes delTa, Alpha has no
            // ta, and client 6's Gamma and Data stay as they were.
            Assert.True(new Translation().ReplaceTranslations(5, DefaultVerticalId, DefaultLanguageId, false, "TA", "Ta", 0, 10, ref count));
            // Ordinal sorting puts capitals first, which fixes the expected order.
            Assert.Equal(new[] { "Alpha", "Data", "Gamma", "beTa", "delTa" }, translations.GetAllTranslationsPaging(DefaultVerticalId, DefaultLanguageId, 0, 10, ref count).Select(a => a.Value).OrderBy(a => a, System.StringComparer.Ordinal));
        }
    }
}
