/*
 * The constructor is empty, so RestaurantModel is null until a caller sets it.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class RestaurantViewModel : BaseViewModel
    {
        public RestaurantModel RestaurantModel { get; set; }
        public RestaurantViewModel()
        {
            
        }
    }
}
