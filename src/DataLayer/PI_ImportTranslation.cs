/*
 * Entity for one imported file: its name, path and description, a status flag, success and failure
 * counts, creator and date, and an optional link to a BUSINESSVERTICAL through
 * ID_BusinessVerticals.
 */
namespace LORLARIA.TranslationLayer.DataLayer
{
    using System;
    
    public partial class PI_ImportTranslation
    {
        public long ID { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public Nullable<bool> FileStatus { get; set; }
        public Nullable<int> SuccessCount { get; set; }
        public Nullable<int> FailureCount { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public string ImportType { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
    }
}
