/*
 * View model holding a CountryModel created at construction; replacing it raises no change
 * notification.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class CountryViewModel : BaseViewModel
    {
        public CountryModel CountryModel { get; set; } = new CountryModel();
        public CountryViewModel() {
        }
    }
}
