/*
 * Generic write operations; each one accepts any number of items as a params array.
 */
namespace LORLARIA.TranslationLayer.DataLayer
{
    public interface IRepository<T> where T : class
    {
        void Insert(params T[] items);

        void Update(params T[] items);

        void Remove(params T[] items);
    }
}
