/*
 * View model holding a RestaurantModel created at construction; its auto-property setter raises no
 * change notification.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class RestaurantViewModel : BaseViewModel
    {
        public RestaurantModel RestaurantModel { get; set; } = new RestaurantModel();
        public RestaurantViewModel() {
        }
    }
}
