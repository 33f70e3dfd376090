/*
 * Json.NET target for point-of-interest lists, with the "records" array filling Records.
 * RecordPoiModel adds read-only properties that build display strings from the deserialized
 * values. Because they have no setter, deserialization leaves them alone, and they are recomputed
 * on every read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace MobileApp.Model
{
    public class PoiModel
    {
        [JsonProperty("records")]
        public List<RecordPoiModel> Records { get; set; }
    }

    public class RecordPoiModel
    {
        
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("destinationId")]
        public int destinationId { get; set; }

        [JsonProperty("typeId")]
        public int typeId { get; set; }


        /// <summary>
        /// Builds a local image name from typeId. For example, typeId 2 gives "poitype2.png", and a
        /// missing typeId stays 0 and gives "poitype0.png".
        /// </summary>
        public string typeImage
        {
            get
            {
                return "poitype" + typeId.ToString() + ".png";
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
        /// Joins street and number with one space. A null part counts as empty, so Street "Main"
        /// with no number gives "Main ".
        /// </summary>
        public string StreetAddress
        {
            get
            {
                return Street + " " + StreetNumber;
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
        /// Prefixes imageURL with a fixed uploads address. A null imageURL yields just that prefix.
        /// </summary>
        public string fullURL
        {
            get
            {
                return "https://www.travelsoft.example/agency/website/uploads/" + imageURL;
            }
        }

        [JsonProperty("Recommended")]
        public int Recommended { get; set; }

        /// <summary>
        /// The int is used as-is, so Recommended 1 gives "recommended1.png".
        /// </summary>
        public string recommendedImage
        {
            get
            {
                return "recommended" + Recommended.ToString() + ".png";
            }
        }
    }
}
