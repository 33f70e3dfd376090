using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class About : ContentPage
    {
        public About()
        {
            InitializeComponent();
            // Labels bind to AboutModel's Title, Description and the six Section and SectionDescription pairs on this.
            BindingContext = new ViewModels.AboutViewModel();
        }
    }
}
