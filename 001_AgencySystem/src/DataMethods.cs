/*
 * Shared helpers for screens that edit countries, destinations, restaurants and points of
 * interest. Static fields hold the currently selected records, so every instance and subclass
 * reads the same values until ClearGlobalData resets them. The Generate methods turn rows from the
 * layout classes into "Id-Name" strings for combo boxes, each list headed by a "-" placeholder.
 * The validators look for that same placeholder to detect an unmade choice. Each validator resets
 * highlight colours, then stops at the first bad field: it tints that field, writes a timestamped
 * message to DefaultScreen.StatusLabel and returns false.
 */
using AgencySystem.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AgencySystem
{
    /// <summary>
    /// All members are protected, so they are reached only from controls deriving from this class;
    /// being a UserControl lets such a control still be placed on a form.
    /// </summary>
    public class DataMethods : UserControl
    {
        /// <summary>
        /// These fields are static, so one selection is shared by every instance and subclass, not
        /// kept per screen; a value set on one screen stays visible on another until it is
        /// overwritten or ClearGlobalData runs.
        /// </summary>
        protected static int globalCountryId;
        protected static string globalCountryName;
        protected static string globalCountryDescription;
        /// <summary>
        /// globalDestinationRecommended carries a destination's yes/no flag next to its id, name
        /// and description.
        /// </summary>
        protected static int globalDestinationId;
        protected static string globalDestinationName;
        protected static string globalDestinationDescription;
        protected static bool globalDestinationRecommended;
        /// <summary>
        /// Restaurant and point-of-interest selections keep only an id and a name, unlike countries
        /// and destinations, which also keep a description.
        /// </summary>
        protected static int globalRestaurantId;
        protected static string globalRestaurantName;
        protected static int globalPOIId;
        protected static string globalPOIName;

        #region 

        //Method: ClearGlobalData
        //Summary: This method clears all the previously stored values
        protected void ClearGlobalData()
        {
            // new int() is 0, so each id falls back to zero; the strings become empty rather than
            // null, and the flag becomes false.
            globalCountryId = new int();
            globalCountryName = "";
            globalCountryDescription = "";

            globalDestinationId = new int();
            globalDestinationName = "";
            globalDestinationDescription = "";
            globalDestinationRecommended = false;

            globalRestaurantId = new int();
            globalRestaurantName = "";

            globalPOIId = new int();
            globalPOIName = "";
        }

        //Method: GenerateCountriesList
        //Summary: This method generates a list of available countries
        protected List<string> GenerateCountriesList()
        {
            // The "-" entry goes in first so it sits at index 0; the validators treat a combo box
            // whose text is "-" as having no choice.
            List<string> availableCountries = new List<string>();
            availableCountries.Add("-");

            // When the lookup returns null, the null check below is skipped and the caller gets a
            // list holding only "-".
            CountriesLayout.Countries[] countriesList = CountriesLayout.GetCountriesFromDB();
            if (countriesList != null)
            {
                foreach (CountriesLayout.Countries temp in countriesList)
                {
                    // Each entry is the id and name joined by a dash: a row with Id 3 and Name
                    // "Lisbon" becomes "3-Lisbon". The id comes first, so a name that itself
                    // contains a dash still leaves the id before the first dash.
                    availableCountries.Add(temp.Id.ToString() + "-" + temp.Name);
                }
            }

            return availableCountries;
        }

        //Method: GenerateDestinationsList
        //Summary: This method generates a list of available destinations
        protected List<string> GenerateDestinationsList()
        {
            List<string> availableDestinations = new List<string>();
            availableDestinations.Add("-");

            // Same shape as the country list, built from destination rows; an empty array from the
            // lookup also leaves only "-".
            DestinationsLayout.Destinations[] destinationsList = DestinationsLayout.GetDestinationsFromDB();
            if (destinationsList != null)
            {
                foreach (DestinationsLayout.Destinations temp in destinationsList)
                {
                    availableDestinations.Add(temp.Id.ToString() + "-" + temp.Name);
                }
            }

            return availableDestinations;
        }

        //Method: GeneratePOIList
        //Summary: This generates a list of available POI
        protected List<string> GeneratePOIList()
        {
            List<string> availablePOI = new List<string>();
            availablePOI.Add("-");

            // This list is built from POI type rows, not from POI records, so its entries name
            // categories such as a type id and label.
            POILayout.POITypes[] typesList = POILayout.GetPOITypeFromDB();
            if (typesList != null)
            {
                foreach (POILayout.POITypes temp in typesList)
                {
                    availablePOI.Add(temp.Id.ToString() + "-" + temp.Name);
                }
            }

            return availablePOI;
        }

        //Method DestinationsValidatedFields
        //Summary: This method checks if the entered data match the required format
        //Returnes: A boolen value, True if all fields are properly filled up and False if not
        protected bool DestinationsValidatedFields(ComboBox countryDestination, TextBox destinationName)
        {
            // The empty Color is assigned first to clear any tint left by an earlier failed
            // attempt, so after this call only the field that fails now stays marked.
            countryDestination.BackColor = new Color();
            destinationName.BackColor = new Color();

            string temp = countryDestination.Text;
            // Checks run in order and stop at the first failure, so when both fields are bad only
            // the country box is tinted and reported; the name is checked on a later attempt.
            if (temp == "-")
            {
                countryDestination.BackColor = Color.FromArgb(255, 232, 232);
                // The message is prefixed with DateTime.Now in the current culture's default
                // format, followed by " - " and the resource text.
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.DestinationCountryNull;
                return false;
            }
            else if (destinationName.Text == "" || destinationName.Text == " ")
            {
                destinationName.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.DestinationNameNull;
                return false;
            }
            else
                return true;
        }

        //Method POIValidatedFields
        //Summary: This method checks if the entered data match the required format
        //Returnes: A boolen value, True if all fields are properly filled up and False if not
        protected bool POIValidatedFields(ComboBox POIDestination, ComboBox POIType,
            TextBox POIName, TextBox POIStreetName, TextBox POIStreetNumber, TextBox POIPostcode,
            TextBox POILatitude, TextBox POILongtitude, RichTextBox POIDescription)
        {
            // Every field is reset before any check, so a tint from a previous call does not
            // survive even when a different field fails this time.
            POIDestination.BackColor = new Color();
            POIType.BackColor = new Color();
            POIName.BackColor = new Color();
            POIStreetName.BackColor = new Color();
            POIStreetNumber.BackColor = new Color();
            POIPostcode.BackColor = new Color();
            POILatitude.BackColor = new Color();
            POILongtitude.BackColor = new Color();
            POIDescription.BackColor = new Color();

            string temp = POIDestination.Text;
            string temp2 = POIType.Text;

            int checkPostcodeInt;
            double lat;
            double lon;

            // Order of checks: destination, type, name, street name, street number, postcode
            // presence, postcode format, latitude, longitude, description, then numeric parsing of
            // the coordinates; the first failure decides the message shown.
            if (temp == "-")
            {
                POIDestination.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POIDestinationNull;
                return false;
            }
            else if (temp2 == "-")
            {
                POIType.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POITypeNull;
                return false;
            }
            else if (POIName.Text == "" || POIName.Text == " ")
            {
                POIName.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POINameNull;
                return false;
            }
            else if (POIStreetName.Text == "" || POIStreetName.Text == " ")
            {
                POIStreetName.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POIStreetNameNull;
                return false;
            }
            else if (POIStreetNumber.Text == "" || POIStreetNumber.Text == " ")
            {
                POIStreetNumber.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POIStreetNumberNull;
                return false;
            }
            else if (POIPostcode.Text == "" || POIPostcode.Text == " ")
            {
                POIPostcode.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POIPostcodeNull;
                return false;
            }
            else if (!Int32.TryParse(POIPostcode.Text, out checkPostcodeInt))
            {
                POIPostcode.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POIPostcodeFormat;
                return false;
            }
            else if (POILatitude.Text == "" || POILatitude.Text == " ")
            {
                POILatitude.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POILatitudeNull;
                return false;
            }
            else if (POILongtitude.Text == "" || POILongtitude.Text == " ")
            {
                POILongtitude.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POILongtitudeNull;
                return false;
            }
            else if (POIDescription.Text == "" || POIDescription.Text == " ")
            {
                POIDescription.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.POIDescriptionNull;
                return false;
            }
            else
            {
                // Only digits, commas, dots and minus signs survive, so "41.9 N" becomes "41.9"
                // and "-8.61" stays "-8.61"; letters, spaces and any other character are dropped.
                POILatitude.Text = Regex.Replace(POILatitude.Text, @"[^0-9,.-]", "");
                // The cleaned text is written back into the box, so the user sees the stripped
                // value even if validation fails afterwards.
                POILongtitude.Text = Regex.Replace(POILongtitude.Text, @"[^0-9,.-]", "");
                // Double.TryParse follows the current culture. If the dotted form fails, dots are
                // swapped for commas so "41.9" becomes "41,9" for a comma-decimal culture, and the
                // text is parsed again. A box that still fails, such as one left empty, is refused.
                bool isValidLat = Double.TryParse(POILatitude.Text, out lat);
                // The retry runs only after the first parse fails, so text that already parses
                // under the current culture keeps its dots. The rewritten text is also left in the
                // box.
                if (!isValidLat) { POILatitude.Text = POILatitude.Text.Replace(".", ","); isValidLat = Double.TryParse(POILatitude.Text, out lat); }
                bool isValidLon = Double.TryParse(POILongtitude.Text, out lon);
                if (!isValidLon) { POILongtitude.Text = POILongtitude.Text.Replace(".", ","); isValidLon = Double.TryParse(POILongtitude.Text, out lon); }
                // Latitude is judged first: if both coordinates fail, only latitude is tinted and
                // named. With latitude "41.9" parsed and longitude "" refused, isValidLat is true,
                // so the longitude box is tinted and its message shown.
                if (!isValidLat || !isValidLon)
                {
                    (isValidLat ? POILongtitude : POILatitude).BackColor = Color.FromArgb(255, 232, 232);
                    // The message reuses the "Null" resource of the failing coordinate, the same
                    // text shown when that box is left blank.
                    DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + (isValidLat ? Resources.POILongtitudeNull : Resources.POILatitudeNull);
                    return false;
                }

                // On success the coordinate boxes may hold altered text, stripped and possibly
                // comma-converted, and the caller reads that text rather than the typed original.
                return true;
            }
        }

        //Method RestaurantsValidatedFields
        //Summary: This method checks if the entered data match the required format
        //Returnes: A boolen value, True if all fields are properly filled up and False if not
        protected bool RestaurantsValidatedFields(ComboBox restaurantDestination, TextBox restaurantName,
            TextBox restaurantStreetName, TextBox restaurantStreetNumber, TextBox restaurantPostcode,
            TextBox restaurantLatitude, TextBox restaurantLongtitude, RichTextBox restaurantDescription)
        {
            // Same pattern as the POI validator minus the type combo box: every field is cleared
            // of highlight before the checks run.
            restaurantDestination.BackColor = new Color();
            restaurantName.BackColor = new Color();
            restaurantStreetName.BackColor = new Color();
            restaurantStreetNumber.BackColor = new Color();
            restaurantPostcode.BackColor = new Color();
            restaurantLatitude.BackColor = new Color();
            restaurantLongtitude.BackColor = new Color();
            restaurantDescription.BackColor = new Color();

            string temp = restaurantDestination.Text;
            int checkPostcodeInt;

            // The destination combo box must hold something other than the "-" placeholder; any
            // other text passes, including text that is not in the generated list.
            if (temp == "-")
            {
                restaurantDestination.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantDestinationNull;
                return false;
            }
            else if (restaurantName.Text == "" || restaurantName.Text == " ")
            {
                restaurantName.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantNameNull;
                return false;
            }
            else if (restaurantStreetName.Text == "" || restaurantStreetName.Text == " ")
            {
                restaurantStreetName.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantStreetNameNull;
                return false;
            }
            else if (restaurantStreetNumber.Text == "" || restaurantStreetNumber.Text == " ")
            {
                restaurantStreetNumber.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantStreetNumberNull;
                return false;
            }
            else if (restaurantPostcode.Text == "" || restaurantPostcode.Text == " ")
            {
                restaurantPostcode.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantPostcodeNull;
                return false;
            }
            else if (!Int32.TryParse(restaurantPostcode.Text, out checkPostcodeInt))
            {
                restaurantPostcode.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantPostcodeFormat;
                return false;
            }
            else if (restaurantLatitude.Text == "" || restaurantLatitude.Text == " ")
            {
                restaurantLatitude.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantLatitudeNull;
                return false;
            }
            else if (restaurantLongtitude.Text == "" || restaurantLongtitude.Text == " ")
            {
                restaurantLongtitude.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantLongtitudeNull;
                return false;
            }
            else if (restaurantDescription.Text == "" || restaurantDescription.Text == " ")
            {
                restaurantDescription.BackColor = Color.FromArgb(255, 232, 232);
                DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + Resources.RestaurantDescriptionNull;
                return false;
            }
            else
            {
                // Only digits, commas, dots and minus signs survive, so "12.5 E" becomes "12.5"
                // and "-8.61" stays "-8.61"; letters, spaces and other characters are dropped.
                restaurantLatitude.Text = Regex.Replace(restaurantLatitude.Text, @"[^0-9,.-]", "");
                // Stripping happens in place, so a value like "N 12.5" becomes "12.5" in the box
                // before parsing.
                restaurantLongtitude.Text = Regex.Replace(restaurantLongtitude.Text, @"[^0-9,.-]", "");
                double lat;
                double lon;
                // When parsing fails under the current culture, dots become commas, so "12.5" is
                // rewritten as "12,5" in the box itself, and the box is parsed again. A box that
                // still fails, such as one left empty, is refused.
                bool isValidLat = Double.TryParse(restaurantLatitude.Text, out lat);
                // The retry changes only dots to commas; text that fails for another reason, such
                // as "1-2", still fails and is refused.
                if (!isValidLat) { restaurantLatitude.Text = restaurantLatitude.Text.Replace(".", ","); isValidLat = Double.TryParse(restaurantLatitude.Text, out lat); }
                bool isValidLon = Double.TryParse(restaurantLongtitude.Text, out lon);
                if (!isValidLon) { restaurantLongtitude.Text = restaurantLongtitude.Text.Replace(".", ","); isValidLon = Double.TryParse(restaurantLongtitude.Text, out lon); }
                // When both coordinates fail, only the latitude box is tinted and reported, since
                // it is tested first; the longitude box is flagged only when latitude parsed.
                if (!isValidLat || !isValidLon)
                {
                    (isValidLat ? restaurantLongtitude : restaurantLatitude).BackColor = Color.FromArgb(255, 232, 232);
                    DefaultScreen.StatusLabel.Text = DateTime.Now.ToString() + " - " + (isValidLat ? Resources.RestaurantLongtitudeNull : Resources.RestaurantLatitudeNull);
                    return false;
                }

                // Reached only when every field passed and both coordinate boxes hold text that
                // parses as a double under the current culture.
                return true;
            }
        }
        #endregion
    }
}
