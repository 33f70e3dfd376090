/*
 * The empty constructor leaves the PoiModel property null until something assigns it.
 */
using MobileApp.Models;

namespace MobileApp.ViewModels
{
    public class SinglePoiViewModel : BaseViewModel
    {
        public SinglePoiViewModel PoiModel { get; set; }

        public SinglePoiViewModel()
        {

        }
    }
}
