/*
 * Entity for a vertical row with two self-references and collections of families, business
 * verticals and translations; the constructor sets all three collections to empty sets, so a new
 * object never has them null.
 */
namespace LORLARIA.TranslationLayer.DataLayer
{
    using System;
    using System.Collections.Generic;
    
    public partial class Vertical
    {
        public Vertical()
        {
            this.ATTRIBUTESFAMILies = new HashSet<ATTRIBUTESFAMILY>();
            this.BUSINESSVERTICALS = new HashSet<BUSINESSVERTICAL>();
            this.Translations = new HashSet<Translation>();
        }
    
        public long ID { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable: DLVertical.GetDefaultVertical compares IsDefault == true, so a null value
        /// counts as not default, and when several rows are default only the first one returned is
        /// used.
        /// </summary>
        public Nullable<bool> IsDefault { get; set; }
        public bool REMOVE { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
    
        public virtual Vertical Verticals1 { get; set; }
        public virtual Vertical Vertical1 { get; set; }
        public virtual ICollection<ATTRIBUTESFAMILY> ATTRIBUTESFAMILies { get; set; }
        public virtual ICollection<BUSINESSVERTICAL> BUSINESSVERTICALS { get; set; }
        public virtual ICollection<Translation> Translations { get; set; }
    }
}
