namespace LORLARIA.TranslationLayer.Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LORLARIA.TranslationLayer.DataLayer;

    public class BLLanguage
    {
        private readonly IDLLanguage _IDLLanguage;

        public BLLanguage()
        {
            _IDLLanguage = new DLLanguage();
        }

        public long ID { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
        public bool IsDefault { get; set; }

        /// <summary>
        /// Returns a one-element list so the result can bind straight to a grid.
        /// </summary>
        public List<BLLanguage> Insert(BLLanguage obj)
        {
            List<BLLanguage> lstBL = new List<BLLanguage>();
            Language objLanguage = new Language();
            objLanguage.ID = obj.ID;
            objLanguage.Description = obj.Description;
            objLanguage.IsDefault = obj.IsDefault;
            objLanguage.Code = obj.Code;
            // Only one default is kept: the current default is cleared before the new one is
            // stored.
            if (objLanguage.IsDefault == true)
            {
                DLLanguage dlag = new DLLanguage();
                Language lg = dlag.GetDefaultLanguage();
                // When no default exists yet there is nothing to clear.
                if (lg != null)
                {
                    lg.IsDefault = false;
                    // The clear and the insert are separate saves; if the insert fails, no
                    // language is default.
                    _IDLLanguage.UpdateData(lg);
                }
            }

            _IDLLanguage.InsertData(objLanguage);
            // The generated key is copied back so the caller sees the stored ID.
            obj.ID = objLanguage.ID;
            lstBL.Add(obj);
            return lstBL;

        }
        public List<BLLanguage> GetAllLanguages(String Description)
        {
            // The default language is left out; this list holds only the translation targets.
            return _IDLLanguage.GetAllLanguages(Description).Where(a => a.IsDefault == false).Select(a => new BLLanguage { ID = a.ID, Code = a.Code, Description = a.Description, IsDefault = a.IsDefault }).ToList<BLLanguage>();
        }

        public BLLanguage GetDefaultLanguage()
        {
            // Throws when no language is flagged default.
            Language defaultLanguage = _IDLLanguage.GetDefaultLanguage();
            BLLanguage obj = new BLLanguage
            {
                ID = defaultLanguage.ID,
                IsDefault = defaultLanguage.IsDefault,
                Code = defaultLanguage.Code,
                Description = defaultLanguage.Description
            };
            return obj;
        }

        /// <summary>
        /// This binds the grid with data when the page loads
        /// </summary>
        /// <returns></returns>
        public List<BLLanguage> bindData()
        {
            // string.Empty disables the filter, so the grid shows every language, the default
            // included.
            return (_IDLLanguage.GetAllLanguages(string.Empty)).Select(a => new BLLanguage { ID = a.ID, Code = a.Code, Description = a.Description, IsDefault = a.IsDefault}).ToList<BLLanguage>();
        }

        /// <summary>
        /// This binds the grid with data when the page loads
        /// </summary>
        /// <param name="Description">The description filter</param>
        /// <returns></returns>
        public List<BLLanguage> bindData(string Description)
        {
            return (_IDLLanguage.GetAllLanguages(Description)).Select(a => new BLLanguage { ID = a.ID, Code = a.Code, Description = a.Description, IsDefault = a.IsDefault }).ToList<BLLanguage>();
        }

        /// <summary>
        /// Update the existing details of Language
        /// </summary>
        /// <returns></returns>
        public List<BLLanguage> Update(BLLanguage obj)
        {
            List<BLLanguage> lstBL = new List<BLLanguage>();
            // The stored row is the starting point, so the columns that BLLanguage does not carry
            // keep their values.
            Language objLanguage = _IDLLanguage.GetAllLanguages(string.Empty).FirstOrDefault(a => a.ID == obj.ID) ?? new Language();
            DLLanguage dLLanguage = new DLLanguage();
            objLanguage.ID = obj.ID;
            objLanguage.Description = obj.Description;
            objLanguage.IsDefault = obj.IsDefault;
            objLanguage.Code = obj.Code;
            Language lg = dLLanguage.GetDefaultLanguage();
            // When no row is default, or the edited row already is, nothing else is cleared; if the
            // default row is saved with IsDefault false, no language stays default.
            if (lg != null && lg.ID != objLanguage.ID)
            {
                if (objLanguage.IsDefault == true)
                {
                    lg.IsDefault = false;
                    _IDLLanguage.UpdateData(lg);
                }
            }

            // Full-row update of the row loaded above.
            _IDLLanguage.UpdateData(objLanguage);
            lstBL.Add(obj);
            return lstBL;
        }

        /// <summary>
        /// Delete Language
        /// </summary>
        /// <returns></returns>
        public bool Delete(long ID)
        {
            // An unknown id gives false.
            return _IDLLanguage.DeleteData(ID);
        }
    }


}
