using System;
using System.Configuration;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace AgencySystem
{
    /// <summary>
    /// Start of the program and the error report that every layout's catch calls.
    /// </summary>
    public static class Default
    {
        [STAThread]
        public static void Main()
        {
            // The connection string comes from the program's config file (AgencySystem.exe.config).
            DatabaseLayout.myConnection = new MySqlConnection(ConfigurationManager.ConnectionStrings["agency"].ConnectionString);
            Application.EnableVisualStyles();
            Application.Run(new DefaultScreen());
        }

        public static void ErrorReporting(Exception ex)
        {
            Console.Error.WriteLine(DateTime.Now.ToString() + " - " + ex);
        }
    }
}
