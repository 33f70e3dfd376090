/*
 * Deserialization target for restaurants, which are tied to a country rather than a destination.
 * Each record maps JSON fields by name and derives display strings on read. StreetAddress, fullURL
 * and recommendedImage follow the same rules as the point-of-interest record, and GPS joins the
 * two coordinates.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace MobileApp.Model
{
    public class RestaurantModel
    {
        [JsonProperty("records")]
        public List<RecordRestaurantModel> Records { get; set; }
    }
    public class RecordRestaurantModel {
        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("countryId")]
        public int countryId { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        [JsonProperty("Street")]
        public string Street { get; set; }
        [JsonProperty("StreetNumber")]
        public string StreetNumber { get; set; }
        /// <summary>
        /// A null Street or StreetNumber becomes empty, so the comma and space remain.
        /// </summary>
        public string StreetAddress {
            get {
                return Street + ", " + StreetNumber;
            }
        }
        [JsonProperty("Postcode")]
        public int Postcode { get; set; }
        [JsonProperty("Latitude")]
        public double Latitude { get; set; }
        [JsonProperty("Longtitude")]
        public double Longtitude { get; set; }
        /// <summary>
        /// Formats with the current culture, e.g. 45.5 and 13.25 give "45.5, 13.25", while a
        /// decimal-comma culture gives "45,5, 13,25".
        /// </summary>
        public string GPS {
            get {
                return Latitude + ", " + Longtitude;
            }
        }
        [JsonProperty("imageURL")]
        public string imageURL { get; set; }
        public string fullURL {
            get {
                return "https://api.example/" + @"uploads/" + imageURL;
            }
        }
        [JsonProperty("Recommended")]
        public int Recommended { get; set; }
        public string recommendedImage {
            get {
                if (Recommended == 1) {
                    return "star";
                } else {
                    return null;
                }
            }
        }
    }
}
