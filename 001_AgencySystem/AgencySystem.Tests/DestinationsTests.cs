/*
 * Checks the destinations list and its add, edit and delete screens against rows seeded per test:
 * how a destination shows its country and offers, the order in which the add screen validates,
 * moving a destination to another country, and refusing a delete while offers remain. Results come
 * from the screens, the status label, the database and DestinationsLayout.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AgencySystem.Properties;
using Xunit;

namespace AgencySystem.Tests
{
    public class DestinationsTests
    {
        [Fact]
        public void ListShowsCountryAndPickingOneShowsDetailsAndOffers()
        {
            string country = Agency.Unique("Land");
            string name = Agency.Unique("Town");
            int destinationId = Agency.AddDestination(Agency.AddCountry(country), name);
            Agency.AddRestaurant(destinationId, Agency.Unique("Bistro"), "");
            // A properties row holding only its destination id is enough to count as an offer.
            Agency.Scalar("INSERT INTO properties (destinationId) VALUES (@p0)", destinationId);
            using (DefaultScreen screen = Agency.Start())
            {
                DestinationsScreen destinations = Agency.Open<DestinationsScreen>(screen, "Destinations");
                ListViewItem row = destinations.destinationsList.Items.Cast<ListViewItem>().Single(item => item.Text == name);
                // The second column holds the country's name, not its id.
                Assert.Equal(country, row.SubItems[1].Text);
                Agency.Pick(destinations.destinationsList, name);
                Assert.Equal(name + " description", destinations.descriptionBox.Text);
                // AddDestination always stores Recommended=1.
                Assert.True(destinations.recommendedBox.Checked);
                // Two offers: the seeded restaurant and the seeded property.
                Assert.Equal("2", destinations.offersLabel.Text);
            }
        }

        [Fact]
        public void AddValidatesCountryThenNameAndSavesWithTheCountryId()
        {
            string country = Agency.Unique("Land");
            int countryId = Agency.AddCountry(country);
            string name = Agency.Unique("Town");
            using (DefaultScreen screen = Agency.Start())
            {
                DestinationEditScreen add = Agency.Open<DestinationEditScreen>(screen, "DestinationAdd");
                // With neither country nor name set, the country is reported first and its box
                // turns light red.
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.DestinationCountryNull, DefaultScreen.StatusLabel.Text);
                Assert.Equal(Color.FromArgb(255, 232, 232).ToArgb(), add.countryBox.BackColor.ToArgb());

                add.countryBox.SelectedItem = countryId + "-" + country;
                // A name of a single space is refused just like an empty one.
                add.nameBox.Text = " ";
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.DestinationNameNull, DefaultScreen.StatusLabel.Text);
                // The country box loses its highlight once a later save finds the country valid.
                Assert.NotEqual(Color.FromArgb(255, 232, 232).ToArgb(), add.countryBox.BackColor.ToArgb());

                add.nameBox.Text = name;
                add.recommendedBox.Checked = true;
                add.saveButton.PerformClick();
                Assert.EndsWith(Resources.DestinationAddedSuccessfully, DefaultScreen.StatusLabel.Text);
                // The saved row carries the id at the front of the picked "id-name" entry and the
                // ticked recommendation.
                Assert.Equal(countryId, Convert.ToInt32(Agency.Scalar("SELECT countryId FROM destinations WHERE Name=@p0 AND Recommended=1", name)));
            }
        }

        [Fact]
        public void EditStartsFromTheDestinationsCountryAndMovesIt()
        {
            int firstCountry = Agency.AddCountry(Agency.Unique("First"));
            string second = Agency.Unique("Second");
            int secondCountry = Agency.AddCountry(second);
            string name = Agency.Unique("Town");
            int destinationId = Agency.AddDestination(firstCountry, name);
            using (DefaultScreen screen = Agency.Start())
            {
                DestinationsScreen destinations = Agency.Open<DestinationsScreen>(screen, "Destinations");
                Agency.Pick(destinations.destinationsList, name);
                destinations.editButton.PerformClick();
                DestinationEditScreen edit = Agency.Current<DestinationEditScreen>(screen);
                // The edit screen opens on the destination's current country.
                Assert.StartsWith(firstCountry + "-", edit.countryBox.Text);
                Assert.Equal(name + " description", edit.descriptionBox.Text);
                edit.countryBox.SelectedItem = secondCountry + "-" + second;
                edit.nameBox.Text = name + "New";
                edit.saveButton.PerformClick();
                Assert.EndsWith(Resources.DestinationEditedSuccessfully, DefaultScreen.StatusLabel.Text);
                // Read back through the application's own lookup by destination id.
                Assert.Equal(secondCountry, DestinationsLayout.GetCountryIdByDestinationId(destinationId));
                Assert.Equal(name + "New", Agency.Scalar("SELECT Name FROM destinations WHERE Id=@p0", destinationId));
            }
        }

        [Fact]
        public void DeleteIsRefusedWhileTheDestinationHasOffers()
        {
            string name = Agency.Unique("Town");
            int destinationId = Agency.AddDestination(Agency.AddCountry(Agency.Unique("Land")), name);
            // One entertainment row holding only the destination id is an offer that blocks
            // deletion.
            Agency.Scalar("INSERT INTO entertainment (destinationId) VALUES (@p0)", destinationId);
            using (DefaultScreen screen = Agency.Start())
            {
                DestinationsScreen destinations = Agency.Open<DestinationsScreen>(screen, "Destinations");
                Agency.Pick(destinations.destinationsList, name);
                destinations.deleteButton.PerformClick();
                Assert.EndsWith(string.Format(Resources.DestinationCanNotBeDeletedWithNumber, 1), DefaultScreen.StatusLabel.Text);

                Agency.Scalar("DELETE FROM entertainment WHERE destinationId=@p0", destinationId);
                // The selection is kept after the refusal, so this click deletes the same
                // destination once its offer is gone.
                destinations.deleteButton.PerformClick();
                Assert.EndsWith(Resources.DestinationDeletedSuccessfully, DefaultScreen.StatusLabel.Text);
                Assert.Equal(0L, Agency.Scalar("SELECT count(*) FROM destinations WHERE Id=@p0", destinationId));
            }
        }
    }
}
