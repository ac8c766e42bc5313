// Stand-in for LemonUI's LemonUI.Menus.NativeItem and BadgeSet: one line of a menu. Activated is raised when the
// player accepts it (not when disabled), Selected when it becomes the menu's selected line.
using System;

namespace LemonUI.Menus
{
    /// <summary>
    /// The textures of a badge drawn next to an item's title (normal and while selected). The text form shows only
    /// that an item has a badge, so the texture names are not kept.
    /// </summary>
    public class BadgeSet
    {
        public BadgeSet(string dictionary, string normalTexture, string hoveredTexture)
        {
        }
    }

    public class NativeItem
    {
        public string Title { get; set; }

        /// <summary>
        /// The text on the right side of the line.
        /// </summary>
        public string AltTitle { get; set; }

        /// <summary>
        /// Shown under the menu while this item is selected.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// A disabled item can be selected but not activated.
        /// </summary>
        public bool Enabled { get; set; } = true;

        public BadgeSet RightBadgeSet { get; set; }

        /// <summary>
        /// Raised when the player accepts the item. The sender is the menu.
        /// </summary>
        public event EventHandler Activated;

        /// <summary>
        /// Raised when the item becomes the selected item of its menu. The sender is the menu.
        /// </summary>
        public event SelectedEventHandler Selected;

        public NativeItem(string title)
            : this(title, string.Empty, string.Empty)
        {
        }

        public NativeItem(string title, string description)
            : this(title, description, string.Empty)
        {
        }

        public NativeItem(string title, string description, string altTitle)
        {
            Title = title ?? string.Empty;
            Description = description ?? string.Empty;
            AltTitle = altTitle ?? string.Empty;
        }

        /// <summary>
        /// Runs what accepting the item does, then raises Activated.
        /// </summary>
        internal virtual void OnActivated(NativeMenu sender)
        {
            Activated?.Invoke(sender, EventArgs.Empty);
        }

        internal void OnSelected(NativeMenu sender, SelectedEventArgs e)
        {
            Selected?.Invoke(sender, e);
        }

        /// <summary>
        /// Left pressed while selected.
        /// </summary>
        internal virtual void GoLeft()
        {
        }

        /// <summary>
        /// Right pressed while selected.
        /// </summary>
        internal virtual void GoRight()
        {
        }

        /// <summary>
        /// The line of the menu's text form (see NativeMenu), without the selection mark.
        /// </summary>
        internal virtual string Describe()
        {
            string line = Title;
            if (RightBadgeSet != null)
            {
                line += " *";
            }
            if (!string.IsNullOrEmpty(AltTitle))
            {
                line += "  [" + AltTitle + "]";
            }
            return line;
        }
    }
}
