/*
 * Detail page for one restaurant. GetRestaurant fetches the restaurants of the country in
 * App._RefCountryId, then scans them for the record whose Id equals App._RefRestaurantId and fills
 * the title, the address text and the images from it. Both static references must be set before
 * the call: the country id shapes the request, and the restaurant id picks the record.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileApp.Models;
using MobileApp;
using MobileApp.Model;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleRestaurant : ContentPage
    {
        public async void GetRestaurant()
        {
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Restaurants=" + App._RefCountryId);
            RestaurantModel objCountry = JsonConvert.DeserializeObject<RestaurantModel>($@"{_json}");
            // Offline, _DataAPI gives null and nothing deserializes, so the page stays empty.
            if (objCountry == null) return;
            var _records = objCountry.Records;
            foreach (var item in _records)
            {
                // int.Parse throws if the stored id is null or not numeric, and it runs again on
                // each loop pass.
                if (item.Id == int.Parse(App._RefRestaurantId)) {
                    var _json2 = Functions._DataAPI("https://api.example/" + "Base.API.php?Restaurants");
                    RestaurantModel objCountry2 = JsonConvert.DeserializeObject<RestaurantModel>($@"{_json}");
                    lblTitleIntroduction.Text = item.Name;
                    // A missing or empty Description drops the separating comma.
                    lblDescriptionIntro1.Text = item.Street + ((item.Description ?? "").Trim() != "" ?  ", " : "") + item.Description;
                    lblDescriptionIntro2.Text = "";
                    img_map.Source = ImageSource.FromUri(new Uri("https://goo.gl/maps/pwGMshd8fu2rbS3m8"));
                    // new Uri needs an absolute address, which fullURL supplies by prefixing the
                    // host.
                    imgSingle.Source = ImageSource.FromUri(new Uri(item.fullURL));
                }
            }
        }
    }
}
