/*
 * Code-behind for the point-of-interest list. GetPois requests only the points for the destination
 * id chosen on the previous page, so id 7 appends "Pois=7" to the query. Selecting a point stores
 * its Id in App._RefPoiId and pushes SinglePoi, which looks the record up by that id.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileApp.Models;
using MobileApp;
using MobileApp.Model;
using Newtonsoft.Json;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pois : ContentPage
    {
        public async void GetPois()
        {
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Pois=" + App._RefDestinationId);
            PoiModel objCountry = JsonConvert.DeserializeObject<PoiModel>($@"{_json}");
            lstPois.ItemsSource = objCountry?.Records;
        }

        private async void lstPois_ItemSelected(object sender, EventArgs args)
        {
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Pois");
            PoiModel objCountry = JsonConvert.DeserializeObject<PoiModel>($@"{_json}");

            var _record = (sender as ListView).SelectedItem as RecordPoiModel;

            // Reference
            App._RefPoiId = _record.Id.ToString();

            // Navigate
            await Navigation.PushAsync(new SinglePoi());
        }
    }
}
