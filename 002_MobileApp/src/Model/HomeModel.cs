/*
 * Plain data holder for the home screen's title, description, subtitle and content.
 */
namespace MobileApp.Model
{
    public class HomeModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Subtitle { get; set; }
        public string Content { get; set; }
    }
}
