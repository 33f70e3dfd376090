/*
 * Manages restaurant rows in a MySQL database using the same steps as POILayout. Each static
 * method opens the static connection myConnection, runs one command, passes any exception to
 * Default.ErrorReporting and closes the connection in finally. Two readers map joined rows into
 * Restaurants objects and return an array, or null on failure. Delete, add and edit return the
 * affected-row count, or 0 on failure. Add and edit convert text coordinates through
 * CoordinateFromText, store a cover image URL and a Recommended flag along with the address and
 * description, and post a timestamped message to DefaultScreen.StatusLabel.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace AgencySystem
{
    /// <summary>
    /// Vrací informace o restaurantech
    /// </summary>
    class RestaurantsLayout : DatabaseLayout
    {
        /// <summary>
        /// Získá informace o restaurantech z databáze
        /// </summary>
        /// <returns>Informace o restaurantech</returns>
        public static RestaurantsLayout.Restaurants[] GetRestaurantsFromDB()
        {
            // Left null if any step throws. Null signals failure, while an empty array means no
            // restaurants matched.
            RestaurantsLayout.Restaurants[] restaurants = null;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                // Restaurants are inner-joined to destinations and countries, so a restaurant
                // whose destination or country row is absent is not returned. The aliases
                // DescName, DescId and CountName must match the reader keys used below. Rows are
                // sorted by restaurant name.
                command.CommandText = ("SELECT restaurants.*, destinations.Name as DescName, destinations.Id as DescId, countries.Name as CountName FROM restaurants, destinations, countries WHERE restaurants.destinationId=destinations.Id AND destinations.countryId=countries.Id ORDER BY restaurants.Name ASC");
                
                // The using block disposes the reader before finally closes the connection, even
                // if mapping a row throws.
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    /*Dokud je na svém místě, přidá restaurace do listu restaurants*/
                    List<RestaurantsLayout.Restaurants> Restaurants = new List<Restaurants>();
                    // Builds one Restaurants object per row. With no rows the list stays empty.
                    while (reader.Read())
                    {
                        // A NULL imageURL becomes an empty string through Convert.ToString, but a
                        // NULL Postcode, coordinate or Recommended throws, dropping the whole list.
                        Restaurants.Add(new Restaurants
                        {
                            Id = Convert.ToInt32(reader["Id"]),
                            CountryName = reader["CountName"].ToString(),
                            DestinationId = Convert.ToInt32(reader["DescId"]),
                            DestinationName = reader["DescName"].ToString(),
                            Name = reader["Name"].ToString(),
                            Description = reader["Description"].ToString(),
                            Street = reader["Street"].ToString(),
                            StreetNumber = reader["StreetNumber"].ToString(),
                            Postcode = Convert.ToInt32(reader["Postcode"]),
                            Latitude = Convert.ToDouble(reader["Latitude"]),
                            Longtitude = Convert.ToDouble(reader["Longtitude"]),
                            coverImageURL = Convert.ToString(reader["imageURL"]),
                            Recommended = Convert.ToBoolean(reader["Recommended"])
                        });
                    }

                    // Reached only after every row has converted, so one bad row returns null, not
                    // a partial array.
                    restaurants = Restaurants.ToArray();
                }
            }
            catch (Exception error)
            {
                // The exception is swallowed after reporting, so callers learn of the failure only
                // from the null result.
                Default.ErrorReporting(error);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }

            return restaurants;
        }

        /// <summary>
        /// Získání restaurants z databáze podle zadaného ID
        /// </summary>
        /// <param name="currentId">current Id</param>
        /// <returns>Restaurants</returns>
        public static RestaurantsLayout.Restaurants[] GetRestaurantFromDbById(int currentId)
        {
            // Same contract as GetRestaurantsFromDB: null on failure, an empty array when no
            // restaurant has the Id.
            RestaurantsLayout.Restaurants[] restaurants = null;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                // There is no countries join here, so CountryName below is set to an empty string.
                // The Id is bound as a parameter.
                command.CommandText = ("SELECT restaurants.*, destinations.Id as DescId, destinations.Name as DescName FROM restaurants, destinations WHERE restaurants.destinationId=destinations.Id AND restaurants.Id=@currentId");
                command.Parameters.AddWithValue("@currentId", currentId);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    /*Dokud je na svém místě, přidá restaurace do listu restaurants*/
                    List<RestaurantsLayout.Restaurants> Restaurants = new List<Restaurants>();
                    while (reader.Read())
                    {
                        // Apart from CountryName, this mapping is the same as in
                        // GetRestaurantsFromDB. A column added to Restaurants needs mapping in
                        // both readers.
                        Restaurants.Add(new Restaurants
                        {
                            Id = Convert.ToInt32(reader["Id"]),
                            CountryName = "",
                            DestinationId = Convert.ToInt32(reader["DescId"]),
                            DestinationName = reader["DescName"].ToString(),
                            Name = reader["Name"].ToString(),
                            Description = reader["Description"].ToString(),
                            Street = reader["Street"].ToString(),
                            StreetNumber = reader["StreetNumber"].ToString(),
                            Postcode = Convert.ToInt32(reader["Postcode"]),
                            Latitude = Convert.ToDouble(reader["Latitude"]),
                            Longtitude = Convert.ToDouble(reader["Longtitude"]),
                            coverImageURL = Convert.ToString(reader["imageURL"]),
                            Recommended = Convert.ToBoolean(reader["Recommended"])
                        });
                    }

                    restaurants = Restaurants.ToArray();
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

            return restaurants;
        }

        /// <summary>
        /// Smaže restaurant z databáze 
        /// </summary>
        /// <param name="restaurantId">ID restaurantu</param>
        /// <returns>Výsledek smazání</returns>
        public static int DeleteRestaurant(int restaurantId)
        {
            // 0 if the delete throws or no row has this Id; otherwise the count from
            // ExecuteNonQuery.
            int result = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                command.CommandText = ("DELETE FROM restaurants WHERE Id=@restaurantId");
                command.Parameters.AddWithValue("@restaurantId", restaurantId);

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
        /// Přidá restaurant do databáze 
        /// </summary>
        /// <param name="restaurantDestinationId">Přidá územní celek</param>
        /// <param name="restaurantName">Přidá jméno restaurant</param>
        /// <param name="restaurantStreetName">Přidá jméno ulice</param>
        /// <param name="restaurantStreetNumber">Přidá číslo ulice</param>
        /// <param name="restaurantPostcode">Přidá PSČ</param>
        /// <param name="restaurantLatitude">Přidá zeměpisnou šířku</param>
        /// <param name="restaurantLongtitude">Přidá zeměpisnou délku</param>
        /// <param name="restaurantDescription">Přidá popis restaurantu</param>
        /// <param name="restaurantCoverImage">Titulní obrázek</param>
        /// <param name="restaurantRecommended">Recommended</param>
        /// <returns>Výsledek přidání</returns>
        public static int AddRestaurant(int restaurantDestinationId, string restaurantName, string restaurantStreetName, string restaurantStreetNumber, string restaurantPostcode, string restaurantLatitude, string restaurantLongtitude, string restaurantDescription, string restaurantCoverImage, bool restaurantRecommended)
        {
            // Remains 0 when opening the connection, converting a coordinate or the insert throws.
            int result = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                // Id is not supplied, so its value comes from the database.
                command.CommandText = ("INSERT INTO restaurants (destinationId, Name, Description, Street, StreetNumber, Postcode, Latitude, Longtitude, imageURL, Recommended) VALUES (@destinationId, @Name, @Description, @Street, @StreetNumber, @Postcode, @Latitude, @Longtitude, @imageURL, @Recommended)");
                // Parameters bind by name, so their order here need not match the column list.
                command.Parameters.AddWithValue("@destinationId", restaurantDestinationId);
                command.Parameters.AddWithValue("@Name", restaurantName);
                command.Parameters.AddWithValue("@Description", restaurantDescription);
                command.Parameters.AddWithValue("@Street", restaurantStreetName);
                command.Parameters.AddWithValue("@StreetNumber", restaurantStreetNumber);
                command.Parameters.AddWithValue("@Postcode", restaurantPostcode);
                // Conversion runs inside try. If CoordinateFromText throws, the insert is skipped
                // and the catch runs with result still 0.
                command.Parameters.AddWithValue("@Latitude", CoordinateFromText(restaurantLatitude));
                command.Parameters.AddWithValue("@Longtitude", CoordinateFromText(restaurantLongtitude));
                // The cover image string is stored as given.
                command.Parameters.AddWithValue("@imageURL", restaurantCoverImage);
                // The bool is passed as is. Readers get it back through Convert.ToBoolean on the
                // stored value.
                command.Parameters.AddWithValue("@recommended", restaurantRecommended);
                // Number of rows inserted.
                result = command.ExecuteNonQuery();

                // Set only when the insert returned without throwing. The timestamp comes from
                // DateTime.Now in the current culture's format.
                DefaultScreen.StatusLabel.Text = System.DateTime.Now.ToString() + " - " + AgencySystem.Properties.Resources.RestaurantAddedSuccessfully; /*Text v statusu*/
            }
            catch (Exception error)
            {
                // The label receives the full Exception.ToString text, stack trace included,
                // before ErrorReporting runs.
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
        /// Edituje restaurant v databázi
        /// </summary>
        /// <param name="restaurantId">Editovaný ID</param>
        /// <param name="restaurantDestinationId">Editovaný územní celek</param>
        /// <param name="restaurantName">Editovaný jméno restaurantu</param>
        /// <param name="restaurantStreetName">Editovaný jméno ulice</param>
        /// <param name="restaurantStreetNumber">Editovaný číslo ulice</param>
        /// <param name="restaurantPostcode">Editovaný PSČ</param>
        /// <param name="restaurantLatitude">Editovaný zeměpisná šířka</param>
        /// <param name="restaurantLongtitude">Editovaný zeměpisná délka</param>
        /// <param name="restaurantDescription">Editovaný popis restaurantu</param>
        /// <param name="restaurantCoverImage">Titulní obrázek</param>
        /// <param name="restaurantRecommended">Recommended</param>
        /// <returns></returns>
        public static int EditRestaurant(int restaurantId, int restaurantDestinationId, string restaurantName, string restaurantStreetName, string restaurantStreetNumber, string restaurantPostcode, string restaurantLatitude, string restaurantLongtitude, string restaurantDescription, string restaurantCoverImage, bool restaurantRecommended)
        {
            // Same contract as AddRestaurant: 0 on any failure, otherwise the affected-row count.
            int result = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand command = myConnection.CreateCommand();
                command.Connection = myConnection;
                // Every column except Id is overwritten, including imageURL and Recommended.
                // Callers must pass the current values of fields they do not mean to change.
                command.CommandText = ("UPDATE restaurants SET destinationId=@destinationId, Name=@Name, Description=@Description, Street=@Street, StreetNumber=@StreetNumber, Postcode=@Postcode,Latitude=@Latitude, Longtitude=@Longtitude, imageURL=@imageURL, Recommended=@recommended WHERE Id=@restaurantId");
                command.Parameters.AddWithValue("@restaurantId", restaurantId);
                command.Parameters.AddWithValue("@destinationId", restaurantDestinationId);
                command.Parameters.AddWithValue("@Name", restaurantName);
                command.Parameters.AddWithValue("@Description", restaurantDescription);
                command.Parameters.AddWithValue("@Street", restaurantStreetName);
                command.Parameters.AddWithValue("@StreetNumber", restaurantStreetNumber);
                command.Parameters.AddWithValue("@Postcode", restaurantPostcode);
                command.Parameters.AddWithValue("@Latitude", CoordinateFromText(restaurantLatitude));
                command.Parameters.AddWithValue("@Longtitude", CoordinateFromText(restaurantLongtitude));
                command.Parameters.AddWithValue("@imageURL", restaurantCoverImage);
                command.Parameters.AddWithValue("@recommended", restaurantRecommended);
                // Gives 0 when no row has restaurantId; no exception is raised in that case.
                result = command.ExecuteNonQuery();

                // Written only after a successful update.
                DefaultScreen.StatusLabel.Text = System.DateTime.Now.ToString() + " - " + AgencySystem.Properties.Resources.RestaurantEditedSuccessfully; /*Text v statusu*/
            }
            catch (Exception error)
            {
                // Unlike AddRestaurant, a failure here leaves the status label as it was.
                Default.ErrorReporting(error);
            }
            finally
            {
                ConnectionToDatabaseClose();
            }

            return result;

        }


        /// <summary>
        /// Třída určující informace o restaurantech
        /// </summary>
        public class Restaurants
        {
            /// <summary>
            /// Id column of the restaurants table.
            /// </summary>
            public int Id { get; set; } /*ID*/
            /// <summary>
            /// Filled only by GetRestaurantsFromDB; GetRestaurantFromDbById sets it to an empty
            /// string.
            /// </summary>
            public string CountryName { get; set; } /*Stát*/
            public int DestinationId { get; set; } /*ID Územní celek*/
            public string DestinationName { get; set; } /*Územní celek*/
            public string Name { get; set; } /*Jméno*/
            public string Description { get; set; } /*Popis*/
            public string Street { get; set; } /*Ulice*/
            public string StreetNumber { get; set; } /*Číslo ulice*/
            /// <summary>
            /// Read with Convert.ToInt32, although AddRestaurant and EditRestaurant take the
            /// postcode as a string.
            /// </summary>
            public int Postcode { get; set; } /*PSČ*/
            public double Latitude { get; set; } /*Zeměpisná šířka*/
            public double Longtitude { get; set; } /*Zeměpisná délka*/
            /// <summary>
            /// Maps to the imageURL column.
            /// </summary>
            public string coverImageURL { get; set; } /*Image*/
            /// <summary>
            /// Set by Convert.ToBoolean on the Recommended column.
            /// </summary>
            public bool Recommended { get; set; } /*Recommended*/
        }
    }
}
