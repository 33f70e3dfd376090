/*
 * Code-behind for the restaurant list. GetRestaurants requests the restaurants of the country held
 * in App._RefCountryId and binds them to lstRestaurants. Selecting one stores its Id in
 * App._RefRestaurantId and pushes SingleRestaurant, which reloads the same country's list and
 * picks the matching record.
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
    public partial class Restaurants : ContentPage
    {
        public async void GetRestaurants()
        {
            // A null country id makes the query end in "Restaurants=" with no value, because
            // string concatenation turns null into empty.
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Restaurants=" + App._RefCountryId);
            RestaurantModel objCountry = JsonConvert.DeserializeObject<RestaurantModel>($@"{_json}");
            lstRestaurants.ItemsSource = objCountry?.Records;
        }

        private async void lstRestaurants_ItemSelected(object sender, EventArgs args)
        {
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Restaurants");
            RestaurantModel objCountry = JsonConvert.DeserializeObject<RestaurantModel>($@"{_json}");

            var _record = (sender as ListView).SelectedItem as RecordRestaurantModel;

            // Reference
            App._RefRestaurantId = _record.Id.ToString();

            // Navigate
            await Navigation.PushAsync(new SingleRestaurant());
        }
    }
}
