// Stand-in for LemonUI's LemonUI.Menus.NativeCheckboxItem: a menu line with a check box. Accepting it toggles Checked;
// every change of Checked (by the player or by code) raises CheckboxChanged.
using System;

namespace LemonUI.Menus
{
    public class NativeCheckboxItem : NativeItem
    {
        private bool check;

        public bool Checked
        {
            get => check;
            set
            {
                if (check == value)
                {
                    return;
                }
                check = value;
                CheckboxChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when Checked changes. The sender is the item.
        /// </summary>
        public event EventHandler CheckboxChanged;

        public NativeCheckboxItem(string title)
            : this(title, string.Empty, false)
        {
        }

        public NativeCheckboxItem(string title, string description)
            : this(title, description, false)
        {
        }

        public NativeCheckboxItem(string title, string description, bool check)
            : base(title, description)
        {
            this.check = check;
        }

        internal override void OnActivated(NativeMenu sender)
        {
            Checked = !Checked;
            base.OnActivated(sender);
        }

        internal override string Describe()
        {
            string line = Title;
            if (RightBadgeSet != null)
            {
                line += " *";
            }
            return line + (check ? "  [x]" : "  [ ]");
        }
    }
}
