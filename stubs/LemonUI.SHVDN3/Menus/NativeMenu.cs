// Stand-in for LemonUI's LemonUI.Menus.NativeMenu: a menu of NativeItems with a title, a subtitle and a selected item.
//
// Rules kept here:
// - Visible = true raises Opening (cancellable) and then Shown; Visible = false (also by Back and ObjectPool.HideAll)
//   raises Closed. A menu hidden because one of its submenus opens does not raise Closed.
// - Add(NativeMenu) / AddSubMenu put a NativeSubmenuItem in this menu; accepting it shows the submenu and hides this
//   menu. Back() (or the frontend cancel control) hides the menu and shows its Parent again, if it has one.
// - While the menu is visible and AcceptsInput, Process reads the game's frontend controls once per frame with
//   GTA.Game.IsDisabledControlJustPressed (so a press counts even while the script disables the game's controls, as
//   it does around some menus): FrontendUp / FrontendDown move the selection (wrapping, passing over separators),
//   FrontendLeft / FrontendRight change the selected list item (wrapping), FrontendAccept activates the selected
//   item (not when disabled: a check box toggles, a submenu item opens its menu; then the item's Activated and the
//   menu's ItemActivated are raised), FrontendCancel goes back. A menu shown while the pool is being processed
//   does not read input until the next frame.
// - Setting SelectedIndex outside of the items (such as -1) changes nothing.
//
// Text form (the game's inline tokens such as ~r~ left out, ~n~ as a space): when a visible menu is drawn (by ObjectPool.Process) for the first time after it opened, and each time
// what it shows changes after that, it is written to Console.Out as:
//
//     MENU: <title> | <subtitle>
//      > <title of the selected item>
//        <title>  [<alt title>]        an item with an alt title
//        <title>  < <value> >          a list item and its selected value
//        <title>  [x]   /   <title>  [ ]   a check box, checked / not checked
//        <title>  >>                   an item that opens a submenu
//        --- <title> ---               a separator
//        ... (disabled)                a disabled item
//        <title> *                     an item with a right badge
//        (no items)                    the menu is empty
//      i <description of the selected item>
//
// and when a menu that was written closes:
//
//     MENU CLOSED: <title> | <subtitle>
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using GTA;
using LemonUI.Elements;

namespace LemonUI.Menus
{
    public class NativeMenu : IProcessable, IEnumerable<NativeItem>
    {
        private bool visible;
        private int index;
        private int openedInFrame = -1;
        private string lastWritten;

        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The items, top to bottom.
        /// </summary>
        public List<NativeItem> Items { get; } = new List<NativeItem>();

        /// <summary>
        /// The menu shown again when this one goes back.
        /// </summary>
        public NativeMenu Parent { get; set; }

        /// <summary>
        /// Whether the menu reads the player's controls.
        /// </summary>
        public bool AcceptsInput { get; set; } = true;

        /// <summary>
        /// Whether the menu asks for the game's other controls to be disabled while it is open (kept as state).
        /// </summary>
        public bool DisableControls { get; set; } = true;

        /// <summary>
        /// Raised before the menu is shown; setting Cancel keeps it hidden.
        /// </summary>
        public event CancelEventHandler Opening;

        public event EventHandler Shown;

        public event EventHandler Closed;

        /// <summary>
        /// Raised after an item was activated (after the item's own Activated).
        /// </summary>
        public event ItemActivatedEventHandler ItemActivated;

        public event SelectedEventHandler SelectedIndexChanged;

        public NativeMenu(string title, string subtitle)
            : this(title, subtitle, string.Empty, null)
        {
        }

