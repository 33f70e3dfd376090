/*
 * Holds a PoiModel that stays null until a caller assigns it.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class PoiViewModel : BaseViewModel
    {
        public PoiModel PoiModel { get; set; }

        public PoiViewModel()
        {

        }
    }
}
