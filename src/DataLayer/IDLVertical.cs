/*
 * Vertical data operations. BLVertical calls GetAllVerticals with an empty string when it has no
 * filter, and calls UpdateData to clear an old default.
 */
using System.Collections.Generic;

namespace LORLARIA.TranslationLayer.DataLayer
{
    public interface IDLVertical : IRepository<Vertical>
    {
        Vertical InsertData(Vertical objVertical);
        Vertical UpdateData(Vertical objVertical);
        bool DeleteData(long id);
        List<Vertical> GetAllVerticals(string Description);
        Vertical GetDefaultVertical();
    }
}
