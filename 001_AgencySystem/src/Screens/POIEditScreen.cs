/*
 * Shares one form for adding and editing a point of interest; poiId 0 means add. The constructor
 * fills the destination and POI type pickers. When editing, it reads the record with
 * GetPOIFromDbById and copies every field into the form, picking its destination and type by id.
 * Save validates all fields at once through the inherited POIValidatedFields. It then passes the
 * box texts and the ids of the picked entries to AddPOI or EditPOI.
 */
using System;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// Adds a point of interest, or edits the one picked in the POI list.
    /// </summary>
    public class POIEditScreen : DataMethods
    {
        private ShowPage showPage;
        private int poiId;
        internal ComboBox destinationBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal ComboBox typeBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal TextBox nameBox = new TextBox();
        internal TextBox streetNameBox = new TextBox();
        internal TextBox streetNumberBox = new TextBox();
        internal TextBox postcodeBox = new TextBox();
        internal TextBox latitudeBox = new TextBox();
        internal TextBox longtitudeBox = new TextBox();
        /// <summary>
        /// A RichTextBox, so its Text gives the plain text without formatting codes, which is what
        /// Save stores.
        /// </summary>
        internal RichTextBox descriptionBox = new RichTextBox { Height = 100 };
        internal Button saveButton;

        /// <summary>
        /// poiId 0 adds a new point of interest; any other id edits that one.
        /// </summary>
        public POIEditScreen(ShowPage showPage, int poiId)
        {
            this.showPage = showPage;
            this.poiId = poiId;
            TableLayoutPanel fields = ScreenLayout.NewFields(poiId == 0 ? Resources.POIAddHeading : Resources.POIHeading);
            ScreenLayout.AddField(fields, Resources.POIAddDestination, destinationBox);
            ScreenLayout.AddField(fields, Resources.POIAddPOIType, typeBox);
            ScreenLayout.AddField(fields, Resources.POIAddName, nameBox);
            ScreenLayout.AddField(fields, Resources.POIAddStreetName, streetNameBox);
            ScreenLayout.AddField(fields, Resources.POIAddStreetNumber, streetNumberBox);
            ScreenLayout.AddField(fields, Resources.POIAddPostcode, postcodeBox);
            ScreenLayout.AddField(fields, Resources.POIAddMapLatitude, latitudeBox);
            ScreenLayout.AddField(fields, Resources.POIAddMapLongtitude, longtitudeBox);
            ScreenLayout.AddField(fields, Resources.POIAddDescription, descriptionBox);
            FlowLayoutPanel buttons = ScreenLayout.NewButtons();
            saveButton = ScreenLayout.AddButton(buttons, "Save", SaveButtonClick);
            Controls.Add(fields);
            Controls.Add(buttons);

            // Both pickers are filled before the record is read, so the PickEntry calls below have
            // entries to choose from.
            ScreenLayout.FillEntries(destinationBox, GenerateDestinationsList());
            ScreenLayout.FillEntries(typeBox, GeneratePOIList());
            // Add mode skips the database read. In edit mode, a null or empty result leaves the
            // form blank, while Save would still call EditPOI for that id.
            POILayout.POI[] found = poiId == 0 ? null : POILayout.GetPOIFromDbById(poiId);
            if (found != null && found.Length > 0)
            {
                POILayout.POI poi = found[0];
                ScreenLayout.PickEntry(destinationBox, poi.DestinationId);
                ScreenLayout.PickEntry(typeBox, poi.POITypeId);
                nameBox.Text = poi.Name;
                streetNameBox.Text = poi.Street;
                streetNumberBox.Text = poi.StreetNumber;
                // Postcode, latitude and longtitude are turned into text for editing, and Save
                // hands the texts on exactly as typed.
                postcodeBox.Text = poi.Postcode.ToString();
                latitudeBox.Text = poi.Latitude.ToString();
                longtitudeBox.Text = poi.Longtitude.ToString();
                descriptionBox.Text = poi.Description;
            }
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            // Nothing is saved unless every listed field passes; the ids below are read only after
            // this check.
            if (!POIValidatedFields(destinationBox, typeBox, nameBox, streetNameBox, streetNumberBox, postcodeBox, latitudeBox, longtitudeBox, descriptionBox))
            {
                return;
            }
            int destinationId = ScreenLayout.EntryId(destinationBox);
            int typeId = ScreenLayout.EntryId(typeBox);
            // The ids come from the picked entries, so moving a point to another destination or
            // type takes effect on save.
            int done = poiId == 0
                ? POILayout.AddPOI(destinationId, typeId, nameBox.Text, streetNameBox.Text, streetNumberBox.Text, postcodeBox.Text, latitudeBox.Text, longtitudeBox.Text, descriptionBox.Text)
                : POILayout.EditPOI(poiId, destinationId, typeId, nameBox.Text, streetNameBox.Text, streetNumberBox.Text, postcodeBox.Text, latitudeBox.Text, longtitudeBox.Text, descriptionBox.Text);
            if (done > 0)
            {
                showPage("POI", 0, "");
            }
            else if (poiId != 0)
            {
                // Only a failed edit reports POINotEdited; a failed add leaves the form open with
                // no message.
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POINotEdited;
            }
        }
    }
}
