/*
 * Checks how the app starts and its menu, on top of the app that Phone's setup starts online. With
 * full Internet access the app opens on MainPage, showing Home and a menu of five entries in a
 * fixed order; weaker access gives the offline error page. Every menu entry must open its own
 * page, and Home, About and Contacts must show exactly their view models' texts, in order.
 */
using System.Linq;
using MobileApp.Views;
using MobileHost;
using Xamarin.Essentials;
using Xunit;

namespace MobileApp.Tests
{
    public class StartTests : Phone
    {
        [Fact]
        public void OnlineStartsWithTheMenuAndHome()
        {
            Assert.IsType<MainPage>(App.MainPage);
            Assert.IsType<Home>(Current);
            Assert.Equal(new[] { "Home", "Countries", "Destinations", "About", "Contacts" }, Host.Menu(App).Select(item => item.Title));
        }

        [Fact]
        public void OnlyFullInternetAccessCountsAsOnline()
        {
            // Setup has already started an app online, so this starts a second one after lowering
            // access, with no API address, and looks only at that one.
            Connectivity.NetworkAccess = NetworkAccess.ConstrainedInternet;
            App app = Host.Start(null);
            Assert.IsType<HomeError>(app.MainPage);
            Assert.Contains("You are not connected to the Internet! Please connect and restart the application", Host.Texts(Host.CurrentPage(app)));
        }

        [Fact]
        public void EachMenuEntryOpensItsPage()
        {
            Assert.IsType<Countries>(OpenMenu("Countries"));
            Assert.IsType<Destinations>(OpenMenu("Destinations"));
            Assert.IsType<About>(OpenMenu("About"));
            Assert.IsType<Contact>(OpenMenu("Contacts"));
            // Home comes last to show that the menu also leads back to the start page.
            Assert.IsType<Home>(OpenMenu("Home"));
        }

        [Fact]
        public void HomeAboutAndContactShowTheirTexts()
        {
            // Fresh view models give the expected strings, so the test follows the model texts
            // instead of copying them. Host.Texts must return them in this order, and nothing
            // else.
            Model.HomeModel home = new ViewModels.HomeViewModel().HomeModel;
            Assert.Equal(new[] { home.Title, home.Description, home.Subtitle, home.Content }, Host.Texts(Current));
            Model.AboutModel about = new ViewModels.AboutViewModel().AboutModel;
            Assert.Equal(new[] { about.Title, about.Description, about.Section1, about.SectionDescription1, about.Section2, about.SectionDescription2,
                about.Section3, about.SectionDescription3, about.Section4, about.SectionDescription4, about.Section5, about.SectionDescription5,
                about.Section6, about.SectionDescription6 }, Host.Texts(OpenMenu("About")));
            Model.ContactModel contact = new ViewModels.ContactViewModel().ContactModel;
            Assert.Equal(new[] { contact.Title, contact.Description, contact.Content }, Host.Texts(OpenMenu("Contacts")));
        }
    }
}
