/*
 * Builds the request addresses for the travel guide API and reports whether the device has
 * internet access. _DataAPI maps a request key to a path under App._DataAPIAddress. For
 * single-item and filtered keys it appends the id currently held in App's static reference
 * properties, so callers must set the matching id before asking for that key.
 */
using Xamarin.Essentials;

namespace MobileApp
{
    class Functions //GLOBAL STATIC FUNCTIONS
    {
        //RETURN BOOL TRUE IF EXIST INTERNET CONNECTION
        public static bool _IsOnline()
        {

            var current = Connectivity.NetworkAccess;

            // Only full internet access counts, so other states such as Local,
            // ConstrainedInternet, None or Unknown all give false.
            if (current == NetworkAccess.Internet)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //RETURN REQUESTED API URL WITH ADDED VARIABLES
        public static string _DataAPI(string parameter)
        {
            // Keys must match exactly, including case, and an unknown key falls to default and
            // yields an empty string.
            switch(parameter)
            {
                case "OneCountry":
                    // A null id is concatenated as empty text, so the address then ends in "Id="
                    // with no value.
                    return App._DataAPIAddress + "country/read_one.php?Id=" + App._RefCountryId;

                case "AllCountries":
                    return App._DataAPIAddress + "country/read.php";

                case "OneDestination":
                    return App._DataAPIAddress + "destination/read_one.php?Id=" + App._RefDestinationId;

                case "AllDestinations":
                    return App._DataAPIAddress + "destination/read.php";

                // Reuses the same App._RefCountryId as OneCountry, so with the id set to 7 the
                // address ends in "countryId=7".
                case "AllDestinationsByCountryID":
                    return App._DataAPIAddress + "destination/read_byCountryId.php?countryId=" + App._RefCountryId;

                case "OneRestaurant":
                    return App._DataAPIAddress + "restaurant/read_one.php?Id=" + App._RefRestaurantId;

                case "AllRestaurants":
                    return App._DataAPIAddress + "restaurant/read.php";

                case "AllRestaurantsByDestinationID":
                    return App._DataAPIAddress + "restaurant/read_byDestinationId.php?destinationId=" + App._RefDestinationId;

                case "OnePoi":
                    return App._DataAPIAddress + "poi/read_one.php?Id=" + App._RefPoiId;

                case "AllPois":
                    return App._DataAPIAddress + "poi/read.php";

                case "AllPoisByDestinationID":
                    return App._DataAPIAddress + "poi/read_byDestinationId.php?destinationId=" + App._RefDestinationId;

                default:
                    return "";
            }
        }
    }
}
