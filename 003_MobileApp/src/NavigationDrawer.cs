/*
 * Builds a drawer menu in code that lists five fixed titles, with Home as the first detail page.
 * Tapping a title runs Execute, which turns the tapped text into a new page, wraps it in a
 * NavigationPage as the detail, then clears the selection and closes the drawer.
 */
using MobileApp.Models;
using MobileApp.Views;
using Xamarin.Forms;

namespace MobileApp
{
    public class NavigationDrawer : MasterDetailPage
    {
        public NavigationDrawer()
        {
            string[] menuItems = new[]
            {
                "Home",
                "Countries",
                "Destinations",
                "About",
                "Contact"
            };

            var listView = new ListView
            {
                ItemsSource = menuItems
            };

            var contentModel = new ContentPage
            {
                Title = "Menu",
                Content = listView,
                IconImageSource = "hamburger.png"
            };

            Master = contentModel;

            listView.ItemTapped += (sender, e) =>
            {
                Execute(sender, e);
            };

            Detail = new NavigationPage(new Home());
        }

        // ON ITEM SELECTED SET PAGE NAVIGATION
        private void Execute(object sender, ItemTappedEventArgs e)
        {
            ContentPage content;
            // The tapped item's text picks the page, so each case label must match its string in
            // menuItems exactly, and any other text falls back to Home.
            switch (e.Item.ToString())
            {
                case "Home":
                    content = new Home();
                    break;
                case "Countries":
                    content = new Countries();
                    break;
                case "Destinations":
                    content = new Destinations();
                    break;
                case "About":
                    content = new About();
                    break;
                case "Contact":
                    content = new Contact();
                    break;
                default:
                    content = new Home();
                    break;
            }
            // Each tap builds a new page and NavigationPage, so the earlier detail's navigation
            // stack is replaced, not reused.
            Detail = new NavigationPage(content);
            // SET SELECTED TO FALSE
            ((ListView)sender).SelectedItem = null;
            IsPresented = false;
        }
    }
}
