/*
 * View model holding a DestinationModel created at construction; its auto-property setter raises
 * no change notification.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class DestinationViewModel : BaseViewModel
    {
        public DestinationModel DestinationModel { get; set; } = new DestinationModel();
        public DestinationViewModel() {
        }
    }
}
