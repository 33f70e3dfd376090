/*
 * Supplies fixed home-screen text: the constructor builds one HomeModel from hardcoded English
 * strings and exposes it for binding.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class HomeViewModel : BaseViewModel
    {
        public HomeModel HomeModel { get; set; }

        public HomeViewModel()
        {
            // Content describes the flow of country or destination, then restaurant or point of
            // interest, then a list. Nothing here is generated from the menus, so this text has to
            // be edited by hand if that flow changes.
            HomeModel = new HomeModel
            {

                Title = "Travel Agency System",

                Description = "This application was developed as a part of diploma thesis at the Czech University of Agriculture, Faculty of Business and Economics by Bc. Jan Novak in 2020. The application displayes data of restaurants and point of interest locations in certain countries and destinations and provides users with information during their dream vacation.",

                Subtitle = "How to work with this application?",

                Content = "Just select from the main menu either the country in which all available destinations are displayed or go directly to the desired destination. Then just choose if you want to find a restaurant or point of interest. The list of places is then displayed and the icon shows the category. Each item contains name, address, GPS location, description and picture."


            };

        }
    }
}
