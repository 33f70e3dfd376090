/*
 * Deserialization target for the destination list. The top-level "records" array holds entries
 * with their own Id, the owning country's id and name, a name, a description and an integer
 * Recommended flag. Each maps by its JSON property name, so the casing of the attribute strings
 * must match the response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace MobileApp.Model
{
    public class DestinationModel
    {
        [JsonProperty("records")]
        public List<RecordDestinationModel> Records { get; set; }
    }
    public class RecordDestinationModel {
        [JsonProperty("Id")]
        public int Id { get; set; }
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
