/*
 * Drives the point-of-interest list and edit screens: validating the type and coordinates on add,
 * saving under a decimal-comma locale, changing the type of an existing entry and deleting one.
 * Each check reads the status label, the list's detail text or the POI table.
 */
using System;
using AgencySystem.Properties;
using Xunit;

namespace AgencySystem.Tests
{
    public class POITests
    {
        [Fact]
        public void AddValidatesTypeAndSavesThePOIThatTheListShows()
        {
            string town = Agency.Unique("Town");
            int destinationId = Agency.AddDestination(Agency.AddCountry(Agency.Unique("Land")), town);
            string name = Agency.Unique("Castle");
            using (DefaultScreen screen = Agency.Start())
            {
                Agency.Open<POIScreen>(screen, "POI").addButton.PerformClick();
                POIEditScreen add = Agency.Current<POIEditScreen>(screen);
                // Items read "id-name", so the seeded destination's entry is built the same way.
                add.destinationBox.SelectedItem = destinationId + "-" + town;
                add.nameBox.Text = name;
                add.saveButton.PerformClick();
                // Destination and name are set but no type, so the type is what gets refused.
                Assert.EndsWith(Resources.POITypeNull, DefaultScreen.StatusLabel.Text);

                add.typeBox.SelectedItem = "1-Museum";
                add.streetNameBox.Text = "Hill";
                add.streetNumberBox.Text = "1";
                add.postcodeBox.Text = "11900";
                add.latitudeBox.Text = "50.09";
                add.longtitudeBox.Text = "";
                add.saveButton.PerformClick();
                // An empty longitude is refused even though the latitude is valid.
                Assert.EndsWith(Resources.POILongtitudeNull, DefaultScreen.StatusLabel.Text);

                add.longtitudeBox.Text = "-8.61";
                // A latitude that is not a number gets the same message as a missing one.
                add.latitudeBox.Text = "N";
                add.descriptionBox.Text = "Royal seat";
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.POILatitudeNull, DefaultScreen.StatusLabel.Text);

                add.latitudeBox.Text = "50.09";
                // Under de-DE a culture-dependent parse would read "50.09" as 5009, yet the save
                // must still store 50.09 and -8.61.
                Agency.InCulture("de-DE", add.saveButton.PerformClick);
                Assert.EndsWith(Resources.POIAddedSuccessfully, DefaultScreen.StatusLabel.Text);
                POIScreen list = Agency.Current<POIScreen>(screen);
                Agency.Pick(list.poiList, name);
                // The details join street, number and postcode as "Hill 1, 11900" and print the
                // coordinates with dots.
                Assert.Contains("Hill 1, 11900", list.detailsBox.Text);
                Assert.Contains("Royal seat", list.detailsBox.Text);
                Assert.Contains("50.09, -8.61", list.detailsBox.Text);
                Assert.Equal(-8.61, Convert.ToDouble(Agency.Scalar("SELECT Longtitude FROM POI WHERE Name=@p0", name)));
            }
        }

        [Fact]
        public void EditSavesTheChangedPOI()
        {
            // Ids above 32767 are listed and edited like any other.
            Agency.Scalar("ALTER TABLE POI AUTO_INCREMENT=40000");
            string name = Agency.Unique("Castle");
            // After the ALTER above, this id is 40000 or more.
            int id = Agency.AddPOI(Agency.AddDestination(Agency.AddCountry(Agency.Unique("Land")), Agency.Unique("Town")), name);
            using (DefaultScreen screen = Agency.Start())
            {
                POIScreen list = Agency.Open<POIScreen>(screen, "POI");
                Agency.Pick(list.poiList, name);
                list.editButton.PerformClick();
                POIEditScreen edit = Agency.Current<POIEditScreen>(screen);
                // AddPOI stores typeId 1, which the type box shows as "1-Museum".
                Assert.Equal("1-Museum", edit.typeBox.Text);
                edit.typeBox.SelectedItem = "3-Park";
                edit.saveButton.PerformClick();
                Assert.EndsWith(Resources.POIEditedSuccessfully, DefaultScreen.StatusLabel.Text);
                // Picking "3-Park" lands as typeId 3 on the row with this id.
                Assert.Equal(3, Convert.ToInt32(Agency.Scalar("SELECT typeId FROM POI WHERE Id=@p0", id)));
            }
        }

        [Fact]
        public void DeleteRemovesThePOI()
        {
            string name = Agency.Unique("Castle");
            int id = Agency.AddPOI(Agency.AddDestination(Agency.AddCountry(Agency.Unique("Land")), Agency.Unique("Town")), name);
            using (DefaultScreen screen = Agency.Start())
            {
                POIScreen list = Agency.Open<POIScreen>(screen, "POI");
                Agency.Pick(list.poiList, name);
                list.deleteButton.PerformClick();
                // A single click on Delete both reports success and removes the row.
                Assert.EndsWith(Resources.POIDeletedSuccessfully, DefaultScreen.StatusLabel.Text);
                Assert.Equal(0L, Agency.Scalar("SELECT count(*) FROM POI WHERE Id=@p0", id));
            }
        }
    }
}
