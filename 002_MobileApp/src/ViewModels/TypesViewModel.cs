/*
 * View model holding a TypesModel created at construction, so the property starts non-null.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class TypesViewModel : BaseViewModel
    {
        public TypesModel TypesModel { get; set; } = new TypesModel();
        public TypesViewModel() {
        }
    }
}
