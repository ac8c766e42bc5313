// Stand-in for iFruitAddon2's CustomiFruit: the player's phone with its contact list.
//
// Host entry (how the player places a call):
//   CustomiFruit.CallContact(string name)  static; calls on the most recently created phone.
//   phone.Call(string name)                calls on that phone.
// Both look the name up among the phone's Contacts (case-insensitive, first listed wins) and return false when no
// listed contact has that name. A placed call connects on the phone's next Update() (the script runs it every
// tick): it prints "[phone] calling <name>" to Console.Out and raises the contact's Answered with the contact.
// A contact taken off Contacts before then is not called. Close ends the call.
using System;
using System.Collections.Generic;

namespace iFruitAddon2
{
    public class CustomiFruit
    {
        private static CustomiFruit current;

        private iFruitContact dialling;

        public CustomiFruit()
        {
            Contacts = new List<iFruitContact>();
            current = this;
        }

        public List<iFruitContact> Contacts { get; private set; }

        /// <summary>There is no phone screen here, so the wallpaper shows nowhere.</summary>
        public void SetWallpaper(Wallpaper wallpaper)
        {
        }

        /// <summary>Places a call to the listed contact with this name on the most recently created phone.</summary>
        public static bool CallContact(string name)
        {
            CustomiFruit phone = current;
            return phone != null && phone.Call(name);
        }

        /// <summary>Places a call to the listed contact with this name; it connects on the next Update().</summary>
        public bool Call(string name)
        {
            iFruitContact contact = Find(name);
            if (contact == null)
            {
                return false;
            }
            dialling = contact;
            return true;
        }

        /// <summary>Ends the call in progress (and drops one still being dialled).</summary>
        public void Close(int delay = 0)
        {
            dialling = null;
        }

        /// <summary>The phone's tick: connects a placed call whose contact is still listed.</summary>
        public void Update()
        {
            iFruitContact contact = dialling;
            if (contact == null)
            {
                return;
            }
            dialling = null;
            if (!Contacts.Contains(contact))
            {
                return;
            }
            Console.Out.WriteLine("[phone] calling " + contact.Name);
            contact.OnAnswered();
        }

        private iFruitContact Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            foreach (iFruitContact contact in Contacts)
            {
                if (contact != null && string.Equals(contact.Name, name.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return contact;
                }
            }
            return null;
        }
    }
}
