/*
 * Builds a compiled XAML contact page and binds it to a new contact view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Contact : ContentPage
    {
        public Contact()
        {
            InitializeComponent();
            // Each page instance gets its own view model rather than a shared one.
            BindingContext = new ViewModels.ContactViewModel();
        }
    }
}
