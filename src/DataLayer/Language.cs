/*
 * Entity for a language row as the database-first model maps it; the constructor sets both
 * navigation collections to empty sets, so a new object never has them null.
 */
namespace LORLARIA.TranslationLayer.DataLayer
{
    using System;
    using System.Collections.Generic;

    public partial class Language
    {
        public Language()
        {
            this.CH_tblClientBasic = new HashSet<CH_tblClientBasic>();
            this.Translations = new HashSet<Translation>();
        }

        public long ID { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// BLLanguage.Update loads this row and overwrites only ID, Description, IsDefault and
        /// Code, so the audit columns, ERPCode, INTCode and IsActive keep their stored values.
        /// </summary>
        public bool IsDefault { get; set; }
        public string Code { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        public string ERPCode { get; set; }
        public string INTCode { get; set; }
        public Nullable<bool> IsActive { get; set; }
    
        public virtual ICollection<CH_tblClientBasic> CH_tblClientBasic { get; set; }
        public virtual ICollection<Translation> Translations { get; set; }
    }
}
