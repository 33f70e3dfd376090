/*
 * Code-behind for the destination list page. GetDestinations loads all destinations into
 * lstDestinations. Selecting one stores its Id in App._RefDestinationId and then pushes Pois,
 * which builds its request from that value. The assignment must come before the push, because the
 * new page reads the static value.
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
    public partial class Destinations : ContentPage
    {
        public async void GetDestinations()
        {
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Destinations");
            DestinationModel objCountry = JsonConvert.DeserializeObject<DestinationModel>($@"{_json}");
            lstDestinations.ItemsSource = objCountry?.Records;
        }

        private async void lstDestinations_ItemSelected(object sender, EventArgs args)
        {
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Destinations");
            DestinationModel objCountry = JsonConvert.DeserializeObject<DestinationModel>($@"{_json}");

            // The tapped row's item is one of the records bound in GetDestinations.
            var _record = (sender as ListView).SelectedItem as RecordDestinationModel;

            // Reference
            App._RefDestinationId = _record.Id.ToString();

            // Navigate
            await Navigation.PushAsync(new Pois());
        }
    }
}
