/*
 * Entity for one key/value row per vertical and language, optionally owned by a client.
 */
namespace LORLARIA.TranslationLayer.DataLayer
{
    using System;

    public partial class Translation
    {
        public long ID { get; set; }
        public long ID_Verticals { get; set; }
        public long ID_Languages { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string Remarks { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        /// <summary>
        /// A null ClientID marks a row that no client owns. The business save methods never edit
        /// such a row in place and insert a client-owned copy instead; they set IsManualChange only
        /// on rows they edit.
        /// </summary>
        public Nullable<int> ClientID { get; set; }
        public Nullable<bool> IsIPad { get; set; }
        public Nullable<bool> IsManualChange { get; set; }
        public string UI_Type { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual Language Language { get; set; }
        public virtual Vertical Vertical { get; set; }
    }
}
