namespace LORLARIA.TranslationLayer.DataLayer.Tables
{
    /// <summary>
    /// This Represents the Table Translation.
    /// </summary>
    public class Translation
    {
        /// <summary>
        /// Gets or sets ID
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// Gets or sets Verticals
        /// </summary>
        public Vertical Verticals { get; set; }

        /// <summary>
        /// Gets or sets Languages
        /// </summary>
        public Language Languages { get; set; }

        /// <summary>
        /// Gets or sets Key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets Value
        /// </summary>
        public string Value { get; set; }
    }
}
