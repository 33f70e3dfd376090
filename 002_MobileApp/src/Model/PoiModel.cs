/*
 * Deserialization target for points of interest, where each record maps JSON fields by name and
 * adds read-only properties that derive display values. The derived properties turn typeId into an
 * icon name, Street and StreetNumber into one address line, the stored image file name into an
 * absolute uploads URL, and the Recommended flag into a star icon name or null. They have no JSON
 * attribute and are computed on each read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace MobileApp.Model
{
    public class PoiModel
    {
        [JsonProperty("records")]
        public List<RecordPoiModel> Records { get; set; }
    }
    public class RecordPoiModel {
        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("destinationId")]
        public int destinationId { get; set; }
        [JsonProperty("typeId")]
        public int typeId { get; set; }
        /// <summary>
        /// Only ids 1, 2, 4 and 5 have an icon name; any other id, 3 included, gives an empty
        /// string.
        /// </summary>
        public string typeImage {
            get {
                if (typeId == 1) {
                    return "tree";
                } else if (typeId == 2) {
                    return "mountains";
                } else if (typeId == 4) {
                    return "river";
                } else if (typeId == 5) {
                    return "sea";
                } else {
                    return "";
                }
            }
        }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        [JsonProperty("Street")]
        public string Street { get; set; }
        [JsonProperty("StreetNumber")]
        public string StreetNumber { get; set; }
        /// <summary>
        /// Street "Main St" and number "5" give "Main St, 5"; a null part becomes empty, so the
        /// comma and space remain.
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
        [JsonProperty("imageURL")]
        public string imageURL { get; set; }
        /// <summary>
        /// Prefixes the host's uploads folder, e.g. imageURL "a.jpg" ends as ".../uploads/a.jpg"; a
        /// null imageURL leaves just the folder.
        /// </summary>
        public string fullURL {
            get {
                return "https://api.example/" + @"uploads/" + imageURL;
            }
        }
        [JsonProperty("Recommended")]
        public int Recommended { get; set; }
        /// <summary>
        /// Only the value 1 gives the star icon name; any other value gives null rather than an
        /// empty string, unlike typeImage.
        /// </summary>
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
