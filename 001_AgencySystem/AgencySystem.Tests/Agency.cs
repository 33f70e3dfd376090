/*
 * Drives the application's Windows Forms screens from xUnit tests against a live database. Start
 * builds the main window on a fresh shared connection, Open and Current fetch whichever screen the
 * content panel holds, and Pick selects list rows as a user would. Scalar and the Add helpers
 * write fixture rows over a connection of their own, so test setup keeps working while a test
 * points the application at an unreachable server. Tests in this assembly run one at a time
 * because they share static state: the connection, the test-data mark and the status label.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AgencySystem.Tests
{
    /// <summary>
    /// Opens screens the way the program does (DefaultScreen.ShowPage) against the MariaDB and FTP
    /// server that the README's test command starts, and writes rows of the tests' own.
    /// </summary>
    static class Agency
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=agency;Uid=root;Pwd=";

        public static DefaultScreen Start()
        {
            // Replacing the static connection undoes any unreachable connection an earlier test
            // left in place.
            DatabaseLayout.myConnection = new MySqlConnection(ConnectionString);
            // Clears the sample-data mark so the screens read the database instead of built-in
            // records.
            TestDataWithoutDB.testSchemaWithoutDBMark = false;
            DefaultScreen screen = new DefaultScreen();
            screen.Show();
            return screen;
        }

        public static T Open<T>(DefaultScreen screen, string page, int id = 0, string name = "") where T : Control
        {
            screen.ShowPage(page, id, name);
            // ShowPage leaves exactly one control in the panel, so index 0 is the screen just
            // opened; the cast throws if a different kind of screen is shown.
            return (T)screen.contentPanel.Controls[0];
        }

        public static T Current<T>(DefaultScreen screen) where T : Control
        {
            return (T)screen.contentPanel.Controls[0];
        }

        public static void Pick(ListView list, string text)
        {
            // Single throws unless exactly one row has this text, which is why tests give their
            // rows names from Unique.
            list.Items.Cast<ListViewItem>().Single(item => item.Text == text).Selected = true;
        }

        /// <summary>
        /// Runs the action as on a machine whose locale is the named one (de-DE: decimal comma,
        /// dot as thousands separator).
        /// </summary>
        public static void InCulture(string name, Action action)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally so a failing action cannot leave later tests parsing numbers
                // with the other locale.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        public static string Unique(string name)
        {
            // Appends the first 8 of the GUID's 32 hex digits, so "Country" becomes a 15-character
            // name that rows left by earlier runs are very unlikely to share.
            return name + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    // Values bind by position: the first is @p0, the second @p1, and so on.
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                object result = command.ExecuteScalar();
                // An INSERT returns the auto-increment id of its new row; any other statement
                // returns the first column of the first row, or null when there is none, and
                // count(*) comes back as a long.
                return sql.StartsWith("INSERT") ? command.LastInsertedId : result;
            }
        }

        public static int AddCountry(string name)
        {
            // The description is always the name plus " description", which the screen tests
            // expect to see.
            return Convert.ToInt32(Scalar("INSERT INTO countries (Name, Description) VALUES (@p0, @p1)", name, name + " description"));
        }

        public static int AddDestination(int countryId, string name)
        {
            return Convert.ToInt32(Scalar("INSERT INTO destinations (countryId, Name, Description, Recommended) VALUES (@p0, @p1, @p2, 1)", countryId, name, name + " description"));
        }

        public static int AddRestaurant(int destinationId, string name, string imageURL)
        {
            // The street, number, postcode, coordinates and description match the values
            // RestaurantsTests.Fill types into the edit screen.
            return Convert.ToInt32(Scalar("INSERT INTO restaurants (destinationId, Name, Description, Street, StreetNumber, Postcode, Latitude, Longtitude, imageURL, Recommended) VALUES (@p0, @p1, 'Good food', 'Main', '4', 16000, 50.1, 14.4, @p2, 1)", destinationId, name, imageURL));
        }

        public static int AddPOI(int destinationId, string name)
        {
            // typeId 1 is the type the edit screen is expected to show as "1-Museum".
            return Convert.ToInt32(Scalar("INSERT INTO POI (destinationId, typeId, Name, Description, Street, StreetNumber, Postcode, Latitude, Longtitude) VALUES (@p0, 1, @p1, 'Old town', 'Square', '1', 11000, 50.08, 14.42)", destinationId, name));
        }
    }
}
