/*
 * Resolves display text for a vertical, language and optional client, and manages translation rows
 * through paged queries, bulk search-and-replace and spreadsheet import. Static lookups go from
 * GetString into GetTranslationString. For a client, that method reads one shared list held in the
 * process-wide memory cache for 20 minutes under a lock, then falls back to single-row database
 * reads, and as a last step stores the caller's default text as a new row. Import reads the sheet
 * into a DataTable in GetXLData, applies each row in SaveImportTranslation under one of four
 * update modes, then writes per-row results back with WriteXLData, so both sheet methods must keep
 * the same row offset. Each instance query opens its own data context and disposes it before
 * returning.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Resources;
using System;
using LORLARIA.TranslationLayer.Business;
using System.Data;
using OfficeOpenXml;
using System.IO;
using WELMERIA.Utilities;
using LORLARIA.TranslationLayer.DataLayer.Tables;
using System.Data.Entity;

namespace LORLARIA.TranslationLayer
{
    /// <summary>
    /// Instances serve only as small key, value and client records returned by some of the paged
    /// queries; the static members hold lookup state shared by the whole process.
    /// </summary>
    public class Translation
    {
        /// <summary>
        /// The default MemoryCache is shared by everything in the process, so this entry and any
        /// other code using the same key see the same list.
        /// </summary>
        private static System.Runtime.Caching.ObjectCache cache = System.Runtime.Caching.MemoryCache.Default;
        /// <summary>
        /// One key holds one list, whatever vertical, language or client loaded it. A list loaded
        /// for one caller is reused by later callers with other parameters, which is why every
        /// search below also filters on vertical, language and client.
        /// </summary>
        private static string CacheKeyName = "Translation";
        /// <summary>
        /// Guards Values and the cached list in GetTranslationString so that reads, reloads and
        /// appends from concurrent requests do not interleave.
        /// </summary>
        private static readonly object CacheLock = new object();
        /// <summary>
        /// Last list taken from the cache or the database; it is written only inside the lock in
        /// GetTranslationString.
        /// </summary>
        private static List<Business.Translation> Values;
        /// <summary>
        /// Zero means not yet resolved. If no default language exists, it stays zero and the
        /// database is asked again on every call.
        /// </summary>
        private static long lLanguageId;
        /// <summary>
        /// Same rule as lLanguageId, applied to the default vertical.
        /// </summary>
        private static long lVerticalId;
        public string Key { get; set; }
        public string Value { get; set; }
        public int? ClientID { get; set; }
        /// <summary>
        /// These are spreadsheet column numbers, and spreadsheet cell indexes start at 1. With
        /// LanguageCode=1, Key is column 2, Value column 3, IsIpad column 4 and UI_Type column 5.
        /// </summary>
        private enum ImportColumn
        {
            LanguageCode=1,
            Key,
            Value,
            IsIpad,
            UI_Type           
        }
        /// <summary>
        /// The numbers match the updateType argument of SaveImportTranslation, and the member name
        /// is stored as text on the import record.
        /// </summary>
        private enum enmImportType
        {
            UpdateAll=1,
            SkipUserModified,
            NewLabels,
            ModifiedOnly
        }
        /// <summary>
        /// Resolved lazily. Once a nonzero id is found, it is kept for the life of the process, and
        /// ClearTranslationCache does not reset it.
        /// </summary>
        public static long GetLanguageId()
        {
            if (lLanguageId == 0)
            {
                BLLanguage objLanguage = new BLLanguage();
                objLanguage = objLanguage.GetDefaultLanguage();
                if (objLanguage != null)
                {
                    lLanguageId = objLanguage.ID;
                }
            }
            return lLanguageId;
        }

        /// <summary>
        /// Lazily resolves the default vertical id with the same caching rule as GetLanguageId: a
        /// found nonzero id is kept, and zero triggers another lookup.
        /// </summary>
        public static long GetVerticalId()
        {
            if (lVerticalId == 0)
            {

                BLVertical objVertical = new BLVertical();
                objVertical = objVertical.GetDefaultVertical();
                if (objVertical != null)
                {
                    lVerticalId = objVertical.ID;
                }
            }
             return lVerticalId;
        }

        /// <summary>
        /// A null key gives an empty string, but defaultValue is trimmed without a check, so it
        /// must not be null. Because ClientID is a plain int here, this overload always takes the
        /// cached branch of GetTranslationString.
        /// </summary>
        public static string GetString(int ClientID, long verticalId, long languageId, string key, string defaultValue)
        {
            if (key != null)
                return GetTranslationString(ClientID, verticalId, languageId, key.Trim(), defaultValue.Trim());
            else
                return string.Empty;

        }


        /// <summary>
        /// Passes a null client, so the lookup reads the database directly, bypasses the cache and
        /// never inserts the default. The key and default must both be non-null because both are
        /// trimmed.
        /// </summary>
        public static string GetString(string key, string defaultValue)
        {
            long languageId = GetLanguageId();
            long verticalId = GetVerticalId();
            

            return GetTranslationString(null, verticalId, languageId, key.Trim(), defaultValue.Trim());

        }

        /// <summary>
        /// Two paths. With a null client, it reads one row and returns null when none exists. With
        /// a client, it tries in order: the client's row in the cached list, then the database,
        /// then the shared row with no client in the list, then the database again. Only when all
        /// of these give null does it insert defaultValue as a new row.
        /// </summary>
        private static string GetTranslationString(int? ClientID, long verticalId, long languageId, string key, string defaultValue)
        {
             Business.Translation objTrans = new Business.Translation();
            Business.Translation objExistTransaltion;
            string strRetValue = null;
            // Only GetString(key, defaultValue) reaches this branch; a missing row here yields
            // null, not the default text.
            if (ClientID == null)
            {
                objExistTransaltion = objTrans.GetTranslation(verticalId, languageId, ClientID, key);
                if (objExistTransaltion != null)
                {
                    strRetValue = objExistTransaltion.Value;
                }
            }
            else lock (CacheLock)
            {
                // One request at a time reads and changes the shared list.
                // Get Values from Cache if exists otherwise from Database
                Values = cache[CacheKeyName] as List<Business.Translation>;
                // An empty list is treated like a missing entry and reloaded, so a vertical with
                // no rows is read from the database on every call.
                if (Values == null || Values.Count == 0)
                {
                    // The list is loaded with the current caller's vertical, language and client,
                    // and then serves every later caller until it expires.
                    Values = objTrans.GetAllTranslations(verticalId, languageId, ClientID);
                    if (Values == null)
                    {
                        object sessionValues = HttpContext.Current.Session["TranslationValues"];
                    }
                    // The expiry is absolute, 20 minutes from this load. Rows appended below do
                    // not extend it; ClearTranslationCache drops the entry sooner.
                    cache.Set(CacheKeyName, Values, DateTime.Now.AddMinutes(20));
                }

                // search for client specific translation
                if (Values != null && Values.Count > 0 && (ClientID ?? 0) > 0)
                {
                    // Stored keys are trimmed and lowered before comparing, but the incoming key
                    // is only lowered here; it has already been trimmed by the callers. The cache
                    // may hold another client's list, so a client row missing from it is asked
                    // for in the database before the shared text is taken.
                    strRetValue = Values.Where(a => a.Key.Trim().ToLower() == key.ToLower() && a.ID_Verticals == verticalId && a.ID_Languages == languageId && a.ClientID == (ClientID ?? 0))
                        .Select(a => a.Value).FirstOrDefault() ?? objTrans.GetTranslation(verticalId, languageId, ClientID, key)?.Value;
                }
                // if not exists then Search for common Translation
                if (Values != null && Values.Count > 0 && string.IsNullOrEmpty(strRetValue))
                {

                    // Matches shared rows, those whose ClientID has no value. For example, the
                    // incoming key "save" matches a stored key " Save " once the stored key is
                    // trimmed and lowered.
                    strRetValue = Values.Where(a => a.Key.Trim().ToLower() == key.ToLower() && a.ID_Verticals == verticalId && a.ID_Languages == languageId && !a.ClientID.HasValue)
                            .Select(a => a.Value).FirstOrDefault();
                }

                // Runs when no text was found, and also when the text found was empty. A row found
                // here is appended to the shared list, so the next call for this key is answered
                // from memory.
                if (string.IsNullOrEmpty(strRetValue))
                {
                    objExistTransaltion = objTrans.GetTranslation(verticalId, languageId, ClientID, key);
                    if (objExistTransaltion != null)
                    {
                        Values.Add(objExistTransaltion);
                        strRetValue = objExistTransaltion.Value;
                    }
                }
                // Only null triggers an insert, so an existing row whose text is empty is returned
                // as empty. Zero or negative ids, such as unresolved defaults, never create rows.
                if (strRetValue == null && verticalId > 0 && languageId > 0)
                {
                    try
                    {

                        // The default text becomes the stored value and is returned as is. The row
                        // is then read back so that the in-memory list also holds it, with its id.
                        objTrans.AddData(verticalId, languageId, ClientID ?? 0, key, defaultValue);
                        strRetValue = defaultValue;
                        objExistTransaltion = objTrans.GetTranslation(verticalId, languageId, ClientID, key);
                        Values.Add(objExistTransaltion);



                    }
                    catch (Exception exp)
                    {

                        // On any failure while adding, the error is logged and the key itself is
                        // returned, so callers show the key text instead of null.
                        Logger.ErrorLog(exp.Message, string.Empty);
                        return key;
                    }

                }

            }
            // Can be null for the direct database path or when the ids were not positive.
            return strRetValue;
        }


        public void AddTranslationText()
        {
        }

        /// <summary>
        /// RecordCount is the total number of matches before paging, and startIndex is a row
        /// offset, not a page number. For example, startIndex 20 with PageSize 10 gives the 21st to
        /// 30th rows in key order. The query takes only iPad rows, for any client or none.
        /// </summary>
        public List<Translation> GetTranslations(long verticalId, long languageId, int startIndex, int PageSize, ref int RecordCount)
        {
            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {

                var data = (from T in db.Translations
                            where T.Vertical.ID == verticalId && T.Language.ID == languageId && T.IsIPad == true
                            orderby T.Key
                            select new Translation { Key = T.Key, Value = T.Value });
              
                RecordCount = data.Count();
                return data.Skip(startIndex).Take(PageSize).ToList();

            }
        }

        /// <summary>
        /// The UI type comparison ignores case because both sides are upper-cased. The client must
        /// match exactly, so shared rows with no client are left out.
        /// </summary>
        public List<Translation> GetTranslationsByType(int clientId, long verticalId, long languageId,string ui_Type, int startIndex, int PageSize, ref int RecordCount)
        {

            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {

                var data = (from T in db.Translations
                            where T.Vertical.ID == verticalId && T.Language.ID == languageId && T.UI_Type.ToUpper() == ui_Type.ToUpper() && T.ClientID == clientId
                            orderby T.Key
                            select new Translation { Key = T.Key, Value = T.Value });

                RecordCount = data.Count();
                return data.Skip(startIndex).Take(PageSize).ToList();
            }
        }

        /// <summary>
        /// Returns only the given client's rows across all UI types, ordered by key and paged like
        /// GetTranslations, with ClientID filled in.
        /// </summary>
        public List<Translation> GetAllTranslations(long ClientID, long verticalId, long languageId, int startIndex, int PageSize, ref int RecordCount)
        {
            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {

                var data = (from T in db.Translations
                            where T.Vertical.ID == verticalId && T.Language.ID == languageId && T.ClientID == ClientID
                            orderby T.Key
                            select new Translation { Key = T.Key, Value = T.Value, ClientID = T.ClientID });

                RecordCount = data.Count();
                return data.Skip(startIndex).Take(PageSize).ToList();
            }
        }

        /// <summary>
        /// Joins Languages only to fill in LanguageCode. Rows are ordered by value, and the
        /// ordering is reapplied after each optional filter. searchText matches inside the key or
        /// the value, ignoring case. A DeviceType of "0" means all UI types; any other value must
        /// equal UI_Type exactly.
        /// </summary>
        public List<LORLARIA.TranslationLayer.Business.Translation> GetAllTranslations(long ClientID, long verticalId, long languageId, bool IsMobile,string DeviceType, string searchText, int startIndex, int PageSize, ref int RecordCount)
        {

            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {
                var data = db.Translations.Join(db.Languages, T => T.ID_Languages, L => L.ID, (T, L) => new
                {
                    T,
                    L

                }).Where(h => h.T.Vertical.ID == verticalId && h.T.Language.ID == languageId && h.T.ClientID == ClientID)
                .OrderBy(a => a.T.Value).Select(h => new LORLARIA.TranslationLayer.Business.Translation
                {
                    Key = h.T.Key,
                    Value = h.T.Value,
                    ClientID = h.T.ClientID,
                    ID = h.T.ID,
                    LanguageCode = h.L.Code,
                    ID_Languages = h.T.ID_Languages,
                    ID_Verticals = h.T.ID_Verticals,
                    IsIpad = h.T.IsIPad,
                    UI_Type = h.T.UI_Type

                });

                if (!string.IsNullOrEmpty(searchText))
                {
                    data = data.Where(a => a.Key.ToLower().Contains(searchText.ToLower()) || a.Value.ToLower().Contains(searchText.ToLower())).OrderBy(a => a.Value);
                }
                if (DeviceType != "0")
                {
                    data = data.Where(a => a.UI_Type == DeviceType).OrderBy(a => a.Value);
                }
                RecordCount = data.Count();
                return data.Skip(startIndex).Take(PageSize).ToList();

            }
        }

        /// <summary>
        /// Includes both the client's own rows and shared rows with no client. The search matches
        /// only inside the value, ignoring case. The whole filtered list is returned, and
        /// RecordCount equals its length.
        /// </summary>
        public List<LORLARIA.TranslationLayer.Business.Translation> GetReplaceTranslations(long ClientID, long verticalId, long languageId, bool IsMobile, string searchText, int startIndex, int PageSize, ref int RecordCount)
        {
            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {
                var data = (from T in db.Translations
                            where T.Vertical.ID == verticalId && T.Language.ID == languageId && (T.ClientID == ClientID || T.ClientID == null)
                            orderby T.Value
                            select new LORLARIA.TranslationLayer.Business.Translation { Key = T.Key, Value = T.Value, ClientID = T.ClientID, ID = T.ID, ID_Languages = T.ID_Languages, ID_Verticals = T.ID_Verticals, IsIpad = T.IsIPad });

                if (!string.IsNullOrEmpty(searchText))
                {
                    data = data.Where(a => a.Value.ToLower().Contains(searchText.ToLower())).OrderBy(a => a.Value);
                }

                if (IsMobile)
                {
                    data = data.Where(a => a.IsIpad == true).OrderBy(a => a.Value);
                }

                RecordCount = data.Count();
                return data.ToList();

            }
        }

        /// <summary>
        /// Every row returned by GetReplaceTranslations is updated by id with the search and
        /// replacement text, and that includes shared rows used by all clients. The method returns
        /// true once the loop ends; an exception from an update stops the loop and propagates.
        /// </summary>
        public Boolean ReplaceTranslations(long ClientID, long verticalId, long languageId, bool IsMobile, string searchText, string replaceText, int startIndex, int PageSize, ref int RecordCount)
        {
            List<LORLARIA.TranslationLayer.Business.Translation> objList = GetReplaceTranslations(ClientID, verticalId, languageId, IsMobile, searchText, startIndex, PageSize, ref RecordCount);

            foreach (var item in objList)
            {
                LORLARIA.TranslationLayer.Business.Translation objTranslation = new LORLARIA.TranslationLayer.Business.Translation();
                objTranslation.UpdateTranslation(item.ID, searchText, replaceText);

            }
            return true;
        }

        #region Import/Export Translation
        /// <summary>
        /// Copies sheet rows into a table whose column order SaveImportTranslation depends on,
        /// since it reads ItemArray by position 0 to 4. Blank cells become empty strings. A sheet
        /// with no used range returns a table with no columns and no rows, so the import processes
        /// nothing.
        /// </summary>
        private DataTable GetXLData(string strfilepath)
        {
            FileInfo imp = new FileInfo(strfilepath);

            DataTable table = new DataTable();

            ExcelPackage package = new ExcelPackage(imp);
            ExcelWorksheet workSheet = package.Workbook.Worksheets[1];
            if (workSheet.Dimension != null)
            {
                // End.Row counts the header row too. For example, if the used rows are 1 to 11,
                // the table gets 10 rows.
                int intRowsCount = workSheet.Dimension.End.Row;
                table.Columns.Add("LanguageCode");
                table.Columns.Add("Key");
                table.Columns.Add("Value");
                table.Columns.Add("IsIpad");
                table.Columns.Add("UI_Type");
                table.Columns.Add("UploadStatus");
                table.Columns.Add("UploadDescription");
                // Row n of the sheet becomes table row n-2; WriteXLData relies on this offset to
                // write results back.
                for (int intRow = 2; intRow <= intRowsCount; intRow++)
                {
                    DataRow dr = table.NewRow();
                    // Only the language code is checked after trimming, so a code cell holding
                    // spaces counts as blank. The other columns keep whitespace-only text as it
                    // is.
                    if (workSheet.Cells[intRow, ((int)ImportColumn.LanguageCode)].Value != null && !String.IsNullOrEmpty(workSheet.Cells[intRow, ((int)ImportColumn.LanguageCode)].Value.ToString().Trim()))
                    {
                        dr["LanguageCode"] = workSheet.Cells[intRow, ((int)ImportColumn.LanguageCode)].Value;
                    }
                    else
                    {
                        dr["LanguageCode"] = string.Empty;
                    }
                    if (workSheet.Cells[intRow, ((int)ImportColumn.Key)].Value != null && !String.IsNullOrEmpty(workSheet.Cells[intRow, ((int)ImportColumn.Key)].Value.ToString()))
                    {
                        dr["Key"] = workSheet.Cells[intRow, ((int)ImportColumn.Key)].Value;
                    }
                    else
                    {
                        dr["Key"] = string.Empty;
                    }
                    if (workSheet.Cells[intRow, ((int)ImportColumn.Value)].Value != null && !String.IsNullOrEmpty(workSheet.Cells[intRow, ((int)ImportColumn.Value)].Value.ToString()))
                    {
                        dr["Value"] = workSheet.Cells[intRow, ((int)ImportColumn.Value)].Value;
                    }
                    else
                    {
                        dr["Value"] = string.Empty;
                    }
                    if (workSheet.Cells[intRow, ((int)ImportColumn.IsIpad)].Value != null && !String.IsNullOrEmpty(workSheet.Cells[intRow, ((int)ImportColumn.IsIpad)].Value.ToString()))
                    {
                        dr["IsIpad"] = workSheet.Cells[intRow, ((int)ImportColumn.IsIpad)].Value;
                    }
                    else
                    {
                        dr["IsIpad"] = string.Empty;
                    }
                    if (workSheet.Cells[intRow, ((int)ImportColumn.UI_Type)].Value != null && !String.IsNullOrEmpty(workSheet.Cells[intRow, ((int)ImportColumn.UI_Type)].Value.ToString()))
                    {
                        dr["UI_Type"] = workSheet.Cells[intRow, ((int)ImportColumn.UI_Type)].Value;
                    }
                    else
                    {
                        dr["UI_Type"] = string.Empty;
                    }
                    table.Rows.Add(dr);
                }

            }
            package.Dispose();
            return table;



        }

        /// <summary>
        /// Creates the import record first, with zero counts and FileStatus false, to obtain its
        /// id. It then applies each row, writes the results into the same file, and finally updates
        /// the record. It returns true only if the record was created and no row failed. blnStatus
        /// is set when any row fails.
        /// </summary>
        public bool SaveImportTranslation(int ClientID, int verticalId, string description, int languageId, int updateType, string filepath, string filename, string fileExtn, string SourceFile, int userId,ref string msgUpload, ref long newImportTranslationId)
        {
            // Plain concatenation, so filepath must already end with a path separator.
            string strFullPath = filepath + SourceFile;
            DataTable dtData = GetXLData(strFullPath);

            bool blnStatus = false;
            int intSuccessCount = 0;
            int intFailureCount = 0;

            ImportTranslation objImportTranslation = new ImportTranslation();
            objImportTranslation.ID = 0;
            objImportTranslation.ID_BusinessVertical = objImportTranslation.GetBusinessVerticalId(ClientID, verticalId);
            objImportTranslation.FileName = filename;
            objImportTranslation.Description = description;
            objImportTranslation.FilePath = strFullPath;
            objImportTranslation.FileStatus = false;
            objImportTranslation.SuccessCount = intSuccessCount;
            objImportTranslation.FailureCount = intFailureCount;
            // Any updateType other than 1 to 3 is recorded as ModifiedOnly. A value outside 1 to 4
            // matches no mode below, though, so TransalationId stays 0 and each complete row
            // counts as a failure.
            objImportTranslation.ImportType = updateType == (int)enmImportType.UpdateAll ? enmImportType.UpdateAll.ToString() : (updateType == (int)enmImportType.SkipUserModified ? enmImportType.SkipUserModified.ToString() : (updateType == (int)enmImportType.NewLabels ? enmImportType.NewLabels.ToString() : enmImportType.ModifiedOnly.ToString()));
            objImportTranslation.CreatorUserId = userId;
            objImportTranslation.CreationDate = DateTime.Now;
            long importId = objImportTranslation.InsertImportData(objImportTranslation);
            // Set even when the insert returns zero or less, in which case the method later
            // returns false.
            newImportTranslationId = importId;

            foreach (DataRow dr in dtData.Rows)
            {
                try
                {
                    int rowLanguageId = 0;

                    // A blank code falls back to the languageId argument; a code not yet in the
                    // database goes through the creation rule below.
                    if (!string.IsNullOrEmpty(dr.ItemArray[0].ToString()))
                    {

                        BLLanguage objLanguage = new BLLanguage();
                        string LanguageCode = Convert.ToString(dr.ItemArray[0]);
                        objLanguage = objLanguage.bindData().Where(a => a.Code == LanguageCode).FirstOrDefault();
                        // An unknown code is only created for "pt-PT" (id 1) or "en-US" (id 57);
                        // any other code fails the row. After creating one, the row is looked up
                        // and saved with the id of the language just created.
                        if (objLanguage==null)
                        {
                            objLanguage = new BLLanguage();
                            objLanguage.ID = LanguageCode == "pt-PT" ? 1 : LanguageCode == "en-US" ? 57 : 0;
                            objLanguage.Code= LanguageCode;
                            objLanguage.IsDefault = true;
                            objLanguage.Description = LanguageCode =="pt-PT" ? "Portuguese" : LanguageCode =="en-US" ? "English" : "";
                            if (objLanguage.ID  > 0)
                            {
                                objLanguage.Insert(objLanguage);
                                rowLanguageId = Convert.ToInt32(objLanguage.ID);
                            }else
                            { throw new Exception(GetString("Msg_LanguageNotExists", "Language Code not exists"));
                            }


                        }else
                        {
                             rowLanguageId = Convert.ToInt32(objLanguage.ID); 
                        }


                    }
                    else
                    {
                        rowLanguageId = languageId;
                    }
                    string Key = Convert.ToString(dr.ItemArray[1]);
                    string Value = Convert.ToString(dr.ItemArray[2]);
                    // False only for an empty cell or the text "false" in any case and spacing.
                    // For example, "0" or "no" both give true.
                    bool IsIpad = !(dr.ItemArray[3].ToString() == "" || dr.ItemArray[3].ToString().ToLower().Trim() == "false");
                    string UI_Type = Convert.ToString(dr.ItemArray[4]);
                    long TransalationId = 0;
                    // Key, Value and UI_Type are all required. A row missing any of them is marked
                    // as failed without touching the database.
                    if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Value) && !string.IsNullOrEmpty(UI_Type))
                    {
                        Business.Translation objTran = new Business.Translation();
                        // The lookup matches the key ignoring case and the exact client, so a
                        // shared row with no client is never found here and a client row is added
                        // next to it.
                        Business.Translation objExistTransaltion = GetTranslationbyKey(rowLanguageId, ClientID, verticalId, Key);
                        // UpdateAll and SkipUserModified do the same steps and differ only in the
                        // flag passed to Update: true here, false there.
                        if (updateType == (int)enmImportType.UpdateAll)
                        {
                            if (objExistTransaltion == null)
                            {
                                TransalationId = objTran.AddData(userId, verticalId, rowLanguageId, ClientID, Key, Value, IsIpad, UI_Type);
                            }
                            else
                            {
                                TransalationId = objTran.Update(userId, objExistTransaltion.ID, verticalId, rowLanguageId, Key, Value, IsIpad, true,UI_Type);
                            }
                        }
                        else if (updateType == (int)enmImportType.SkipUserModified)
                        {

                            if (objExistTransaltion == null)
                            {
                                TransalationId = objTran.AddData(userId, verticalId, rowLanguageId, ClientID, Key, Value, IsIpad, UI_Type);
                            }
                            else
                            {
                                TransalationId = objTran.Update(userId, objExistTransaltion.ID, verticalId, rowLanguageId, Key, Value, IsIpad, false, UI_Type);
                            }
                        }
                        else if (updateType == (int)enmImportType.NewLabels)
                        {

                            // An existing row is left as it was and given a note. Its id is
                            // positive, so the row still counts as a success.
                            if (objExistTransaltion == null)
                            {
                                TransalationId = objTran.AddData(userId, verticalId, rowLanguageId, ClientID, Key, Value, IsIpad, UI_Type);
                            }
                            else
                            {
                                dr["UploadDescription"] = GetString(ClientID, verticalId, languageId, "msg_ExistsTranslation", "Translation exists can't be updated.");
                                TransalationId = objExistTransaltion.ID;
                            }
                        }
                        else if (updateType == (int)enmImportType.ModifiedOnly)
                        {
                            // A missing row is not inserted. The id 1 makes it count as a success,
                            // carrying an explanatory note.
                            if (objExistTransaltion != null)
                            {
                                TransalationId = objTran.Update(userId, objExistTransaltion.ID, verticalId, rowLanguageId, Key, Value, IsIpad, false, UI_Type);
                            }                           
                            else
                            {
                               dr["UploadDescription"] = GetString(ClientID, verticalId, languageId, "msg_NewTranslation", "New translation is not Inserted.");
                                TransalationId = 1;
                            }
                        }

                        // Result coding: a positive id means success; -1 means success with a
                        // user-modified note, which replaces any earlier note; zero or any other
                        // negative value is a failure.
                        if (TransalationId > 0)
                        {
                            dr["UploadStatus"] = GetString(ClientID, verticalId, languageId, "lbl_Success", "Success");
                            intSuccessCount += 1;
                        }
                        else if(TransalationId==-1)
                        {
                            dr["UploadStatus"] = GetString(ClientID, verticalId, languageId, "lbl_Success", "Success");
                            dr["UploadDescription"] = GetString(ClientID, verticalId, languageId, "msg_UserModifiedRecord", "User modified record is not updated.");
                            intSuccessCount += 1;
                        }

                        else
                        {
                            blnStatus = true;
                            dr["UploadStatus"] = GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                            dr["UploadDescription"] = GetString(ClientID, verticalId, languageId, "msg_ErrorInsertorUpdate", "Error while inserting or updating.");
                            intFailureCount += 1;
                        }
                    }
                    else
                    {
                        blnStatus = true;
                        dr["UploadStatus"] = GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                        dr["UploadDescription"] = GetString(ClientID, verticalId, languageId, "msg_TransaltionImportFieldsMissing", "Mandatory Fields are missing!.The mandatory fields are Language Id, Key, Value.");
                        intFailureCount += 1;
                    }
                }
                catch (Exception ex)
                {
                    blnStatus = true;
                    dr["UploadStatus"] = GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                    // Takes the message from the second-level inner exception when there is one,
                    // otherwise from the exception itself. The row is marked failed and the loop
                    // goes on.
                    dr["UploadDescription"] = ex.InnerException != null && ex.InnerException.InnerException != null ? ex.InnerException.InnerException.Message : ex.Message;
                    intFailureCount += 1;
                }
            }

           // Runs before the import record is updated, so an exception while writing leaves the
           // record as first inserted.
           WriteXLData(strFullPath, dtData);

            // With no import id the row results are still written to the file, but nothing is
            // recorded.
            if (importId > 0)
            {
                if (!blnStatus)
                {
                    objImportTranslation.UpdateImportData(importId, true, intSuccessCount, intFailureCount);
                    return true;
                }
                else
                {
                    objImportTranslation.UpdateImportData(importId, false, intSuccessCount, intFailureCount);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The two result columns are added just after the last used column. Table row i goes to
        /// sheet row i+2, matching the header offset in GetXLData. A sheet with no used range has
        /// nothing to write back.
        /// </summary>
        private bool WriteXLData(string strfilepath, DataTable dtData)
        {
            using (ExcelPackage package = new ExcelPackage(new FileInfo(strfilepath)))
            {
                ExcelWorksheet workSheet = package.Workbook.Worksheets[1];
                if (workSheet.Dimension == null)
                    return false;
                int intRowsCount = workSheet.Dimension.End.Row;
                // The result columns go after the last used column, not after column 5. For
                // example, a five-column sheet gets status in column 6 and description in column
                // 7. Importing the same file again puts the new pair in columns 8 and 9, and
                // GetXLData never reads the older pair.
                int intColumnsCount = workSheet.Dimension.End.Column;
                workSheet.Cells[1, intColumnsCount + 1].Value = "UploadStatus";
                workSheet.Cells[1, intColumnsCount + 2].Value = "UploadDescription";
                for (int intIdx = 0; intIdx < dtData.Rows.Count; intIdx++)
                {
                    workSheet.Cells[intIdx + 2, intColumnsCount + 1].Value = dtData.Rows[intIdx]["UploadStatus"];
                    workSheet.Cells[intIdx + 2, intColumnsCount + 2].Value = dtData.Rows[intIdx]["UploadDescription"];
                }
                package.Save();
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Returns the client's iPad rows together with shared iPad rows, ordered by key and paged
        /// like GetTranslations.
        /// </summary>
        public List<Translation> GetAllIPadTranslations(long ClientID, long verticalId, long languageId, int startIndex, int PageSize, ref int RecordCount)
        {
            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {

                var data = (from T in db.Translations
                            where T.Vertical.ID == verticalId && T.Language.ID == languageId && T.IsIPad == true && (T.ClientID == ClientID || T.ClientID == null)
                            orderby T.Key
                            select new Translation { Key = T.Key, Value = T.Value, ClientID = T.ClientID });

                RecordCount = data.Count();
                return data.Skip(startIndex).Take(PageSize).ToList();

            }
        }

        /// <summary>
        /// Matches the key ignoring case, with an exact client, language and vertical. Rows with no
        /// client are never returned, and the result is null when nothing matches.
        /// </summary>
        public Business.Translation GetTranslationbyKey(int LanguageId,int ClientId,int VerticalId,string Key)
        {
            using(DataLayer.PIDevEntities db= new DataLayer.PIDevEntities())
            {
                return (from T in db.Translations
                          where T.Key.ToLower() == Key.ToLower() && T.ID_Languages== LanguageId &&
                       T.ClientID == ClientId && T.ID_Verticals==VerticalId
                          select new LORLARIA.TranslationLayer.Business.Translation() { Key = T.Key, Value = T.Value, ClientID = T.ClientID, ID = T.ID, ID_Languages = T.ID_Languages, ID_Verticals = T.ID_Verticals, IsIpad = T.IsIPad }).FirstOrDefault();
                
            }
        }

        /// <summary>
        /// Unlike GetTranslationbyKey, this also fills in UI_Type; it returns null for an unknown
        /// id.
        /// </summary>
        public Business.Translation GetTranslationById(Int64 id)
        {
            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {
                return (from T in db.Translations
                        where T.ID==id
                        select new LORLARIA.TranslationLayer.Business.Translation() { Key = T.Key, Value = T.Value, ClientID = T.ClientID, ID = T.ID, ID_Languages = T.ID_Languages, ID_Verticals = T.ID_Verticals, IsIpad = T.IsIPad,UI_Type=T.UI_Type }).FirstOrDefault();

            }
        }
        /// <summary>
        /// Returns every language, copied into new objects, so nothing stays attached to the
        /// disposed context.
        /// </summary>
        public List<DataLayer.Tables.Language> GetLanguage()
        {
            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {
                return (from l in db.Languages
                        select new DataLayer.Tables.Language
                        {
                            Description = l.Description,
                            Code=l.Code,
                            IsDefault=l.IsDefault,
                            ID = l.ID
                        }).ToList();

            }
        }

        /// <summary>
        /// Returns every vertical as new objects holding only description, id and default flag.
        /// </summary>
        public List<DataLayer.Tables.Vertical> GetVertical()
        {
            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {
                return (from l in db.Verticals
                        select new DataLayer.Tables.Vertical
                        {
                            Description = l.Description,
                            ID = l.ID,
                            IsDefault=l.IsDefault
                        }).ToList();

            }
        }

        /// <summary>
        /// Returns the description of a default vertical, not its id. It is null when none is
        /// marked default, and if several are marked, which one comes back is not fixed by any
        /// ordering.
        /// </summary>
        public string GetDefaultVertical()
        {
            using (DataLayer.PIDevEntities db = new DataLayer.PIDevEntities())
            {
                return db.Verticals.Where(l => l.IsDefault==true).Select(l => l.Description).FirstOrDefault();

            }
        }
        #region "Cache"
        /// <summary>
        /// Removes only the cached list. The next client lookup reloads it from the database, while
        /// the resolved default language and vertical ids stay as they are.
        /// </summary>
        public static void ClearTranslationCache()
        {
            cache.Remove(CacheKeyName);
        }
        #endregion

            /// <summary>
            /// Delegates to the business layer and returns whatever id that call gives.
            /// </summary>
            public long SaveClientTranslations(long ID,int clientId, string Value, bool IsIpad)
        {
            Business.Translation objTranslation = new Business.Translation();
            return objTranslation.SaveClientTranslations(ID,clientId, Value, IsIpad);
        }

        /// <summary>
        /// Delegates to the business layer with the device type and key, returning its result
        /// unchanged.
        /// </summary>
        public long SaveClientTranslationsForDeviceType(long ID, int clientId, int verticalId,int languageId,string deviceType,  string key, string value)
        {
            Business.Translation objTranslation = new Business.Translation();
            return objTranslation.SaveClientTranslationsForDeviceType(ID, clientId, verticalId , languageId , deviceType , key, value);
        }
    }
}
