/*
 * Lists countries in a ListView and keeps the picked one in the inherited global country fields,
 * which the Edit button and the delete step read. The constructor builds the layout, hooks
 * CountrySelected, calls ClearGlobalData and then fills the list through LoadCountries. Add and
 * Edit only ask the showPage delegate for another screen. Deleting first asks for the country's
 * destination count, and the list is reloaded only after a successful delete.
 */
using System;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// The countries list; picking a country shows its description. Opens the add and edit screens
    /// and deletes a country that has no destinations.
    /// </summary>
    public class CountriesScreen : DataMethods
    {
        private ShowPage showPage;
        /// <summary>
        /// CountrySelected casts the selected row's Tag to int, so every row added to this list
        /// must carry the country id as its Tag.
        /// </summary>
        internal ListView countriesList = ScreenLayout.NewList(Resources.CountriesHeading);
        internal TextBox descriptionBox = new TextBox { Multiline = true, ReadOnly = true, Height = 80 };
        internal Button addButton, editButton, deleteButton;

        public CountriesScreen(ShowPage showPage)
        {
            this.showPage = showPage;
            TableLayoutPanel fields = ScreenLayout.NewFields();
            ScreenLayout.AddField(fields, Resources.DestinationEditDescription, descriptionBox);
            FlowLayoutPanel buttons = ScreenLayout.NewButtons();
            addButton = ScreenLayout.AddButton(buttons, "Add", (sender, e) => showPage("CountryAdd", 0, ""));
            // Passes whatever id and name the globals hold at click time; on this screen they are
            // set by CountrySelected.
            editButton = ScreenLayout.AddButton(buttons, "Edit", (sender, e) => showPage("CountryEdit", globalCountryId, globalCountryName));
            deleteButton = ScreenLayout.AddButton(buttons, "Delete", DeleteButtonClick);
            Controls.Add(countriesList);
            Controls.Add(fields);
            Controls.Add(buttons);
            countriesList.SelectedIndexChanged += CountrySelected;
            ClearGlobalData();
            LoadCountries();
        }

        private void LoadCountries()
        {
            // Cleared first so a reload after a delete does not leave old rows behind.
            countriesList.Items.Clear();
            // With testSchemaWithoutDBMark set, the three fixed TestDataWithoutDB countries are
            // listed and the database is not queried.
            if (TestDataWithoutDB.testSchemaWithoutDBMark)
            {
                ScreenLayout.AddRow(countriesList, TestDataWithoutDB.firstCountryID, TestDataWithoutDB.firstCountryName);
                ScreenLayout.AddRow(countriesList, TestDataWithoutDB.secondCountryID, TestDataWithoutDB.secondCountryName);
                ScreenLayout.AddRow(countriesList, TestDataWithoutDB.thirdCountryID, TestDataWithoutDB.thirdCountryName);
                return;
            }
            CountriesLayout.Countries[] countries = CountriesLayout.GetCountriesFromDB();
            // A null result leaves the list empty instead of failing.
            if (countries != null)
            {
                foreach (CountriesLayout.Countries country in countries)
                {
                    ScreenLayout.AddRow(countriesList, country.Id, country.Name);
                }
            }
        }

        private void CountrySelected(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when a selection is removed; with nothing selected,
            // the globals and the description keep their last values.
            if (countriesList.SelectedItems.Count == 0)
            {
                return;
            }
            globalCountryId = (int)countriesList.SelectedItems[0].Tag;
            globalCountryName = countriesList.SelectedItems[0].Text;
            // The description is read from the database again on each pick and is also kept in
            // globalCountryDescription.
            globalCountryDescription = CountriesLayout.GetCountryDescription(globalCountryId);
            descriptionBox.Text = globalCountryDescription;
        }

        private void DeleteButtonClick(object sender, EventArgs e)
        {
            // An id of 0 is treated as no country chosen: the CountryComboboxNameNull message is
            // shown and nothing is deleted.
            if (globalCountryId == 0)
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.CountryComboboxNameNull;
                return;
            }
            // A country keeps its destinations: it can be deleted only when none point at it.
            int destinations = DestinationsLayout.GetDestinationsByCountryID(globalCountryId);
            // Example: with 3 destinations, the CountryCanNotBeDeletedWithNumber text is formatted
            // with 3 and DeleteCountry is never called.
            if (destinations > 0)
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + string.Format(Resources.CountryCanNotBeDeletedWithNumber, destinations);
            }
            else if (CountriesLayout.DeleteCountry(globalCountryId) > 0)
            {
                // A positive result counts as success. The globals and the description are cleared
                // before the reload, so the removed id can't be edited or deleted again.
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.CountryDeletedSuccessfully;
                ClearGlobalData();
                descriptionBox.Text = "";
                LoadCountries();
            }
            else
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.CountryNotDeleted;
            }
        }
    }
}
