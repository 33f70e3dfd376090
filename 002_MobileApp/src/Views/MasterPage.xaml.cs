using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileApp.Views
{
    public partial class MasterPage : ContentPage
    {
    }
}
