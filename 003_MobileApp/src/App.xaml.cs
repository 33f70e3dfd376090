using MobileApp.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Shared selection state read by Functions._DataAPI when building single-item and filtered
        /// URLs; set it before requesting those keys, or the query value is left empty.
        /// </summary>
        public static string _RefCountryId  { get; set; }
        public static string _RefDestinationId { get; set; }
        public static string _RefRestaurantId { get; set; }
        public static string _RefPoiId { get; set; }
        /// <summary>
        /// Address of the travel guide API that Functions._DataAPI puts before each path.
        /// </summary>
        public static string _DataAPIAddress { get; set; } = "https://www.travelguide.example/website/api/";
        public App()
        {
            InitializeComponent();
            // Calling OnStart here chooses MainPage during construction, so the app has a page
            // before the platform's own OnStart runs.
            OnStart();
        }

        //LOAD MAIN PAGE
        protected void Load()
        {
            //REDIRECT DEPEND ON NETWORK
            if(Functions._IsOnline())
            {
                MainPage = new MainPage();
            }
            else
            {
                MainPage = new HomeError();
            }
        }

        //ON APP START
        protected override void OnStart()
        {
            // Connectivity is checked only at start; OnResume does nothing, so the page never
            // switches when the network state changes later.
            Load();
        }

        //ON APP STOP
        protected override void OnSleep()
        {
        }

        //ON APP RESUME
        protected override void OnResume()
        {
        }
    }
}
