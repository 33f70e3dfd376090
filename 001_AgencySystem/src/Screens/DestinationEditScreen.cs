/*
 * Shares one form for adding and editing a destination; destinationId 0 means add. In edit mode
 * the constructor fills the country picker from the database but takes the name, description and
 * recommendation from values the destinations list handed over, so it must be opened after a
 * destination was selected there. Save validates through the inherited
 * DestinationsValidatedFields. It then calls AddDestination or EditDestination with the id of the
 * picked country entry.
 */
using System;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// Adds a destination, or edits the one picked in the destinations list.
    /// </summary>
    public class DestinationEditScreen : DataMethods
    {
        private ShowPage showPage;
        private int destinationId;
        internal ComboBox countryBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal TextBox nameBox = new TextBox();
        internal TextBox descriptionBox = new TextBox { Multiline = true, Height = 120 };
        internal CheckBox recommendedBox = new CheckBox();
        internal Button saveButton;

        /// <summary>
        /// destinationId 0 adds a new destination; any other id edits that one, whose description
        /// and recommendation the destinations list left in the global fields.
        /// </summary>
        public DestinationEditScreen(ShowPage showPage, int destinationId, string destinationName)
        {
            this.showPage = showPage;
            this.destinationId = destinationId;
            TableLayoutPanel fields = ScreenLayout.NewFields(destinationId == 0 ? Resources.DestinationsAddHeading : Resources.DestinationsEditHeading);
            ScreenLayout.AddField(fields, Resources.DestinationEditNewCountryName, countryBox);
            ScreenLayout.AddField(fields, Resources.DestinationsNewDestinationName, nameBox);
            ScreenLayout.AddField(fields, Resources.DestinationsNewDestinationDescription, descriptionBox);
            ScreenLayout.AddField(fields, Resources.RestaurantRecommendedCheckBox, recommendedBox);
            FlowLayoutPanel buttons = ScreenLayout.NewButtons();
            saveButton = ScreenLayout.AddButton(buttons, "Save", SaveButtonClick);
            Controls.Add(fields);
            Controls.Add(buttons);

            // The country entries are filled before PickEntry runs, so the destination's current
            // country is among the entries it chooses from.
            ScreenLayout.FillEntries(countryBox, GenerateCountriesList());
            if (destinationId != 0)
            {
                ScreenLayout.PickEntry(countryBox, DestinationsLayout.GetCountryIdByDestinationId(destinationId));
                nameBox.Text = destinationName;
                descriptionBox.Text = globalDestinationDescription;
                recommendedBox.Checked = globalDestinationRecommended;
            }
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            if (!DestinationsValidatedFields(countryBox, nameBox))
            {
                return;
            }
            int countryId = ScreenLayout.EntryId(countryBox);
            // Both calls return a count, and anything above 0 counts as success and returns to the
            // Destinations screen. The country id always comes from the picker, so an edit can
            // move a destination to another country.
            int done = destinationId == 0
                ? DestinationsLayout.AddDestination(nameBox.Text, descriptionBox.Text, recommendedBox.Checked, countryId)
                : DestinationsLayout.EditDestination(destinationId, nameBox.Text, descriptionBox.Text, recommendedBox.Checked, countryId);
            if (done > 0)
            {
                showPage("Destinations", 0, "");
            }
            else if (destinationId != 0)
            {
                // A failed add shows no message; only a failed edit writes DestinationNotEdited to
                // the status line.
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.DestinationNotEdited;
            }
        }
    }
}
