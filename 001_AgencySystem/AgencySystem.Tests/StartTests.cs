/*
 * Checks the main window's startup wiring and how a failed database open is reported, both in the
 * shared status label and, when asked for, in the variable the testing page reads.
 */
using System.Windows.Forms;
using AgencySystem.Properties;
using AgencySystem.TestingPage;
using MySql.Data.MySqlClient;
using Xunit;

namespace AgencySystem.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithNavigationAndTheSharedStatusLabel()
        {
            using (DefaultScreen screen = Agency.Start())
            {
                // The static status label sits in the strip of the window just created.
                Assert.Same(screen, DefaultScreen.StatusLabel.Owner.FindForm());
                Assert.Equal(Resources.CountriesHeading, screen.navigation.Items[0].Text);
                screen.navigation.Items[0].PerformClick();
                Assert.IsType<CountriesScreen>(Agency.Current<Control>(screen));
            }
        }

        [Fact]
        public void FailureToOpenIsReportedInStatusAndKeptForTheTestingPage()
        {
            using (Agency.Start())
            {
                // Nothing listens on port 1, so opening this connection fails.
                DatabaseLayout.myConnection = new MySqlConnection("Server=127.0.0.1;Port=1;Database=agency;Uid=root;Pwd=");
                TestPageVariable.ResultForTestPageVariable = "";
                TestPageVariable.UseTestPageVariable = false;
                DatabaseLayout.ConnectionToDatabaseOpen();
                Assert.EndsWith(Resources.ErrorOccured, DefaultScreen.StatusLabel.Text);
                // With the flag off, the failure reaches only the status label.
                Assert.Equal("", TestPageVariable.ResultForTestPageVariable);

                TestPageVariable.UseTestPageVariable = true;
                DatabaseLayout.ConnectionToDatabaseOpen();
                // Cleared before asserting so the flag cannot leak into later tests if the
                // assertion fails.
                TestPageVariable.UseTestPageVariable = false;
                Assert.Contains("MySqlException", TestPageVariable.ResultForTestPageVariable);
            }
        }
    }
}
