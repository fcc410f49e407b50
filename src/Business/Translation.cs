/*
 * Business-side access to translation rows. A DLTranslation created in the constructor, held as
 * IDLTranslation, serves every call. GetAllTranslations, GetTranslation and
 * GetAllTranslationsPaging project each data-layer row into a new Translation that carries only
 * ID, Key, Value, ID_Languages, ID_Verticals and ClientID. Some wrappers turn any exception into
 * null, 0 or false, while the rest let exceptions reach the caller. The two save methods either
 * edit a row the client already owns or insert a new client-specific row.
 */
namespace LORLARIA.TranslationLayer.Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Transactions;
    using LORLARIA.TranslationLayer.DataLayer;

    public class Translation
    {
        private readonly IDLTranslation _IDLTranslation;

        public Translation()
        {
            _IDLTranslation = new DLTranslation();
        }
        public long ID { get; set; }
        public long ID_Verticals { get; set; }
        public long ID_Languages { get; set; }
        /// <summary>
        /// LanguageCode, TransLang, TransValueID, IsIpad and UI_Type are not filled by the
        /// projections in this class, so they keep their defaults on objects built here.
        /// </summary>
        public string LanguageCode { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string TransLang { get; set; }
        public long TransValueID { get; set; }
        public int? ClientID { get; set; }
        public bool? IsIpad { get; set; }
        public string UI_Type { get; set; }

        /// <summary>
        /// Goes through BLLanguage.GetAllLanguages, which drops rows whose IsDefault is true, so
        /// the default language is never in this list; LoadDefaultLanguage supplies it separately.
        /// </summary>
        public List<BLLanguage> bindData()
        {
            BLLanguage objBL = new BLLanguage();
            return objBL.GetAllLanguages(string.Empty);
        }

        public List<Translation> GetAllTranslations(long VerticalID, long LanguageID, int? ClientID)
        {
            return _IDLTranslation.GetAllTranslations(VerticalID, LanguageID, ClientID).Select(a => new Translation
             {
                 ID = a.ID,
                 Key = a.Key,
                 Value = a.Value,
                 ID_Languages = a.ID_Languages,
                 ID_Verticals = a.ID_Verticals,
                 ClientID = a.ClientID
             }).ToList<Translation>();
        }

        /// <summary>
        /// FirstOrDefault gives null when nothing matches; when several rows match, only the first
        /// in the order the data layer returns is kept.
        /// </summary>
        public Translation GetTranslation(long VerticalID, long LanguageID, int? ClientID, string KeyValue)
        {
            return _IDLTranslation.GetTranslation(VerticalID, LanguageID, ClientID, KeyValue).Select(a => new Translation
            {
                ID = a.ID,
                Key = a.Key,
                Value = a.Value,
                ID_Languages = a.ID_Languages,
                ID_Verticals = a.ID_Verticals,
                ClientID = a.ClientID
            }).FirstOrDefault<Translation>();
        }

        /// <summary>
        /// RecordCount is passed on by ref, so whatever the data layer writes into it reaches the
        /// caller; StartIndex comes before PageSize here, the reverse of BindData.
        /// </summary>
        public List<Translation> GetAllTranslationsPaging(long VerticalID, long LanguageID, int StartIndex, int PageSize, ref int RecordCount)
        {
            return _IDLTranslation.GetAllTranslationsPaging(VerticalID, LanguageID, StartIndex, PageSize, ref RecordCount).Select(a => new Translation
            {
                ID = a.ID,
                Key = a.Key,
                Value = a.Value,
                ID_Languages = a.ID_Languages,
                ID_Verticals = a.ID_Verticals,
                ClientID = a.ClientID
            }).ToList<Translation>();
        }

        /// <summary>
        /// Returns a one-element list holding the language from BLLanguage.GetDefaultLanguage.
        /// </summary>
        public List<BLLanguage> LoadDefaultLanguage()
        {
            List<BLLanguage> lstBL = new List<BLLanguage>();
            BLLanguage obj = new BLLanguage();
            lstBL.Add(obj.GetDefaultLanguage());
            return lstBL;
        }

        /// <summary>
        /// Any exception is swallowed and null returned, so callers must test for null; an empty
        /// list instead means the query ran and found nothing.
        /// </summary>
        public List<Translation> BindData(long VerticalID, long LanguageID, long ClientID, int PageSize, int StartIndex, string Search)
        {
            try
            {
                return _IDLTranslation.BindData(VerticalID, LanguageID, ClientID, PageSize, StartIndex, Search);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A failure also gives 0, so a result of 0 cannot tell an error from an empty set.
        /// </summary>
        public int CountData(long VerticalID, long LanguageID, long ClientID)
        {
            try
            {
                return _IDLTranslation.CountData(VerticalID, LanguageID, ClientID);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public List<Translation> BindAddData(long VerticalID, long LanguageID, long ClientID)
        {
            try
            {
                return _IDLTranslation.BindAddData(VerticalID, LanguageID, ClientID);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// UpdateTranslation, BindUpdateData, the AddData overloads, InsertClientData and Update
        /// only pass their arguments on; exceptions from the data layer reach the caller unchanged.
        /// </summary>
        public long UpdateTranslation(long ID, string searchText, string replaceText)
        {
            return _IDLTranslation.UpdateTranslation(ID, searchText, replaceText);
        }
        public List<Translation> BindUpdateData(long ID, long TransValueID)
        {
            return _IDLTranslation.BindUpdateData(ID, TransValueID);
        }

        /// <summary>
        /// This overload returns a long and also takes the user, device flag and UI type; the
        /// shorter overloads return int.
        /// </summary>
        public long AddData(int userId, long VerticalID, long LanguageID, int ClientID, string Key, string Trans_Text, bool IsIpad, string UI_Type)
        {
            return _IDLTranslation.AddData(userId, VerticalID, LanguageID, ClientID, Key, Trans_Text, IsIpad, UI_Type);
        }

        public int AddData(long VerticalID, long LanguageID, int ClientID, string Key, string Trans_Text)
        {
            return _IDLTranslation.AddData(VerticalID, LanguageID, ClientID, Key, Trans_Text);
        }
        public int AddData(long VerticalID, long LanguageID, string Key, string Trans_Text)
        {
            return _IDLTranslation.AddData(VerticalID, LanguageID, Key, Trans_Text);
        }

        /// <summary>
        /// Updates the row in place when it already belongs to clientId; otherwise it copies it as
        /// a new override for clientId.
        /// </summary>
        public long SaveClientTranslations(long ID, int clientId, string Value,bool IsIpad)
        {
            DataLayer.Translation dls;
            dls = _IDLTranslation.GetTranslationbyId(ID);

            // ClientID > 0 is false for null, so a shared row (no client) falls through to the
            // copy branch, as does a row of another client.
            if (dls != null && dls.ID > 0 && dls.ClientID > 0 && dls.ClientID == clientId)
            {
                // The client already owns this row, so it is edited in place and flagged as a
                // manual change.
                dls.Value = Value;
                dls.IsIPad = IsIpad;
                dls.IsManualChange = true;
                _IDLTranslation.Update(dls);
                return dls.ID;
            }

            // The override copies Key, language and vertical from the source row and takes Value
            // and the device flag from the arguments; Remarks, the audit columns and
            // IsManualChange are left unset.
            DataLayer.Translation newTranslation = new DataLayer.Translation();
            newTranslation.Key = dls.Key;
            newTranslation.Value = Value;
            newTranslation.IsIPad = IsIpad;
            newTranslation.ID_Languages = dls.ID_Languages;
            newTranslation.ID_Verticals = dls.ID_Verticals;
            newTranslation.ClientID = clientId;
            _IDLTranslation.Insert(newTranslation);  
            // The returned ID is the value the Insert call leaves on the new object.
            return newTranslation.ID;
        }

        public long SaveClientTranslationsForDeviceType(long ID, int clientId, int verticalId, int languageId, string deviceType,string key, string value)
        {
            try
            {
                DataLayer.DLTranslation dlClientTrans = new DataLayer.DLTranslation();
                DataLayer.Translation dls;

                dls = _IDLTranslation.GetTranslationbyId(ID);
                if (dls != null)
                {
                    // There is no ClientID > 0 test here, but a null ClientID still fails the
                    // equality, so shared rows and other clients' rows go to the insert below, as
                    // does an ID that matched nothing.
                    if (dls.ID > 0 && dls.ClientID == clientId)
                    {
                        dls.Value = value;
                        dls.UI_Type = deviceType;
                        dls.IsManualChange = true;
                        _IDLTranslation.Update(dls);
                        // After the entity update, the value is also written by id through a
                        // separate DLTranslation instance; both writes happen, in this order.
                        dlClientTrans.UpdateTranslation(dls.ID, value);
                        return dls.ID;
                    }
                }

                // The new row takes key, vertical and language from the parameters, not from the
                // row loaded by ID, so it can be built even when that ID matched nothing.
                dls = new DataLayer.Translation();
                dls.Key = key;
                dls.Value = value;
                dls.UI_Type = deviceType;
                dls.ID_Languages = languageId;
                dls.ID_Verticals = verticalId;
                dls.ClientID = clientId;
                _IDLTranslation.Insert(dls);
                dlClientTrans.UpdateTranslation(dls.ID, value);
                return dls.ID;

            }
            catch (System.Data.Entity.Validation.DbEntityValidationException ex)
            {
                // Only entity validation failures are caught. Each failing entity's type and
                // state, and each property error, go to the console, and throw rethrows the same
                // exception with its stack. Other exceptions pass through uncaught.
                foreach (var entityValidationErrors in ex.EntityValidationErrors)
                {
                    Console.WriteLine("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:",  entityValidationErrors.Entry.Entity.GetType().Name, entityValidationErrors.Entry.State);
                    foreach (var validationError in entityValidationErrors.ValidationErrors)
                    {
                        Console.WriteLine("- Property: \"{0}\", Error: \"{1}\"",validationError.PropertyName, validationError.ErrorMessage);
                    }
                }
                throw;
            }


        }

        public int InsertClientData(long VerticalID, long LanguageID, int ClientID, string Key, string Trans_Text, string Default_Text)
        {
            return _IDLTranslation.InsertClientData(VerticalID, LanguageID, ClientID, Key, Trans_Text, Default_Text);
        }

        public List<Translation> UpdateData(long ID, long TransValueID, long VerticalID, long LanguageID, string Key, string Def_Text, string Trans_Text)
        {
            _IDLTranslation.UpdateData(ID, TransValueID, VerticalID, LanguageID, Key, Def_Text, Trans_Text);
            // The same ID and TransValueID are read back at once, so the returned list reflects
            // the rows after the update.
            return BindUpdateData(ID, TransValueID);
        }

        public long Update(int userId,long ID, long VerticalID, long LanguageID, string Key, string Trans_Text, bool isIpad, bool ChangeUserModified, string UI_Type)
        {
            return _IDLTranslation.Update(userId,ID, VerticalID, LanguageID, Key, Trans_Text,isIpad,ChangeUserModified,UI_Type);
        }

        public bool DeleteData(long ID, long TransValueID)
        {
            try
            {
                bool flag;
                // flag keeps only the result of the last delete. With ID deleted (true) and a
                // nonzero TransValueID not deleted (false), false is returned although the first
                // row is gone.
                flag = _IDLTranslation.DeleteData(ID);
                // With TransValueID 0 only the first delete runs.
                if (TransValueID != 0)
                {
                    flag = _IDLTranslation.DeleteData(TransValueID);
                }
                return flag;
            }
            catch (System.Exception)
            {
                // An exception from either call gives false, even if the first delete already ran.
                return false;
            }
        }
    }
}
