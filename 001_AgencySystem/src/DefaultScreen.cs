/*
 * Builds the single main window and swaps screens in and out of its content panel. The constructor
 * wires a menu whose items each open a page, a status strip holding the static label every screen
 * writes, and a home page. ShowPage replaces whatever the panel holds and is handed to each
 * screen, so screens navigate through it too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// The main window: navigation to every screen, a panel holding the current screen and a
    /// status strip whose label every layout and screen writes.
    /// </summary>
    public class DefaultScreen : Form
    {
        /// <summary>
        /// Static so any code can report status; each new window adds this one label to its own
        /// strip.
        /// </summary>
        public static ToolStripStatusLabel StatusLabel = new ToolStripStatusLabel();

        internal MenuStrip navigation = new MenuStrip();
        internal Panel contentPanel = new Panel { Dock = DockStyle.Fill };
        private StatusStrip statusStrip = new StatusStrip();

        public DefaultScreen()
        {
            Text = "Agency System";
            Size = new Size(1000, 700);
            statusStrip.Items.Add(StatusLabel);
            // The fill panel is added first so docking lays it out last, taking only the room left
            // between the menu at the top and the status strip at the bottom.
            Controls.Add(contentPanel);
            Controls.Add(navigation);
            Controls.Add(statusStrip);
            MainMenuStrip = navigation;
            AddNavigation(Resources.CountriesHeading, "Countries");
            AddNavigation(Resources.DestinationsHeading, "Destinations");
            AddNavigation(Resources.RestaurantsHeading, "Restaurants");
            AddNavigation(Resources.POIHeading, "POI");
            AddNavigation("Our stores", "OurStores");
            AddNavigation(Resources.TestingPageHeading, "Testing");
            // Starting on the home page means the panel holds a control from the outset, which the
            // tests' Controls[0] lookups rely on.
            ShowPage("Home", 0, "");
        }

        private void AddNavigation(string text, string page)
        {
            // Each call's page is captured by its own handler, so every item opens its own screen
            // with no record.
            navigation.Items.Add(text, null, (sender, e) => ShowPage(page, 0, ""));
        }

        /// <summary>
        /// Opens the screen named by page; id and name are the record it is opened for, 0 and ""
        /// when none. Every screen gets this method as its ShowPage handler.
        /// </summary>
        public void ShowPage(string page, int id, string name)
        {
            Control screen;
            switch (page)
            {
                case "Countries":
                    screen = new CountriesScreen(ShowPage);
                    break;
                case "CountryAdd":
                case "CountryEdit":
                    // Add and edit share one screen type; only the country screen is told which
                    // mode it is in.
                    screen = new CountryEditScreen(ShowPage, page == "CountryEdit", id);
                    break;
                case "Destinations":
                    screen = new DestinationsScreen(ShowPage);
                    break;
                case "DestinationAdd":
                case "DestinationEdit":
                    screen = new DestinationEditScreen(ShowPage, id, name);
                    break;
                case "Restaurants":
                    screen = new RestaurantsScreen(ShowPage);
                    break;
                case "RestaurantAdd":
                case "RestaurantEdit":
                    screen = new RestaurantEditScreen(ShowPage, id);
                    break;
                case "POI":
                    screen = new POIScreen(ShowPage);
                    break;
                case "POIAdd":
                case "POIEdit":
                    screen = new POIEditScreen(ShowPage, id);
                    break;
                case "OurStores":
                    // These two screens get no handler, so they cannot navigate away by
                    // themselves.
                    screen = new OurStoresScreen();
                    break;
                case "Testing":
                    screen = new TestingScreen();
                    break;
                default:
                    // Any unknown name, "Home" included, shows the home heading in a size-16 font
                    // of the window's family.
                    screen = new Label { Text = Resources.homePageHeadingLabel, Font = new Font(Font.FontFamily, 16), TextAlign = ContentAlignment.MiddleCenter };
                    break;
            }
            screen.Dock = DockStyle.Fill;
            // The old controls are copied out first because Clear empties the collection, leaving
            // this array as the only way to reach them for disposal.
            Control[] old = new Control[contentPanel.Controls.Count];
            contentPanel.Controls.CopyTo(old, 0);
            // Clear only detaches; the loop below disposes each old screen to release its window
            // handles.
            contentPanel.Controls.Clear();
            foreach (Control control in old)
            {
                control.Dispose();
            }
            // The new screen ends up as the panel's only control.
            contentPanel.Controls.Add(screen);
        }
    }
}
