/*
 * Builds a page that, once constructed, fetches one restaurant over HTTP, parses the JSON body
 * into a RestaurantModel and binds its Records to the SingleRestaurantView list. Any failure
 * replaces the app's main page with the error page.
 */
using System;
using System.Net.Http;
using MobileApp.Model;
using MobileApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleRestaurant : ContentPage
    {
        public SingleRestaurant()
        {
            InitializeComponent();
            BindingContext = new SingleRestaurantViewModel();
            // GetRestaurant is async void, so the constructor returns before the request finishes
            // and the list fills in later.
            GetRestaurant();
        }
        
        public async void GetRestaurant()
        {
            HttpClient client = new HttpClient();
            try
            {
                var response = await client.GetAsync(Functions._DataAPI("OneRestaurant"));

                var returnArray = response.Content.ReadAsStringAsync().Result;

                RestaurantModel resultParse = new RestaurantModel();
                // An empty body skips parsing, so the list binds to the Records of a new, unfilled
                // RestaurantModel.
                if (returnArray != "")
                {
                    resultParse = JsonConvert.DeserializeObject<RestaurantModel>(returnArray);
                }

                SingleRestaurantView.ItemsSource = resultParse.Records;
            }
            catch (Exception)
            {
                // No connection, a timeout, a server error or a body that isn't JSON: the app's
                // error page shows instead of the app ending.
                Application.Current.MainPage = new HomeError();
            }
            finally
            {
                // The client is disposed on success and after the error page is set.
                client.Dispose();
            }
        }
    }
}
