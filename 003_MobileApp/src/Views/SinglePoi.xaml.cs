/*
 * Builds a page that, when constructed, asks the data API for one point of interest, parses the
 * JSON reply into a PoiModel and shows its Records in the SinglePoiView list; any failure replaces
 * the app's main page with the error page.
 */
using MobileApp.Model;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SinglePoi : ContentPage
    {
        public SinglePoi()
        {
            InitializeComponent();
            BindingContext = new ViewModels.SinglePoiViewModel();
            // GetPoi is async void, so the constructor returns before the request ends and the
            // list fills in later.
            GetPoi();
        }

        public async void GetPoi()
        {
            HttpClient client = new HttpClient();
            try
            {
                var response = await client.GetAsync(Functions._DataAPI("OnePoi"));
                var responseString = response.Content.ReadAsStringAsync().Result;


                var resultParse = new PoiModel();
                // An empty body skips parsing, so the list is bound to the Records of a new,
                // unfilled PoiModel.
                if (responseString != "")
                {
                    resultParse = JsonConvert.DeserializeObject<PoiModel>(responseString);
                }
                SinglePoiView.ItemsSource = resultParse.Records;
            }
            catch (Exception)
            {
                // No connection, a timeout, a server error or a body that isn't JSON: the app's
                // error page shows instead of the app ending.
                Application.Current.MainPage = new HomeError();
            }
            finally
            {
                // Runs on success and on failure alike.
                client.Dispose();
            }
        }

    }
}
