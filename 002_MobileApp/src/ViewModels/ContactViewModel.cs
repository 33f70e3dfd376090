/*
 * View model that exposes a ContactModel created at construction, so the property starts non-null.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class ContactViewModel : BaseViewModel
    {
        public ContactModel ContactModel { get; set; } = new ContactModel();
        public ContactViewModel() {
        }
    }
}
