/*
 * View model that exposes a HomeModel created at construction, so it starts non-null.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class HomeViewModel : BaseViewModel
    {
        public HomeModel HomeModel { get; set; } = new HomeModel();
        public HomeViewModel() {
        }
    }
}
