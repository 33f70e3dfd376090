/*
 * Shows the agency's stores as name and city rows and, on a pick, the full address in a label.
 * Each row's Tag holds address text built once when the row is added, so selecting needs no
 * database call. Rows come from fixed TestDataWithoutDB values when testSchemaWithoutDBMark is
 * set, and from GetOurStoresFromDB otherwise.
 */
using System;
using System.Windows.Forms;
using AgencySystem.Properties;

namespace AgencySystem
{
    /// <summary>
    /// The agency's stores; picking one shows its address.
    /// </summary>
    public class OurStoresScreen : DataMethods
    {
        internal ListView storesList = ScreenLayout.NewList("Store", "City");
        /// <summary>
        /// Keeps its prompt text until a store is picked.
        /// </summary>
        internal Label detailsLabel = new Label { Text = Resources.SelectStoreToViewDetailsLabel, Height = 60 };

        public OurStoresScreen()
        {
            TableLayoutPanel fields = ScreenLayout.NewFields();
            ScreenLayout.AddField(fields, "", detailsLabel);
            Controls.Add(storesList);
            Controls.Add(fields);
            storesList.SelectedIndexChanged += StoreSelected;
            ClearGlobalData();
            if (TestDataWithoutDB.testSchemaWithoutDBMark)
            {
                AddStore(TestDataWithoutDB.firstStoreID, TestDataWithoutDB.firstStoreName, TestDataWithoutDB.firstStoreStreetName, TestDataWithoutDB.firstStoreStreetNumber, TestDataWithoutDB.firstStoreCity);
                AddStore(TestDataWithoutDB.secondStoreID, TestDataWithoutDB.secondStoreName, TestDataWithoutDB.secondStoreStreetName, TestDataWithoutDB.secondStoreStreetNumber, TestDataWithoutDB.secondStoreCity);
                return;
            }
            OurStoresLayout.OurStores[] stores = OurStoresLayout.GetOurStoresFromDB();
            // A null result leaves the list empty.
            if (stores != null)
            {
                foreach (OurStoresLayout.OurStores store in stores)
                {
                    // StreetNumber is converted to text here because AddStore takes it as a
                    // string, as the fixed values already are.
                    AddStore(store.Id, store.Name, store.StreetName, store.StreetNumber.ToString(), store.City);
                }
            }
        }

        private void AddStore(int id, string name, string streetName, string streetNumber, string city)
        {
            ListViewItem row = new ListViewItem(new[] { name, city });
            // Three lines: the name, then street name and number joined by a space, then the city.
            row.Tag = name + Environment.NewLine + streetName + " " + streetNumber + Environment.NewLine + city;
            storesList.Items.Add(row);
        }

        private void StoreSelected(object sender, EventArgs e)
        {
            // A deselect also raises SelectedIndexChanged; the label then keeps the last address
            // shown.
            if (storesList.SelectedItems.Count > 0)
            {
                detailsLabel.Text = (string)storesList.SelectedItems[0].Tag;
            }
        }
    }
}
