/*
 * Plain data holder for a contact screen's title, description and content text.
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
