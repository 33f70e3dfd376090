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
    /// Displays the list of all countries
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Countries : ContentPage
    {
        public Countries()
        {
            InitializeComponent();
            // GetCountries is async void and returns at its first await, so the list fills after
            // the constructor ends.
            BindingContext = new CountryViewModel();
            GetCountries();
        }

        /// <summary>
        /// Get the list of all countries from API
        /// </summary>
        public async void GetCountries()
        {
            // Add http client
            HttpClient client = new HttpClient();

            try
            {
                // Execute the API
                HttpResponseMessage response = await client.GetAsync(Functions._DataAPI("AllCountries"));
                string returnArray = response.Content.ReadAsStringAsync().Result;

                // Parse the data 
                CountryModel resultParse = new CountryModel();
                // An empty body leaves the default model, so the list shows whatever Records holds on
                // a new CountryModel.
                if (returnArray != "")
                {
                    resultParse = JsonConvert.DeserializeObject<CountryModel>(returnArray);
                }

                // Save data to list
                ListViewCountries.ItemsSource = resultParse.Records;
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
        /// Countries button clicked event
        /// </summary>
        /// <param name="sender">Country Button name</param>
        /// <param name="args">Country button data</param>
        private async void CountryButtonClicked(object sender, EventArgs args)
        {
            Button button = (Button)sender;

            // The id travels to the next page through this static field, so it must be set before
            // Destinations is constructed, which reads it in its constructor.
            App._RefCountryId = button.CommandParameter.ToString();
            await Navigation.PushAsync(new Destinations());
        }

    }
}
