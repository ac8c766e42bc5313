/*
 * Builds the vehicle customisation menus for mod slots 20 to 27 and wires their event handlers, as
 * part of the Main script. Each GetSlot method reads the slot's mods through game natives, adds
 * one item per mod to a new menu registered with MenuPool and CustomiseMenu, and hooks selection,
 * activation and close events. Highlighting an item previews the mod on the player's current
 * vehicle. Activating it charges the bank balance stored in UltimateConfig and records the bought
 * index in a slotNN field, which the Closed handler reapplies. Slot 22 is a xenon checkbox in
 * LightsMenu, and slots 23 and 24 build wheel category submenus that are filled when shown.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using LemonUI;
using LemonUI.Menus;
using GTA;
using GTA.UI;
using GTA.Native;
namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Builds the slot 20 menu priced at $200. Highlighting an item previews it through
        /// SetSlot20, activating it buys it, and closing the menu puts back the last bought part.
        /// </summary>
        void GetSlot20(Vehicle car)
        {
            string partName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 20);
            int partTotal = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 20);

            // A vehicle that reports no mods in this slot gets no menu, so ModSlotMenu20 is not
            // assigned and none of its handlers are attached.
            if (partTotal > 0)
            {
                // The raw slot name is swapped for its PartNames entry when one exists; otherwise
                // the native name becomes the subtitle as it is.
                if (PartNames.ContainsKey(partName))
                {
                    partName = PartNames[partName];
                }

                // The ?? keeps a null name from the native out of the menu subtitle.
                ModSlotMenu20 = new NativeMenu("", partName ?? "");
                MenuPool.Add(ModSlotMenu20);
                CustomiseMenu.Add(ModSlotMenu20);

                // Starting at -1 makes the first item the stock part, so menu position p stands
                // for mod index p - 1, which SetSlot20 relies on. With three mods the menu holds
                // Stock, mod 0, mod 1 and mod 2 at positions 0 to 3. The count is read from the
                // native again on each pass.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 20); i++)
                {
                    string modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 20, i);
                    // A label whose text comes back as NULL, as it does for the stock entry, is
                    // shown as Stock.
                    string modValue = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    // Indexes that the game reports as toggle mods are left out of the list.
                    if (!Function.Call<bool>(Hash.IS_TOGGLE_MOD_ON, car, 20, i))
                    {
                        if (modValue == "NULL")
                        {
                            modValue = "Stock";
                        }

                        var item = new NativeItem(modValue ?? "", "", "$200");
                        ModSlotMenu20.Add(item);
                        // Selected fires when the item is highlighted, not bought, so moving
                        // through the list previews each part without charging.
                        item.Selected += SetSlot20;
                    }
                }

                // Activation is the purchase. The balance is re-read from config each time rather
                // than taken from the cached field, and below 200 the handler does nothing else.
                // For example, 350 becomes 150 and is saved at once.
                ModSlotMenu20.ItemActivated += (sender, e) =>
                {
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (BankBalance >= 200)
                    {
                        BankBalance -= 200;

                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        // Every item gets its $200 label back and loses its badge, then only the
                        // bought item gets newbadge and an empty price, which marks it as owned.
                        ClearBadges(ModSlotMenu20);
                        foreach (NativeItem item in ModSlotMenu20)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$200";
                        }

                        ModSlotMenu20.SelectedItem.RightBadgeSet = newbadge;

                        ModSlotMenu20.SelectedItem.AltTitle = "";

                        // The bought index is read back from the car, which already carries it
                        // because highlighting the item ran SetSlot20 before activation.
                        slot20 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 20);

                        ShowCustomNoti("Purchased for $200", Color.Aqua);
                    }
                };

                // Closing reapplies slot20, so a part that was only previewed is replaced by the
                // last one bought. A value of -1 puts the stock part back.
                ModSlotMenu20.Closed += (sender, e) =>
                {
                    if (slot20 == -1)
                    {
                        Vehicle curV = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, curV, 20, -1, false);
                    }
                    else
                    {
                        Vehicle curV = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, curV, 20, slot20, false);
                    }
                };
            }
        }

        /// <summary>
        /// Maps the highlighted position to a mod index by subtracting one, so position 0 gives -1
        /// (stock) and position 3 gives mod 2. Mod kit 0 is set on the current vehicle before the
        /// mod is applied. The method reads ModSlotMenu20, so GetSlot20 must have built that menu
        /// first.
        /// </summary>
        void SetSlot20(object sender, SelectedEventArgs e)
        {
            Vehicle curV;

            int curItem = ModSlotMenu20.SelectedIndex - 1;

            if (curItem == -1)
            {
                curV = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, curV, 20, -1, false);
            }
            else
            {
                curV = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, curV, 20, curItem, false);
            }
        }

        /// <summary>
        /// Builds slot 21 in the same way as slot 20, but with no price label, purchase handler or
        /// close handler. Highlighting an item through SetSlot21 applies it and keeps it.
        /// </summary>
        void GetSlot21(Vehicle car)
        {
            string partName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 21);
            int partTotal = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 21);
            if (partTotal > 0)
            {
                if (PartNames.ContainsKey(partName))
                {
                    partName = PartNames[partName];
                }

                ModSlotMenu21 = new NativeMenu("", partName ?? "");
                MenuPool.Add(ModSlotMenu21);
                CustomiseMenu.Add(ModSlotMenu21);

                // Same -1 start as slot 20: position 0 is stock and position p stands for mod p -
                // 1.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 21); i++)
                {
                    string modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 21, i);
                    string modValue = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    if (!Function.Call<bool>(Hash.IS_TOGGLE_MOD_ON, car, 21, i))
                    {
                        if (modValue == "NULL")
                        {
                            modValue = "Stock";
                        }

                        var item = new NativeItem(modValue ?? "");
                        ModSlotMenu21.Add(item);
                        item.Selected += SetSlot21;
                    }
                }
            }
        }

        /// <summary>
        /// Each highlight moves the badge: ClearBadges resets the menu, then the highlighted item
        /// gets newbadge. The mod at position minus one is applied at once, with no charge and
        /// nothing undone on close.
        /// </summary>
        void SetSlot21(object sender, SelectedEventArgs e)
        {
            Vehicle curV;

            int curItem = ModSlotMenu21.SelectedIndex - 1;

            // Badges
            ClearBadges(ModSlotMenu21);
            ModSlotMenu21.SelectedItem.RightBadgeSet = newbadge;

            if (curItem == -1)
            {
                curV = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, curV, 21, -1, false);
            }
            else
            {
                curV = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, curV, 21, curItem, false);
            }
        }

        /// <summary>
        /// Adds the zenonUpgrade checkbox to LightsMenu instead of building a slot menu. The loop
        /// starts at -1, so it runs at least once even when the slot reports no mods.
        /// </summary>
        void GetSlot22(Vehicle car)
        {
            string partName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 22);
            int partTotal = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 22);
            for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 22); i++)
            {
                string modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 22, i);
                string modValue = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                if (!Function.Call<bool>(Hash.IS_TOGGLE_MOD_ON, car, 22, i))
                {
                    // The Contains check means the checkbox is added only once, however many
                    // passes the loop makes or however often this method runs.
                    if (!LightsMenu.Contains(zenonUpgrade))
                    {
                        LightsMenu.Add(zenonUpgrade);

                        // The handler is taken off while the box is synced with the car and put
                        // back after, so the sync charges nothing and each open leaves one handler.
                        zenonUpgrade.CheckboxChanged -= SetSlot22;

                        // The box follows the car's current xenon colour: a value of 255 leaves it
                        // unchecked, and any other value checks it.
                        int xenonColor = Function.Call<int>(Hash.GET_VEHICLE_XENON_LIGHTS_COLOUR, Game.Player.Character.CurrentVehicle);
                        if (xenonColor == 255)
                        {
                            zenonUpgrade.Checked = false;
                        }
                        else
                        {
                            zenonUpgrade.Checked = true;
                        }
                        zenonUpgrade.CheckboxChanged += SetSlot22;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every checkbox change and charges $200 whether the lights are switched on or
        /// off. When the balance is below 200, only a red notice is shown and the car is not
        /// changed.
        /// </summary>
        void SetSlot22(object sender, EventArgs e)
        {
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (BankBalance >= 200)
            {
                // With a balance of 500, one toggle leaves 450 saved in config.
                BankBalance -= 200;

                UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Purchased for $200", Color.Aqua);

                // Unchecking switches toggle mod 22 off. Checking switches it on and also sets
                // xenon colour 0 on the current vehicle.
                if (!zenonUpgrade.Checked)
                {
                    Vehicle curV = Game.Player.Character.CurrentVehicle;
                    Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                    Function.Call(Hash.TOGGLE_VEHICLE_MOD, curV, 22, false);
                }
                else
                {
                    Vehicle curV = Game.Player.Character.CurrentVehicle;
                    Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                    Function.Call(Hash.TOGGLE_VEHICLE_MOD, curV, 22, true);
                    Function.Call(Hash.SET_VEHICLE_XENON_LIGHTS_COLOUR, curV, 0);
                }
            }
            else
            {
                ShowCustomNoti("Insufficient money in bank", Color.Red);
            }
        }

        /// <summary>
        /// Builds the wheel menu for every vehicle, with no mod count check. Each wheelCategories
        /// entry gets a submenu that is created empty and filled by PopulateWheelsSubmenu each time
        /// it is shown, using that entry's key as the wheel type.
        /// </summary>
        void GetSlot23(Vehicle car)
        {
            // Bikes get a front wheel menu, other vehicles a wheels menu
            if (car.IsBike)
            {
                ModSlotMenu23 = new NativeMenu("", "Front Wheel");
            }
            else
            {
                ModSlotMenu23 = new NativeMenu("", "Wheels");
            }

            MenuPool.Add(ModSlotMenu23);
            CustomiseMenu.Add(ModSlotMenu23);

            foreach (KeyValuePair<int, string> category in wheelCategories)
            {
                // wheelType and subMenu are declared inside the loop, so each Shown lambda
                // captures its own pair and not the last category's.
                int wheelType = category.Key;
                string categoryName = category.Value;


                NativeMenu subMenu = new NativeMenu(categoryName, categoryName ?? "");
                MenuPool.Add(subMenu);
                ModSlotMenu23.AddSubMenu(subMenu);

                // The submenu is filled again on every show rather than once at build time.
                subMenu.Shown += (s, e) => PopulateWheelsSubmenu(subMenu, wheelType);
            }

            // WheelMenuSep is added after the loop, so it sits below all category submenus.
            ModSlotMenu23.Add(WheelMenuSep);
        }

        /// <summary>
        /// Builds the rear wheel menu for bikes only. Other vehicles get no menu, and ModSlotMenu24
        /// is not assigned for them.
        /// </summary>
        void GetSlot24(Vehicle car)
        {
            // Only create rear wheel menu for bikes
            if (car.IsBike)
            {
                ModSlotMenu24 = new NativeMenu("", "Rear Wheel");
                MenuPool.Add(ModSlotMenu24);
                CustomiseMenu.Add(ModSlotMenu24);

                foreach (KeyValuePair<int, string> category in wheelCategories)
                {
                    // Only the category whose name is Bike gets a submenu here, filled on show by
                    // PopulateWheelsSubmenuRear with that category's key.
                    if (category.Value == "Bike")
                    {
                        int wheelType = category.Key;
                        string categoryName = category.Value;

                        NativeMenu subMenu = new NativeMenu(categoryName, categoryName ?? "");
                        MenuPool.Add(subMenu);
                        ModSlotMenu24.AddSubMenu(subMenu);

                        subMenu.Shown += (s, e) => PopulateWheelsSubmenuRear(subMenu, wheelType);
                    }

                }
            }
        }

        /// <summary>
        /// Same flow as GetSlot20 at $50: highlighting previews through SetSlot25, activation
        /// charges and records slot25, and closing restores slot25.
        /// </summary>
        void GetSlot25(Vehicle car)
        {
            string partName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 25);
            int partTotal = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 25);

            if (partTotal > 0)
            {
                if (PartNames.ContainsKey(partName))
                {
                    partName = PartNames[partName];
                }

                // The subtitle is fixed as Plate Holders, so the PartNames lookup above has no
                // effect on this menu.
                ModSlotMenu25 = new NativeMenu("", "Plate Holders");
                MenuPool.Add(ModSlotMenu25);
                CustomiseMenu.Add(ModSlotMenu25);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 25); i++)
                {
                    string modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 25, i);
                    string modValue = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    if (!Function.Call<bool>(Hash.IS_TOGGLE_MOD_ON, car, 25, i))
                    {
                        if (modValue == "NULL")
                        {
                            modValue = "Stock";
                        }

                        var item = new NativeItem(modValue ?? "", "", "$50");
                        ModSlotMenu25.Add(item);

                        item.Selected += SetSlot25;
                    }
                }

                // Same purchase step as slot 20 at a price of 50. A balance of 80 becomes 30,
                // while a balance of 49 buys nothing and shows no notice.
                ModSlotMenu25.ItemActivated += (sender, e) =>
                {
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (BankBalance >= 50)
                    {
                        BankBalance -= 50;

                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        ClearBadges(ModSlotMenu25);
                        foreach (NativeItem item in ModSlotMenu25)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$50";
                        }

                        ModSlotMenu25.SelectedItem.RightBadgeSet = newbadge;

                        ModSlotMenu25.SelectedItem.AltTitle = "";

                        // The car already carries the highlighted holder from SetSlot25, so
                        // reading it back gives the bought index.
                        slot25 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 25);

                        ShowCustomNoti("Purchased for $50", Color.Aqua);
                    }
                };

                // Closing swaps any previewed holder back for the last one bought, or for stock
                // when slot25 is -1.
                ModSlotMenu25.Closed += (sender, e) =>
                {
                    if (slot25 == -1)
                    {
                        Vehicle curV = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, curV, 25, -1, false);
                    }
                    else
                    {
                        Vehicle curV = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, curV, 25, slot25, false);
                    }
                };
            }
        }

        /// <summary>
        /// Position minus one gives the slot 25 mod index, so position 0 gives -1 for stock. Mod
        /// kit 0 is set before the mod is applied.
        /// </summary>
        void SetSlot25(object sender, SelectedEventArgs e)
        {
            Vehicle curV;

            int curItem = ModSlotMenu25.SelectedIndex - 1;

            if (curItem == -1)
            {
                curV = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, curV, 25, -1, false);
            }
            else
            {
                curV = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, curV, 25, curItem, false);
            }
        }

        /// <summary>
        /// Vanity plate menu at $100, built and handled like GetSlot25, with slot26 holding the
        /// bought index. The subtitle is fixed rather than taken from partName.
        /// </summary>
        void GetSlot26(Vehicle car)
        {
            string partName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 26);
            int partTotal = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 26);
            if (partTotal > 0)
            {
                if (PartNames.ContainsKey(partName))
                {
                    partName = PartNames[partName];
                }

                ModSlotMenu26 = new NativeMenu("", "Vanity Plates");
                MenuPool.Add(ModSlotMenu26);
                CustomiseMenu.Add(ModSlotMenu26);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 26); i++)
                {
                    string modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 26, i);
                    string modValue = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    if (!Function.Call<bool>(Hash.IS_TOGGLE_MOD_ON, car, 26, i))
                    {
                        if (modValue == "NULL")
                        {
                            modValue = "Stock";
                        }


                        var item = new NativeItem(modValue ?? "", "", "$100");
                        ModSlotMenu26.Add(item);

                        item.Selected += SetSlot26;
                    }
                }


                // Purchase at 100: a balance of 250 becomes 150 and is saved, and anything below
                // 100 leaves the handler with nothing done.
                ModSlotMenu26.ItemActivated += (sender, e) =>
                {
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (BankBalance >= 100)
                    {
                        BankBalance -= 100;

                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        ClearBadges(ModSlotMenu26);
                        foreach (NativeItem item in ModSlotMenu26)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$100";
                        }

                        ModSlotMenu26.SelectedItem.RightBadgeSet = newbadge;

                        ModSlotMenu26.SelectedItem.AltTitle = "";

                        // Read back from the car, which already shows the highlighted plate
                        // applied by SetSlot26.
                        slot26 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 26);

                        ShowCustomNoti("Purchased for $100", Color.Aqua);

                    }
                };

                // Restores the last bought plate, or stock when slot26 is -1, so an unpaid preview
                // does not stay on the car.
                ModSlotMenu26.Closed += (sender, e) =>
                {
                    if (slot26 == -1)
                    {
                        Vehicle curV = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, curV, 26, -1, false);
                    }
                    else
                    {
                        Vehicle curV = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, curV, 26, slot26, false);
                    }
                };
            }
        }

        /// <summary>
        /// Maps position to mod index by subtracting one; position 2, for example, applies mod 1 in
        /// slot 26.
        /// </summary>
        void SetSlot26(object sender, SelectedEventArgs e)
        {
            Vehicle curV;

            int curItem = ModSlotMenu26.SelectedIndex - 1;

            if (curItem == -1)
            {
                curV = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, curV, 26, -1, false);
            }
            else
            {
                curV = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, curV, 26, curItem, false);
            }
        }

        /// <summary>
        /// Trim design menu at $205, following the same preview, purchase and restore flow as slot
        /// 20, with slot27 holding the bought index.
        /// </summary>
        void GetSlot27(Vehicle car)
        {
            string partName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 27);
            int partTotal = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 27);
            if (partTotal > 0)
            {
                if (PartNames.ContainsKey(partName))
                {
                    partName = PartNames[partName];
                }

                ModSlotMenu27 = new NativeMenu("", "Trim Designs");
                MenuPool.Add(ModSlotMenu27);
                CustomiseMenu.Add(ModSlotMenu27);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 27); i++)
                {
                    string modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 27, i);
                    string modValue = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    if (!Function.Call<bool>(Hash.IS_TOGGLE_MOD_ON, car, 27, i))
                    {
                        if (modValue == "NULL")
                        {
                            modValue = "Stock";
                        }

                        var item = new NativeItem(modValue ?? "", "", "$205");
                        ModSlotMenu27.Add(item);

                        item.Selected += SetSlot27;
                    }
                }

                // Purchase at 205: a balance of 300 becomes 95 and is saved at once, and a balance
                // of 204 buys nothing.
                ModSlotMenu27.ItemActivated += (sender, e) =>
                {
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (BankBalance >= 205)
                    {
                        BankBalance -= 205;

                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        ClearBadges(ModSlotMenu27);
                        foreach (NativeItem item in ModSlotMenu27)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$205";
                        }

                        ModSlotMenu27.SelectedItem.RightBadgeSet = newbadge;

                        ModSlotMenu27.SelectedItem.AltTitle = "";

                        // The highlighted trim is already on the car because Selected ran first,
                        // so this records it as bought.
                        slot27 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 27);

                        ShowCustomNoti("Purchased for $205", Color.Aqua);
                    }
                };

                // Closing puts back the last bought trim, or stock when slot27 is -1, and drops
                // any preview not paid for.
                ModSlotMenu27.Closed += (sender, e) =>
                {
                    if (slot27 == -1)
                    {
                        Vehicle curV = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, curV, 27, -1, false);
                    }
                    else
                    {
                        Vehicle curV = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, curV, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, curV, 27, slot27, false);
                    }
                };
            }
        }
    }
}
