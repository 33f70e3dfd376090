using MobileApp.Model;
using MobileApp.ViewModels;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pois : ContentPage
    {
        public Pois()
        {
            InitializeComponent();
            BindingContext = new PoiViewModel();
           
            GetPois();
        }

        /// <summary>
        /// async void, so exceptions from the request or parsing are not observed by the
        /// constructor that starts it.
        /// </summary>
        public async void GetPois()
        {
            // An empty or null id means no destination was chosen, so all POIs are loaded.
            string RefDestinationId = App._RefDestinationId;
            HttpClient client = new HttpClient();
            
            try
            {
                string returnArray="";

                if (RefDestinationId != null && RefDestinationId != "")
                {
                    // Get the POIs fronm the database based on the destination
                    var response = await client.GetAsync(Functions._DataAPI("AllPoisByDestinationID"));

                    returnArray = response.Content.ReadAsStringAsync().Result;
                } else {
                    // Get all the POIs from the database
                    var response = await client.GetAsync(Functions._DataAPI("AllPois"));
                    returnArray = response.Content.ReadAsStringAsync().Result;
                }

                // Parse the API result
                var resultParse = new PoiModel();

                // If record found
                if (returnArray != "")
                {
                    // An empty response leaves an empty model, so the list binds to its default
                    // Records.
                    resultParse = JsonConvert.DeserializeObject<PoiModel>(returnArray);
                }

                // Bind the data to the list
                ListViewPois.ItemsSource = resultParse.Records;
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

        private async void PoitButtonClicked(object sender, EventArgs args)
        {
            // The cast assumes only the row buttons raise this handler; CommandParameter carries
            // the bound POI Id.
            Button button = (Button)sender;
            // Pass the Id of the POI to the App Public Variable. This will be picked up on the POI page.
            App._RefPoiId = button.CommandParameter.ToString();

            // Send to the next page
            await Navigation.PushAsync(new SinglePoi());
        }
    }
}
