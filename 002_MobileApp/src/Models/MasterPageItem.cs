/*
 * Describes one menu entry: its title, its icon source and a Type value for its target.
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
