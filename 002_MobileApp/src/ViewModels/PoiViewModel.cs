/*
 * View model that exposes a PoiModel created at construction, so it starts non-null.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class PoiViewModel : BaseViewModel
    {
        public PoiModel PoiModel { get; set; } = new PoiModel();
        public PoiViewModel() {
        }
    }
}
