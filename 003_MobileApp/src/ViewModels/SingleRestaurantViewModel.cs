/*
 * Nothing is set on construction, so the RestaurantModel property remains null until a caller
 * assigns one.
 */
using MobileApp.Models;

namespace MobileApp.ViewModels
{
    public class SingleRestaurantViewModel : BaseViewModel
    {
        public SingleRestaurantViewModel RestaurantModel { get; set; }
        public SingleRestaurantViewModel()
        {
            
        }
    }
}
