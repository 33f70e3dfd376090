/*
 * Gives a page for two checks. A checkbox switches the shared sample-data flag in
 * TestDataWithoutDB, and a button tries one database connection. The flag is static, so lists
 * loaded after a change follow it; RestaurantsScreen, for one, reads it on every load. The
 * connection test opens and closes the database through DatabaseLayout. It shows the failure text
 * recorded in TestPageVariable, or the AllGood text when nothing was recorded.
 */
using System;
using System.Windows.Forms;
using AgencySystem.Properties;
using AgencySystem.TestingPage;

namespace AgencySystem
{
    /// <summary>
    /// The testing page: checks the database connection and switches the lists to the sample
    /// records of TestDataWithoutDB.
    /// </summary>
    public class TestingScreen : DataMethods
    {
        internal Button testConnectionButton;
        /// <summary>
        /// The box starts from the flag's current value, so reopening this page shows the live
        /// state.
        /// </summary>
        internal CheckBox testDataBox = new CheckBox { Checked = TestDataWithoutDB.testSchemaWithoutDBMark };
        internal TextBox resultBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

        public TestingScreen()
        {
            TableLayoutPanel fields = ScreenLayout.NewFields(Resources.TestingPageHeading);
            ScreenLayout.AddField(fields, "Test data without database", testDataBox);
            FlowLayoutPanel buttons = ScreenLayout.NewButtons();
            buttons.Dock = DockStyle.Top;
            testConnectionButton = ScreenLayout.AddButton(buttons, "Test connection", TestConnectionButtonClick);
            Controls.Add(resultBox);
            Controls.Add(buttons);
            Controls.Add(fields);
            testDataBox.CheckedChanged += (sender, e) => TestDataWithoutDB.testSchemaWithoutDBMark = testDataBox.Checked;
        }

        private void TestConnectionButtonClick(object sender, EventArgs e)
        {
            // With the flag on, DatabaseLayout keeps the text of a failure for this page.
            TestPageVariable.UseTestPageVariable = true;
            // The old result is emptied first, so a failure from an earlier test is not shown
            // again.
            TestPageVariable.ResultForTestPageVariable = "";
            DatabaseLayout.ConnectionToDatabaseOpen();
            DatabaseLayout.ConnectionToDatabaseClose();
            // The flag is switched off right after the check, so connections made elsewhere don't
            // record their failures here.
            TestPageVariable.UseTestPageVariable = false;
            resultBox.Text = TestPageVariable.ResultForTestPageVariable == "" ? Resources.AllGood : TestPageVariable.ResultForTestPageVariable;
        }
    }
}
