/*
 * Entity Framework context over existing language, vertical and translation tables, where each
 * translation must reference one vertical and one language.
 */
using System.Data.Entity;
using LORLARIA.TranslationLayer.DataLayer.Tables;

namespace LORLARIA.TranslationLayer
{
    public class DataContext : DbContext
    {
        public DataContext() : base("CH.Data.My.MySettings.ConnectionString")
        {
            // A null initializer means Entity Framework never creates or migrates the database, so
            // the existing schema must already match this model.
            Database.SetInitializer<DataContext>(null);
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The keys map straight to the ID_VERTICALS and ID_LANGUAGES columns. They have no key
            // property on the entity, and WithMany() adds no reverse collection.
            modelBuilder.Entity<DataLayer.Tables.Translation>().HasRequired(p => p.Verticals).WithMany().Map(x => x.MapKey("ID_VERTICALS"));
            modelBuilder.Entity<DataLayer.Tables.Translation>().HasRequired(p => p.Languages).WithMany().Map(x => x.MapKey("ID_LANGUAGES"));
        }

        public DbSet<Language> Languages { get; set; }
        public DbSet<Vertical> Verticals { get; set; }
        public DbSet<DataLayer.Tables.Translation> Translations { get; set; }
    }
}
