/*
 * Serialized menu page: an icon file, status text, and item buttons.
 */
using System.Collections.Generic;

namespace QuickLaunch
{
    public class Group
    {
        public string Icon;

        public string Tooltip;

        public List<Item> Items = new List<Item>();
    }
}
