/*
 * Supplies fixed contact text by building one ContactModel from hardcoded strings in the
 * constructor.
 */
using MobileApp.Model;

namespace MobileApp.ViewModels
{
    public class ContactViewModel : BaseViewModel
    {
        public ContactModel ContactModel { get; set; }

        public ContactViewModel()
        {
            // Content separates its lines with \n, so each contact detail sits on its own line
            // wherever the text keeps line breaks.
            ContactModel = new ContactModel
            {

                Title = "Are you interested?",

                Description = "Are you interested in our solution? Would you like to implement this also to your system? Do you like some parts, but would like to develop different modules? Do not hesitate to contact us.",

                Content = "Travelsoft Studio\nJan Novak\nStreet #4\nPrague\n160 00\nTel.: +420 000 000 000\nEmail.: info@travelsoft.example"

            };

        }

    }
}
