/*
 * Holds a DestinationModel that stays null until something assigns it.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class DestinationViewModel : BaseViewModel
    {
        public DestinationModel DestinationModel { get; set; }

        public DestinationViewModel()
        {

        }
    }
}
