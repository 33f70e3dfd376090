/*
 * Loads every row of the OurStores table into an array of OurStores objects through the shared
 * connection from DatabaseLayout. The connection is opened before the query and closed in a
 * finally block. Errors are reported through Default.ErrorReporting and make the method return
 * null.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using AgencySystem.Properties;
using System.Windows.Forms;

namespace AgencySystem
{
    class OurStoresLayout : DatabaseLayout
    {
        // Class is for connection and operations with DataBases (OurStores Table)
        public class OurStores
        {
            // What we should get back
            public int Id { get; set; }
            public string Name { get; set; }
            public string StreetName { get; set; }
            public int StreetNumber { get; set; }
            public string City { get; set; }
        }
        /// <summary>
        /// The query has no ORDER BY, so rows come back in whatever order the server gives; an
        /// empty table gives an empty array.
        /// </summary>
        public static OurStores[] GetOurStoresFromDB()
        {
            OurStores[] OurStore = null;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"SELECT * FROM OurStores";
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {
                    var OurStores = new List<OurStores>();
                    while (rdr.Read())
                    {
                        // StreetNumber goes through Convert.ToInt16, so a stored value outside
                        // -32768 to 32767 throws OverflowException, and the catch turns that into
                        // a null result for the whole list.
                        OurStores.Add(new OurStores// Adding data to List
                        {
                            Id = Convert.ToInt32(rdr["Id"]),
                            Name = rdr["Name"].ToString(),
                            StreetName = rdr["StreetName"].ToString(),
                            StreetNumber = Convert.ToInt16(rdr["StreetNumber"]),
                            City = rdr["City"].ToString()
                        });
                    }
                    OurStore = OurStores.ToArray();
                }
            }
            catch (Exception ex)
            {
                Default.ErrorReporting(ex);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }
            return OurStore;
        }// Select and return array of OurStores from DataBase.
    }
}
