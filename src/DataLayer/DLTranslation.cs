/*
 * Reads and writes translation rows, keyed by vertical, language, client and key, and the log
 * records of translation imports. Each method opens its own PIDevEntities context in a using
 * block, so no context or tracked entity is shared between calls. The listing methods pair each
 * key's default-language row with the same key's row in a requested language through a self-join
 * on Key. BindData also seeds a vertical that has no rows yet before it lists. Several methods
 * turn a ClientID of 0 into null, so zero selects the rows that carry no client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using LORLARIA.TranslationLayer.Business;
using System.Runtime.Caching;
using System.Web.Caching;

namespace LORLARIA.TranslationLayer.DataLayer
{
    /// <summary>
    /// The class has no fields of its own. Some inserts go through the inherited Insert and not
    /// through the context each method opens, while reads and most updates use that local context
    /// directly.
    /// </summary>
    public class DLTranslation : Repository<Translation>, IDLTranslation
    {
        #region SELECT FUNCTIONS

        /// <summary>
        /// ClientID is compared exactly as passed. Unlike GetTranslation, 0 is not turned into null
        /// here, so a 0 only matches rows whose stored ClientID is 0.
        /// </summary>
        public List<Translation> GetAllTranslations(long VerticalID, long LanguageID, int? ClientID)
        {
            using (PIDevEntities dbTrans = new PIDevEntities())
            {
                return dbTrans.Translations.Where(p => p.ID_Languages == LanguageID && p.ID_Verticals == VerticalID && p.ClientID == ClientID).ToList();
            }
        }
        
        public List<Translation> GetTranslation(long VerticalID, long LanguageID, int? ClientID, string KeyValue)
        {
            using (PIDevEntities dbTrans = new PIDevEntities())
            {
                // A ClientID of null or 0 becomes null, so either one selects the shared rows,
                // while 5 matches rows stored with 5. Both sides of the key are lowered, so
                // "LBL_SAVE" matches "lbl_save".
                return dbTrans.Translations.Where(p => p.ID_Languages == LanguageID && p.ID_Verticals == VerticalID && p.ClientID == ((ClientID == null || ClientID == 0) ? null : ClientID) && p.Key.ToLower() == KeyValue.ToLower()).ToList();
             }
        }

        public List<Translation> GetAllTranslationsPaging(long VerticalID,long LanguageID, int StartIndex, int PageSize, ref int RecordCount)
        {
            using (PIDevEntities dbTrans = new PIDevEntities())
            {
                // Every row for the language and vertical, across all clients, is loaded into
                // memory first. RecordCount is therefore the full total, and the paging below runs
                // in memory. StartIndex is a zero-based page number: StartIndex 2 with PageSize 10
                // skips 20 rows and returns rows 21 to 30. No order is applied.
                var translations = dbTrans.Translations.Where(p => p.ID_Languages == LanguageID && p.ID_Verticals == VerticalID).ToList();

                RecordCount = translations.Count();

                return translations.Skip(StartIndex * PageSize).Take(PageSize).ToList();
            }
        }
        /// <summary>
        /// Returns every language flagged IsDefault, which may be several or none.
        /// </summary>
        public List<Language> GetDefaultLanguages()
        {
            using (PIDevEntities dbTrans = new PIDevEntities())
            {
                return dbTrans.Languages.Where(p => p.IsDefault == true).ToList();
            }
        }

        public long GetBusinessVerticalId(int clientId, long verticalId)
        {
            using (PIDevEntities dbTrans = new PIDevEntities())
            {
                // Returns the ID of the first matching business-vertical row, or 0 when no row
                // matches.
                return dbTrans.BUSINESSVERTICALS.Where(p => p.ID_CLIENTBASIC == clientId && p.ID_VERTICALS == verticalId).Select(p => p.ID).FirstOrDefault();
            }
        }

        #endregion
        #region "Translation List"
        /// <summary>
        /// Seeds the vertical if it is empty for this client, then returns one page of
        /// default/target pairs, optionally filtered by Search. Its paging and filters match
        /// CountData only when Search is blank.
        /// </summary>
        public List<LORLARIA.TranslationLayer.Business.Translation> BindData(long VerticalID, long LanguageID, long ClientID, int PageSize, int StartIndex, string Search)
        {
                using (PIDevEntities dbTrans = new PIDevEntities())
                {
                    // A ClientID of 0 becomes null here and in every query below, so the seed
                    // check, the copies and the listing all work on the client-less rows.
                    long? tmpClientId = ClientID;
                    if (ClientID == 0)
                        tmpClientId = null;

                    // Any row for this vertical and client, in any language, counts as already
                    // seeded, so a vertical holding only target-language rows is not seeded again.
                    var tmp = dbTrans.Translations.Where(p => p.Vertical.ID == VerticalID && p.ClientID == tmpClientId).FirstOrDefault();
                    if (tmp == null)
                    {
                        // langId is the ID of the first default language found, or 0 when none is
                        // flagged. Every first-pass copy is stamped with it.
                        var langId = dbTrans.Languages.Where(p => p.IsDefault == true).Select(p => p.ID).FirstOrDefault();

                        // Seeds the vertical only when it has no rows at all for this client, as
                        // checked above. This pass copies every row of the default vertical in the
                        // default language into the requested vertical. Each copy keeps the key,
                        // the value and the client but is given the default language id.
                        foreach (LORLARIA.TranslationLayer.Business.Translation objTrans in (dbTrans.Translations.Where(p => p.Vertical.IsDefault == true && p.Language.IsDefault == true && p.ClientID == tmpClientId).Select(p => new LORLARIA.TranslationLayer.Business.Translation() { ID_Verticals = VerticalID, ID_Languages = p.Language.ID, Key = p.Key, Value = p.Value })).ToList())
                        {

                            Translation obj = new Translation();

                            obj.Key = objTrans.Key;
                            obj.Value = objTrans.Value;
                            obj.ID_Languages = langId;
                            obj.ID_Verticals = VerticalID;
                            // ClientID arrives as long while the column is int?, hence the cast.
                            obj.ClientID = (int?)tmpClientId;

                            dbTrans.Translations.Add(obj);
                        }

                        // This second pass copies the default vertical's rows in the requested
                        // language, so the join below finds a partner for each key; the default
                        // language was copied by the first pass already. Both passes go
                        // to the database in the single SaveChanges below, so neither set is saved
                        // on its own.
                        foreach (LORLARIA.TranslationLayer.Business.Translation objTrans in (dbTrans.Translations.Where(p => p.Vertical.IsDefault == true && p.ID_Languages == LanguageID && p.ID_Languages != langId && p.ClientID == tmpClientId).Select(p => new LORLARIA.TranslationLayer.Business.Translation() { ID_Verticals = VerticalID, ID_Languages = p.Language.ID, Key = p.Key, Value = p.Value })).ToList())
                        {
                            Translation obj = new Translation();

                            obj.Key = objTrans.Key;
                            obj.Value = objTrans.Value;
                            obj.ID_Languages = LanguageID;
                            obj.ID_Verticals = VerticalID;
                            obj.ClientID = (int?)tmpClientId;

                            dbTrans.Translations.Add(obj);
                        }

                        dbTrans.SaveChanges();
                    }

                    // Search must not be null, since Trim is called on it directly. A search of
                    // only spaces counts as empty and takes the unfiltered branch.
                    if (Search.Trim() == string.Empty)
                    {
                        // Each row d is joined with every row s that has the same Key. The filter
                        // keeps d in the default language and s in the requested language, both in
                        // this vertical and client. Because this is an inner join, keys with no
                        // row in the target language are left out. For example, key "lbl_Save"
                        // with default row 10 "Save" and target row 42 "Sauver" gives ID 10, Value
                        // "Save", TransLang "Sauver", TransValueID 42. If LanguageID is the
                        // default language, each default row also pairs with itself.
                        var tmpMultiLang = dbTrans.Translations
                                        .Join(dbTrans.Translations, d => new { d.Key }, s => new { s.Key }, (d, s) => new { d, s })
                                        .Where(@t => @t.d.Language.IsDefault == true &&
                                            @t.s.Language.ID == LanguageID &&
                                            @t.d.Vertical.ID == VerticalID &&
                                            @t.s.Vertical.ID == VerticalID &&
                                            @t.s.ClientID == tmpClientId &&
                                            @t.d.ClientID == tmpClientId)
                                        .Select(@t => new LORLARIA.TranslationLayer.Business.Translation
                                        {
                                            ID = @t.d.ID,
                                            ID_Verticals = @t.d.Vertical.ID,
                                            ID_Languages = @t.d.Language.ID,
                                            Key = @t.d.Key,
                                            Value = @t.d.Value,
                                            TransLang = @t.s.Value,
                                            TransValueID = @t.s.ID
                                        })
                                        .ToList().Skip(StartIndex * PageSize).Take(PageSize).ToList();

                        return tmpMultiLang;
                    }
                    else
                    {

                        // Same pairing as the unfiltered branch, plus a case-insensitive substring
                        // test on the key or value of either row. For example, "sav" matches a
                        // pair whose default value is "Save" even if the target row does not
                        // contain it.
                        var tmpMultiLang = dbTrans.Translations
                                       .Join(dbTrans.Translations, d => new { d.Key }, s => new { s.Key }, (d, s) => new { d, s })
                                       .Where(@t => @t.d.Language.IsDefault == true &&
                                           @t.s.Language.ID == LanguageID &&
                                           @t.d.Vertical.ID == VerticalID &&
                                           @t.s.Vertical.ID == VerticalID &&
                                           @t.s.ClientID == tmpClientId &&
                                           @t.d.ClientID == tmpClientId &&
                                           (@t.d.Value.ToLower().Contains(Search.ToLower())
                                           || @t.d.Key.ToLower().Contains(Search.ToLower())
                                           || @t.s.Value.ToLower().Contains(Search.ToLower())
                                           || @t.s.Key.ToLower().Contains(Search.ToLower())
                                        ))
                                       .Select(@t => new LORLARIA.TranslationLayer.Business.Translation
                                       {
                                           ID = @t.d.ID,
                                           ID_Verticals = @t.d.Vertical.ID,
                                           ID_Languages = @t.d.Language.ID,
                                           Key = @t.d.Key,
                                           Value = @t.d.Value,
                                           TransLang = @t.s.Value,
                                           TransValueID = @t.s.ID
                                       })
                                       .ToList().Skip(StartIndex * PageSize).Take(PageSize).ToList();

                        return tmpMultiLang;
                    }
                }
        }
        /// <summary>
        /// Counts the same pairs that BindData lists without a search, so it can size the
        /// unfiltered pager. It does not seed, so a vertical that BindData has not yet seeded
        /// counts 0, and it ignores any search text.
        /// </summary>
        public int CountData(long VerticalID, long LanguageID, long ClientID)
        {
            
               using (PIDevEntities dbTrans = new PIDevEntities())
                {
                    long? tmpClientId = ClientID;
                    if (ClientID == 0)
                        tmpClientId = null;
                    var tmpMultiLang = dbTrans.Translations
                                        .Join(dbTrans.Translations, d => new { d.Key }, s => new { s.Key }, (d, s) => new { d, s })
                                        .Where(@t => @t.d.Language.IsDefault == true &&
                                            @t.s.Language.ID == LanguageID &&
                                            @t.d.Vertical.ID == VerticalID &&
                                            @t.s.Vertical.ID == VerticalID &&
                                            @t.d.ClientID == tmpClientId &&
                                            @t.s.ClientID == tmpClientId
                                        )
                                        .Select(@t => new LORLARIA.TranslationLayer.Business.Translation
                                        {
                                            ID = @t.d.ID,
                                            ID_Verticals = @t.d.Vertical.ID,
                                            ID_Languages = @t.d.Language.ID,
                                            Key = @t.d.Key,
                                            Value = @t.d.Value,
                                            TransLang=@t.s.Value,
                                            TransValueID = @t.s.ID
                                        })
                                        .Count();

                    return tmpMultiLang;
                }
        }
        /// <summary>
        /// Returns the default-language rows of the vertical and client whose key has no row in the
        /// requested language, that is, keys still waiting for a translation.
        /// </summary>
        public List<LORLARIA.TranslationLayer.Business.Translation> BindAddData(long VerticalID, long LanguageID, long ClientID)
        {
            using (PIDevEntities dbContext = new PIDevEntities())
            {
                long? tmpClientId = ClientID;
                if (ClientID == 0)
                    tmpClientId = null;

                // Query projects the default side of each existing pair into the same three fields
                // (ID, Key, Value) that the outer query projects, so Except can remove matches by
                // value.
                IQueryable<LORLARIA.TranslationLayer.Business.Translation> Query = dbContext.Translations
                                          .Join(dbContext.Translations, d => new { d.Key }, s => new { s.Key }, (d, s) => new { d, s })
                                          .Where(@t => @t.d.Language.IsDefault == true
                                              && @t.s.Language.ID == LanguageID
                                              && @t.d.Vertical.ID == VerticalID
                                              && @t.s.Vertical.ID == VerticalID
                                              && @t.s.ClientID == tmpClientId
                                              && @t.d.ClientID == tmpClientId)
                                          .Select(@t => new LORLARIA.TranslationLayer.Business.Translation
                                          {
                                              ID = @t.d.ID,
                                              Key = @t.d.Key,
                                              Value = @t.d.Value

                                          });

                // Example: default rows exist for keys A and B, and the target language has only
                // A, so the result holds just B. If LanguageID is the default language, every
                // default row pairs with itself and the result is empty.
                return (dbContext.Translations.Where(d => d.Vertical.ID == VerticalID && d.Language.IsDefault == true && d.ClientID == tmpClientId).Select(d => new LORLARIA.TranslationLayer.Business.Translation() { ID = d.ID, Key = d.Key, Value = d.Value })).Except(Query).ToList();


            }
        }
        /// <summary>
        /// Rebuilds a single pair from two row IDs. The join requires a shared Key, so the list is
        /// empty when the keys differ or either ID is not found.
        /// </summary>
        public List<LORLARIA.TranslationLayer.Business.Translation> BindUpdateData(long ID, long TransValueID)
        {
            using (PIDevEntities dbContext = new PIDevEntities())
            {
                return dbContext.Translations
                                  .Join(dbContext.Translations, d => new { d.Key }, s => new { s.Key }, (d, s) => new { d, s })
                                      .Where(@t => @t.d.ID == ID && @t.s.ID == TransValueID)
                                      .Select(@t => new LORLARIA.TranslationLayer.Business.Translation
                                      {
                                          ID = @t.d.ID,
                                          ID_Verticals = @t.d.Vertical.ID,
                                          ID_Languages = @t.d.Language.ID,
                                          Key = @t.d.Key,
                                          Value = @t.d.Value,
                                          TransLang = @t.s.Value,
                                          TransValueID = @t.s.ID
                                      })
                                      .ToList();
            }
        }
        #endregion "Translation List"
        #region "Insert"
        /// <summary>
        /// Adds one translation with audit fields (creation date and user, remarks, iPad flag, UI
        /// type) and returns the new ID as long. ClientID is stored as given, so 0 is not turned
        /// into null in this overload. The dbContext opened here is not passed to Insert.
        /// </summary>
        public long AddData(int userId, long VerticalID, long LanguageID, int ClientID,string Key, string Trans_Text, bool IsIpad,string UI_Type)
        {            
                using (PIDevEntities dbContext = new PIDevEntities())
                {
                    // The remarks text comes from GetString for the import-add label, with the
                    // English sentence passed alongside.
                    string StrRemarks = LORLARIA.TranslationLayer.Translation.GetString("lbl_ImportAddRemarks", "Added from Import Translation");

                    LORLARIA.TranslationLayer.DataLayer.Translation obj = new LORLARIA.TranslationLayer.DataLayer.Translation();
                    obj.Key = Key;
                    obj.Value = Trans_Text;
                    obj.ID_Languages = LanguageID;
                    obj.ID_Verticals = VerticalID;
                    obj.ClientID = ClientID;
                    obj.CREATIONDATE = DateTime.Now;
                    obj.CREATEDUSER = userId;
                    obj.Remarks = StrRemarks;
                    obj.IsIPad = IsIpad;
                    obj.UI_Type = UI_Type;

                    this.Insert(obj);

                    return obj.ID;
                }
           
        }

        /// <summary>
        /// Unlike the audited overload, this one turns a ClientID of 0 into null and always sets
        /// UI_Type to "BO".
        /// </summary>
        public int AddData(long VerticalID, long LanguageID, int ClientID, string Key, string Trans_Text)
        {

            using (PIDevEntities dbContext = new PIDevEntities())
            {
                int? tmpClientId = ClientID;
                if (ClientID == 0)
                    tmpClientId = null;

                LORLARIA.TranslationLayer.DataLayer.Translation obj = new LORLARIA.TranslationLayer.DataLayer.Translation();
                obj.Key = Key;
                obj.Value = Trans_Text;
                obj.ID_Languages = LanguageID;
                obj.ID_Verticals = VerticalID;
                obj.ClientID = tmpClientId;
                obj.UI_Type = "BO";

                this.Insert(obj);

                // Convert.ToInt32 throws OverflowException if the new ID exceeds the int range.
                return Convert.ToInt32(obj.ID);
            }
        }

        /// <summary>
        /// Always writes a client-less row with UI_Type "BO". Use it when the client is known to be
        /// shared.
        /// </summary>
        public int AddData(long VerticalID, long LanguageID, string Key, string Trans_Text)
        {

            using (PIDevEntities dbContext = new PIDevEntities())
            {
                LORLARIA.TranslationLayer.DataLayer.Translation obj = new LORLARIA.TranslationLayer.DataLayer.Translation();
                obj.Key = Key;
                obj.Value = Trans_Text;
                obj.ID_Languages = LanguageID;
                obj.ID_Verticals = VerticalID;
                obj.ClientID = null;
                obj.UI_Type = "BO";
                this.Insert(obj);

                return Convert.ToInt32(obj.ID);
            }
        }
        
        /// <summary>
        /// Inserts one row for the key in every language in the Languages table. The row for
        /// LanguageID gets Trans_Text, and every other language gets Default_Text. ClientID is
        /// stored as given, so 0 is not turned into null.
        /// </summary>
        public int InsertClientData(long VerticalID, long LanguageID, int ClientID, string Key, string Trans_Text, string Default_Text)
        {          
                using (PIDevEntities dbTrans = new PIDevEntities())
                {
                    // The value returned is the ID of the last row inserted in the list's
                    // iteration order, which is not necessarily the LanguageID row. If the
                    // Languages table is empty, 0 is returned.
                    int ID = 0;
                    List<Language> lst = dbTrans.Languages.ToList();
                    foreach (Language objLang in lst)
                    {
                        if (objLang.ID != LanguageID)
                        {
                            LORLARIA.TranslationLayer.DataLayer.Translation obj = new LORLARIA.TranslationLayer.DataLayer.Translation();
                            obj.Key = Key;
                            obj.Value = Default_Text;
                            obj.ID_Languages = objLang.ID;
                            obj.ID_Verticals = VerticalID;
                            obj.ClientID = ClientID;
                            obj.UI_Type = "BO";
                            this.Insert(obj);
                            ID = Convert.ToInt32(obj.ID);
                        }
                        else
                        {
                            LORLARIA.TranslationLayer.DataLayer.Translation obj = new LORLARIA.TranslationLayer.DataLayer.Translation();
                            obj.Key = Key;
                            obj.Value = Trans_Text;
                            obj.ID_Languages = LanguageID;
                            obj.ID_Verticals = VerticalID;
                            obj.ClientID = ClientID;
                            obj.UI_Type = "BO";
                            this.Insert(obj);
                            ID = Convert.ToInt32(obj.ID);                            
                        }
                    }
                    return ID;
                }
            
        }

        #endregion
        #region "Update"
        /// <summary>
        /// Updates both halves of a pair, as returned by BindUpdateData, with one SaveChanges, so
        /// the two edits are saved together. The same Key is written to both rows so that the
        /// self-join on Key still pairs them. An ID or TransValueID that matches no row leaves a
        /// null and throws on the first assignment.
        /// </summary>
        public int UpdateData(long ID, long TransValueID, long VerticalID, long LanguageID, string Key, string Def_Text, string Trans_Text)
        {
           
                using (PIDevEntities dbContext = new PIDevEntities())
                {
                    LORLARIA.TranslationLayer.DataLayer.Translation obj = dbContext.Translations.Where(l => l.ID == ID).FirstOrDefault();
                    obj.Key = Key;
                    obj.Value = Def_Text;

                    LORLARIA.TranslationLayer.DataLayer.Translation objtextvalue = dbContext.Translations.Where(l => l.ID == TransValueID).FirstOrDefault();
                    objtextvalue.Key = Key;
                    objtextvalue.Value = Trans_Text;

                    return dbContext.SaveChanges();
                }
           
        }

        /// <summary>
        /// Overwrites one row's key, value and audit fields and returns its ID, or -1 when no row
        /// qualifies.
        /// </summary>
        public long Update(int userId, long ID, long VerticalID, long LanguageID, string Key, string Trans_Text, bool IsIpad,bool ChangeUserModified,string UI_Type)
        {
            long ReturnValue;
            
                using (PIDevEntities dbContext = new PIDevEntities())
                {
                    string StrRemarks = LORLARIA.TranslationLayer.Translation.GetString("lbl_ImportUpdateRemarks", "Updated from Import Translation");
                    
                    
                    // When ChangeUserModified is true, the row is updated whatever its
                    // IsManualChange flag is.
                    if (ChangeUserModified)
                    {
                        LORLARIA.TranslationLayer.DataLayer.Translation objtextvalue = dbContext.Translations.Where(l => l.ID == ID).FirstOrDefault();

                        if (objtextvalue != null)
                        {
                            objtextvalue.Key = Key;
                            objtextvalue.Value = Trans_Text;
                            objtextvalue.IsIPad = IsIpad;
                            objtextvalue.UI_Type = UI_Type;
                            objtextvalue.MODIFIEDUSER = userId;
                            objtextvalue.MODIFIEDDATE = DateTime.Now;
                            objtextvalue.Remarks = StrRemarks;
                            dbContext.SaveChanges();
                            ReturnValue = objtextvalue.ID;
                        }
                        else
                        {
                            ReturnValue = -1;
                        }
                    }
                    else
                    {                        
                        // Otherwise, rows with IsManualChange set to true are excluded here. Such
                        // a row therefore returns -1 just like an unknown ID, and the caller
                        // cannot tell the two cases apart.
                        LORLARIA.TranslationLayer.DataLayer.Translation objtextvalue = dbContext.Translations.Where(l => l.ID == ID && l.IsManualChange != true).FirstOrDefault();

                        if (objtextvalue != null)
                        {
                            objtextvalue.Key = Key;
                            objtextvalue.Value = Trans_Text;
                            objtextvalue.IsIPad = IsIpad;
                            objtextvalue.UI_Type = UI_Type;
                            objtextvalue.MODIFIEDUSER = userId;
                            objtextvalue.MODIFIEDDATE = DateTime.Now;
                            objtextvalue.Remarks = StrRemarks;
                            dbContext.SaveChanges();
                            ReturnValue = objtextvalue.ID;
                        }
                        else
                        {
                            ReturnValue = -1;
                        }
                    }
                }

                return ReturnValue;
        }

        
        /// <summary>
        /// Replaces text inside one row's value, case-insensitively. An ID that matches no row
        /// throws when Value is read.
        /// </summary>
        public long UpdateTranslation(long ID, string searchText, string replaceText)
        {
                LORLARIA.TranslationLayer.DataLayer.Translation objtextvalue;
                using (PIDevEntities dbContext = new PIDevEntities())
                {
                    objtextvalue = dbContext.Translations.Where(l => l.ID == ID).FirstOrDefault();

                    // The whole existing value is lowered before replacing, so only the inserted
                    // replaceText keeps its case. Example: "Save File" with search "FILE" and
                    // replace "Document" becomes "save Document".
                    objtextvalue.Value = objtextvalue.Value.ToLower().Replace(searchText.ToLower(), replaceText);
                    dbContext.SaveChanges();
                }
                // objtextvalue was declared outside the using block, so its ID can be read after
                // the context is disposed.
                return objtextvalue.ID;
        }
        #endregion "Update "
        #region "Delete"
        public bool DeleteData(long ID)
        {
                using (PIDevEntities dbContext = new PIDevEntities())
                {
                    LORLARIA.TranslationLayer.DataLayer.Translation obj = dbContext.Translations.Where(l => l.ID == ID).FirstOrDefault();
                    // An unknown id gives false; otherwise true is returned whenever no exception
                    // is thrown.
                    if (obj == null)
                        return false;
                    dbContext.Translations.Remove(obj);
                    dbContext.SaveChanges();
                    return true;
                }
            
        }
        public LORLARIA.TranslationLayer.DataLayer.Translation GetTranslationbyId(long ID)
        {
                using (PIDevEntities dbContext = new PIDevEntities())
                {
                    // Returns the entity itself, or null when no row has that ID. Its context is
                    // disposed before the caller receives it.
                    LORLARIA.TranslationLayer.DataLayer.Translation objtextvalue = dbContext.Translations.Where(l => l.ID == ID).FirstOrDefault();              
                    
                    return objtextvalue;
                }
            
        }
        #endregion "Delete"
        #region "Import Translation"

        /// <summary>
        /// Copies each field of the import record onto a new PI_ImportTranslation and saves it. It
        /// returns the ID assigned by SaveChanges, which UpdateImportData later takes to record the
        /// outcome.
        /// </summary>
        public long InsertImportData(LORLARIA.TranslationLayer.Business.ImportTranslation objData)
        {
            using(PIDevEntities dbContext=new PIDevEntities())
            {                
                PI_ImportTranslation objTransType = new PI_ImportTranslation();
                objTransType.ID_BusinessVerticals = objData.ID_BusinessVertical;
                objTransType.FileName = objData.FileName;
                objTransType.Description = objData.Description;
                objTransType.FilePath = objData.FilePath;
                objTransType.FileStatus = objData.FileStatus;
                objTransType.SuccessCount = objData.SuccessCount;
                objTransType.FailureCount = objData.FailureCount;
                objTransType.ImportType = objData.ImportType;
                objTransType.CreatorUserId = objData.CreatorUserId;
                objTransType.CreationDate = objData.CreationDate;
                
                dbContext.PI_ImportTranslation.Add(objTransType);
                dbContext.SaveChanges();
                return objTransType.ID;
            }
        }

        public long UpdateImportData(long ID,bool fileStatus,int successCount,int failureCount)
        {
            using(PIDevEntities dbContext = new PIDevEntities())
            {               
                // Only the status and the two counters are overwritten. The other import fields
                // are left as inserted. An unknown ID returns -1.
                PI_ImportTranslation objTransType = dbContext.PI_ImportTranslation.Where(a => a.ID == ID).FirstOrDefault();
                if (objTransType != null)
                {
                    objTransType.FileStatus = fileStatus;
                    objTransType.SuccessCount = successCount;
                    objTransType.FailureCount = failureCount;

                    dbContext.SaveChanges();
                    return objTransType.ID;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Sets one row's value with a direct SQL statement, bypassing change tracking.
        /// </summary>
        public long UpdateTranslation(long ID, string value)
        {
            string tmpUpdate = "Update Translations set Value = {0} where ID = {1}";

            using (PIDevEntities dbContext = new PIDevEntities())
            {
                // ExecuteSqlCommand sends {0} and {1} as SQL parameters, not as formatted text. A
                // null value is stored as an empty string, and the number of affected rows is
                // discarded, so the method returns -1 whether or not a row changed.
                dbContext.Database.ExecuteSqlCommand(tmpUpdate, value ?? string.Empty, ID);               
            }
            return -1;
        }
        #endregion
    }
}
