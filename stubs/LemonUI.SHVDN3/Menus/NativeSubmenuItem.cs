// Stand-in for LemonUI's LemonUI.Menus.NativeSubmenuItem: the line that NativeMenu.Add(NativeMenu) / AddSubMenu put in
// the parent. Accepting it shows the submenu and hides the parent (which does not raise the parent's Closed).
namespace LemonUI.Menus
{
    public class NativeSubmenuItem : NativeItem
    {
        /// <summary>
        /// The menu this item opens.
        /// </summary>
        public NativeMenu Menu { get; }

        public NativeSubmenuItem(NativeMenu menu, NativeMenu parent)
            : base(string.IsNullOrEmpty(menu.Subtitle) ? menu.Title : menu.Subtitle, menu.Description)
        {
            Menu = menu;
            Menu.Parent = parent;
        }

        internal override void OnActivated(NativeMenu sender)
        {
            base.OnActivated(sender);
            Menu.Parent = sender;
            Menu.Visible = true;
            // When the submenu's Opening cancels, the parent stays.
            if (Menu.Visible)
            {
                sender.Hide(false);
            }
        }

        internal override string Describe()
        {
            return base.Describe() + "  >>";
        }
    }
}
