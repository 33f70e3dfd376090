/*
 * View model whose PoiModel property is typed as SinglePoiViewModel and stays null until set.
 */
namespace MobileApp.ViewModels
{
    public class SinglePoiViewModel : BaseViewModel
    {
        public SinglePoiViewModel PoiModel { get; set; }
        public SinglePoiViewModel() {
        }
    }
}
