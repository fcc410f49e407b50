namespace LORLARIA.TranslationLayer.Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LORLARIA.TranslationLayer.DataLayer;

    /// <summary>
    /// Provides behaviour for Business available to Client
    /// </summary>
    public class BLClient
    {
        /// <summary>
        /// The data layer behind the client operations; it is created here with no injection.
        /// </summary>
        private readonly IDLClient _IDLClient;

        /// <summary>
        /// Initializes a new instance of the BLClient class.
        /// </summary>
        public BLClient()
        {
            _IDLClient = new DLClient();
        }

        public int ClientID { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public List<BLClient> Insert(BLClient obj)
        {
            List<BLClient> lstBL = new List<BLClient>();
            CH_tblClientBasic objClient = new CH_tblClientBasic();
            DLClient dlClient = new DLClient();
            // The key entered by the caller is copied as given, so the store may keep it or
            // replace it.
            objClient.ClientID = obj.ClientID;
            objClient.ClientCode = obj.ClientCode;
            objClient.ClientName = obj.ClientName;
            // The result of this call is discarded; it only queries.
            dlClient.GetDefaultClients();

            _IDLClient.InsertData(objClient);
            // Whatever key the insert left on the entity is copied back to the caller's object.
            obj.ClientID = objClient.ClientID;
            lstBL.Add(obj);
            return lstBL;
        }

        /// <summary>
        /// Despite its name, this returns the default client, and it throws when GetDefaultClients
        /// returns null.
        /// </summary>
        public BLClient GetDefaultVertical()
        {
            CH_tblClientBasic defaultClient = _IDLClient.GetDefaultClients();
            BLClient obj = new BLClient()
            {
                ClientID=defaultClient.ClientID,
                ClientCode=defaultClient.ClientCode,
                ClientName=defaultClient.ClientName
            };
            return obj;
        }

        /// <summary>
        /// Find the details of client ID, code and name
        /// </summary>
        /// <returns></returns>
        public List<BLClient> bindData()
        {
            // An empty filter lists every client.
            return _IDLClient.GetAllClients(string.Empty).Select(a => new BLClient { ClientID = a.ClientID, ClientCode = a.ClientCode, ClientName = a.ClientName }).ToList<BLClient>();
        }

        /// <summary>
        /// Delete the client details using client ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns>boolean</returns>
        public bool Delete(long ID)
        {
            try
            {
                return _IDLClient.DeleteData(ID);
            }
            catch (Exception)
            {
                // Any other failure is reported as false too, and the exception is dropped.
                return false;
            }
        }
    }
}
