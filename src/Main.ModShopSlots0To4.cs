/*
 * Builds the shop submenus for vehicle mod slots 0 to 4. Each highlighted part is previewed on the
 * player's current vehicle and paid for from a bank balance kept in the config file. A GetSlot
 * method, called with a vehicle, creates the slot's menu only when the slot has mods, fills it
 * with a stock item plus each non-exclusive mod, and wires three handlers to it. Highlighting an
 * item runs the matching SetSlot preview, which uses MenuIndexToMod to turn the menu position back
 * into a mod index. Activating an item charges the slot's price and records the applied mod in the
 * slot field, and closing the menu puts that recorded mod back, which undoes any preview that was
 * not bought.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System.Drawing;
using LemonUI;
using LemonUI.Menus;

namespace ProjectIxtatra

{
    public partial class Main : Script
    {
        /// <summary>
        /// Builds the slot 0 submenu for car. When the slot reports no mods, nothing is created or
        /// registered, and ModSlotMenu0 keeps whatever it held before.
        /// </summary>
        private void GetSlot0(Vehicle car)
        {
            string id = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 0); // Instancing mod slot names                
            int totalmods = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 0); // Finding total mods avaliable for that slot

            if (totalmods > 0) // Only build a menu when the slot has mods
            {

                // When PartNames has an entry for the raw slot name, the friendly name replaces it
                // as the subtitle; otherwise the game's own slot name is shown.
                if (PartNames.ContainsKey(id))
                {
                    id = PartNames[id];
                }

                // The menu gets an empty title with the slot name as subtitle. It is registered in
                // MenuPool so it is drawn and processed, and added to CustomiseMenu so it opens as
                // a submenu from there.
                ModSlotMenu0 = new NativeMenu("", id ?? "");
                MenuPool.Add(ModSlotMenu0);
                CustomiseMenu.Add(ModSlotMenu0);

                // The loop starts at -1 so the first item is the stock part; the later items are
                // the listed mods, exclusive parts skipped.
                for (int j = -1; j < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 0); j++)
                {
                    // The text label comes from the player's current vehicle, while the count and
                    // the exclusive test use car. Label text equal to the literal string NULL is
                    // shown as Stock.
                    string gxtname = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 0, j); // GXT Label for the mod name
                    string modname = Function.Call<string>(Hash.GET_LABEL_TEXT, gxtname); // Mod name
                    // Exclusive parts get no item, so after the first skipped mod the menu
                    // positions and the mod indices no longer line up; MenuIndexToMod repeats this
                    // same test to undo the shift.
                    bool isexclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 0, j);

                    if (isexclusive == false)
                    {
                        if (modname == "NULL")
                        {
                            modname = "Stock";
                        }

                        // The price is shown in the item's alternate title, and a null name falls
                        // back to empty. Each item's Selected handler previews the part as soon as
                        // it is highlighted.
                        NativeItem mod = new NativeItem(modname ?? "", "", "$200");
                        ModSlotMenu0.Add(mod);
                        mod.Selected += SetSlot0;
                    }
                }

                // Purchase handler. The balance is read fresh from the MONEY section on every
                // activation, with 0 when the key is missing, so changes made elsewhere are picked
                // up. Below 200 nothing changes and no message is shown; at exactly 200 the buy
                // goes through and leaves 0.
                ModSlotMenu0.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    if (this.BankBalance >= 200)
                    {
                        this.BankBalance = this.BankBalance - 200;

                        // The new balance is written and saved before the menu is updated, so the
                        // charge persists even if nothing after this line runs.
                        this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                        this.UltimateConfig.Save();

                        // Every item is reset to the $200 price with no badge, and then only the
                        // bought item is marked, so at most one item in this slot shows as owned.
                        this.ClearBadges(ModSlotMenu0);
                        foreach (NativeItem item in ModSlotMenu0)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$200";
                        }

                        ModSlotMenu0.SelectedItem.RightBadgeSet = this.newbadge;
                        ModSlotMenu0.SelectedItem.AltTitle = "";
                        // The owned mod is read back from the vehicle, not from the menu index.
                        // Highlighting has already applied the part through SetSlot0, so for
                        // example activating menu position 3 records mod 2 when no exclusive part
                        // comes before it.
                        this.slot0 = Function.Call<int>(Hash.GET_VEHICLE_MOD, GTA.Game.Player.Character.CurrentVehicle, 0);

                        this.ShowCustomNoti("Purchased for $200", Color.Aqua);
                    }
                };

                // On close, the slot is set back to the last bought mod, so a part that was only
                // previewed does not stay on the car. If nothing was bought, slot0 keeps its
                // earlier value, and that value is applied.
                ModSlotMenu0.Closed += (sender, e) =>
                {
                    if (this.slot0 == -1)
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        // A mod kit has to be set on the vehicle before SET_VEHICLE_MOD takes
                        // effect, so every mod write in this file is preceded by
                        // SET_VEHICLE_MOD_KIT with kit 0.
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        // Mod index -1 restores the stock part.
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 0, -1, false);
                    }
                    else
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 0, this.slot0, false);
                    }
                };
            }
        }


        /// <summary>
        /// Previews the highlighted part in slot 0. The menu index is mapped to the mod index,
        /// skipping exclusive parts, so item 0 (Stock) gives -1.
        /// </summary>
        private void SetSlot0(object sender, SelectedEventArgs e)
        {
            // The vehicle is looked up from the player each time, so the preview lands on whatever
            // vehicle the player is in at that moment, not necessarily the one the menu was built
            // from.
            int id = MenuIndexToMod(GTA.Game.Player.Character.CurrentVehicle, 0, this.ModSlotMenu0.SelectedIndex);
            // -1 covers the Stock item and also any position past the listed parts, so both cases
            // show the stock part.
            if (id == -1)
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 0, -1, false);
            }
            else
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 0, id, false);
            }
        }


        /// <summary>
        /// Builds the slot 1 submenu the same way as slot 0, priced at $300 per part, with the menu
        /// kept in ModSlotMenu1 and the owned mod in slot1.
        /// </summary>
        private void GetSlot1(Vehicle car)
        {
            string id = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 1); // Instancing mod slot names                
            int totalmods = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 1); // Finding total mods avaliable for that slot

            if (totalmods > 0) // Only build a menu when the slot has mods
            {

                if (PartNames.ContainsKey(id))
                {
                    id = PartNames[id];
                }

                ModSlotMenu1 = new NativeMenu("", id ?? "");
                MenuPool.Add(ModSlotMenu1);
                CustomiseMenu.Add(ModSlotMenu1);

                // Menu item 0 is stock; the later items are the listed mods.
                for (int j = -1; j < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 1); j++)
                {
                    // The loop bound calls GET_NUM_VEHICLE_MODS again on every pass, and j = -1
                    // produces the Stock entry that sits at menu position 0.
                    string gxtname = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 1, j); // GXT Label for the mod name
                    string modname = Function.Call<string>(Hash.GET_LABEL_TEXT, gxtname); // Mod name
                    // Exclusive parts are left out both here and in MenuIndexToMod. If the two
                    // tests ever differ, highlighting an item would preview a different part than
                    // the one listed.
                    bool isexclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 1, j);

                    if (isexclusive == false)
                    {
                        if (modname == "NULL")
                        {
                            modname = "Stock";
                        }

                        // Slot 1 items show $300 until bought, and Selected wires the SetSlot1
                        // preview.
                        NativeItem mod = new NativeItem(modname ?? "", "", "$300");
                        ModSlotMenu1.Add(mod);
                        mod.Selected += SetSlot1;
                    }
                }

                // The charge is 300, so a balance of 450 becomes 150 and is saved. A balance of
                // 299 is refused without a message, and the preview stays on the car until the
                // menu closes.
                ModSlotMenu1.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    if (this.BankBalance >= 300)
                    {
                        this.BankBalance = this.BankBalance - 300;

                        this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                        this.UltimateConfig.Save();

                        // Prices are restored on every item, so a part bought earlier in this slot
                        // loses its owned mark when a new one is bought.
                        this.ClearBadges(ModSlotMenu1);
                        foreach (NativeItem item in ModSlotMenu1)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$300";
                        }

                        ModSlotMenu1.SelectedItem.RightBadgeSet = this.newbadge;
                        ModSlotMenu1.SelectedItem.AltTitle = "";
                        // slot1 takes the mod currently on the vehicle, which is the one the
                        // highlight preview just applied.
                        this.slot1 = Function.Call<int>(Hash.GET_VEHICLE_MOD, GTA.Game.Player.Character.CurrentVehicle, 1);

                        this.ShowCustomNoti("Purchased for $300", Color.Aqua);
                    }
                };

                // Closing reapplies slot1, which drops any unpaid preview in slot 1.
                ModSlotMenu1.Closed += (sender, e) =>
                {
                    if (this.slot1 == -1)
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        // Kit 0 is set first, then the stored slot1 value is applied to slot 1; a
                        // value of -1 means stock.
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 1, -1, false);
                    }
                    else
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 1, this.slot1, false);
                    }
                };
            }
        }


        /// <summary>
        /// Previews slot 1. Item 0 maps to -1 (stock), and later items map to the listed mods.
        /// </summary>
        private void SetSlot1(object sender, SelectedEventArgs e)
        {
            // Slot 1's menu position goes through the same walk that skips exclusive parts. For
            // example, with mods 0 to 3 and mod 1 exclusive, position 2 gives mod 2.
            int id = MenuIndexToMod(GTA.Game.Player.Character.CurrentVehicle, 1, this.ModSlotMenu1.SelectedIndex);
            if (id == -1)
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                // Stock for slot 1 is restored with mod -1.
                Function.Call(Hash.SET_VEHICLE_MOD, car, 1, -1, false);
            }
            else
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 1, id, false);
            }
        }


        /// <summary>
        /// Builds the slot 2 submenu at $300 per part, storing the menu in ModSlotMenu2 and the
        /// owned mod in slot2.
        /// </summary>
        private void GetSlot2(Vehicle car)
        {
            string id = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 2); // Instancing mod slot names                
            int totalmods = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 2); // Finding total mods avaliable for that slot

            if (totalmods > 0) // Only build a menu when the slot has mods
            {

                // When PartNames has no matching entry, the native slot name is used directly, and
                // a null name becomes an empty subtitle.
                if (PartNames.ContainsKey(id))
                {
                    id = PartNames[id];
                }

                ModSlotMenu2 = new NativeMenu("", id ?? "");
                MenuPool.Add(ModSlotMenu2);
                CustomiseMenu.Add(ModSlotMenu2);

                // Menu item 0 is stock; the later items are the listed mods.
                for (int j = -1; j < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 2); j++)
                {
                    // GET_MOD_TEXT_LABEL gives a text label key, and GET_LABEL_TEXT turns that key
                    // into the displayed part name.
                    string gxtname = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 2, j); // GXT Label for the mod name
                    string modname = Function.Call<string>(Hash.GET_LABEL_TEXT, gxtname); // Mod name
                    bool isexclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 2, j);

                    if (isexclusive == false)
                    {
                        if (modname == "NULL")
                        {
                            modname = "Stock";
                        }

                        // Each slot 2 part is listed at $300 and previewed through SetSlot2 when
                        // highlighted.
                        NativeItem mod = new NativeItem(modname ?? "", "", "$300");
                        ModSlotMenu2.Add(mod);
                        mod.Selected += SetSlot2;
                    }
                }

                // The purchase flow is the same as in the other slots at a price of 300. The
                // balance must be at least the price, so a balance of exactly 300 buys the part
                // and leaves 0.
                ModSlotMenu2.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    if (this.BankBalance >= 300)
                    {
                        this.BankBalance = this.BankBalance - 300;

                        this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                        this.UltimateConfig.Save();

                        // Only the newly bought item keeps the badge; all the others show $300
                        // again.
                        this.ClearBadges(ModSlotMenu2);
                        foreach (NativeItem item in ModSlotMenu2)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$300";
                        }

                        ModSlotMenu2.SelectedItem.RightBadgeSet = this.newbadge;
                        ModSlotMenu2.SelectedItem.AltTitle = "";
                        // slot2 records the previewed mod so the close handler can reapply it.
                        this.slot2 = Function.Call<int>(Hash.GET_VEHICLE_MOD, GTA.Game.Player.Character.CurrentVehicle, 2);

                        this.ShowCustomNoti("Purchased for $300", Color.Aqua);
                    }
                };

                // The close handler reapplies slot2 to whatever vehicle the player is in at that
                // moment.
                ModSlotMenu2.Closed += (sender, e) =>
                {
                    if (this.slot2 == -1)
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 2, -1, false);
                    }
                    else
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 2, this.slot2, false);
                    }
                };
            }
        }




        /// <summary>
        /// Previews slot 2. Item 0 maps to -1 (stock), and later items map to the listed mods.
        /// </summary>
        private void SetSlot2(object sender, SelectedEventArgs e)
        {
            // Converts slot 2's menu position to a mod index. With no exclusive parts, position n
            // simply gives mod n - 1, so position 1 gives mod 0.
            int id = MenuIndexToMod(GTA.Game.Player.Character.CurrentVehicle, 2, this.ModSlotMenu2.SelectedIndex);
            if (id == -1)
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                // Position 0 or an out-of-range position puts the stock part on slot 2.
                Function.Call(Hash.SET_VEHICLE_MOD, car, 2, -1, false);
            }
            else
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 2, id, false);
            }
        }


        /// <summary>
        /// Builds the slot 3 submenu, priced at $250 per part, with the owned mod kept in slot3.
        /// </summary>
        private void GetSlot3(Vehicle car)
        {
            string id = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 3); // Instancing mod slot names                
            int totalmods = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 3); // Finding total mods avaliable for that slot

            if (totalmods > 0) // Only build a menu when the slot has mods
            {

                // PartNames is consulted only when it contains the raw name, so an unknown slot
                // name is shown unchanged.
                if (PartNames.ContainsKey(id))
                {
                    id = PartNames[id];
                }

                ModSlotMenu3 = new NativeMenu("", id ?? "");
                MenuPool.Add(ModSlotMenu3);
                CustomiseMenu.Add(ModSlotMenu3);

                // Menu item 0 is stock; the later items are the listed mods.
                for (int j = -1; j < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 3); j++)
                {
                    // The j = -1 pass asks for the stock part's label, which fills menu position
                    // 0.
                    string gxtname = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 3, j); // GXT Label for the mod name
                    string modname = Function.Call<string>(Hash.GET_LABEL_TEXT, gxtname); // Mod name
                    bool isexclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 3, j);

                    if (isexclusive == false)
                    {
                        if (modname == "NULL")
                        {
                            modname = "Stock";
                        }

                        // Slot 3 items show $250, and highlighting one previews it through
                        // SetSlot3.
                        NativeItem mod = new NativeItem(modname ?? "", "", "$250");
                        ModSlotMenu3.Add(mod);
                        mod.Selected += SetSlot3;
                    }
                }

                // Charges 250, so a balance of 1000 becomes 750. All slots read and write the same
                // MONEY / Bank Balance key, so every slot draws on one shared balance.
                ModSlotMenu3.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    if (this.BankBalance >= 250)
                    {
                        this.BankBalance = this.BankBalance - 250;

                        this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                        this.UltimateConfig.Save();

                        // Badges and price labels are reset across the whole slot 3 menu before
                        // the bought item is marked.
                        this.ClearBadges(ModSlotMenu3);
                        foreach (NativeItem item in ModSlotMenu3)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$250";
                        }

                        ModSlotMenu3.SelectedItem.RightBadgeSet = this.newbadge;
                        ModSlotMenu3.SelectedItem.AltTitle = "";
                        // slot3 takes the previewed mod from the vehicle rather than from the
                        // item's position.
                        this.slot3 = Function.Call<int>(Hash.GET_VEHICLE_MOD, GTA.Game.Player.Character.CurrentVehicle, 3);

                        this.ShowCustomNoti("Purchased for $250", Color.Aqua);
                    }
                };

                // On close, slot 3 is set back to slot3, so browsing without buying leaves the car
                // as it was bought.
                ModSlotMenu3.Closed += (sender, e) =>
                {
                    if (this.slot3 == -1)
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 3, -1, false);
                    }
                    else
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 3, this.slot3, false);
                    }
                };
            }
        }




        /// <summary>
        /// Previews slot 3. Item 0 maps to -1 (stock), and later items map to the listed mods.
        /// </summary>
        private void SetSlot3(object sender, SelectedEventArgs e)
        {
            // Turns slot 3's menu position into a mod index; a position past the end gives -1, and
            // the stock part is shown.
            int id = MenuIndexToMod(GTA.Game.Player.Character.CurrentVehicle, 3, this.ModSlotMenu3.SelectedIndex);
            if (id == -1)
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                // Writes stock into slot 3 after setting the mod kit.
                Function.Call(Hash.SET_VEHICLE_MOD, car, 3, -1, false);
            }
            else
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 3, id, false);
            }
        }

        /// <summary>
        /// Builds the slot 4 submenu at $175 per part, the lowest price among these five slots.
        /// </summary>
        private void GetSlot4(Vehicle car)
        {
            string id = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 4); // Instancing mod slot names                
            int totalmods = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 4); // Finding total mods avaliable for that slot

            if (totalmods > 0) // Only build a menu when the slot has mods
            {

                if (PartNames.ContainsKey(id))
                {
                    id = PartNames[id];
                }

                ModSlotMenu4 = new NativeMenu("", id ?? "");
                MenuPool.Add(ModSlotMenu4);
                CustomiseMenu.Add(ModSlotMenu4);

                // Menu item 0 is stock; the later items are the listed mods.
                for (int j = -1; j < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 4); j++)
                {
                    // The label is read for each j, including -1 for stock, but only non-exclusive
                    // parts become items.
                    string gxtname = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 4, j); // GXT Label for the mod name
                    string modname = Function.Call<string>(Hash.GET_LABEL_TEXT, gxtname); // Mod name
                    bool isexclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 4, j);

                    if (isexclusive == false)
                    {
                        if (modname == "NULL")
                        {
                            modname = "Stock";
                        }

                        // $175 appears both as the shown price here and as the amount checked and
                        // deducted below, so the two have to be changed together.
                        NativeItem mod = new NativeItem(modname ?? "", "", "$175");
                        ModSlotMenu4.Add(mod);
                        mod.Selected += SetSlot4;
                    }
                }

                // Needs 175: a balance of 200 drops to 25, and a balance of 174 leaves everything
                // unchanged.
                ModSlotMenu4.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    if (this.BankBalance >= 175)
                    {
                        this.BankBalance = this.BankBalance - 175;

                        this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                        this.UltimateConfig.Save();

                        // Clears every owned mark in slot 4 so only the new purchase is badged.
                        this.ClearBadges(ModSlotMenu4);
                        foreach (NativeItem item in ModSlotMenu4)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$175";
                        }

                        ModSlotMenu4.SelectedItem.RightBadgeSet = this.newbadge;
                        ModSlotMenu4.SelectedItem.AltTitle = "";
                        // slot4 stores the mod the highlight preview put on the car, so closing
                        // keeps it.
                        this.slot4 = Function.Call<int>(Hash.GET_VEHICLE_MOD, GTA.Game.Player.Character.CurrentVehicle, 4);

                        this.ShowCustomNoti("Purchased for $175", Color.Aqua);
                    }
                };

                // Reapplies slot4 when the menu closes, discarding any preview that was not paid
                // for.
                ModSlotMenu4.Closed += (sender, e) =>
                {
                    if (this.slot4 == -1)
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 4, -1, false);
                    }
                    else
                    {
                        Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 4, this.slot4, false);
                    }
                };
            }
        }




        /// <summary>
        /// Previews slot 4. Item 0 maps to -1 (stock), and later items map to the listed mods.
        /// </summary>
        private void SetSlot4(object sender, SelectedEventArgs e)
        {
            // Maps slot 4's menu position through MenuIndexToMod before previewing, so skipped
            // exclusive parts do not shift the preview to the wrong mod.
            int id = MenuIndexToMod(GTA.Game.Player.Character.CurrentVehicle, 4, this.ModSlotMenu4.SelectedIndex);
            if (id == -1)
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                // Stock for slot 4 is mod -1.
                Function.Call(Hash.SET_VEHICLE_MOD, car, 4, -1, false);
            }
            else
            {
                Vehicle car = GTA.Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 4, id, false);
            }
        }

        /// <summary>
        /// Maps a menu index to a mod index, skipping exclusive parts as the menu build does.
        /// </summary>
        private static int MenuIndexToMod(Vehicle car, int slot, int index)
        {
            // Repeats GetSlot's loop: j runs from -1 (stock) through count - 1, and each
            // non-exclusive j uses up one menu position. With mods 0 to 3 and mod 1 exclusive,
            // index 3 becomes 2 at j = -1 and 1 at j = 0, stays at 1 for j = 1, becomes 0 at j =
            // 2, and j = 3 is returned.
            for (int j = -1; j < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, slot); j++)
            {
                if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, slot, j))
                {
                    if (index == 0)
                    {
                        return j;
                    }
                    index--;
                }
            }
            // A negative index, or one beyond the last listed part, runs off the end and yields
            // -1, the same value as Stock, so callers show the stock part.
            return -1;
        }
    }
}
