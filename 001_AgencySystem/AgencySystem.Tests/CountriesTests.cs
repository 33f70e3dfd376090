/*
 * Exercises the countries screens end to end: rows are seeded through Agency, the list and edit
 * screens are driven by clicks, and results are read back from the status label, field colours and
 * the database. Each test makes its own uniquely named rows, so the database never has to be
 * emptied first.
 */
using System;
using System.Drawing;
using AgencySystem.Properties;
using Xunit;

namespace AgencySystem.Tests
{
    public class CountriesTests
    {
        /// <summary>
        /// The background an edit screen gives a field that failed validation; colours are compared
        /// through ToArgb because Color equality also compares whether a colour is a named one.
        /// </summary>
        private static readonly Color LightRed = Color.FromArgb(255, 232, 232);

        [Fact]
        public void ListShowsCountriesAndPickingOneShowsItsDescription()
        {
            string name = Agency.Unique("Country");
            Agency.AddCountry(name);
            using (DefaultScreen screen = Agency.Start())
            {
                CountriesScreen countries = Agency.Open<CountriesScreen>(screen, "Countries");
                Agency.Pick(countries.countriesList, name);
                // AddCountry stores the name plus " description", which must appear once the row
                // is picked.
                Assert.Equal(name + " description", countries.descriptionBox.Text);
            }
        }

        [Fact]
        public void AddSavesTheCountryAndRefusesAnEmptyName()
        {
            string name = Agency.Unique("Added");
            using (DefaultScreen screen = Agency.Start())
            {
                Agency.Open<CountriesScreen>(screen, "Countries").addButton.PerformClick();
                CountryEditScreen add = Agency.Current<CountryEditScreen>(screen);
                add.saveButton.PerformClick();
                // EndsWith lets the status label carry other text before the message.
                Assert.EndsWith(Resources.CountryNameNull, DefaultScreen.StatusLabel.Text);
                Assert.Equal(LightRed.ToArgb(), add.nameBox.BackColor.ToArgb());

                add.nameBox.Text = name;
                add.descriptionBox.Text = "Sea and hills";
                add.saveButton.PerformClick();
                // A successful save returns to the countries list.
                Assert.IsType<CountriesScreen>(Agency.Current<CountriesScreen>(screen));
                Assert.Equal("Sea and hills", Agency.Scalar("SELECT Description FROM countries WHERE Name=@p0", name));
            }
        }

        [Fact]
        public void EditRefusesThePlaceholderAndSavesThePickedCountry()
        {
            string name = Agency.Unique("Old");
            int id = Agency.AddCountry(name);
            using (DefaultScreen screen = Agency.Start())
            {
                CountryEditScreen edit = Agency.Open<CountryEditScreen>(screen, "CountryEdit");
                // Opened without an id, the country box shows the "-" placeholder, and saving with
                // it is refused.
                Assert.Equal("-", edit.countryBox.Text);
                edit.saveButton.PerformClick();
                Assert.EndsWith(Resources.CountryComboboxNameNull, DefaultScreen.StatusLabel.Text);

                CountriesScreen countries = Agency.Open<CountriesScreen>(screen, "Countries");
                Agency.Pick(countries.countriesList, name);
                countries.editButton.PerformClick();
                edit = Agency.Current<CountryEditScreen>(screen);
                // Entries read "id-name", e.g. id 42 and name Old1a2b3c4d give "42-Old1a2b3c4d".
                Assert.Equal(id + "-" + name, edit.countryBox.Text);
                Assert.Equal(name + " description", edit.descriptionBox.Text);
                edit.nameBox.Text = name + "New";
                edit.saveButton.PerformClick();
                Assert.EndsWith(Resources.CountryEditedSuccessfully, DefaultScreen.StatusLabel.Text);
                // The new name is looked up by the old id, proving the existing row was updated
                // rather than a second one added.
                Assert.Equal(name + "New", Agency.Scalar("SELECT Name FROM countries WHERE Id=@p0", id));
            }
        }

        [Fact]
        public void DeleteIsRefusedWhileTheCountryHasDestinations()
        {
            string name = Agency.Unique("Busy");
            int id = Agency.AddCountry(name);
            int destinationId = Agency.AddDestination(id, Agency.Unique("Town"));
            using (DefaultScreen screen = Agency.Start())
            {
                CountriesScreen countries = Agency.Open<CountriesScreen>(screen, "Countries");
                Agency.Pick(countries.countriesList, name);
                countries.deleteButton.PerformClick();
                // One destination references the country, so the refusal carries the count 1.
                Assert.EndsWith(string.Format(Resources.CountryCanNotBeDeletedWithNumber, 1), DefaultScreen.StatusLabel.Text);

                Agency.Scalar("DELETE FROM destinations WHERE Id=@p0", destinationId);
                // The list selection survives the refusal, so this second click targets the same
                // country.
                countries.deleteButton.PerformClick();
                Assert.EndsWith(Resources.CountryDeletedSuccessfully, DefaultScreen.StatusLabel.Text);
                // count(*) arrives as a long, hence 0L.
                Assert.Equal(0L, Agency.Scalar("SELECT count(*) FROM countries WHERE Id=@p0", id));
            }
        }
    }
}
