/*
 * Lists destinations with their country names. On a pick, it loads that destination's description
 * and recommendation into the inherited global fields and shows them with its offer count.
 * DestinationEditScreen reads those globals when Edit opens it, so selecting here is what prepares
 * the edit form. Deleting first counts the destination's offers through GetAllByDestinationID, the
 * same count shown in the Offers field, and removes the destination only when that count is 0.
 */
using System;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// The destinations list with their countries; picking one shows its description, whether it
    /// is recommended and its number of offers. Deletes a destination that has no offers.
    /// </summary>
    public class DestinationsScreen : DataMethods
    {
        private ShowPage showPage;
        /// <summary>
        /// Two columns, destination and country. DestinationSelected casts the row's Tag to int, so
        /// every row needs the destination id as its Tag.
        /// </summary>
        internal ListView destinationsList = ScreenLayout.NewList(Resources.DestinationsHeading, Resources.CountryOfDestinationTitle);
        internal TextBox descriptionBox = new TextBox { Multiline = true, ReadOnly = true, Height = 80 };
        /// <summary>
        /// Disabled so it only displays the stored flag; changing it happens on the edit screen.
        /// </summary>
        internal CheckBox recommendedBox = new CheckBox { Enabled = false };
        internal Label offersLabel = new Label();
        internal Button addButton, editButton, deleteButton;

        public DestinationsScreen(ShowPage showPage)
        {
            this.showPage = showPage;
            TableLayoutPanel fields = ScreenLayout.NewFields();
            ScreenLayout.AddField(fields, Resources.DestinationEditDescription, descriptionBox);
            ScreenLayout.AddField(fields, Resources.RestaurantRecommendedCheckBox, recommendedBox);
            ScreenLayout.AddField(fields, "Offers", offersLabel);
            FlowLayoutPanel buttons = ScreenLayout.NewButtons();
            addButton = ScreenLayout.AddButton(buttons, "Add", (sender, e) => showPage("DestinationAdd", 0, ""));
            // Edit does nothing while the id is 0. DestinationEditScreen treats id 0 as add mode,
            // so this guard keeps Edit from opening an add form.
            editButton = ScreenLayout.AddButton(buttons, "Edit", (sender, e) => { if (globalDestinationId != 0) showPage("DestinationEdit", globalDestinationId, globalDestinationName); });
            deleteButton = ScreenLayout.AddButton(buttons, "Delete", DeleteButtonClick);
            Controls.Add(destinationsList);
            Controls.Add(fields);
            Controls.Add(buttons);
            destinationsList.SelectedIndexChanged += DestinationSelected;
            ClearGlobalData();
            LoadDestinations();
        }

        private void LoadDestinations()
        {
            destinationsList.Items.Clear();
            // With testSchemaWithoutDBMark set, three fixed TestDataWithoutDB rows are listed and
            // the database is not read.
            if (TestDataWithoutDB.testSchemaWithoutDBMark)
            {
                ScreenLayout.AddRow(destinationsList, TestDataWithoutDB.firstDestinationID, TestDataWithoutDB.firstDestinationName, TestDataWithoutDB.firstDestinatioCountryName);
                ScreenLayout.AddRow(destinationsList, TestDataWithoutDB.secondDestinationID, TestDataWithoutDB.secondDestinationName, TestDataWithoutDB.secondDestinatioCountryName);
                ScreenLayout.AddRow(destinationsList, TestDataWithoutDB.thirdDestinationID, TestDataWithoutDB.thirdDestinationName, TestDataWithoutDB.thirdDestinatioCountryName);
                return;
            }
            DestinationsLayout.Destinations[] destinations = DestinationsLayout.GetDestinationsFromDB();
            // A null result leaves the list empty.
            if (destinations != null)
            {
                foreach (DestinationsLayout.Destinations destination in destinations)
                {
                    ScreenLayout.AddRow(destinationsList, destination.Id, destination.Name, destination.CountryName);
                }
            }
        }

        private void DestinationSelected(object sender, EventArgs e)
        {
            // A deselect also raises SelectedIndexChanged; the fields and globals then keep their
            // last values.
            if (destinationsList.SelectedItems.Count == 0)
            {
                return;
            }
            globalDestinationId = (int)destinationsList.SelectedItems[0].Tag;
            globalDestinationName = destinationsList.SelectedItems[0].Text;
            DestinationsLayout.Destinations[] data = DestinationsLayout.GetDestinationDataFromDbById(globalDestinationId);
            // When no row comes back, the description and recommendation globals keep whatever
            // they held before, and those values are what the boxes show.
            if (data != null && data.Length > 0)
            {
                globalDestinationDescription = data[0].Description;
                globalDestinationRecommended = data[0].Recommended;
            }
            descriptionBox.Text = globalDestinationDescription;
            recommendedBox.Checked = globalDestinationRecommended;
            // Uses the same call as the delete check, so a number above 0 here means Delete will
            // refuse.
            offersLabel.Text = DestinationsLayout.GetAllByDestinationID(globalDestinationId).ToString();
        }

        private void DeleteButtonClick(object sender, EventArgs e)
        {
            // Id 0 means nothing is selected, and the DestinationNotDeleted message is shown.
            if (globalDestinationId == 0)
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.DestinationNotDeleted;
                return;
            }
            // Entertainment, properties and restaurants of a destination must go first.
            int offers = DestinationsLayout.GetAllByDestinationID(globalDestinationId);
            // Example: with 2 offers, the DestinationCanNotBeDeletedWithNumber text is formatted
            // with 2 and DeleteDestination is not called.
            if (offers > 0)
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + string.Format(Resources.DestinationCanNotBeDeletedWithNumber, offers);
            }
            else if (DestinationsLayout.DeleteDestination(globalDestinationId) > 0)
            {
                // The globals are cleared before the reload so the deleted id can't be edited or
                // deleted again.
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.DestinationDeletedSuccessfully;
                ClearGlobalData();
                LoadDestinations();
            }
            else
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.DestinationNotDeleted;
            }
        }
    }
}
