namespace LORLARIA.TranslationLayer.DataLayer.Tables
{
    using System;

    /// <summary>
    /// This Represents the Table Vertical.
    /// </summary>
    public class Vertical
    {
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
        public Nullable<bool> IsDefault { get; set; }
    }
}
