namespace LORLARIA.TranslationLayer.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LORLARIA.TranslationLayer.DataLayer.Tables;

    /// <summary>
    /// Provides data layer functionality related to vertical module to perform crud opertions in the database
    /// </summary>
    public class DLVertical : Repository<Vertical>, IDLVertical
    {
        /// <summary>
        /// Inserts the  vertical specified in the object into the database and returns the result as Vertical cref="Vertical"
        /// </summary>
        /// <param name="objVertical">The objVertical.</param>
        /// <returns></returns>
        public Vertical InsertData(Vertical objVertical)
        {
            // Insert runs through Repository, which saves in its own Entities context, so
            // store-generated keys are written back onto this same instance before it is returned.
            this.Insert(objVertical);
            return objVertical;
        }

        /// <summary>
        /// Updates the  vertical specified in the object into the database and returns the result as Vertical cref="Vertical"
        /// </summary>
        /// <param name="objVertical">The objVertical.</param>
        /// <returns></returns>
        public Vertical UpdateData(Vertical objVertical)
        {
            // Every scalar property is marked modified, so any field left unset on the passed
            // object is written to the row as its default.
            this.Update(objVertical);
            return objVertical;
        }

        /// <summary>
        /// Deletes the  vertical specified by the id from the database
        /// </summary>
        /// <param name="id">Vertical id</param>
        /// <returns></returns>
        public bool DeleteData(long id)
        {
            using (PIDevEntities db = new PIDevEntities())
            {
                // FirstOrDefault gives null for an unknown id, and false is returned.
                var q = db.Verticals.FirstOrDefault(r => r.ID == id);
                if (q == null)
                    return false;
                db.Verticals.Remove(q);
                db.SaveChanges();
                // The method returns true only after SaveChanges succeeds; any other failure comes
                // back as an exception.
                return true;
            }
        }

        public Vertical GetDefaultVertical()
        {
            using (PIDevEntities db = new PIDevEntities())
            {
                // If several rows are flagged default, the one returned is whichever the database
                // yields first; with none flagged the result is null.
                return db.Verticals.Where(a => a.IsDefault == true).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the list of the vertical from database filtered using the description cref="Description"
        /// </summary>
        /// <param name="Description">The description.</param>
        /// <returns></returns>
        public List<Vertical> GetAllVerticals(string Description)
        {
            using (PIDevEntities db = new PIDevEntities())
            {
                // The full table is loaded first and then replaced by the filtered query when a
                // non-blank filter is given, so a filtered call reads the table twice.
                List<Vertical> lstDataVertical = db.Verticals.ToList();
                if (Description != null && Description.Trim() != string.Empty)
                {
                    // The match ignores case for both the stored description and the filter
                    // because both are lowered inside the query.
                    lstDataVertical = (from p in db.Verticals
                                         where p.Description.ToLower().Contains(Description.ToLower())
                                         select p).ToList();
                }
                return lstDataVertical;
            }
        }
    }
}
