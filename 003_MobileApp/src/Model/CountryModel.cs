/*
 * Json.NET target for a country list: the top-level "records" array fills Records, and each
 * element's Id, Name and Description keys map onto a RecordCountryModel.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace MobileApp.Model
{
    public class CountryModel
    {
        [JsonProperty("records")]
        public List<RecordCountryModel> Records { get; set; }
    }

    public class RecordCountryModel
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }
    }
}
