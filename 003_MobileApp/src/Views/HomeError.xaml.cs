/*
 * Displays a fixed page with the app's title and a notice that there is no Internet connection and
 * the app must be restarted; the constructor builds two labels, stacks them, and places the stack
 * inside a scroll view as the page content.
 */
using Xamarin.Forms;

namespace MobileApp.Views
{
    public class HomeError : ContentPage
    {
        public HomeError()
        {
            //Instantiate the text and other UI elements
            Label Header = new Label
            {
                Text = "AgencySystem",
                FontSize = 40,
                HorizontalOptions = LayoutOptions.Center
            };

            Label Text = new Label
            {
                Text = "You are not connected to the Internet! Please connect and restart the application",
                FontSize = 20,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };

            // The 1500 height request can make the stack taller than the screen.
            StackLayout stackLayout = new StackLayout
            {
                Children = {Header, Text},
                HeightRequest = 1500
            };

            // Any part of the stack that extends past the visible area can be scrolled.
            ScrollView scrollView = new ScrollView
            {
                Content = stackLayout,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            Content = scrollView;
        }
    }
}
