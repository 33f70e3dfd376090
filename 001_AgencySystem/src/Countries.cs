/*
 * Reads and changes the countries table through the shared connection inherited from
 * DatabaseLayout. Each static method follows the same pattern: it opens the connection, builds a
 * command on it, runs one SQL statement and closes the connection in a finally block. Because of
 * that finally block, the next call finds the connection closed and reopens it. Errors are caught
 * and passed to Default.ErrorReporting, and the method then returns its starting value (null, an
 * empty string or 0) instead of throwing. The add and edit methods also write a time-stamped
 * message to the status label.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using AgencySystem.Properties;
using System.Windows.Forms;

namespace AgencySystem
{
    class CountriesLayout : DatabaseLayout
    {
        // Class is for connection and operations with DataBases (Countries Table)
        public class Countries
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
        }
        /// <summary>
        /// Returns every country sorted by name, or null if opening, querying or reading fails; an
        /// empty table gives an empty array rather than null.
        /// </summary>
        public static Countries[] GetCountriesFromDB()
        {
            Countries[] Country = null;
            try
            {
                // Pairs with ConnectionToDatabaseClose in the finally block, so the shared
                // connection is released whether the query succeeds or throws.
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"SELECT * FROM countries ORDER BY Name ASC";
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {
                    var Countries = new List<Countries>();
                    while (rdr.Read())
                    {
                        // Only Id and Name are copied, so Description stays null here; it is read
                        // per country with GetCountryDescription.
                        Countries.Add(new Countries
                        {
                            Id = Convert.ToInt32(rdr["Id"]),
                            Name = rdr["Name"].ToString()
                        });
                    }
                    // The array is built only after the whole result has been read, so a failure
                    // midway leaves Country null rather than holding part of the rows.
                    Country = Countries.ToArray();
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
            return Country;
        }// Select and return array of Countries from DataBase.

        /// <summary>
        /// Returns the description of the country with this id, or an empty string when no row
        /// matches or the query fails; the loop keeps the value from the last row it reads.
        /// </summary>
        public static string GetCountryDescription(int countryId)
        {
            string Country = "";
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"SELECT Description FROM countries WHERE id=@countryId";
                cmd.Parameters.AddWithValue("@countryId", countryId);
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    Country = rdr["Description"].ToString();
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
            return Country;
        }// Select and return string of Description searching by id.

        /// <summary>
        /// Returns the number of inserted rows, normally 1, or 0 when the insert throws; on failure
        /// the status label shows the full exception text instead of the success message.
        /// </summary>
        public static int AddCountry(string name, string description)
        {
            int Done = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"INSERT INTO countries (Name, Description) VALUES (@Name, @Description)";
                cmd.Parameters.AddWithValue("@Name", name);
                cmd.Parameters.AddWithValue("@Description", description);
                Done = cmd.ExecuteNonQuery();
                // The success message is set only after ExecuteNonQuery returns without throwing.
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.CountriesUpdatedSuccessfully;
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
        }// Add new Country to DataBase by using name and description.

        /// <summary>
        /// Returns the row count the server reports for the update, or 0 when no country has this
        /// id or the update throws; unlike AddCountry, a failure leaves the status label unchanged.
        /// </summary>
        public static int EditCountry(int countryId, string countryNewName, string countryNewDescription)
        {
            int Done = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"UPDATE countries SET name=@name, description=@description WHERE id=@id";
                cmd.Parameters.AddWithValue("@name", countryNewName);
                cmd.Parameters.AddWithValue("@description", countryNewDescription);
                cmd.Parameters.AddWithValue("@id", countryId);
                Done = cmd.ExecuteNonQuery();
                // This follows ExecuteNonQuery whatever count it returned, so the success message
                // also appears when no row had this id.
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.CountryEditedSuccessfully;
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
        }// Update (Edit) Country in DataBase by using id, new name and new description.

        /// <summary>
        /// Deletes by id and returns the affected row count, or 0 when the id is absent or the
        /// delete throws; no status message is written either way.
        /// </summary>
        public static int DeleteCountry(int countryId)
        {
            int Done = 0;
            try
            {
                ConnectionToDatabaseOpen();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = @"DELETE FROM countries WHERE Id=@Id";
                cmd.Parameters.AddWithValue("@Id", countryId);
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
        }// Delete Country from DataBase by using id.

    }
}
