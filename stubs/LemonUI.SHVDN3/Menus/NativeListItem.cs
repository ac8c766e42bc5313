// Stand-in for LemonUI's LemonUI.Menus.NativeListItem<T>: a menu line holding a list of values, one of them selected.
// Left/right move the selection (wrapping at both ends) and raise ItemChanged; so does setting SelectedIndex.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LemonUI.Menus
{
    public abstract class NativeListItem : NativeItem
    {
        protected NativeListItem(string title, string description)
            : base(title, description)
        {
        }

        /// <summary>
        /// The selected value as shown in the menu's text form.
        /// </summary>
        internal abstract string ValueText { get; }

        internal override string Describe()
        {
            string line = Title;
            if (RightBadgeSet != null)
            {
                line += " *";
            }
            return line + "  < " + ValueText + " >";
        }
    }

    public class NativeListItem<T> : NativeListItem
    {
        private List<T> items;
        private int index;

        /// <summary>
        /// The values. Can be changed in place; the selection stays within the list.
        /// </summary>
        public List<T> Items
        {
            get => items;
            set
            {
                items = value ?? new List<T>();
                index = 0;
            }
        }

        /// <summary>
        /// The index of the selected value; -1 while the list is empty. Setting a new index raises ItemChanged;
        /// setting an index outside of the list changes nothing.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (items.Count == 0)
                {
                    return -1;
                }
                if (index < 0)
                {
                    return 0;
                }
                if (index >= items.Count)
                {
                    return items.Count - 1;
                }
                return index;
            }
            set
            {
                // An index outside of the list (such as -1) is ignored: the selection stays as it is.
                if (value < 0 || value >= items.Count || value == SelectedIndex)
                {
                    return;
                }
                index = value;
                ItemChanged?.Invoke(this, new ItemChangedEventArgs<T>());
            }
        }

        /// <summary>
        /// The selected value, or the type's default while the list is empty.
        /// </summary>
        public T SelectedItem
        {
            get
            {
                int i = SelectedIndex;
                return i == -1 ? default(T) : items[i];
            }
            set
            {
                SelectedIndex = items.IndexOf(value);
            }
        }

        /// <summary>
        /// Raised when the selected value changes. The sender is the item.
        /// </summary>
        public event ItemChangedEventHandler<T> ItemChanged;

        public NativeListItem(string title, params T[] items)
            : this(title, string.Empty, items)
        {
        }

        public NativeListItem(string title, string description, params T[] items)
            : base(title, description)
        {
            this.items = new List<T>(items ?? new T[0]);
        }

        /// <summary>
        /// Adds a value at the end of the list.
        /// </summary>
        public void Add(T item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Removes every value; the selection goes back to the start.
        /// </summary>
        public void Clear()
        {
            items.Clear();
            index = 0;
        }

        internal override void GoLeft()
        {
            Move(-1);
        }

        internal override void GoRight()
        {
            Move(1);
        }

        private void Move(int step)
        {
            if (items.Count == 0)
            {
                return;
            }
            int next = (SelectedIndex + step + items.Count) % items.Count;
            if (next == SelectedIndex)
            {
                return;
            }
            index = next;
            ItemChanged?.Invoke(this, new ItemChangedEventArgs<T>());
        }

        internal override string ValueText
        {
            get
            {
                if (items.Count == 0)
                {
                    return string.Empty;
                }
                object value = items[SelectedIndex];
                return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
