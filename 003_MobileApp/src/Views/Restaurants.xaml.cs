/*
 * Shows a page listing restaurants: the constructor loads the layout, binds a view model, then
 * starts an asynchronous fetch. The fetch picks an endpoint by whether the app-wide destination id
 * is set, parses the JSON body into a RestaurantModel and feeds its Records to the list. Tapping a
 * restaurant's button stores its id app-wide, then opens the detail page.
 */
using MobileApp.Model;
using MobileApp.ViewModels;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Restaurants : ContentPage
    {
        public Restaurants()
        {
            InitializeComponent();
            this.BindingContext = new RestaurantViewModel();
            // GetRestaurants is async void, so the constructor returns before data arrives and the
            // list fills in later.
            GetRestaurants();
        }

        public async void GetRestaurants()
        {
            var RefDestinationId = App._RefDestinationId;

            HttpClient client = new HttpClient();

            try
            {
                string returnArray = "";

                if (RefDestinationId != null && RefDestinationId != "")
                {
                    HttpResponseMessage response = await client.GetAsync(Functions._DataAPI("AllRestaurantsByDestinationID"));
                    returnArray = response.Content.ReadAsStringAsync().Result;
                }
                else
                {
                    HttpResponseMessage response = await client.GetAsync(Functions._DataAPI("AllRestaurants"));
                    returnArray = response.Content.ReadAsStringAsync().Result;
                }

                RestaurantModel resultParse = new RestaurantModel();
                // An empty body skips parsing and binds the Records of a freshly constructed model
                // instead.
                if (returnArray != "") {
                    resultParse = JsonConvert.DeserializeObject<RestaurantModel>(returnArray);
                }

                ListViewRestaurants.ItemsSource = resultParse.Records;
            }
            catch (Exception)
            {
                // No connection, a timeout, a server error or a body that isn't JSON: the app's
                // error page shows instead of the app ending.
                Application.Current.MainPage = new HomeError();
            }
            finally
            {
                client.Dispose();
            }
        }
        private async void RestaurantButtonClicked(object sender, EventArgs args)
        {
            Button button = (Button)sender;

            // The id is stored before navigation so it is in place when SingleRestaurant is
            // created.
            App._RefRestaurantId = button.CommandParameter.ToString();

            await Navigation.PushAsync(new SingleRestaurant());
        }
    }
}
