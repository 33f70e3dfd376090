using MobileApp.Model;
using MobileApp.ViewModels;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp.Views
{
    /// <summary>
    /// Destinations details page as per the given country id
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Destinations : ContentPage
    {
        public Destinations()
        {
            InitializeComponent();
            // GetDestinations is async void, so the list fills after construction finishes.
            BindingContext = new DestinationViewModel();
            GetDestinations();
        }

        /// <summary>
        /// Get the list of destinations
        /// </summary>
        public async void GetDestinations()
        {
            string RefCountryId = App._RefCountryId;

            HttpClient client = new HttpClient();
            try
            {
                string returnArray = "";
                // A null or empty id means no country was chosen, which selects the all-destinations
                // request below.
                if (RefCountryId != null && RefCountryId != "")
                {
                    // Execute the API
                    HttpResponseMessage response = await client.GetAsync(Functions._DataAPI("AllDestinationsByCountryID"));
                    returnArray = response.Content.ReadAsStringAsync().Result;
                    // Clearing the id after use makes a later Destinations page with no country chosen
                    // fetch all destinations instead of reusing this one.
                    App._RefCountryId = "";
                }
                else
                {
                    // Execute the API
                    HttpResponseMessage response = await client.GetAsync(Functions._DataAPI("AllDestinations"));
                    returnArray = response.Content.ReadAsStringAsync().Result;
                }

                // Parse the data 
                DestinationModel resultParse = new DestinationModel();
                // An empty response keeps the default model rather than passing an empty string to the
                // deserializer.
                if (returnArray != "")
                {
                    resultParse = JsonConvert.DeserializeObject<DestinationModel>(returnArray);
                }

                // Save data to list
                ListViewDestinations.ItemsSource = resultParse.Records;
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

        /// <summary>
        /// Destination button clicked event
        /// </summary>
        /// <param name="sender">Destination Button name</param>
        /// <param name="args">Destination button data</param>
        private async void DestinationButtonClicked(object sender, EventArgs args)
        {
            Button button = (Button)sender;

            // Types reads the chosen destination from this static field, so it is set before the
            // page is pushed.
            App._RefDestinationId = button.CommandParameter.ToString();

            await Navigation.PushAsync(new Types());
        }

    }
}
