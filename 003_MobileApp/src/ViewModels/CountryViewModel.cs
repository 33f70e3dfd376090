/*
 * CountryModel starts null, since the constructor sets nothing, so callers must assign it.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class CountryViewModel : BaseViewModel
    {
        public CountryModel CountryModel { get; set; }
        public CountryViewModel()
        {
            
        }
    }
}
