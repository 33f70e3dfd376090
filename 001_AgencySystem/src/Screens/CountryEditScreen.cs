/*
 * Shares one form for adding and editing a country. The editing flag decides whether the country
 * picker is shown and whether Save calls EditCountry or AddCountry. In edit mode, picking an entry
 * copies the name part of its "Id-Name" text into the name box and loads the description from the
 * database; the user then changes them before saving. A successful save always returns to the
 * Countries screen through the showPage delegate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// Adds a country, or edits the one picked from the countries list ("Id-Name" entries).
    /// </summary>
    public class CountryEditScreen : DataMethods
    {
        private ShowPage showPage;
        private bool editing;
        internal ComboBox countryBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal TextBox nameBox = new TextBox();
        internal TextBox descriptionBox = new TextBox { Multiline = true, Height = 120 };
        internal Button saveButton;

        public CountryEditScreen(ShowPage showPage, bool editing, int countryId)
        {
            this.showPage = showPage;
            this.editing = editing;
            TableLayoutPanel fields = ScreenLayout.NewFields(editing ? Resources.CountriesEditHeading : Resources.CountriesAddHeading);
            if (editing)
            {
                ScreenLayout.AddField(fields, Resources.CountryEditCurrentCountryLabel, countryBox);
                // Attached before the entries are filled and one is picked, so any selection
                // change made by that setup already runs CountryPicked and fills the name and
                // description.
                countryBox.SelectedIndexChanged += CountryPicked;
                ScreenLayout.FillEntries(countryBox, GenerateCountriesList());
                ScreenLayout.PickEntry(countryBox, countryId);
            }
            ScreenLayout.AddField(fields, editing ? Resources.CountryEditNewCountryName : Resources.DestinationsNewDestinationName, nameBox);
            ScreenLayout.AddField(fields, Resources.DestinationEditDescription, descriptionBox);
            FlowLayoutPanel buttons = ScreenLayout.NewButtons();
            saveButton = ScreenLayout.AddButton(buttons, "Save", SaveButtonClick);
            Controls.Add(fields);
            Controls.Add(buttons);
        }

        private void CountryPicked(object sender, EventArgs e)
        {
            string entry = countryBox.Text;
            // The "-" entry stands for no country and leaves the boxes untouched.
            if (entry != "-")
            {
                // Takes everything after the first '-'. "12-Spain" gives "Spain", and a name with
                // its own hyphen stays whole: "7-Guinea-Bissau" gives "Guinea-Bissau".
                nameBox.Text = entry.Substring(entry.IndexOf('-') + 1);
                descriptionBox.Text = CountriesLayout.GetCountryDescription(ScreenLayout.EntryId(countryBox));
            }
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            // new Color() is Color.Empty, which returns both boxes to their default background
            // before this round of checks marks a field again.
            countryBox.BackColor = new Color();
            nameBox.BackColor = new Color();
            // Checks run in order and stop at the first failure: first a missing country in edit
            // mode, then an empty or single-space name. The failing box is tinted light red.
            if (editing && countryBox.Text == "-")
            {
                countryBox.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.CountryComboboxNameNull;
            }
            else if (nameBox.Text == "" || nameBox.Text == " ")
            {
                nameBox.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.CountryNameNull;
            }
            else if (editing)
            {
                // The id comes from the selected entry, not from the constructor's countryId, so
                // switching entries on the form edits the newly picked country.
                if (CountriesLayout.EditCountry(ScreenLayout.EntryId(countryBox), nameBox.Text, descriptionBox.Text) > 0)
                {
                    showPage("Countries", 0, "");
                }
                else
                {
                    DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.CountryNotEdited;
                }
            }
            else if (CountriesLayout.AddCountry(nameBox.Text, descriptionBox.Text) > 0)
            {
                showPage("Countries", 0, "");
            }
        }
    }
}
