/*
 * Reads, inserts, updates and deletes points of interest and their types in a MySQL database
 * through static methods that use a static connection, myConnection, which this class does not
 * declare itself. Each method follows the same steps: open the connection, create a command on
 * myConnection, run it, pass any exception to Default.ErrorReporting, and close the connection in
 * finally. The connection is shared state that each call opens and closes itself. The readers map
 * each joined row into a POI or POITypes object and return an array, or null when anything fails.
 * The writers return the affected-row count, or 0 on failure, and post a timestamped message to
 * DefaultScreen.StatusLabel after converting text coordinates through CoordinateFromText.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace AgencySystem
{
    /// <summary>
    /// Vrací informace o POI - Pointu of interests
    /// </summary>
    class POILayout : DatabaseLayout
    {

        /// <summary>
        /// Get POI’s from database
        /// </summary>
        /// <returns></returns>
        public static POILayout.POI[] GetPOIFromDB()
        {

            // Stays null unless the whole read succeeds. Callers get null on any error and an
            // empty array when the query matches no rows.
            POILayout.POI[] pois = null;
            try
            {
                // The connection has to be open before a command is created and run on it. The
                // finally block closes it again whether or not the query succeeds.
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                // The comma-separated tables with equality conditions act as inner joins, so a POI
                // whose destination, country or type row is absent is left out. The joined columns
                // come back under the aliases TypeName, DescName, DescId and CountName, which the
                // mapping below reads by name; renaming an alias here means changing the matching
                // reader key. Rows are sorted by POI name.
                command.CommandText = ("SELECT POI.*, poitypes.Name as TypeName, destinations.Name as DescName, destinations.Id as DescId, countries.Name as CountName FROM POI, destinations, countries, poitypes WHERE POI.destinationId=destinations.Id AND destinations.countryId=countries.Id AND POI.typeId=poitypes.Id ORDER BY POI.Name ASC");
                
                //Zhodnoť
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    //Dokud je na svém místě, přidá pointy do listu POI
                    List<POILayout.POI> POIs = new List<POI>();
                    // Read moves forward one row per call and returns false after the last one.
                    // With zero rows the list stays empty and an empty array is returned.
                    while (reader.Read())
                    {
                        // A NULL Postcode, Latitude or Longtitude throws, since Convert cannot
                        // turn DBNull into a number, and the whole list is lost, not just that row.
                        POIs.Add(new POI
                        {
                            Id = Convert.ToInt32(reader["Id"]),
                            CountryName = reader["CountName"].ToString(),
                            DestinationId = Convert.ToInt32(reader["DescId"]),
                            DestinationName = reader["DescName"].ToString(),
                            POITypeId = Convert.ToInt32(reader["typeId"]),
                            POITypeName = reader["TypeName"].ToString(),
                            Name = reader["Name"].ToString(),
                            Description = reader["Description"].ToString(),
                            Street = reader["Street"].ToString(),
                            StreetNumber = reader["StreetNumber"].ToString(),
                            Postcode = Convert.ToInt32(reader["Postcode"]),
                            Latitude = Convert.ToDouble(reader["Latitude"]),
                            Longtitude = Convert.ToDouble(reader["Longtitude"])
                        });
                    }

                    // Reached only after the loop has finished. A conversion error on any row
                    // leaves pois null rather than returning the rows read so far.
                    pois = POIs.ToArray();
                }
            }
            catch (Exception error)
            {
                // The exception is swallowed after reporting, so the caller sees the failure only
                // as the null return value.
                Default.ErrorReporting(error);
            }
            finally
            {
                // Runs on success and failure alike, so the shared connection is closed even when
                // opening it or the query threw.
                ConnectionToDatabaseClose();
            }

            return pois;
        }


        /// <summary>
        /// Get POI’s typesinformation from database
        /// </summary>
        /// <returns></returns>
        public static POILayout.POITypes[] GetPOITypeFromDB()
        {

            // Same contract as GetPOIFromDB: null if anything fails, an empty array if the table
            // has no rows.
            POILayout.POITypes[] POITypes = null;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                // There is no join here, so every type row is returned sorted by name, including
                // types that no POI refers to.
                command.CommandText = ("SELECT * FROM poitypes ORDER BY Name ASC");

                //Zhodnoť
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    //Dokud je na svém místě, přidá pointy do listu POI
                    List<POILayout.POITypes> POIsTypes = new List<POITypes>();
                    while (reader.Read())
                    {
                        // Only the Id and Name columns are read. Any other columns that SELECT *
                        // returns are ignored.
                        POIsTypes.Add(new POITypes
                        {
                            Id = Convert.ToInt32(reader["Id"]),
                            Name = reader["Name"].ToString(),
                        });
                    }

                    // Assigned only after every row has converted, so a failure on one row yields
                    // null.
                    POITypes = POIsTypes.ToArray();
                }
            }
            catch (Exception error)
            {
                Default.ErrorReporting(error);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }

            return POITypes;
        }

        /// <summary>
        /// Get POI’s by specific id from database
        /// </summary>
        /// <param name="currentId">current Id</param>
        /// <returns></returns>
        public static POILayout.POI[] GetPOIFromDbById(int currentId) {
            POILayout.POI[] pois = null;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                // Unlike GetPOIFromDB, this query does not join countries, which is why
                // CountryName is set to an empty string below. The result is still an array even
                // though it filters on one Id; an unknown Id gives an empty array.
                command.CommandText = ("SELECT POI.*, poitypes.Name as TypeName, destinations.Id as DescId, destinations.Name as DescName FROM POI, destinations, poitypes WHERE POI.destinationId=destinations.Id AND poi.typeId=poitypes.Id AND POI.Id=@currentId");
                // The id is bound as a parameter rather than written into the SQL text.
                command.Parameters.AddWithValue("@currentId", currentId);

                //Zhodnoť
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    //Dokud je na svém místě, přidá pointy do listu POI
                    List<POILayout.POI> POIs = new List<POI>();
                    while (reader.Read())
                    {
                        POIs.Add(new POI
                        {
                            Id = Convert.ToInt32(reader["Id"]),
                            CountryName = "",
                            DestinationId = Convert.ToInt32(reader["DescId"]),
                            DestinationName = reader["DescName"].ToString(),
                            POITypeId = Convert.ToInt32(reader["typeId"]),
                            POITypeName = reader["TypeName"].ToString(),
                            Name = reader["Name"].ToString(),
                            Description = reader["Description"].ToString(),
                            Street = reader["Street"].ToString(),
                            StreetNumber = reader["StreetNumber"].ToString(),
                            Postcode = Convert.ToInt32(reader["Postcode"]),
                            Latitude = Convert.ToDouble(reader["Latitude"]),
                            Longtitude = Convert.ToDouble(reader["Longtitude"])
                        });
                    }

                    pois = POIs.ToArray();
                }
            }
            catch (Exception error)
            {
                Default.ErrorReporting(error);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }

            return pois;
        }


        /// <summary>
        /// Delete specific POI from database by id
        /// </summary>
        /// <param name="POIId">current Id</param>
        /// <returns></returns>
        public static int DeletePOI(int POIId)
        {
            // Stays 0 when the command throws. A return of 0 therefore means either that no row
            // had this Id or that the delete failed.
            int result = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                command.CommandText = ("DELETE FROM POI WHERE Id=@POIId");
                command.Parameters.AddWithValue("@POIId", POIId);

                // ExecuteNonQuery returns the number of rows deleted.
                result = command.ExecuteNonQuery();
            }
            catch (Exception error)
            {
                Default.ErrorReporting(error);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }

            return result;
        }

        /// <summary>
        /// Add POI to database 
        /// </summary>
        /// <param name="POIDestinationId">POIDestinationId</param>
        /// <param name="POITypeId">POITypeId</param>
        /// <param name="POIName">POIName</param>
        /// <param name="POIStreetName">POIStreetName</param>
        /// <param name="POIStreetNumber">POIStreetNumber</param>
        /// <param name="POIPostcode">POIPostcode</param>
        /// <param name="POILatitude">POILatitude</param>
        /// <param name="POILongtitude">POILongtitude</param>
        /// <param name="POIDescription">POIDescription</param>
        /// <returns></returns>
        public static int AddPOI(int POIDestinationId, int POITypeId, string POIName, string POIStreetName, string POIStreetNumber, string POIPostcode, string POILatitude, string POILongtitude, string POIDescription)
        {
            // Returned as 0 if opening the connection, converting a coordinate or the insert
            // throws.
            int result = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                // Id is not in the column list, so its value is left to the database. Postcode is
                // bound from the string argument, while the readers turn it back into a number
                // with Convert.ToInt32.
                command.CommandText = ("INSERT INTO POI (destinationId, typeId, Name, Description, Street, StreetNumber, Postcode, Latitude, Longtitude) VALUES (@destinationId,@typeId, @Name, @Description, @Street, @StreetNumber, @Postcode, @Latitude, @Longtitude)");
                // Parameters are matched by name, so the order of these AddWithValue calls need
                // not follow the column order in the SQL.
                command.Parameters.AddWithValue("@destinationId", POIDestinationId);
                command.Parameters.AddWithValue("@typeId", POITypeId);
                command.Parameters.AddWithValue("@Name", POIName);
                command.Parameters.AddWithValue("@Description", POIDescription);
                command.Parameters.AddWithValue("@Street", POIStreetName);
                command.Parameters.AddWithValue("@StreetNumber", POIStreetNumber);
                command.Parameters.AddWithValue("@Postcode", POIPostcode);
                // The text coordinates are converted before binding. Because this runs inside try,
                // a throw from CoordinateFromText skips the insert and lands in the catch block
                // with result still 0.
                command.Parameters.AddWithValue("@Latitude", CoordinateFromText(POILatitude));
                command.Parameters.AddWithValue("@Longtitude", CoordinateFromText(POILongtitude));

                // Number of rows inserted; a single-row insert that succeeds gives 1.
                result=command.ExecuteNonQuery();

                // The success message is written only after ExecuteNonQuery returns without
                // throwing. It is prefixed with DateTime.Now formatted by the current culture.
                DefaultScreen.StatusLabel.Text = System.DateTime.Now.ToString() + " - " + AgencySystem.Properties.Resources.POIAddedSuccessfully; /*Text v statusu*/
            }
            catch (Exception error)
            {
                // On failure the status label shows the full Exception.ToString text, stack trace
                // included, before the error is also passed to ErrorReporting.
                DefaultScreen.StatusLabel.Text = System.DateTime.Now.ToString() + " - " + error.ToString(); /*Text v statusu*/
                Default.ErrorReporting(error);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }

            return result;

        }

        /// <summary>
        /// Edit POI in database 
        /// </summary>
        /// <param name="POIId">POIId</param>
        /// <param name="POIDestinationId">POIDestinationId</param>
        /// <param name="POITypeId">POITypeId</param>
        /// <param name="POIName">POIName</param>
        /// <param name="POIStreetName">POIStreetName</param>
        /// <param name="POIStreetNumber">POIStreetNumber</param>
        /// <param name="POIPostcode">POIPostcode</param>
        /// <param name="POILatitude">POILatitude</param>
        /// <param name="POILongtitude">POILongtitude</param>
        /// <param name="POIDescription">POIDescription</param>
        /// <returns></returns>
        public static int EditPOI(int POIId, int POIDestinationId, int POITypeId, string POIName, string POIStreetName, string POIStreetNumber, string POIPostcode, string POILatitude, string POILongtitude, string POIDescription)
        {
            // Same contract as AddPOI: 0 on any failure, otherwise the affected-row count.
            int result = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                // Every column except Id is overwritten, so callers must pass the current values
                // of fields they do not mean to change. The WHERE on @POIId limits the update to
                // that one POI.
                command.CommandText = ("UPDATE POI SET destinationId=@destinationId,typeId=@typeId, Name=@Name, Description=@Description, Street=@Street, StreetNumber=@StreetNumber, Postcode=@Postcode,Latitude=@Latitude, Longtitude=@Longtitude WHERE Id=@POIId");
                command.Parameters.AddWithValue("@POIId", POIId);
                command.Parameters.AddWithValue("@destinationId", POIDestinationId);
                command.Parameters.AddWithValue("@typeId", POITypeId);
                command.Parameters.AddWithValue("@Name", POIName);
                command.Parameters.AddWithValue("@Description", POIDescription);
                command.Parameters.AddWithValue("@Street", POIStreetName);
                command.Parameters.AddWithValue("@StreetNumber", POIStreetNumber);
                command.Parameters.AddWithValue("@Postcode", POIPostcode);
                // A bad coordinate aborts the whole update.
                command.Parameters.AddWithValue("@Latitude", CoordinateFromText(POILatitude));
                command.Parameters.AddWithValue("@Longtitude", CoordinateFromText(POILongtitude));

                // An Id that matches nothing gives 0 here without raising an exception.
                result=command.ExecuteNonQuery();

                // Written only when the update returned without throwing.
                DefaultScreen.StatusLabel.Text = System.DateTime.Now.ToString() + " - " + AgencySystem.Properties.Resources.POIEditedSuccessfully; /*Text v statusu*/
            }
            catch (Exception error)
            {
                // Unlike AddPOI, this catch block does not touch the status label, so on failure
                // the label keeps its previous text.
                Default.ErrorReporting(error);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }

            return result;
        }



        /// <summary>
        /// Class defining POI Informations
        /// </summary>
        public class POI
        {
            /// <summary>
            /// Id column of the POI table.
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// Empty in results from GetPOIFromDbById, which does not join countries.
            /// </summary>
            public string CountryName { get; set; }
            public int DestinationId { get; set; }
            public string DestinationName { get; set; }
            public int POITypeId { get; set; }
            public string POITypeName { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            public string Street { get; set; }
            public string StreetNumber { get; set; }
            /// <summary>
            /// Filled by Convert.ToInt32 on the stored value, although AddPOI and EditPOI take the
            /// postcode as a string. A stored value that does not parse as an integer makes the
            /// whole read fail.
            /// </summary>
            public int Postcode { get; set; }
            public double Latitude { get; set; }
            public double Longtitude { get; set; }
        }

        /// <summary>
        /// Class defining POI Types Informations
        /// </summary>
        public class POITypes
        {
            /// <summary>
            /// Id column of poitypes; the readers connect it to POI rows through the condition
            /// POI.typeId=poitypes.Id.
            /// </summary>
            public int Id { get; set; }
            public string Name { get; set; }
        }
    }
}
