/*
 * Covers the stores list, the testing page's connection check and the sample records shown when
 * the test-data mark is set, each through screens opened by Agency.
 */
using System.Linq;
using System.Windows.Forms;
using AgencySystem.Properties;
using MySql.Data.MySqlClient;
using Xunit;

namespace AgencySystem.Tests
{
    public class StoresAndTestingTests
    {
        [Fact]
        public void StoresAreListedAndPickingOneShowsItsAddress()
        {
            string name = Agency.Unique("Store");
            Agency.Scalar("INSERT INTO OurStores (Name, StreetName, StreetNumber, City) VALUES (@p0, 'Long', 12, 'Brno')", name);
            using (DefaultScreen screen = Agency.Start())
            {
                OurStoresScreen stores = Agency.Open<OurStoresScreen>(screen, "OurStores");
                Agency.Pick(stores.storesList, name);
                // The details put name, street with number, and city on separate lines; dropping
                // carriage returns makes the check pass whichever line ending is used.
                Assert.Equal(name + "\nLong 12\nBrno", stores.detailsLabel.Text.Replace("\r", ""));
            }
        }

        [Fact]
        public void TestingPageShowsAllGoodOrTheFailure()
        {
            using (DefaultScreen screen = Agency.Start())
            {
                TestingScreen testing = Agency.Open<TestingScreen>(screen, "Testing");
                testing.testConnectionButton.PerformClick();
                Assert.Equal(Resources.AllGood, testing.resultBox.Text);

                // The already open testing page uses the swapped connection on its next click.
                DatabaseLayout.myConnection = new MySqlConnection("Server=127.0.0.1;Port=1;Database=agency;Uid=root;Pwd=");
                testing.testConnectionButton.PerformClick();
                // The result box then holds the connector's exception message instead of AllGood.
                Assert.Contains("Unable to connect", testing.resultBox.Text);
            }
        }

        [Fact]
        public void WithTheMarkSetListsShowSampleRecordsWithoutTheDatabase()
        {
            using (DefaultScreen screen = Agency.Start())
            {
                DatabaseLayout.myConnection = new MySqlConnection("Server=127.0.0.1;Port=1;Database=agency;Uid=root;Pwd=");
                // Ticking the box sets the mark, so the lists opened next show built-in sample
                // records although the database is unreachable.
                Agency.Open<TestingScreen>(screen, "Testing").testDataBox.Checked = true;
                try
                {
                    ListView countries = Agency.Open<CountriesScreen>(screen, "Countries").countriesList;
                    Assert.Equal(new[] { "FirstCountryName", "SecondCountryName", "ThirdCountryName" }, countries.Items.Cast<ListViewItem>().Select(item => item.Text));
                    ListView stores = Agency.Open<OurStoresScreen>(screen, "OurStores").storesList;
                    Assert.Equal(2, stores.Items.Count);
                }
                finally
                {
                    // Start clears the mark too, but clearing it here keeps a failing assertion
                    // from leaving it set.
                    TestDataWithoutDB.testSchemaWithoutDBMark = false;
                }
            }
        }
    }
}
