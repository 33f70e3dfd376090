/*
 * Lists points of interest with type, destination and country columns. On a pick, it loads the
 * full record to show its address, coordinates and description. The picked id and name are kept in
 * the inherited global POI fields, which the Edit button hands to POIEditScreen. Unlike the
 * countries and destinations screens, Delete checks no dependent count, and the list is always
 * read from the database.
 */
using System;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// The points of interest list; picking one shows its details.
    /// </summary>
    public class POIScreen : DataMethods
    {
        private ShowPage showPage;
        /// <summary>
        /// Four columns. POISelected casts the row's Tag to int, so every row needs the POI id as
        /// its Tag.
        /// </summary>
        internal ListView poiList = ScreenLayout.NewList(Resources.POIShowHeadingName, Resources.POIShowPOITypeLabel, Resources.POIShowHeadingNameDestination, Resources.POIShowHeadingNameIn);
        internal TextBox detailsBox = new TextBox { Multiline = true, ReadOnly = true, Height = 110 };
        internal Button addButton, editButton, deleteButton;

        public POIScreen(ShowPage showPage)
        {
            this.showPage = showPage;
            TableLayoutPanel fields = ScreenLayout.NewFields();
            ScreenLayout.AddField(fields, Resources.POIShowPOIAddressLabel, detailsBox);
            FlowLayoutPanel buttons = ScreenLayout.NewButtons();
            addButton = ScreenLayout.AddButton(buttons, "Add", (sender, e) => showPage("POIAdd", 0, ""));
            // Edit is ignored while the id is 0, so POIEditScreen, which treats 0 as add mode, is
            // never opened for adding from here.
            editButton = ScreenLayout.AddButton(buttons, "Edit", (sender, e) => { if (globalPOIId != 0) showPage("POIEdit", globalPOIId, globalPOIName); });
            deleteButton = ScreenLayout.AddButton(buttons, "Delete", DeleteButtonClick);
            Controls.Add(poiList);
            Controls.Add(fields);
            Controls.Add(buttons);
            poiList.SelectedIndexChanged += POISelected;
            ClearGlobalData();
            LoadPOI();
        }

        private void LoadPOI()
        {
            poiList.Items.Clear();
            POILayout.POI[] pois = POILayout.GetPOIFromDB();
            // A null result leaves the list empty.
            if (pois != null)
            {
                foreach (POILayout.POI poi in pois)
                {
                    ScreenLayout.AddRow(poiList, poi.Id, poi.Name, poi.POITypeName, poi.DestinationName, poi.CountryName);
                }
            }
        }

        private void POISelected(object sender, EventArgs e)
        {
            if (poiList.SelectedItems.Count == 0)
            {
                return;
            }
            globalPOIId = (int)poiList.SelectedItems[0].Tag;
            globalPOIName = poiList.SelectedItems[0].Text;
            POILayout.POI[] found = POILayout.GetPOIFromDbById(globalPOIId);
            if (found != null && found.Length > 0)
            {
                POILayout.POI poi = found[0];
                // Three lines: "Street StreetNumber, Postcode", then "Latitude, Longtitude", then
                // the description. If no record is found, the box keeps its previous text.
                detailsBox.Text = poi.Street + " " + poi.StreetNumber + ", " + poi.Postcode + Environment.NewLine
                    + poi.Latitude + ", " + poi.Longtitude + Environment.NewLine
                    + poi.Description;
            }
        }

        private void DeleteButtonClick(object sender, EventArgs e)
        {
            // && skips DeletePOI when the id is 0, so no selection and a failed delete both end in
            // POINotDeleted.
            if (globalPOIId != 0 && POILayout.DeletePOI(globalPOIId) > 0)
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POIDeletedSuccessfully;
                // The globals and the details are cleared before the reload so the deleted id
                // can't be edited or deleted again.
                ClearGlobalData();
                detailsBox.Text = "";
                LoadPOI();
            }
            else
            {
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POINotDeleted;
            }
        }
    }
}
