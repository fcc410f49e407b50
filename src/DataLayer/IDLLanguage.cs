/*
 * Language data operations on top of the generic repository: two lookups by description return
 * lists, and one lookup returns the default language.
 */
using System.Collections.Generic;

namespace LORLARIA.TranslationLayer.DataLayer
{
    public interface IDLLanguage : IRepository<Language>
    {
        Language InsertData(Language objlanguage);
        Language UpdateData(Language objlanguage);
        bool DeleteData(long id);
        List<Language> GetAllLanguages(string Description);
        List<Language> GetLanguagesbyDescription(string Description);
        Language GetDefaultLanguage();
    }
}
