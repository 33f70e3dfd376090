/*
 * Gives each test a freshly started app talking to a local API over the agency MySQL database.
 * xUnit creates a new instance for every test and runs InitializeAsync before it and DisposeAsync
 * after it. The app's selection ids and the network state are static, so tests must run one at a
 * time (set on the assembly) and start from cleared values. Rows are added straight to the shared
 * database, so Unique names keep one test's rows apart from another's.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using MobileApp;
using MobileHost;
using MySqlConnector;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MobileApp.Tests
{
    /// <summary>
    /// Starts the API stand-in on a free local port, and the app through the host stand-in pointed
    /// at it; writes rows of the tests' own into the agency database.
    /// </summary>
    public class Phone : IAsyncLifetime
    {
        /// <summary>
        /// With TreatTinyAsBoolean=false, MySqlConnector reads TINYINT(1) columns such as
        /// Recommended as numbers, not booleans. The API is given this same string.
        /// </summary>
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=agency;Uid=root;Pwd=;TreatTinyAsBoolean=false";
        private WebApplication api;
        public App App;

        public async Task InitializeAsync()
        {
            // Port 0 lets the system choose a free port. The real address is known only after
            // StartAsync, which is why Urls is read only below. The ConnectionStrings:agency
            // argument supplies the value Program reads with GetConnectionString("agency").
            api = TravelGuideApi.Program.Create(new[] { "--urls", "http://127.0.0.1:0", "--ConnectionStrings:agency=" + ConnectionString });
            await api.StartAsync();
            // Anything short of full Internet access starts the app on its offline error page, as
            // StartTests checks.
            Connectivity.NetworkAccess = NetworkAccess.Internet;
            // These ids outlive each app instance, so a choice left by an earlier test would
            // filter this test's lists.
            App._RefCountryId = App._RefDestinationId = App._RefRestaurantId = App._RefPoiId = "";
            App = Host.Start(api.Urls.First() + "/website/api/");
        }

        public async Task DisposeAsync()
        {
            await api.StopAsync();
        }

        public Page Current => Host.WaitForPage(App);

        /// <summary>
        /// The API goes away, as when the phone loses its connection: requests are refused.
        /// </summary>
        public void StopTheApi() => api.StopAsync().Wait();

        public Page OpenMenu(string title)
        {
            // Menu entries are tapped by their position in Host's menu list, found by title.
            Host.TapMenu(App, Host.Menu(App).FindIndex(item => item.Title == title));
            return Current;
        }

        public Page Tap(string buttonText)
        {
            // Single throws when no button, or more than one, has this text. Unique names keep
            // every tap unambiguous.
            return Host.Tap(App, Host.Buttons(Current).Single(button => button.Text == buttonText));
        }

        public static string Unique(string name)
        {
            // The "N" format gives 32 hex digits without hyphens, and the first 8 are appended:
            // "Town" becomes something like "Town3f2a9c1b".
            return name + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static int Insert(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    // Values bind by position: the first to @p0, the next to @p1, and so on,
                    // matching the placeholders in the SQL.
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.ExecuteNonQuery();
                // Returns the auto-increment id of the inserted row, so AddCountry's result can
                // feed AddDestination.
                return (int)command.LastInsertedId;
            }
        }

        public static int AddCountry(string name) => Insert("INSERT INTO countries (Name, Description) VALUES (@p0, '')", name);

        public static int AddDestination(int countryId, string name) => Insert("INSERT INTO destinations (countryId, Name, Description, Recommended) VALUES (@p0, @p1, 'Old town', 1)", countryId, name);
    }
}
