using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.TranslationLayer.DataLayer;

namespace LORLARIA.TranslationLayer.Business
{
    /// <summary>
    /// A business line with its description and default flag; the methods keep at most one line
    /// marked as default.
    /// </summary>
    public class BLVertical
    {
        private readonly IDLVertical _IDLBLTransfer;

        public BLVertical()
        {
            _IDLBLTransfer = new DLVertical();
        }
        #region PropertyRegion
        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        #endregion

        #region MethodRegion

        /// <summary>
        /// Clears the flag on the current default before inserting, so a new default line replaces
        /// the old one rather than sitting beside it.
        /// </summary>
        public List<BLVertical> Insert(BLVertical obj)
        {

            var lst = new List<BLVertical>();
            TranslationLayer.DataLayer.Vertical objlanguage = new DataLayer.Vertical();
            DLVertical objDLlanguage = new DLVertical();
            objlanguage.ID = obj.ID;
            objlanguage.Description = obj.Description;
            objlanguage.IsDefault = obj.IsDefault;
            // A second data-layer instance is used for this lookup; the write calls use
            // _IDLBLTransfer.
            var objDefaultLanguage = objDLlanguage.GetDefaultVertical();
            // Nullable flag: only an explicit true counts, so null and false both leave the
            // existing default alone; with no default there is nothing to clear.
            if (objlanguage.IsDefault == true && objDefaultLanguage != null)
            {
                objDefaultLanguage.IsDefault = false;
                _IDLBLTransfer.UpdateData(objDefaultLanguage);
            }

            _IDLBLTransfer.InsertData(objlanguage);
            // Copies the key assigned during the insert back to the caller's object, then returns
            // that object in a one-item list.
            obj.ID = objlanguage.ID;
            lst.Add(obj);
            return lst;
        }


        public BLVertical GetDefaultVertical()
        {
            // res is dereferenced without a check, so this depends on a default line being found.
            TranslationLayer.DataLayer.Vertical res = _IDLBLTransfer.GetDefaultVertical();
            return new BLVertical { ID = res.ID, IsDefault = res.IsDefault, Description = res.Description };
        }

        public List<BLVertical> bindData()
        {
            var lst = new List<BLVertical>();
            // An empty filter is passed here; the overload below passes a description.
            lst = _IDLBLTransfer.GetAllVerticals(string.Empty).Select(a => new BLVertical
            {
                ID = a.ID,
                Description = a.Description,
                IsDefault = a.IsDefault
            }).ToList();
            return lst;
        }

        public List<BLVertical> bindData(string Vertical)
        {
            var lst = new List<BLVertical>();
            lst = _IDLBLTransfer.GetAllVerticals(Vertical).Select(a => new BLVertical
            {
                ID = a.ID,
                Description = a.Description,
                IsDefault = a.IsDefault
            }).ToList();
            return lst;
        }

        public List<BLVertical> Update(BLVertical obj)
        {

            var lst = new List<BLVertical>();
            DLVertical objDLlanguage = new DLVertical();
            // The stored row is the starting point, so REMOVE and the audit columns keep their
            // values.
            TranslationLayer.DataLayer.Vertical objlanguage = _IDLBLTransfer.GetAllVerticals(string.Empty).FirstOrDefault(a => a.ID == obj.ID) ?? new DataLayer.Vertical();
            objlanguage.ID = obj.ID;
            objlanguage.Description = obj.Description;
            objlanguage.IsDefault = obj.IsDefault;
            var objDefaultLanguage = objDLlanguage.GetDefaultVertical();
            // When no line is default, or the edited line already is, the step that clears the old
            // default is skipped, because there is none or it would clear the line being saved.
            if (objDefaultLanguage != null && objDefaultLanguage.ID != objlanguage.ID)
            {
                if (objlanguage.IsDefault == true)
                {
                    objDefaultLanguage.IsDefault = false;
                    _IDLBLTransfer.UpdateData(objDefaultLanguage);
                }
            }
            _IDLBLTransfer.UpdateData(objlanguage);
            lst.Add(obj);
            return lst;
        }

        /// <summary>
        /// Any exception from the delete is caught and reported as false, so callers cannot tell a
        /// failure from a delete that returned false.
        /// </summary>
        public bool Delete(long ID)
        {
            try
            {
                return _IDLBLTransfer.DeleteData(ID);
            }
            catch (Exception)
            {

                return false;
            }

        }
        #endregion
    }
}
