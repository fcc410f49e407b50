/*
 * Client data operations on top of the generic repository: insert and update return a
 * CH_tblClientBasic, and delete reports success as a bool.
 */
using System.Collections.Generic;

namespace LORLARIA.TranslationLayer.DataLayer
{
    public interface IDLClient : IRepository<CH_tblClientBasic>
    {
        CH_tblClientBasic InsertData(CH_tblClientBasic objClient);
        CH_tblClientBasic UpdateData(CH_tblClientBasic objClient);
        bool DeleteData(long id);
        List<CH_tblClientBasic> GetAllClients(string Description);
        CH_tblClientBasic GetDefaultClients();
    }
}
