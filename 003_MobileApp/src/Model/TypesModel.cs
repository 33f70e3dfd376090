/*
 * Json.NET target for the category list: "records" fills Records with RecordTypesModel items, each
 * holding an Id and a Name. The Types page builds it from a fixed JSON string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace MobileApp.Model
{
    public class TypesModel
    {
        [JsonProperty("records")]
        public List<RecordTypesModel> Records { get; set; }
    }

    public class RecordTypesModel
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }
}
