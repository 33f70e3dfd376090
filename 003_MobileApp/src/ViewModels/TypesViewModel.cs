/*
 * TypesModel remains null here, because the Types page fills its list directly instead.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class TypesViewModel : BaseViewModel
    {
        public TypesModel TypesModel { get; set; }
        public TypesViewModel()
        {
            
        }
    }
}
