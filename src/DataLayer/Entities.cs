namespace LORLARIA.TranslationLayer.DataLayer
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    /// <summary>
    /// Derived context from the EF context to perform Database crud operations
    /// </summary>
    public partial class Entities : DbContext
    {
        /// <summary>
        /// Initializes a new instance of the Entities class.
        /// </summary>
        public Entities()
            : base("name=TranslationEntities")
        {
            // With lazy loading and proxies off, navigation properties stay empty unless loaded
            // explicitly, and entities are plain classes that can be attached to another context.
            this.Configuration.LazyLoadingEnabled = false;
            this.Configuration.ProxyCreationEnabled = false;
        }

        /// <summary>
        /// Overrides the OnModelCreating 
        /// </summary>
        /// <param name="modelBuilder">The modelBuilder</param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Database-first model: building the model from code is refused, so the mapping must
            // come from the named connection string.
            throw new UnintentionalCodeFirstException();
        }
    }
}
