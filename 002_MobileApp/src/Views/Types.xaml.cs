/*
 * GetTypes fetches the type list through Functions._DataAPI and deserializes it into a local
 * TypesModel; when offline the result is null.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileApp.Models;
using MobileApp;
using MobileApp.Model;
using Newtonsoft.Json;

namespace MobileApp.Views
{
    public partial class Types : ContentPage
    {
        public void GetTypes()
        {
            var _json = Functions._DataAPI("https://api.example/" + "Base.API.php?Types");
            TypesModel objTypes = JsonConvert.DeserializeObject<TypesModel>($@"{_json}");
        }
    }
}
