/*
 * Database-first context that shares the TranslationEntities connection string with Entities;
 * OnModelCreating throws UnintentionalCodeFirstException, so the model always comes from the
 * mapping that connection string names.
 */
namespace LORLARIA.TranslationLayer.DataLayer
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class PIDevEntities : DbContext
    {
        /// <summary>
        /// Unlike Entities, this context leaves lazy loading and proxy creation at their defaults.
        /// </summary>
        public PIDevEntities()
            : base("name=TranslationEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Language> Languages { get; set; }
        public DbSet<Vertical> Verticals { get; set; }
        public DbSet<ATTRIBUTESFAMILY> ATTRIBUTESFAMILies { get; set; }
        public DbSet<PI_ImportTranslation> PI_ImportTranslation { get; set; }
        public DbSet<CH_tblClientBasic> CH_tblClientBasic { get; set; }
        public DbSet<BUSINESSVERTICAL> BUSINESSVERTICALS { get; set; }
        public DbSet<Translation> Translations { get; set; }
    }
}
