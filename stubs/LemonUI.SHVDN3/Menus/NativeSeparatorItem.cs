// Stand-in for LemonUI's LemonUI.Menus.NativeSeparatorItem: a heading line between items. It cannot be activated and
// up/down navigation passes over it.
namespace LemonUI.Menus
{
    public class NativeSeparatorItem : NativeItem
    {
        public NativeSeparatorItem()
            : this(string.Empty)
        {
        }

        public NativeSeparatorItem(string title)
            : base(title)
        {
        }

        internal override void OnActivated(NativeMenu sender)
        {
        }

        internal override string Describe()
        {
            return "--- " + Title + " ---";
        }
    }
}
