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
    public partial class SinglePoi : ContentPage
    {
        /// <summary>
        /// Refetches the destination's points and shows the one whose id matches App._RefPoiId.
        /// </summary>
        public async void GetPoi()
        {
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Pois=" + App._RefDestinationId);
            PoiModel objCountry = JsonConvert.DeserializeObject<PoiModel>($@"{_json}");
            // Offline, _DataAPI gives null and nothing deserializes, so the page stays empty.
            if (objCountry == null) return;
            var _records = objCountry.Records;
            foreach (var item in _records)
            {
                // int.Parse throws if App._RefPoiId is null or not numeric.
                if (item.Id == int.Parse(App._RefPoiId)) {
                    var _json2 = Functions._DataAPI("https://api.example/" + "Base.API.php?Pois");
                    PoiModel objCountry2 = JsonConvert.DeserializeObject<PoiModel>($@"{_json}");
                    lblTitleIntroduction.Text = item.Name;
                    // The comma appears only when the description has text, e.g. "Main St" and
                    // "Old bridge" give "Main St, Old bridge"; a missing description counts as empty.
                    lblDescriptionIntro1.Text = item.Street + ((item.Description ?? "").Trim() != "" ?  ", " : "") + item.Description;
                    lblDescriptionIntro2.Text = "";
                    img_map.Source = ImageSource.FromUri(new Uri("https://goo.gl/maps/pwGMshd8fu2rbS3m8"));
                    // The photo URL is built from imageURL, so an empty imageURL points at the
                    // uploads folder itself.
                    imgSingle.Source = ImageSource.FromUri(new Uri(item.fullURL));
                }
            }
        }
    }
}