        /// <summary>
        /// The banner is the texture above the menu; nothing draws it here, so it is not kept.
        /// </summary>
        public NativeMenu(string title, string subtitle, string description, ScaledTexture banner)
        {
            Title = title ?? string.Empty;
            Subtitle = subtitle ?? string.Empty;
            Description = description ?? string.Empty;
        }

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value)
                {
                    return;
                }
                if (value)
                {
                    CancelEventArgs e = new CancelEventArgs();
                    Opening?.Invoke(this, e);
                    if (e.Cancel)
                    {
                        return;
                    }
                    visible = true;
                    openedInFrame = ObjectPool.ProcessingFrame;
                    lastWritten = null;
                    Shown?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    Hide(true);
                }
            }
        }

        /// <summary>
        /// Hides the menu; raises Closed unless the menu only makes way for one of its submenus.
        /// </summary>
        internal void Hide(bool raiseClosed)
        {
            if (!visible)
            {
                return;
            }
            visible = false;
            if (lastWritten != null)
            {
                Console.Out.WriteLine(Clean("MENU CLOSED: " + Title + " | " + Subtitle));
                lastWritten = null;
            }
            if (raiseClosed)
            {
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The index of the selected item; -1 while the menu is empty. Setting a new index raises the item's Selected
        /// and then SelectedIndexChanged; an index outside of the items is ignored.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (Items.Count == 0)
                {
                    return -1;
                }
                if (index < 0)
                {
                    return 0;
                }
                if (index >= Items.Count)
                {
                    return Items.Count - 1;
                }
                return index;
            }
            set
            {
                if (value < 0 || value >= Items.Count || value == SelectedIndex)
                {
                    return;
                }
                index = value;
                SelectedEventArgs e = new SelectedEventArgs();
                Items[value].OnSelected(this, e);
                SelectedIndexChanged?.Invoke(this, e);
            }
        }

        /// <summary>
        /// The selected item, or null while the menu is empty.
        /// </summary>
        public NativeItem SelectedItem
        {
            get
            {
                int i = SelectedIndex;
                return i == -1 ? null : Items[i];
            }
        }

        /// <summary>
        /// Adds an item at the bottom. An item can be in a menu once.
        /// </summary>
        public void Add(NativeItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            if (Items.Contains(item))
            {
                throw new InvalidOperationException("The item is already part of the menu.");
            }
            Items.Add(item);
        }

        /// <summary>
        /// Adds an item that opens the menu given; the submenu's Parent becomes this menu.
        /// </summary>
        public NativeSubmenuItem Add(NativeMenu menu)
        {
            return AddSubMenu(menu);
        }

        public NativeSubmenuItem AddSubMenu(NativeMenu menu)
        {
            if (menu == null)
            {
                throw new ArgumentNullException(nameof(menu));
            }
            if (menu == this)
            {
                throw new InvalidOperationException("A menu cannot be its own submenu.");
            }
            NativeSubmenuItem item = new NativeSubmenuItem(menu, this);
            Add(item);
            return item;
        }

        public void Remove(NativeItem item)
        {
            int i = Items.IndexOf(item);
            if (i == -1)
            {
                return;
            }
            Items.RemoveAt(i);
            if (i < index)
            {
                index--;
            }
        }

        public void Clear()
        {
            Items.Clear();
            index = 0;
        }

        public bool Contains(NativeItem item)
        {
            return Items.Contains(item);
        }

        /// <summary>
        /// Walks the items, top to bottom.
        /// </summary>
        public IEnumerator<NativeItem> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Hides the menu and shows its parent, if it has one.
        /// </summary>
        public void Back()
        {
            Visible = false;
            if (Parent != null)
            {
                Parent.Visible = true;
            }
        }

        /// <summary>
        /// Reads the controls (when the menu takes input) and draws the menu. Does nothing while hidden.
        /// </summary>
        public void Process()
        {
            if (!visible)
            {
                return;
            }
            bool openedThisFrame = openedInFrame != -1 && openedInFrame == ObjectPool.ProcessingFrame;
            if (AcceptsInput && !openedThisFrame)
            {
                ProcessControls();
            }
            if (visible)
            {
                Draw();
            }
        }

        private void ProcessControls()
        {
            if (Game.IsDisabledControlJustPressed(Control.FrontendCancel))
            {
                Back();
                return;
            }
            if (Items.Count == 0)
            {
                return;
            }
            if (Game.IsDisabledControlJustPressed(Control.FrontendUp))
            {
                Move(-1);
            }
            else if (Game.IsDisabledControlJustPressed(Control.FrontendDown))
            {
                Move(1);
            }
            else if (Game.IsDisabledControlJustPressed(Control.FrontendLeft))
            {
                NativeItem item = SelectedItem;
                if (item.Enabled)
                {
                    item.GoLeft();
                }
            }
            else if (Game.IsDisabledControlJustPressed(Control.FrontendRight))
            {
                NativeItem item = SelectedItem;
                if (item.Enabled)
                {
                    item.GoRight();
                }
            }
            else if (Game.IsDisabledControlJustPressed(Control.FrontendAccept))
            {
                Activate();
            }
        }

        private void Move(int step)
        {
            int count = Items.Count;
            int i = SelectedIndex;
            for (int n = 0; n < count; n++)
            {
                i = (i + step + count) % count;
                if (!(Items[i] is NativeSeparatorItem))
                {
                    break;
                }
            }
            SelectedIndex = i;
        }

        private void Activate()
        {
            NativeItem item = SelectedItem;
            if (item == null || !item.Enabled || item is NativeSeparatorItem)
            {
                return;
            }
            item.OnActivated(this);
            ItemActivated?.Invoke(this, new ItemActivatedArgs());
        }

        /// <summary>
        /// Draws the menu: writes its text form (see the top of this file) when it differs from what was last written.
        /// </summary>
        public void Draw()
        {
            string text = ToText();
            if (text == lastWritten)
            {
                return;
            }
            lastWritten = text;
            Console.Out.Write(text);
        }

        private string ToText()
        {
            StringBuilder text = new StringBuilder();
            text.Append("MENU: ").Append(Title).Append(" | ").Append(Subtitle).AppendLine();
            if (Items.Count == 0)
            {
                text.AppendLine("   (no items)");
            }
            int selected = SelectedIndex;
            for (int i = 0; i < Items.Count; i++)
            {
                NativeItem item = Items[i];
                text.Append(i == selected ? " > " : "   ").Append(item.Describe());
                if (!item.Enabled)
                {
                    text.Append("  (disabled)");
                }
                text.AppendLine();
            }
            if (selected != -1 && !string.IsNullOrEmpty(Items[selected].Description))
            {
                text.Append(" i ").Append(Items[selected].Description).AppendLine();
            }
            return Clean(text.ToString());
        }

        /// <summary>
        /// Drops the game's inline colour and formatting tokens (~r~, ~h~ …; ~n~ becomes a space), so the text reads
        /// as the player sees it.
        /// </summary>
        internal static string Clean(string text)
        {
            StringBuilder clean = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '~')
                {
                    int end = text.IndexOf('~', i + 1);
                    if (end > i && end - i <= 12 && text.IndexOf('\n', i, end - i) == -1)
                    {
                        if (text.Substring(i + 1, end - i - 1) == "n")
                        {
                            clean.Append(' ');
                        }
                        i = end;
                        continue;
                    }
                }
                clean.Append(text[i]);
            }
            return clean.ToString();
        }
    }
}
