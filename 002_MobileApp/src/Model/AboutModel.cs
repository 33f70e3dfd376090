/*
 * Plain data holder for an about screen: a title, a description and six numbered pairs of section
 * heading and section text. It carries no JSON mapping attributes, so the property names are used
 * as they stand.
 */
namespace MobileApp.Model
{
    public class AboutModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Section1 {get; set;}
        public string SectionDescription1 {get; set;}
        public string Section2 {get; set;}
        public string SectionDescription2 {get; set;}
        public string Section3 {get; set;}
        public string SectionDescription3 {get; set;}
        public string Section4 {get; set;}
        public string SectionDescription4 {get; set;}
        public string Section5 {get; set;}
        public string SectionDescription5 {get; set;}
        public string Section6 {get; set;}
        public string SectionDescription6 {get; set;}
    }
}
