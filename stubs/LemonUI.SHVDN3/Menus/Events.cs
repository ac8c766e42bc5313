// Stand-in for LemonUI's menu event types (LemonUI.Menus): the arguments and handlers that NativeMenu, NativeItem and
// NativeListItem<T> raise.
using System;

namespace LemonUI.Menus
{
    /// <summary>
    /// Raised when a list item's selected value changes (the code reads the item itself, not these arguments).
    /// </summary>
    public class ItemChangedEventArgs<T> : EventArgs
    {
    }

    public delegate void ItemChangedEventHandler<T>(object sender, ItemChangedEventArgs<T> e);

    /// <summary>
    /// Raised when an item becomes the selected item of its menu (the code reads the menu, not these arguments).
    /// </summary>
    public class SelectedEventArgs : EventArgs
    {
    }

    public delegate void SelectedEventHandler(object sender, SelectedEventArgs e);

    /// <summary>
    /// Raised after an item was activated (the code reads the menu, not these arguments).
    /// </summary>
    public class ItemActivatedArgs : EventArgs
    {
    }

    public delegate void ItemActivatedEventHandler(object sender, ItemActivatedArgs e);
}
