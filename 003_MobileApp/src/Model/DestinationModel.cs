/*
 * Json.NET target for a destination list, where the "records" array fills Records with
 * RecordDestinationModel items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace MobileApp.Model
{
    public class DestinationModel
    {
        [JsonProperty("records")]
        public List<RecordDestinationModel> Records { get; set; }
    }

    public class RecordDestinationModel
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Each destination carries its owning country's id and name next to its own fields, and
        /// the lowercase property names match the JSON keys exactly as given.
        /// </summary>
        [JsonProperty("countryId")]
        public int countryId { get; set; }

        [JsonProperty("countryName")]
        public string countryName { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        [JsonProperty("Recommended")]
        public int Recommended { get; set; }
    }
}
