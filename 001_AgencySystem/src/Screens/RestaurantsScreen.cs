/*
 * Shows the agency's restaurants in a list and the details of the one the user picks. Picking a
 * row stores its id and name in the selection fields inherited from DataMethods. It then reads
 * that restaurant's full record and fills the details box and the cover picture. Edit and Delete
 * act on that stored selection, and Add and Edit hand control to the host through the showPage
 * callback. When the sample-data flag of TestDataWithoutDB is on, the list holds three fixed rows
 * instead of database rows.
 */
using System;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// The restaurants list; picking one shows its details and its cover image from the FTP server.
    /// </summary>
    public class RestaurantsScreen : DataMethods
    {
        /// <summary>
        /// Callback that switches pages, called with a page key, a restaurant id and a restaurant
        /// name.
        /// </summary>
        private ShowPage showPage;
        internal ListView restaurantsList = ScreenLayout.NewList(Resources.RestaurantShowHeadingName, Resources.RestaurantShowHeadingNameDestination, Resources.RestaurantShowHeadingNameIn);
        internal TextBox detailsBox = new TextBox { Multiline = true, ReadOnly = true, Height = 110 };
        internal PictureBox coverImage = new PictureBox { Height = 150, SizeMode = PictureBoxSizeMode.Zoom };
        internal Button addButton, editButton, deleteButton;

        public RestaurantsScreen(ShowPage showPage)
        {
            this.showPage = showPage;
            TableLayoutPanel fields = ScreenLayout.NewFields();
            ScreenLayout.AddField(fields, Resources.RestaurantShowRestaurantAddressLabel, detailsBox);
            ScreenLayout.AddField(fields, Resources.RestaurantShowRestaurantImageCoverLabel, coverImage);
            FlowLayoutPanel buttons = ScreenLayout.NewButtons();
            // Adding has no restaurant yet, so it passes id 0 and an empty name.
            addButton = ScreenLayout.AddButton(buttons, "Add", (sender, e) => showPage("RestaurantAdd", 0, ""));
            // An id of 0 counts as no row picked, so Edit then does nothing.
            editButton = ScreenLayout.AddButton(buttons, "Edit", (sender, e) => { if (globalRestaurantId != 0) showPage("RestaurantEdit", globalRestaurantId, globalRestaurantName); });
            deleteButton = ScreenLayout.AddButton(buttons, "Delete", DeleteButtonClick);
            Controls.Add(restaurantsList);
            Controls.Add(fields);
            Controls.Add(buttons);
            restaurantsList.SelectedIndexChanged += RestaurantSelected;
            // The inherited selection is cleared before the list fills, so Edit and Delete only
            // act once the user picks a row on this screen.
            ClearGlobalData();
            LoadRestaurants();
        }

        private void LoadRestaurants()
        {
            // Clearing first lets DeleteButtonClick call this again without adding duplicate rows.
            restaurantsList.Items.Clear();
            // The sample rows replace the database read entirely, and the early return skips it.
            if (TestDataWithoutDB.testSchemaWithoutDBMark)
            {
                ScreenLayout.AddRow(restaurantsList, TestDataWithoutDB.firstRestaurantID, TestDataWithoutDB.firstRestaurantName, TestDataWithoutDB.firstDestinationName, TestDataWithoutDB.firstCountryName);
                ScreenLayout.AddRow(restaurantsList, TestDataWithoutDB.secondRestaurantID, TestDataWithoutDB.secondRestaurantName, TestDataWithoutDB.secondDestinationName, TestDataWithoutDB.secondCountryName);
                ScreenLayout.AddRow(restaurantsList, TestDataWithoutDB.thirdRestaurantID, TestDataWithoutDB.thirdRestaurantName, TestDataWithoutDB.thirdDestinationName, TestDataWithoutDB.thirdCountryName);
                return;
            }
            RestaurantsLayout.Restaurants[] restaurants = RestaurantsLayout.GetRestaurantsFromDB();
            // A null result leaves the list empty rather than failing.
            if (restaurants != null)
            {
                foreach (RestaurantsLayout.Restaurants restaurant in restaurants)
                {
                    // RestaurantSelected reads each row's Tag back as an int id, so selection
                    // depends on the id passed first here.
                    ScreenLayout.AddRow(restaurantsList, restaurant.Id, restaurant.Name, restaurant.DestinationName, restaurant.CountryName);
                }
            }
        }

        private void RestaurantSelected(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared, as happens between
            // two picks, and then there is nothing to show.
            if (restaurantsList.SelectedItems.Count == 0)
            {
                return;
            }
            // The selection is stored before the lookup, so Edit and Delete still target this row
            // even if the lookup below finds nothing.
            globalRestaurantId = (int)restaurantsList.SelectedItems[0].Tag;
            globalRestaurantName = restaurantsList.SelectedItems[0].Text;
            RestaurantsLayout.Restaurants[] found = RestaurantsLayout.GetRestaurantFromDbById(globalRestaurantId);
            if (found == null || found.Length == 0)
            {
                return;
            }
            RestaurantsLayout.Restaurants restaurant = found[0];
            // For example, Street "Main", StreetNumber "4" and Postcode 16000 give "Main 4,
            // 16000". The next line holds latitude and longitude, plus " - " and the recommended
            // label when Recommended is set. The description comes last.
            detailsBox.Text = restaurant.Street + " " + restaurant.StreetNumber + ", " + restaurant.Postcode + Environment.NewLine
                + restaurant.Latitude + ", " + restaurant.Longtitude + (restaurant.Recommended ? " - " + Resources.RestaurantRecommendedCheckBox : "") + Environment.NewLine
                + restaurant.Description;
            // A failed FTP read only blanks the picture and reports the error, so the details text
            // above stays shown.
            try
            {
                coverImage.Image = FTPLayout.FTPRead(restaurant.coverImageURL);
            }
            catch (Exception ex)
            {
                coverImage.Image = null;
                Default.ErrorReporting(ex);
            }
        }

        private void DeleteButtonClick(object sender, EventArgs e)
        {
            // The && short-circuits, so with no row picked DeleteRestaurant is never called.
            // Success means a count above zero.
            if (globalRestaurantId != 0 && RestaurantsLayout.DeleteRestaurant(globalRestaurantId) > 0)
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantDeletedSuccessfully;
                // After a delete, the selection, details and picture are reset and the list is
                // reloaded, so nothing still points at the removed row.
                ClearGlobalData();
                detailsBox.Text = "";
                coverImage.Image = null;
                LoadRestaurants();
            }
            else
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantNotDeleted;
            }
        }
    }
}
