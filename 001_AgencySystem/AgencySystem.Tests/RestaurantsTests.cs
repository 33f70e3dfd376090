/*
 * Tests the restaurant screens together with the FTP image store: adding with a cover upload,
 * editing with or without a new image, deleting, the order of field validation and how coordinates
 * are cleaned. Images are small PNGs written to the temp folder, each with its own width so a test
 * can tell which file the server returned. Fill puts valid values in every field, and each test
 * then breaks or replaces one of them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AgencySystem.Properties;
using Xunit;

namespace AgencySystem.Tests
{
    public class RestaurantsTests
    {
        /// <summary>
        /// Writes a PNG of the given width and height 20, named "cover" plus 8 hex digits, into the
        /// temp folder and returns its full path.
        /// </summary>
        private static string MakeImage(int width)
        {
            string path = Path.Combine(Path.GetTempPath(), Agency.Unique("cover") + ".png");
            using (Bitmap bitmap = new Bitmap(width, 20))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// The values match those AddRestaurant writes, so detail checks hold for restaurants made
        /// either way; destination takes an "id-name" entry, or "-" for none.
        /// </summary>
        private static void Fill(RestaurantEditScreen edit, string destination, string name)
        {
            edit.destinationBox.SelectedItem = destination;
            edit.nameBox.Text = name;
            edit.streetNameBox.Text = "Main";
            edit.streetNumberBox.Text = "4";
            edit.postcodeBox.Text = "16000";
            edit.latitudeBox.Text = "50.1";
            edit.longtitudeBox.Text = "14.4";
            edit.descriptionBox.Text = "Good food";
        }

        [Fact]
        public void AddUploadsTheCoverImageAndTheListShowsIt()
        {
            string town = Agency.Unique("Town");
            int destinationId = Agency.AddDestination(Agency.AddCountry(Agency.Unique("Land")), town);
            string name = Agency.Unique("Bistro");
            using (DefaultScreen screen = Agency.Start())
            {
                Agency.Open<RestaurantsScreen>(screen, "Restaurants").addButton.PerformClick();
                RestaurantEditScreen add = Agency.Current<RestaurantEditScreen>(screen);
                Fill(add, destinationId + "-" + town, name);
                add.recommendedBox.Checked = true;
                // A width of 30 is what the list's cover image must show after the round trip
                // through the server.
                add.imagePathBox.Text = MakeImage(30);
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.RestaurantAddedSuccessfully, DefaultScreen.StatusLabel.Text);
                // The stored URL is a server path in the restaurants folder that keeps the "cover"
                // start of the local file name.
                Assert.StartsWith("restaurants/cover", (string)Agency.Scalar("SELECT imageURL FROM restaurants WHERE Name=@p0", name));

                RestaurantsScreen restaurants = Agency.Current<RestaurantsScreen>(screen);
                ListViewItem row = restaurants.restaurantsList.Items.Cast<ListViewItem>().Single(item => item.Text == name);
                // The second column shows the destination's name.
                Assert.Equal(town, row.SubItems[1].Text);
                Agency.Pick(restaurants.restaurantsList, name);
                // Street, number and postcode appear as "Main 4, 16000".
                Assert.Contains("Main 4, 16000", restaurants.detailsBox.Text);
                Assert.Equal(30, restaurants.coverImage.Image.Width);
            }
        }

        [Fact]
        public void EditKeepsTheImageOrReplacesItWithANewUpload()
        {
            int destinationId = Agency.AddDestination(Agency.AddCountry(Agency.Unique("Land")), Agency.Unique("Town"));
            string name = Agency.Unique("Bistro");
            // No file is uploaded to "restaurants/kept.png", so the server has nothing at that
            // path.
            int id = Agency.AddRestaurant(destinationId, name, "restaurants/kept.png");
            using (DefaultScreen screen = Agency.Start())
            {
                RestaurantsScreen restaurants = Agency.Open<RestaurantsScreen>(screen, "Restaurants");
                Agency.Pick(restaurants.restaurantsList, name);
                // A URL with no file behind it leaves the cover empty instead of failing the
                // selection.
                Assert.Null(restaurants.coverImage.Image);
                restaurants.editButton.PerformClick();
                RestaurantEditScreen edit = Agency.Current<RestaurantEditScreen>(screen);
                Assert.Equal("Main", edit.streetNameBox.Text);
                edit.nameBox.Text = name + "New";
                edit.latitudeBox.Text = "50.25";
                // The image path box is left empty, so the stored URL must stay as it was; saving
                // under de-DE shows "50.25" still means 50.25.
                Agency.InCulture("de-DE", edit.saveButton.PerformClick);
                Assert.EndsWith(Resources.RestaurantEditedSuccessfully, DefaultScreen.StatusLabel.Text);
                Assert.Equal("restaurants/kept.png", Agency.Scalar("SELECT imageURL FROM restaurants WHERE Id=@p0 AND Name=@p1", id, name + "New"));
                Assert.Equal(50.25, Convert.ToDouble(Agency.Scalar("SELECT Latitude FROM restaurants WHERE Id=@p0", id)));

                // Opening by page name with the id and the new name reaches the same edit screen a
                // list click would.
                edit = Agency.Open<RestaurantEditScreen>(screen, "RestaurantEdit", id, name + "New");
                edit.imagePathBox.Text = MakeImage(12);
                edit.saveButton.PerformClick();
                string imageURL = (string)Agency.Scalar("SELECT imageURL FROM restaurants WHERE Id=@p0", id);
                // A width of 12 proves the URL now points at the new upload.
                Assert.Equal(12, FTPLayout.FTPRead(imageURL).Width);
            }
        }

        [Fact]
        public void DeleteRemovesTheRestaurant()
        {
            string name = Agency.Unique("Bistro");
            int id = Agency.AddRestaurant(Agency.AddDestination(Agency.AddCountry(Agency.Unique("Land")), Agency.Unique("Town")), name, "");
            using (DefaultScreen screen = Agency.Start())
            {
                RestaurantsScreen restaurants = Agency.Open<RestaurantsScreen>(screen, "Restaurants");
                Agency.Pick(restaurants.restaurantsList, name);
                restaurants.deleteButton.PerformClick();
                Assert.EndsWith(Resources.RestaurantDeletedSuccessfully, DefaultScreen.StatusLabel.Text);
                Assert.Equal(0L, Agency.Scalar("SELECT count(*) FROM restaurants WHERE Id=@p0", id));
                // The list is refreshed after the delete, so the row is gone from the screen as
                // well.
                Assert.DoesNotContain(restaurants.restaurantsList.Items.Cast<ListViewItem>(), item => item.Text == name);
            }
        }

        [Fact]
        public void ValidationStopsAtTheFirstFaultInOrderAndCleansCoordinates()
        {
            string town = Agency.Unique("Town");
            int destinationId = Agency.AddDestination(Agency.AddCountry(Agency.Unique("Land")), town);
            using (DefaultScreen screen = Agency.Start())
            {
                RestaurantEditScreen add = Agency.Open<RestaurantEditScreen>(screen, "RestaurantAdd");
                // With neither destination nor name, only the destination is reported: validation
                // stops at the first fault.
                Fill(add, "-", "");
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.RestaurantDestinationNull, DefaultScreen.StatusLabel.Text);

                Fill(add, destinationId + "-" + town, "");
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.RestaurantNameNull, DefaultScreen.StatusLabel.Text);

                Fill(add, destinationId + "-" + town, "Bistro");
                // A space inside the postcode fails the format check rather than the empty check,
                // and turns the box light red.
                add.postcodeBox.Text = "160 00";
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.RestaurantPostcodeFormat, DefaultScreen.StatusLabel.Text);
                Assert.Equal(Color.FromArgb(255, 232, 232).ToArgb(), add.postcodeBox.BackColor.ToArgb());

                add.postcodeBox.Text = "16000";
                // The postcode is now valid, so the empty latitude is the next fault found.
                add.latitudeBox.Text = "";
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.RestaurantLatitudeNull, DefaultScreen.StatusLabel.Text);

                // A fresh unique name, because this row will be saved and then looked up by name.
                string name = Agency.Unique("Bistro");
                Fill(add, destinationId + "-" + town, name);
                // A longitude of just a letter gets the missing-longitude message and the red
                // highlight.
                add.longtitudeBox.Text = "E";
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.RestaurantLongtitudeNull, DefaultScreen.StatusLabel.Text);
                Assert.Equal(Color.FromArgb(255, 232, 232).ToArgb(), add.longtitudeBox.BackColor.ToArgb());

                // "50.25 N" is accepted and stored as 50.25, so a trailing letter is dropped,
                // while "-8.61" keeps its sign.
                add.latitudeBox.Text = "50.25 N";
                add.longtitudeBox.Text = "-8.61";
                Agency.InCulture("de-DE", add.saveButton.PerformClick);
                Assert.Equal(50.25, Convert.ToDouble(Agency.Scalar("SELECT Latitude FROM restaurants WHERE Name=@p0", name)));
                Assert.Equal(-8.61, Convert.ToDouble(Agency.Scalar("SELECT Longtitude FROM restaurants WHERE Name=@p0", name)));
            }
        }

        [Fact]
        public void UploadToAFolderNotAllowedGoesToNotSorted()
        {
            // "secret" is not a folder uploads may use, so the file lands under notSorted with its
            // "cover" name kept.
            string path = FTPLayout.FTPUpload(MakeImage(7), "secret");
            Assert.StartsWith("notSorted/cover", path);
            Assert.Equal(7, FTPLayout.FTPRead(path).Width);
            // Reading a path with no file behind it returns null rather than throwing.
            Assert.Null(FTPLayout.FTPRead("restaurants/none.png"));
        }
    }
}
