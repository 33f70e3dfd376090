using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Home : ContentPage
    {
        public Home()
        {
            InitializeComponent();
            // Labels bind to HomeModel's Title, Description, Subtitle and Content on this.
            BindingContext = new ViewModels.HomeViewModel();
        }
    }
}
