/*
 * Translation data operations: lookups by vertical, language and an optional client, a paged
 * listing, adding, updating and deleting keys with their text, a search-and-replace update, and
 * recording of import runs. Methods return either DataLayer Translation rows or
 * Business.Translation objects. The Business namespace is imported for ImportTranslation.
 */
using System.Collections.Generic;
using LORLARIA.TranslationLayer.Business;

namespace LORLARIA.TranslationLayer.DataLayer
{
    public interface IDLTranslation : IRepository<Translation>
    {
        List<Translation> GetAllTranslations(long VerticalID , 
                                                        long LanguageID , 
                                                        int? ClientID);
        List<Translation> GetTranslation(long VerticalID, long LanguageID, int? ClientID, string KeyValue);

        List<Translation> GetAllTranslationsPaging(long VerticalID,long LanguageID, int StartIndex, int PageSize, ref int RecordCount);
        List<Language> GetDefaultLanguages();
        List<Business.Translation> BindData(long VerticalID, long LanguageID, long ClientID, int PageSize, int StartIndex, string Search);
        int CountData(long VerticalID, long LanguageID, long ClientID);
        List<Business.Translation> BindAddData(long VerticalID ,long LanguageID, long ClientID);
        List<Business.Translation> BindUpdateData(long ID, long TransValueID);
        /// <summary>
        /// Returns long, unlike the int of the two shorter overloads, and it is the only overload
        /// that takes a user ID, an iPad flag and a UI type.
        /// </summary>
        long AddData(int userId, long VerticalID , long LanguageID , int ClientID , string Key, string Trans_Text, bool IsIpad, string UI_Type);
        int AddData(long VerticalID, long LanguageID, int ClientID, string Key, string Trans_Text);
        int AddData(long VerticalID, long LanguageID, string Key, string Trans_Text);
        int InsertClientData(long VerticalID, long LanguageID ,int ClientID, string Key, string Trans_Text ,string Default_Text);
        int UpdateData(long ID , long TransValueID , long VerticalID ,long LanguageID , string Key, string Def_Text, string Trans_Text);
        /// <summary>
        /// Differs from UpdateData by taking the user ID and a ChangeUserModified flag, and by
        /// returning long.
        /// </summary>
        long Update(int userId, long ID, long VerticalID, long LanguageID, string Key, string Trans_Text, bool isIpad, bool ChangeUserModified, string UI_Type);
        bool DeleteData(long ID);
        Translation GetTranslationbyId(long ID);
        long UpdateTranslation(long ID, string searchText, string replaceText);
        long GetBusinessVerticalId(int clientId, long verticalId);
        long InsertImportData(ImportTranslation objData);
        long UpdateImportData(long ID, bool fileStatus, int successCount, int failureCount);
    }
}
