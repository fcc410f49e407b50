namespace LORLARIA.TranslationLayer.DataLayer
{
    using System.Data.Entity;

    /// <summary>
    /// Provides function to work with the Entities
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Repository<T> : IRepository<T>
        where T : class
    {
        /// <summary>
        /// Marks the items as added and saves them.
        /// </summary>
        /// <param name="items"></param>
        public virtual void Insert(params T[] items)
        {
            // Each call opens and disposes its own context, so items must be detached objects and
            // are saved together in one SaveChanges.
            using (Entities ctx = new Entities())
            {
                foreach (T item in items)
                {
                    // Marking the entry Added attaches the item to this context; an item already
                    // tracked by another live context throws here.
                    ctx.Entry(item).State = System.Data.Entity.EntityState.Added;
                }
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Marks the items as modified and saves them.
        /// </summary>
        /// <param name="items"></param>
        public virtual void Update(params T[] items)
        {
            using (Entities ctx = new Entities())
            {
                foreach (T item in items)
                {
                    // Modified makes EF write every mapped column, not only the ones that changed.
                    ctx.Entry(item).State = System.Data.Entity.EntityState.Modified;
                }
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Implements Methods to remove the item.
        /// </summary>
        /// <param name="items"></param>
        public virtual void Remove(params T[] items)
        {
            using (Entities ctx = new Entities())
            {
                foreach (T item in items)
                {
                    //Mark as Delete Status
                    ctx.Entry(item).State = System.Data.Entity.EntityState.Deleted;
                }
                ctx.SaveChanges();
            }
        }
    }
}
