/*
 * Deserialization target for the country list response. The top-level "records" array holds
 * entries whose Id, Name and Description map by exact JSON property name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace MobileApp.Model
{
    public class CountryModel
    {
        [JsonProperty("records")]
        public List<RecordCountryModel> Records { get; set; }
    }
    public class RecordCountryModel {
        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
    }
}
