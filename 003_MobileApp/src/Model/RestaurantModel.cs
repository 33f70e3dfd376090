/*
 * Json.NET target for restaurant lists. RecordRestaurantModel is keyed by countryId rather than a
 * destination and adds computed display strings from its deserialized fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace MobileApp.Model
{
    public class RestaurantModel
    {
        [JsonProperty("records")]
        public List<RecordRestaurantModel> Records { get; set; }
    }

    public class RecordRestaurantModel
    {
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
        /// Street and number are joined by one space, and a null part is treated as empty text.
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

        /// <summary>
        /// Formats both coordinates with the current culture. For example, 50.08 and 14.42 give
        /// "GPS: Lat 50.08 Long 14.42" where the decimal separator is a dot.
        /// </summary>
        public string GPS
        {
            get
            {
                return "GPS: Lat " + Latitude.ToString() + " Long " + Longtitude.ToString();
            }
        }

        [JsonProperty("imageURL")]
        public string imageURL { get; set; }

        /// <summary>
        /// imageURL is appended with no separator, so it is read as relative to the fixed uploads
        /// prefix.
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
        /// For example, Recommended 0 gives "recommended0.png".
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
