/*
 * Shares one form for adding and editing a restaurant; restaurantId 0 means add. The constructor
 * fills the destination picker. When editing, it copies the stored record into the form and keeps
 * its coverImageURL in imageURL. Browse only records a local file path. Save validates the fields
 * and, when a path was chosen, uploads that file through FTPLayout.FTPUpload. It then calls
 * AddRestaurant or EditRestaurant with imageURL. imageURL is therefore the stored URL, a newly
 * uploaded one, or empty for a new restaurant without an image.
 */
using System;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// Adds a restaurant, or edits the one picked in the restaurants list. A chosen image file is
    /// uploaded to the FTP server's restaurants folder; without one, an edited restaurant keeps its
    /// image.
    /// </summary>
    public class RestaurantEditScreen : DataMethods
    {
        private ShowPage showPage;
        private int restaurantId;
        /// <summary>
        /// Starts empty, so a new restaurant saved without an image passes an empty URL.
        /// </summary>
        private string imageURL = "";
        internal ComboBox destinationBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal TextBox nameBox = new TextBox();
        internal TextBox streetNameBox = new TextBox();
        internal TextBox streetNumberBox = new TextBox();
        internal TextBox postcodeBox = new TextBox();
        internal TextBox latitudeBox = new TextBox();
        internal TextBox longtitudeBox = new TextBox();
        internal RichTextBox descriptionBox = new RichTextBox { Height = 100 };
        internal CheckBox recommendedBox = new CheckBox();
        /// <summary>
        /// Read-only, so only the Browse dialog sets the path, and empty text means no new image.
        /// </summary>
        internal TextBox imagePathBox = new TextBox { ReadOnly = true };
        internal Button browseButton, saveButton;

        /// <summary>
        /// restaurantId 0 adds a new restaurant; any other id edits that one.
        /// </summary>
        public RestaurantEditScreen(ShowPage showPage, int restaurantId)
        {
            this.showPage = showPage;
            this.restaurantId = restaurantId;
            TableLayoutPanel fields = ScreenLayout.NewFields(restaurantId == 0 ? Resources.RestaurantsAddHeading : Resources.RestaurantEditHeading);
            ScreenLayout.AddField(fields, Resources.RestaurantAddDestination, destinationBox);
            ScreenLayout.AddField(fields, Resources.RestaurantAddName, nameBox);
            ScreenLayout.AddField(fields, Resources.RestaurantAddStreetName, streetNameBox);
            ScreenLayout.AddField(fields, Resources.RestaurantAddStreetNumber, streetNumberBox);
            ScreenLayout.AddField(fields, Resources.RestaurantAddPostcode, postcodeBox);
            ScreenLayout.AddField(fields, Resources.RestaurantAddMapLatitude, latitudeBox);
            ScreenLayout.AddField(fields, Resources.RestaurantAddMapLongtitude, longtitudeBox);
            ScreenLayout.AddField(fields, Resources.RestaurantAddDescription, descriptionBox);
            ScreenLayout.AddField(fields, Resources.RestaurantRecommendedCheckBox, recommendedBox);
            ScreenLayout.AddField(fields, Resources.RestaurantAddImageLabel, imagePathBox);
            FlowLayoutPanel buttons = ScreenLayout.NewButtons();
            browseButton = ScreenLayout.AddButton(buttons, "Image...", BrowseButtonClick);
            saveButton = ScreenLayout.AddButton(buttons, "Save", SaveButtonClick);
            Controls.Add(fields);
            Controls.Add(buttons);

            // Filled before the record is read, so PickEntry below has the destination entries to
            // choose from.
            ScreenLayout.FillEntries(destinationBox, GenerateDestinationsList());
            // Add mode skips the database read. In edit mode, a null or empty result leaves the
            // form blank and imageURL empty.
            RestaurantsLayout.Restaurants[] found = restaurantId == 0 ? null : RestaurantsLayout.GetRestaurantFromDbById(restaurantId);
            if (found != null && found.Length > 0)
            {
                RestaurantsLayout.Restaurants restaurant = found[0];
                ScreenLayout.PickEntry(destinationBox, restaurant.DestinationId);
                nameBox.Text = restaurant.Name;
                streetNameBox.Text = restaurant.Street;
                streetNumberBox.Text = restaurant.StreetNumber;
                postcodeBox.Text = restaurant.Postcode.ToString();
                latitudeBox.Text = restaurant.Latitude.ToString();
                longtitudeBox.Text = restaurant.Longtitude.ToString();
                descriptionBox.Text = restaurant.Description;
                recommendedBox.Checked = restaurant.Recommended;
                imageURL = restaurant.coverImageURL;
            }
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            // The using block disposes the dialog once it closes, and the filter limits the choice
            // to common image extensions.
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Images|*.jpg;*.jpeg;*.png;*.gif;*.bmp" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the path is kept here; nothing is uploaded until Save passes
                    // validation.
                    imagePathBox.Text = dialog.FileName;
                }
            }
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            // Validation runs before the upload, so a rejected form never sends a file.
            if (!RestaurantsValidatedFields(destinationBox, nameBox, streetNameBox, streetNumberBox, postcodeBox, latitudeBox, longtitudeBox, descriptionBox))
            {
                return;
            }
            if (imagePathBox.Text != "")
            {
                try
                {
                    // The returned URL replaces the stored one. The path box is not cleared, so a
                    // second Save with the same path uploads the file again.
                    imageURL = FTPLayout.FTPUpload(imagePathBox.Text, "restaurants");
                }
                catch (Exception ex)
                {
                    // On failure, the exception text goes to the status line and the error is
                    // passed to Default.ErrorReporting. The save then stops, so no database write
                    // happens and imageURL keeps its earlier value.
                    DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + ex.Message;
                    Default.ErrorReporting(ex);
                    return;
                }
            }
            int destinationId = ScreenLayout.EntryId(destinationBox);
            // Both calls get imageURL, so an edit without a new image writes back the URL read in
            // the constructor. The destination id comes from the picker, so an edit can move the
            // restaurant.
            int done = restaurantId == 0
                ? RestaurantsLayout.AddRestaurant(destinationId, nameBox.Text, streetNameBox.Text, streetNumberBox.Text, postcodeBox.Text, latitudeBox.Text, longtitudeBox.Text, descriptionBox.Text, imageURL, recommendedBox.Checked)
                : RestaurantsLayout.EditRestaurant(restaurantId, destinationId, nameBox.Text, streetNameBox.Text, streetNumberBox.Text, postcodeBox.Text, latitudeBox.Text, longtitudeBox.Text, descriptionBox.Text, imageURL, recommendedBox.Checked);
            if (done > 0)
            {
                // Any count above 0 counts as success and returns to the Restaurants screen.
                showPage("Restaurants", 0, "");
            }
            else if (restaurantId != 0)
            {
                // Only a failed edit shows RestaurantNotEdited; a failed add shows nothing and the
                // form stays open.
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantNotEdited;
            }
        }
    }
}
