/*
 * Holds a title, an icon source string and a target Type.
 */
using System;

namespace MobileApp.Models
{
    public class MasterPageItem
    {
        public string Title { get; set; }
        public string IconSource { get; set; }
        public Type TargetType { get; set; }
    }
}
