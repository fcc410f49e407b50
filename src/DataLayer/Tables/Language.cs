namespace LORLARIA.TranslationLayer.DataLayer.Tables
{
    using System;

    /// <summary>
    /// This Represents the Table Language.
    /// </summary>
    public class Language
    {
        /// <summary>
        /// Initializes a new instance of the Language class.
        /// </summary>
        public Language()
        {
        }

        /// <summary>
        /// Gets or sets ID
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Gets or sets Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets IsDefault
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Gets or sets Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets CREATEDUSER
        /// </summary>
        public Nullable<int> CREATEDUSER { get; set; }

        /// <summary>
        /// Gets or sets CREATIONDATE
        /// </summary>
        public Nullable<System.DateTime> CREATIONDATE { get; set; }

        /// <summary>
        /// Gets or sets MODIFIEDUSER
        /// </summary>
        public Nullable<int> MODIFIEDUSER { get; set; }

        /// <summary>
        /// Gets or sets MODIFIEDDATE
        /// </summary>
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }

        /// <summary>
        /// Gets or sets ERPCode
        /// </summary>
        public string ERPCode { get; set; }

        /// <summary>
        /// Gets or sets INTCode
        /// </summary>
        public string INTCode { get; set; }

        /// <summary>
        /// Gets or sets IsActive
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
    }
}
