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
        private readonly IDLVertical _IDLVertical;

        public BLVertical()
        {
            _IDLVertical = new DLVertical();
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
            TranslationLayer.DataLayer.Vertical objVertical = new DataLayer.Vertical();
            DLVertical objDLVertical = new DLVertical();
            objVertical.ID = obj.ID;
            objVertical.Description = obj.Description;
            objVertical.IsDefault = obj.IsDefault;
            // A second data-layer instance is used for this lookup; the write calls use
            // _IDLVertical.
            var objDefaultVertical = objDLVertical.GetDefaultVertical();
            // Nullable flag: only an explicit true counts, so null and false both leave the
            // existing default alone; with no default there is nothing to clear.
            if (objVertical.IsDefault == true && objDefaultVertical != null)
            {
                objDefaultVertical.IsDefault = false;
                _IDLVertical.UpdateData(objDefaultVertical);
            }

            _IDLVertical.InsertData(objVertical);
            // Copies the key assigned during the insert back to the caller's object, then returns
            // that object in a one-item list.
            obj.ID = objVertical.ID;
            lst.Add(obj);
            return lst;
        }


        public BLVertical GetDefaultVertical()
        {
            // res is dereferenced without a check, so this depends on a default line being found.
            TranslationLayer.DataLayer.Vertical res = _IDLVertical.GetDefaultVertical();
            return new BLVertical { ID = res.ID, IsDefault = res.IsDefault, Description = res.Description };
        }

        public List<BLVertical> bindData()
        {
            // An empty filter is passed here; the overload below passes a description.
            return _IDLVertical.GetAllVerticals(string.Empty).Select(a => new BLVertical
            {
                ID = a.ID,
                Description = a.Description,
                IsDefault = a.IsDefault
            }).ToList();
        }

        public List<BLVertical> bindData(string Vertical)
        {
            return _IDLVertical.GetAllVerticals(Vertical).Select(a => new BLVertical
            {
                ID = a.ID,
                Description = a.Description,
                IsDefault = a.IsDefault
            }).ToList();
        }

        public List<BLVertical> Update(BLVertical obj)
        {

            var lst = new List<BLVertical>();
            DLVertical objDLVertical = new DLVertical();
            // The stored row is the starting point, so REMOVE and the audit columns keep their
            // values.
            TranslationLayer.DataLayer.Vertical objVertical = _IDLVertical.GetAllVerticals(string.Empty).FirstOrDefault(a => a.ID == obj.ID) ?? new DataLayer.Vertical();
            objVertical.ID = obj.ID;
            objVertical.Description = obj.Description;
            objVertical.IsDefault = obj.IsDefault;
            var objDefaultVertical = objDLVertical.GetDefaultVertical();
            // When no line is default, or the edited line already is, the step that clears the old
            // default is skipped, because there is none or it would clear the line being saved.
            if (objDefaultVertical != null && objDefaultVertical.ID != objVertical.ID)
            {
                if (objVertical.IsDefault == true)
                {
                    objDefaultVertical.IsDefault = false;
                    _IDLVertical.UpdateData(objDefaultVertical);
                }
            }
            _IDLVertical.UpdateData(objVertical);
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
                return _IDLVertical.DeleteData(ID);
            }
            catch (Exception)
            {

                return false;
            }

        }
        #endregion
    }
}
