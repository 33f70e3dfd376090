/*
 * Holds app-wide selection references as static strings and a helper that downloads raw text over
 * HTTP when the device reports internet access. List pages store the chosen record's Id here
 * before pushing the next page, which reads it to build or filter its request. _DataAPI returns
 * null when offline, so callers must cope with a null body.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp
{
    public partial class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// Static and shared by every page; each stays null until a page assigns it.
        /// </summary>
        public static string _RefCountryId { get; set; }
        public static string _RefDestinationId { get; set; }
        public static string _RefRestaurantId { get; set; }
        public static string _RefPoiId { get; set; }
        protected void Load()
        {

        }
        protected override void OnStart()
        {
        }
        protected override void OnSleep()
        {
        }
        protected override void OnResume()
        {
        }
    }
    internal class Functions
    {
        public static bool _IsOnline()
        {
            var current = Xamarin.Essentials.Connectivity.NetworkAccess;
            return (current == Xamarin.Essentials.NetworkAccess.Internet);
        }
        public static String _DataAPI(String parameter)
        {

            if (!_IsOnline())
            {
                return null;
            }
            else
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    // DownloadString blocks the calling thread and throws WebException on network
                    // or HTTP failure; only the offline check yields null.
                    var json = client.DownloadString(parameter);
                    return (json);
                }
            }
        }
    }
}
