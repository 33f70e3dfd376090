/*
 * Holds the one MySQL connection that the table layout classes inherit and share, plus helpers to
 * open and close it. Callers open the connection before each command and close it in a finally
 * block. Both helpers check the connection state first, so opening an open connection or closing a
 * closed one does nothing. Failures while opening or closing are caught, shown on the status label
 * and reported. When the test page mode is on, the exception text is also stored for that page.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using AgencySystem.Properties;
using AgencySystem.TestingPage;

namespace AgencySystem
{
    public class DatabaseLayout
    {
        /// <summary>
        /// Created once when the type is first used; every layout class opens, uses and closes this
        /// same instance.
        /// </summary>
        private static MySqlConnection _myConnection = new MySqlConnection("Server=127.127.127.127;Port=3306;Database=agency;Uid=root;Pwd=");

        public static MySqlConnection myConnection
        {
            get { return _myConnection; }
            // The setter lets another connection be swapped in; the open and close helpers always
            // act on whatever instance is set at that moment.
            set { _myConnection = value; }
        }

        public static void ConnectionToDatabaseOpen()
        {
            // Only a Closed connection is opened; in any other state, such as Open or Broken, it
            // is left as it is.
            if (myConnection.State == ConnectionState.Closed)
            {
                try
                {
                    // Opening connection to DataBase
                    myConnection.Open();
                }
                catch (Exception ex)
                {
                    DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.ErrorOccured;
                    Default.ErrorReporting(ex);
                    if (TestPageVariable.UseTestPageVariable == true)
                    {
                        // The full exception text, stack trace included, is stored here,
                        // overwriting any earlier result.
                        TestPageVariable.ResultForTestPageVariable = ex.ToString();
                    }
                }
                finally
                {
                    Application.DoEvents();
                    /// Using this for refreshing Status Label
                }
            }
        }
        /// <summary>
        /// Reads a latitude or longitude whose decimal separator is a dot or a comma, the same
        /// whatever the machine's locale: "50.1025094" and "50,1025094" both give 50.1025094.
        /// </summary>
        protected static double CoordinateFromText(string text)
        {
            // A null text throws from Replace before any conversion is attempted.
            return Convert.ToDouble(text.Replace(",", "."), CultureInfo.InvariantCulture);
        }
        public static void ConnectionToDatabaseClose()
        {
            // Only an Open connection is closed, so a second close, or a close after a failed
            // open, does nothing.
            if (myConnection.State == ConnectionState.Open)
            {
                try
                {
                    // Closing connection to DataBase
                    myConnection.Close();
                }
                catch (Exception ex)
                {
                    DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.ErrorOccured;
                    Default.ErrorReporting(ex);
                    if (TestPageVariable.UseTestPageVariable == true)
                    {
                        TestPageVariable.ResultForTestPageVariable = ex.ToString();
                    }
                }
                finally
                {
                    Application.DoEvents();
                    /// Using this for refreshing Status Label
                }
            }
        }
    }
}
