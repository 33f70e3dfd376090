/*
 * Three settable strings (title, description and content) with no logic or defaults.
 */
namespace MobileApp.Model
{
    public class ContactModel
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string Content { get; set; }

    }
}
