/*
 * Drives the app end to end through its navigation: countries, destinations, type choices,
 * restaurants and points of interest. The data comes from the API, which reads the agency
 * database. Each test writes its own rows under Unique names, opens pages with OpenMenu and Tap
 * from Phone, and checks the page types, button texts and shown texts. Each test ends by stopping
 * the API and checking that the next page needing data becomes HomeError.
 */
using System.Linq;
using System.Threading.Tasks;
using MobileApp.Views;
using MobileHost;
using Xamarin.Forms;
using Xunit;

namespace MobileApp.Tests
{
    public class GuideTests : Phone
    {
        /// <summary>
        /// The button texts in the order Host lists them, so Assert.Equal on this array also checks
        /// their order.
        /// </summary>
        private static string[] ButtonTexts(Page page) => Host.Buttons(page).Select(button => button.Text).ToArray();

        [Fact]
        public void CountriesOpenTheDestinationsOfTheTappedCountryOnce()
        {
            string country = Unique("Land");
            int countryId = AddCountry(country);
            string town = Unique("Town");
            AddDestination(countryId, town);
            // A second country with its own town proves that tapping a country filters its
            // destinations: only town may appear.
            string elsewhere = Unique("Town");
            AddDestination(AddCountry(Unique("Land")), elsewhere);

            Assert.Contains(country, ButtonTexts(OpenMenu("Countries")));
            Page destinations = Tap(country);
            Assert.IsType<Destinations>(destinations);
            Assert.Equal(new[] { town }, ButtonTexts(destinations));
            // The tapped country's id is used for that one load and then emptied. That is why the
            // later Destinations menu entry still lists the other country's town.
            Assert.Equal("", App._RefCountryId);

            Assert.Contains(elsewhere, ButtonTexts(OpenMenu("Destinations")));

            // Once the API is stopped, requests are refused, and loading the countries ends on the
            // error page.
            StopTheApi();
            Assert.IsType<HomeError>(OpenMenu("Countries"));
        }

        [Fact]
        public void DestinationsOpenTypesWhoseEntriesOpenRestaurantsOrPois()
        {
            string town = Unique("Town");
            int destinationId = AddDestination(AddCountry(Unique("Land")), town);

            Assert.Contains(town, ButtonTexts(OpenMenu("Destinations")));
            Page types = Tap(town);
            Assert.IsType<Types>(types);
            // The chosen destination is kept as its id in text form, which the next pages filter
            // on.
            Assert.Equal(destinationId.ToString(), App._RefDestinationId);
            Assert.Equal(new[] { "Restaurants", "POIs" }, ButtonTexts(types));
            Assert.IsType<Restaurants>(Tap("Restaurants"));
            // Tap works on the current page, so the test goes back to the types page before
            // tapping POIs.
            types.Navigation.PopAsync();
            Assert.IsType<Pois>(Tap("POIs"));

            StopTheApi();
            Assert.IsType<HomeError>(OpenMenu("Destinations"));
        }

        [Fact]
        public void RestaurantsOfTheDestinationOpenTheirDetails()
        {
            string town = Unique("Town");
            int destinationId = AddDestination(AddCountry(Unique("Land")), town);
            string name = Unique("Bistro");
            Insert("INSERT INTO restaurants (destinationId, Name, Description, Street, StreetNumber, Postcode, Latitude, Longtitude, imageURL, Recommended) VALUES (@p0, @p1, 'Good food', 'Main', '4', 16000, 50.1, 14.4, 'restaurants/a.png', 1)", destinationId, name);
            // A restaurant in a different destination must not show up in this town's list.
            Insert("INSERT INTO restaurants (destinationId, Name, Description, Street, StreetNumber, Postcode, Latitude, Longtitude, imageURL, Recommended) VALUES (@p0, 'Elsewhere', '', '', '', 0, 0, 0, '', 0)", AddDestination(AddCountry(Unique("Land")), Unique("Town")));

            OpenMenu("Destinations");
            Tap(town);
            Page restaurants = Tap("Restaurants");
            Assert.Equal(new[] { name }, ButtonTexts(restaurants));
            Page single = Tap(name);
            Assert.IsType<SingleRestaurant>(single);
            // The expected texts show how fields are joined: Street "Main" and StreetNumber "4"
            // become "Main 4", and Postcode and the coordinates appear as "16000", "50.1" and
            // "14.4".
            Assert.Equal(new[] { name, "Address", "Main 4", "16000", "Latitude", "Longtitude", "50.1", "14.4", "Good food" }, Host.Texts(single));
            // The stored imageURL "restaurants/a.png" is appended to the app's fixed uploads
            // address, not to the local API address.
            Assert.Equal("https://www.travelsoft.example/agency/website/uploads/restaurants/a.png", ((UriImageSource)Host.Elements(single).OfType<FFImageLoading.Forms.CachedImage>().Single().Source).Uri.ToString());

            // Going back to the list and tapping the name again makes the details page load once
            // more, this time without the API.
            single.Navigation.PopAsync();
            StopTheApi();
            Assert.IsType<HomeError>(Tap(name));
        }

        [Fact]
        public void PoisOfTheDestinationOpenTheirDetails()
        {
            string town = Unique("Town");
            int destinationId = AddDestination(AddCountry(Unique("Land")), town);
            string name = Unique("Castle");
            Insert("INSERT INTO POI (destinationId, typeId, Name, Description, Street, StreetNumber, Postcode, Latitude, Longtitude) VALUES (@p0, 2, @p1, 'Royal seat', 'Hill', '1', 11900, 50.09, 14.4)", destinationId, name);

            OpenMenu("Destinations");
            Tap(town);
            Page pois = Tap("POIs");
            Assert.Equal(new[] { name }, ButtonTexts(pois));
            // The list icon file comes from the POI's typeId: typeId 2, as inserted above, gives
            // "poitype2.png".
            Assert.Equal("poitype2.png", ((FileImageSource)Host.Elements(pois).OfType<Image>().First().Source).File);
            Page single = Tap(name);
            Assert.IsType<SinglePoi>(single);
            Assert.Equal(new[] { name, "Address", "Hill 1", "11900", "Latitude", "Longtitude", "50.09", "14.4", "Royal seat" }, Host.Texts(single));

            single.Navigation.PopAsync();
            StopTheApi();
            Assert.IsType<HomeError>(Tap(name));
        }

        [Fact]
        public void WithNoDestinationChosenRestaurantsListsThemAll()
        {
            string name = Unique("Bistro");
            Insert("INSERT INTO restaurants (destinationId, Name, Description, Street, StreetNumber, Postcode, Latitude, Longtitude, imageURL, Recommended) VALUES (@p0, @p1, '', '', '', 0, 0, 0, '', 0)", AddDestination(AddCountry(Unique("Land")), Unique("Town")), name);
            // With no destination chosen, the Restaurants page is pushed directly and must list
            // every restaurant, this test's new one included.
            App._RefDestinationId = "";
            Page home = Current;
            home.Navigation.PushAsync(new Restaurants());
            Assert.Contains(name, ButtonTexts(Current));

            StopTheApi();
            Current.Navigation.PushAsync(new Pois());
            Assert.IsType<HomeError>(Current);
            // A fresh MainPage replaces the error page, so the second check starts from normal
            // navigation rather than on top of HomeError.
            App.MainPage = new MainPage();
            Current.Navigation.PushAsync(new Restaurants());
            Assert.IsType<HomeError>(Current);
        }
    }
}
