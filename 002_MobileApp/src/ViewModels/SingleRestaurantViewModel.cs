/*
 * View model whose RestaurantModel property is typed as SingleRestaurantViewModel and stays null
 * until set.
 */
namespace MobileApp.ViewModels
{
    public class SingleRestaurantViewModel : BaseViewModel
    {
        public SingleRestaurantViewModel RestaurantModel { get; set; }
        public SingleRestaurantViewModel() {
        }
    }
}
