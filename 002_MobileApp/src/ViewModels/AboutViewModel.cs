/*
 * View model that exposes an AboutModel created at construction, so the property is non-null from
 * the start.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutModel AboutModel { get; set; } = new AboutModel();
        public AboutViewModel() {
        }
    }
}
