/*
 * Code-behind for the country list page. GetCountries fetches the countries JSON through
 * Functions._DataAPI, deserializes it into CountryModel and binds its records to lstCountries. The
 * selection handler has an empty body, so choosing a country stores no reference.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileApp.Models;
using MobileApp;
using MobileApp.Model;
using Newtonsoft.Json;
using MobileApp.ViewModels;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Countries : ContentPage
    {
        public async void GetCountries()
        {
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Countries");
            // A null body (offline) deserializes to null, and the list is then left empty.
            CountryModel objCountry = JsonConvert.DeserializeObject<CountryModel>($@"{_json}");
            lstCountries.ItemsSource = objCountry?.Records;
        }

        private async void lstCountries_ItemSelected(object sender, EventArgs args)
        {
        }
    }
}
