/*
 * Reads, counts and changes rows of the destinations table. It joins countries to get country
 * names, and it adds up the related entertainment, properties and restaurants rows for one
 * destination. Every method opens the inherited shared connection, runs one SQL statement and
 * closes the connection in a finally block, so callers need no setup. Exceptions are caught and
 * passed to Default.ErrorReporting, and the method then returns its starting value: null for
 * arrays, 0 for most counts and ids, and 1 for the per-country destination count. Add and edit
 * write a time-stamped status message.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using AgencySystem.Properties;
using System.Windows.Forms;

namespace AgencySystem
{
    class DestinationsLayout : DatabaseLayout
    {
        // Class is for connection and operations with DataBases (Destinations Table)
        public class Destinations
        {
            //Getting fields
            public int Id { get; set; }
            public string Name { get; set; }
            public string CountryName { get; set; }
            public int CountryId { get; set; }
            public string Description { get; set; }
            public bool Recommended { get; set; }
        }
        /// <summary>
        /// Returns the destinations that have a matching country, sorted by destination name; the
        /// join condition drops any destination whose countryId matches no country row. Description
        /// and Recommended are not selected, so they keep their defaults of null and false.
        /// </summary>
        public static Destinations[] GetDestinationsFromDB()
        {
            Destinations[] Destination = null;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                // The aliases DestID, DestName, CounName and CounID are the names the reader looks
                // up below, so renaming one here means changing the matching rdr lookup; the
                // unaliased countries.id is selected but never read.
                cmd.CommandText = @"SELECT destinations.id as DestID, destinations.name as DestName, destinations.countryId, countries.name as CounName, countries.id, countries.id as CounID FROM destinations, countries WHERE destinations.countryId=countries.id ORDER BY DestName ASC";
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {
                    var Destinations = new List<Destinations>();
                    while (rdr.Read())
                    {
                        Destinations.Add(new Destinations
                        {
                            Id = Convert.ToInt32(rdr["DestID"]),
                            Name = rdr["DestName"].ToString(),
                            CountryName = rdr["CounName"].ToString(),
                            CountryId = Convert.ToInt32(rdr["CounID"])
                        });
                    }
                    Destination = Destinations.ToArray();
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
            return Destination;
        }// Select and return array of Destinations from DataBase.

        #region Get count functions
        /// <summary>
        /// Returns the number of entertainment, properties and restaurants rows that point at this
        /// destination, summed in one query; for example, 3, 2 and 0 matching rows give 5. A
        /// destination with nothing attached and a failed query both return 0.
        /// </summary>
        public static int GetAllByDestinationID(int destinationID)
        {
            int TotalOffers = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                // The same @destinationId parameter appears in all three subqueries, so it is
                // added only once below.
                cmd.CommandText = @"SELECT (select count(*) from entertainment where destinationId=@destinationId) " +
                    "+(select count(*) from properties where destinationId=@destinationId)" +
                    "+(select count(*) from restaurants where destinationId=@destinationId)";
                cmd.Parameters.AddWithValue("@destinationId", destinationID);

                // The summed count comes back as a server numeric value and is turned into an int
                // through its text form; a null scalar would throw here and end in the catch.
                TotalOffers = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                Default.ErrorReporting(ex);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }
            return TotalOffers;
        }
        /// <summary>
        /// Returns one element per row with this id, each holding only Description and Recommended
        /// while every other field keeps its default; an unknown id gives an empty array and an
        /// error gives null.
        /// </summary>
        public static Destinations[] GetDestinationDataFromDbById(int destinationId)
        {
            Destinations[] Destination = null;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"SELECT description,recommended FROM destinations WHERE Id=@destinationId";
                cmd.Parameters.AddWithValue("@destinationId", destinationId);
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {
                    var Destinations = new List<Destinations>();
                    while (rdr.Read())
                    {
                        // Convert.ToBoolean maps a stored 0 to false and any other number to true;
                        // a NULL makes it throw, and the catch then makes the whole method return
                        // null.
                        Destinations.Add(new Destinations
                        {
                            Description = rdr["Description"].ToString(),
                            Recommended = Convert.ToBoolean(rdr["Recommended"])
                        });
                    }
                    Destination = Destinations.ToArray();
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
            return Destination;
        }
        #endregion

        #region Editing/Deleting Destinations
        /// <summary>
        /// Overwrites the name, country, description and recommended flag of the destination with
        /// this id in one statement, so all four values must be supplied even to change one.
        /// Returns the affected row count, or 0 when nothing matched or on error.
        /// </summary>
        public static int EditDestination(int destinationId, string destinationNewName, string destinationDescription, bool destinationRecommended, int countryId)
        {
            int Done = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                // The parameters below are added in a different order from their use here;
                // MySqlCommand matches parameters by name, so the order does not matter.
                cmd.CommandText = @"UPDATE destinations SET name=@name, countryID=@countryId, description=@description, recommended=@recommended WHERE id=@id";
                cmd.Parameters.AddWithValue("@name", destinationNewName);
                cmd.Parameters.AddWithValue("@description", destinationDescription);
                cmd.Parameters.AddWithValue("@recommended", destinationRecommended);
                cmd.Parameters.AddWithValue("@countryId", countryId);
                cmd.Parameters.AddWithValue("@id", destinationId);
                Done = cmd.ExecuteNonQuery();
                // This follows ExecuteNonQuery whatever count it returned, so the success message
                // also appears when no row had this id.
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.DestinationEditedSuccessfully;
            }
            catch (Exception ex)
            {
                Default.ErrorReporting(ex);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }
            return Done;
        }
        // Update (Edit) Destination in DataBase by using id, new name and new description.
        public static int DeleteDestination(int destinationId)
        {
            // Holds the affected row count; it stays 0 when the id does not exist or the delete
            // throws, and no status message is written in either case.
            int Done = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"DELETE FROM destinations WHERE Id=@destinationId";
                cmd.Parameters.AddWithValue("@destinationId", destinationId);
                Done = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Default.ErrorReporting(ex);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }
            return Done;
        }// Delete Destination from DataBase by using id.
        #endregion

        #region Adding Destinations
        // Add new Destination to DataBase by using name and description.
        public static int AddDestination(string name, string description, bool recommended, int CountryId)
        {
            // Starts at 0, so a failed insert returns 0; a successful insert returns the inserted
            // row count, normally 1.
            int Done = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                // If the server rejects the row, for example over the given countryId, the
                // exception is caught below, the status label shows its full text and 0 is
                // returned.
                cmd.CommandText = @"INSERT INTO destinations (countryId, Name, Description, Recommended) VALUES (@countryId, @Name, @Description, @Recommended)";
                cmd.Parameters.AddWithValue("@countryId", CountryId);
                cmd.Parameters.AddWithValue("@Name", name);
                cmd.Parameters.AddWithValue("@Description", description);
                cmd.Parameters.AddWithValue("@Recommended", recommended);
                Done = cmd.ExecuteNonQuery();
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.DestinationAddedSuccessfully;
            }
            catch (Exception ex)
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + ex.ToString();
                Default.ErrorReporting(ex);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }
            return Done;
        }
        #endregion

        #region Manual ADDS
        /// <summary>
        /// Returns how many destinations belong to the given country; a result of 0 is a real count
        /// for a country with none.
        /// </summary>
        public static int GetDestinationsByCountryID(int countryID)
        {
            // Starts at 1, and this value is returned when opening the connection or counting
            // fails, so a failure does not read as zero destinations.
            int TotalDestinations=1;
                
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"SELECT count(*) FROM Destinations WHERE countryID=@countryID";
                cmd.Parameters.AddWithValue("@countryID", countryID);
                TotalDestinations = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                Default.ErrorReporting(ex);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }
            return TotalDestinations;
        }
        #endregion

        #region Second manual add
        /// <summary>
        /// Returns the countryId of the destination with this id, reading at most one row because
        /// of LIMIT 1; 0 is returned when the id is unknown or the query fails.
        /// </summary>
        public static int GetCountryIdByDestinationId(int destinationId)
        {
            int CountryId = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"SELECT countryId FROM destinations WHERE destinations.Id=@destinationId LIMIT 1";
                cmd.Parameters.AddWithValue("@destinationId", destinationId);
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        CountryId = Convert.ToInt32(rdr["countryId"]);
                    }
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
            return CountryId;
        }
        #endregion
    }
}
