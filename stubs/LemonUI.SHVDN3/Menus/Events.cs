// Stand-in for LemonUI's menu event types (LemonUI.Menus): the arguments and handlers that NativeMenu, NativeItem and
// NativeListItem<T> raise.
using System;

namespace LemonUI.Menus
{
    public class ItemChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// The value now selected.
        /// </summary>
        public T Object { get; set; }

        /// <summary>
        /// The index of the value now selected.
        /// </summary>
        public int Index { get; set; }

        public ItemChangedEventArgs(T obj, int index)
        {
            Object = obj;
            Index = index;
        }
    }

    public delegate void ItemChangedEventHandler<T>(object sender, ItemChangedEventArgs<T> e);

    public class SelectedEventArgs : EventArgs
    {
        /// <summary>
        /// The index of the item now selected in its menu.
        /// </summary>
        public int Index { get; }

        public SelectedEventArgs(int index)
        {
            Index = index;
        }
    }

    public delegate void SelectedEventHandler(object sender, SelectedEventArgs e);

    public class ItemActivatedArgs : EventArgs
    {
        /// <summary>
        /// The item that was activated.
        /// </summary>
        public NativeItem Item { get; }

        public ItemActivatedArgs(NativeItem item)
        {
            Item = item;
        }
    }

    public delegate void ItemActivatedEventHandler(object sender, ItemActivatedArgs e);
}
