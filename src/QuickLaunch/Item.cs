/*
 * Launch entry; Group -1, the default, means no page jump after launching.
 */
namespace QuickLaunch
{
    public class Item
    {
        public string Icon;

        public string Tooltip;

        public string Application;

        public string Arguments;

        public int Group = -1;
    }
}
