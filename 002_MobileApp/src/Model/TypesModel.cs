/*
 * Deserialization target for the type list. The "records" array holds entries whose Id and Name
 * map by JSON property name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace MobileApp.Model
{
    public class TypesModel
    {
        [JsonProperty("records")]
        public List<RecordTypesModel> Records { get; set; }
    }
    public class RecordTypesModel {
        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
    }
}
