/*
 * Reads and writes client records (CH_tblClientBasic). Insert and update go through the inherited
 * Repository methods and return the same object they were given. Delete, the ClientID 0 lookup and
 * the name search each open their own PIDevEntities context and dispose it before returning.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;

namespace LORLARIA.TranslationLayer.DataLayer
{
     public class DLClient : Repository<CH_tblClientBasic>, IDLClient
    {

        /// <summary>
        /// Passes the object to the base Insert and hands back the same reference it received, not
        /// a fresh copy.
        /// </summary>
        public CH_tblClientBasic InsertData(CH_tblClientBasic objClient)
        {
            this.Insert(objClient);
            return objClient;
        }
        public CH_tblClientBasic UpdateData(CH_tblClientBasic objClient)
        {
            base.Update(objClient);

            return objClient;
        }
        /// <summary>
        /// Removes the client account whose ClientID is the id; returns false for an unknown id and
        /// true whenever SaveChanges does not throw.
        /// </summary>
        public bool DeleteData(long id)
        {
            using (PIDevEntities dc = new PIDevEntities())
            {

                // A missing id gives null here, and false is returned.
                var v = dc.CH_tblClientBasic.FirstOrDefault(a => a.ClientID == id);
                if (v == null)
                    return false;
                dc.CH_tblClientBasic.Remove(v);
                dc.SaveChanges();
            }
            return true;
        }

        public CH_tblClientBasic GetDefaultClients()
        {

            using (PIDevEntities dc = new PIDevEntities())
            {
                // Gives the row whose ClientID is 0, or null when the table has no such row.
                return dc.CH_tblClientBasic.Where(a => a.ClientID == 0).FirstOrDefault();
            }
        }

        public List<CH_tblClientBasic> GetAllClients(string Description)
        {
            using (PIDevEntities dc = new PIDevEntities())
            {
                // The whole table is loaded first, and this list is returned unchanged when
                // Description is null, empty or only whitespace.
                List<CH_tblClientBasic> list = dc.CH_tblClientBasic.ToList();
                if (Description != null && Description.Trim() != string.Empty)
                    list = dc.CH_tblClientBasic.Where(p => p.ClientName.ToLower().Contains(Description.ToLower())).ToList();
                return list;
            }
        }
    }
}
