/*
 * Builds LemonUI mod-shop menus for vehicle mod slots 15 to 19 and charges purchases against a
 * bank balance stored in UltimateConfig. For slots 15, 16, 17 and 19, GetSlotN creates a
 * NativeMenu, registers it with MenuPool and a parent menu, and adds one row per mod not flagged
 * by IS_VEHICLE_MOD_HSW_EXCLUSIVE. Highlighting a row calls SetSlotN, which fits that mod to the
 * current vehicle as a free preview. Activating a row deducts the price, saves the balance, badges
 * the row and records the fitted mod in slotN; closing the menu reapplies slotN, which undoes any
 * preview that was not bought. Slot 18 instead uses the shared turboUpgrade checkbox, which
 * charges a flat $500 on each change.
 */
using System;
using System.Linq;
using System.Media;
using GTA;
using GTA.UI;
using GTA.Native;
using GTA.Math;
using LemonUI;
using LemonUI.Menus;

namespace ProjectIxtatra
{
    public partial class Main : Script
{
        #region Suspension
        /// <summary>
        /// Builds the suspension menu under PerformanceMenu, but only when the car has at least one
        /// mod in slot 15; otherwise ModSlotMenu15 and its handlers are left as they were. The
        /// stock row comes first, and SetSlot15 and the activation price table both depend on that
        /// row order.
        /// </summary>
        void GetSlot15(Vehicle car)
        {
            var modname = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 15);
            var modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 15);
            if (modCount > 0)
            {
                // Base price. Each listed item adds 105 first, and the stock entry (x = -1) is
                // reset to $200, so x = 0 shows $305, x = 1 shows $410, and so on.
                int price = 200;
                if (PartNames.ContainsKey(modname))
                {
                    modname = PartNames[modname];
                }
                // ModSlotMenu15 is a field that is replaced on each call. The handlers below read
                // the field when they run, so they always act on the menu it holds at that moment.
                ModSlotMenu15 = new NativeMenu("", "Suspension Upgrade");
                MenuPool.Add(ModSlotMenu15);
                PerformanceMenu.Add(ModSlotMenu15);
                // Starts at -1 so that the stock entry is the first row. The mod count is read
                // again from the game on every pass.
                for (int x = -1; x < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 15); x++)
                {
                    // The price goes up on every pass, including passes whose mod gets no row
                    // below, so each label follows the mod index.
                    price += 105;
                    var s = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 15, x);
                    // Turns the mod's text label into display text. The string "NULL" stands for a
                    // label that has no text.
                    var names = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, s);
                    // Mods flagged by this check get no row and no handler.
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_HSW_EXCLUSIVE, car, 15, x))
                    {
                        if (names == "NULL")
                        {
                            // The price reset below happens only when a name equals "Stock
                            // Suspension", whether that name came from the label or from
                            // GetSuspensionName.
                            names = GetSuspensionName(x);
                        }
                        if (names == "Stock Suspension")
                        {
                            price = 200;
                        }
                        // The price is shown as the item's alt title. A null name becomes an empty
                        // title.
                        NativeItem item = new NativeItem(names ?? "", "", string.Format("${0}", price));
                        ModSlotMenu15.Add(item);
                        // Selected fires when a row is highlighted, so scrolling through the menu
                        // fits each mod to the car before anything is bought.
                        item.Selected += SetSlot15;
                    }
                }
                // Activating a row is the purchase. The price comes from a fixed table by row, not
                // from the label. Rows 0 to 4 cost 200 to 620 in steps of 105, and any later row
                // costs 725; for example, row 3 costs $515. This writes to the price local
                // captured from GetSlot15.
                ModSlotMenu15.ItemActivated += (sender, e) =>
                {
                    if (ModSlotMenu15.SelectedIndex == 0)
                    {
                        price = 200;
                    }
                    else if (ModSlotMenu15.SelectedIndex == 1)
                    {
                        price = 305;
                    }
                    else if (ModSlotMenu15.SelectedIndex == 2)
                    {
                        price = 410;
                    }
                    else if (ModSlotMenu15.SelectedIndex == 3)
                    {
                        price = 515;
                    }
                    else if (ModSlotMenu15.SelectedIndex == 4)
                    {
                        price = 620;
                    }
                    else
                    {
                        price = 725;
                    }
                    // Reads the stored balance again so the check uses the saved value and not a
                    // stale field.
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    // If the balance is too low, nothing is charged, no badge is set and slot15
                    // keeps its old value, so closing the menu puts the previous mod back.
                    if (BankBalance >= (price))
                    {
                        BankBalance = BankBalance - price;
                        UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                        // Saves straight after each charge so that the new balance is kept.
                        UltimateConfig.Save();
                        ClearBadges(ModSlotMenu15);
                        // Rewrites every price label with the same 200 + 105 steps as the build
                        // loop (stock row $200), because the item that was bought earlier had its
                        // price cleared.
                        int labelPrice = 200;
                        foreach (NativeItem c in ModSlotMenu15)
                        {
                            c.RightBadgeSet = null;
                            c.AltTitle = string.Format("${0}", labelPrice);
                            labelPrice += 105;
                        }
                        // Only the bought row gets newbadge and an empty alt title, which marks it
                        // as the fitted part.
                        ModSlotMenu15.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu15.SelectedItem.AltTitle = "";
                        // Reads the mod back from the vehicle. That is the mod SetSlot15 fitted
                        // when the row was highlighted, and Closed uses it to restore the car.
                        slot15 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 15);
                        ShowCustomNoti(string.Format("Purchased for ${0}", price), System.Drawing.Color.Aqua);
                    }
                };
                // On close, reapplies the last bought mod, or stock when slot15 is -1. This
                // replaces any mod that was only previewed.
                ModSlotMenu15.Closed += (sender, e) =>
                {
                    if (slot15 == -1)
                    {
                        Vehicle veh = Game.Player.Character.CurrentVehicle;
                        // The vehicle's mod kit is set to 0 before SET_VEHICLE_MOD, as the game
                        // requires a kit before a mod can be applied; every apply in this code
                        // does the same.
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, veh, 15, -1, false);
                    }
                    else
                    {
                        Vehicle veh = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, veh, 15, slot15, false);
                    }
                };
            }
        }
        /// <summary>
        /// Previews the highlighted row on the player's current vehicle. It does not charge
        /// anything.
        /// </summary>
        void SetSlot15(object sender, SelectedEventArgs e)
        {
            // Row 0 is the stock entry (mod index -1), so row n fits mod n - 1.
            int num = ModSlotMenu15.SelectedIndex - 1;
            // A value of -1 comes from row 0 and fits the stock part.
            if (num == -1)
            {
                Vehicle veh = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, veh, 15, -1, false);
            }
            else
            {
                Vehicle veh = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, veh, 15, num, false);
            }
        }
        #endregion
        #region Reinforcements
        /// <summary>
        /// Builds the armor menu under PerformanceMenu. Unlike slot 15 there is no stock row here,
        /// because x starts at 0.
        /// </summary>
        void GetSlot16(Vehicle car)
        {
            var modname = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 16);
            var modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 16);
            if (modCount > 0)
            {
                // Each pass adds 500 before the label is written, so x = 0 shows $1000, x = 1
                // shows $1500, and so on.
                int price = 500;
                if (PartNames.ContainsKey(modname))
                {
                    modname = PartNames[modname];
                }
                ModSlotMenu16 = new NativeMenu("", "Armor Upgrades");
                MenuPool.Add(ModSlotMenu16);
                PerformanceMenu.Add(ModSlotMenu16);
                for (int x = 0; x < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 16); x++)
                {
                    price += 500;
                    var s = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 15, x);
                    var names = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, s);
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_HSW_EXCLUSIVE, car, 16, x))
                    {
                        if (names == "NULL")
                        {
                            names = "Stock Armor";
                        }
                        // Rows are titled by position: x = 0 is "Armor Upgrade Level 1".
                        names = string.Format("Armor Upgrade Level {0}", x + 1);
                        NativeItem item = new NativeItem(names ?? "", "", string.Format("${0}", price));
                        ModSlotMenu16.Add(item);
                        item.Selected += SetSlot16;
                    }
                }
                // The price table matches the build labels for rows 0 to 4, which cost 1000 to
                // 3000 in steps of 500. Any later row costs 3500.
                ModSlotMenu16.ItemActivated += (sender, e) =>
                {
                    if (ModSlotMenu16.SelectedIndex == 0)
                    {
                        price = 1000;
                    }
                    else if (ModSlotMenu16.SelectedIndex == 1)
                    {
                        price = 1500;
                    }
                    else if (ModSlotMenu16.SelectedIndex == 2)
                    {
                        price = 2000;
                    }
                    else if (ModSlotMenu16.SelectedIndex == 3)
                    {
                        price = 2500;
                    }
                    else if (ModSlotMenu16.SelectedIndex == 4)
                    {
                        price = 3000;
                    }
                    else
                    {
                        price = 3500;
                    }
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (BankBalance >= (price))
                    {
                        BankBalance = BankBalance - price;
                        UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        ClearBadges(ModSlotMenu16);
                        // Adds before writing, as the build loop does, so the first row reads
                        // $1000 again.
                        int labelPrice = 500;
                        foreach (NativeItem c in ModSlotMenu16)
                        {
                            labelPrice += 500;
                            c.RightBadgeSet = null;
                            c.AltTitle = string.Format("${0}", labelPrice);
                        }
                        ModSlotMenu16.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu16.SelectedItem.AltTitle = "";
                        // Closed reapplies this value, so only a bought level stays on the car.
                        slot16 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 16);
                        ShowCustomNoti(string.Format("Purchased for ${0}", price), System.Drawing.Color.Aqua);
                    }
                };
                // Restores the last bought armor mod when the menu closes, which drops any level
                // that was only previewed.
                ModSlotMenu16.Closed += (sender, e) =>
                {
                    if (slot16 == -1)
                    {
                        Vehicle veh = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, veh, 16, -1, false);
                    }
                    else
                    {
                        Vehicle veh = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, veh, 16, slot16, false);
                    }
                };
            }
        }
        /// <summary>
        /// With no stock row, the row index is used directly as the mod index.
        /// </summary>
        void SetSlot16(object sender, SelectedEventArgs e)
        {
            int num = ModSlotMenu16.SelectedIndex;
            // Stock is applied only when SelectedIndex itself is -1.
            if (num == -1)
            {
                Vehicle veh = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, veh, 16, -1, false);
            }
            else
            {
                Vehicle veh = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, veh, 16, num, false);
            }
        }
        #endregion
        #region Air Filters
        /// <summary>
        /// Builds a slot 17 menu under CustomiseMenu, with prices starting at $750 and rising by
        /// $250 per mod index.
        /// </summary>
        void GetSlot17(Vehicle car)
        {
            var modname = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 17);
            var modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 17);
            if (modCount > 0)
            {
                // Each pass adds 250 first, so x = 0 shows $750 and x = 1 shows $1000.
                int price = 500;
                if (PartNames.ContainsKey(modname))
                {
                    modname = PartNames[modname];
                }
                ModSlotMenu17 = new NativeMenu("", "Armor Upgrades");
                MenuPool.Add(ModSlotMenu17);
                CustomiseMenu.Add(ModSlotMenu17);
                for (int x = 0; x < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 17); x++)
                {
                    price += 250;
                    var s = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 17, x);
                    var names = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, s);
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_HSW_EXCLUSIVE, car, 17, x))
                    {
                        if (names == "NULL")
                        {
                            // Fallback title used when the label has no text.
                            names = "Stock";
                        }
                        NativeItem item = new NativeItem(names ?? "", "", string.Format("${0}", price));
                        ModSlotMenu17.Add(item);
                        item.Selected += SetSlot17;
                    }
                }
                // Rows 0 to 4 cost 750 to 1750 in steps of 250. Any later row costs 2000, which
                // matches the labels while no mod has been skipped.
                ModSlotMenu17.ItemActivated += (sender, e) =>
                {
                    if (ModSlotMenu17.SelectedIndex == 0)
                    {
                        price = 750;
                    }
                    else if (ModSlotMenu17.SelectedIndex == 1)
                    {
                        price = 1000;
                    }
                    else if (ModSlotMenu17.SelectedIndex == 2)
                    {
                        price = 1250;
                    }
                    else if (ModSlotMenu17.SelectedIndex == 3)
                    {
                        price = 1500;
                    }
                    else if (ModSlotMenu17.SelectedIndex == 4)
                    {
                        price = 1750;
                    }
                    else
                    {
                        price = 2000;
                    }
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (BankBalance >= (price))
                    {
                        BankBalance = BankBalance - price;
                        UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        ClearBadges(ModSlotMenu17);
                        // Starts at 500 and adds before writing, so the first row reads $750, the
                        // same as the build loop.
                        int labelPrice = 500;
                        foreach (NativeItem c in ModSlotMenu17)
                        {
                            labelPrice += 250;
                            c.RightBadgeSet = null;
                            c.AltTitle = string.Format("${0}", labelPrice);
                        }
                        ModSlotMenu17.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu17.SelectedItem.AltTitle = "";
                        slot17 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 17);
                        ShowCustomNoti(string.Format("Purchased for ${0}", price), System.Drawing.Color.Aqua);
                    }
                };
                // Puts back the last bought slot 17 mod when the menu closes.
                ModSlotMenu17.Closed += (sender, e) =>
                {
                    if (slot17 == -1)
                    {
                        Vehicle veh = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, veh, 17, -1, false);
                    }
                    else
                    {
                        Vehicle veh = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, veh, 17, slot17, false);
                    }
                };
            }
        }
        void SetSlot17(object sender, SelectedEventArgs e)
        {
            // The row index is used directly as the mod index, because x started at 0 when the
            // rows were built.
            int num = ModSlotMenu17.SelectedIndex;
            if (num == -1)
            {
                Vehicle veh = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, veh, 17, -1, false);
            }
            else
            {
                Vehicle veh = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, veh, 17, num, false);
            }
        }
        #endregion
        #region Turbos
        /// <summary>
        /// Slot 18 gets no submenu. It adds the shared turboUpgrade checkbox to PerformanceMenu and
        /// syncs the checkbox with the vehicle's toggle state.
        /// </summary>
        void GetSlot18(Vehicle car)
        {
            var modname = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 18);
            var modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 18);
            // Passes over the stock entry and each mod. The first pass that is not excluded adds
            // the checkbox, and the Contains check makes every later pass skip it.
            for (int x = -1; x < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 18); x++)
            {
                var s = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 18, x);
                var names = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, s);
                if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_HSW_EXCLUSIVE, car, 18, x))
                {
                    // When the checkbox is already in PerformanceMenu it is not synced again, so
                    // it keeps whatever state it last had.
                    if (!PerformanceMenu.Contains(turboUpgrade))
                    {
                        PerformanceMenu.Add(turboUpgrade);
                        // The handler is off while the box is synced, so the sync charges nothing
                        // and each open leaves one handler.
                        turboUpgrade.CheckboxChanged -= SetSlot18;
                        // Reads the current vehicle's toggle state as an int. Only 1 counts as on.
                        int turboOn = Function.Call<int>(Hash.IS_TOGGLE_MOD_ON, Game.Player.Character.CurrentVehicle.Handle, 18);
                        if (turboOn == 1)
                        {
                            turboUpgrade.Checked = true;
                        }
                        else
                        {
                            turboUpgrade.Checked = false;
                        }
                        turboUpgrade.CheckboxChanged += SetSlot18;
                    }
                }
            }
        }
        /// <summary>
        /// Runs on every checkbox change. It charges a flat $500 whether the turbo is turned on or
        /// off, then toggles mod 18 to match the new Checked value.
        /// </summary>
        void SetSlot18(object sender, EventArgs e)
        {
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            // The stored balance must cover the full $500; an exact match is enough.
            if (BankBalance >= (500))
            {
                BankBalance = BankBalance - 500;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();
                ShowCustomNoti("Purchased for $500", System.Drawing.Color.Aqua);
                // Checked already holds the new state at this point, so unchecked removes the
                // turbo and checked fits it.
                if (!turboUpgrade.Checked)
                {
                    Vehicle veh = Game.Player.Character.CurrentVehicle;
                    Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                    Function.Call(Hash.TOGGLE_VEHICLE_MOD, veh, 18, false);
                }
                else
                {
                    Vehicle veh = Game.Player.Character.CurrentVehicle;
                    Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                    Function.Call(Hash.TOGGLE_VEHICLE_MOD, veh, 18, true);
                }
            }
            else
            {
                // When funds are short, there is no charge and no change to the vehicle.
                ShowCustomNoti("Insufficient money in bank", System.Drawing.Color.Red);
            }
        }
        #endregion
        #region Wheels
        /// <summary>
        /// Builds the wheels menu under CustomiseMenu when slot 19 has mods. Every row, stock
        /// included, costs a flat $250.
        /// </summary>
        void GetSlot19(Vehicle car)
        {
            var modname = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 19);
            var modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 19);
            if (modCount > 0)
            {
                // The slot name is swapped for its PartNames entry when one exists and becomes the
                // menu title. A null name becomes an empty title.
                if (PartNames.ContainsKey(modname))
                {
                    modname = PartNames[modname];
                }
                ModSlotMenu19 = new NativeMenu("", modname ?? "");
                MenuPool.Add(ModSlotMenu19);
                CustomiseMenu.Add(ModSlotMenu19);

                // Starts at -1 so that the stock entry is row 0, as in the suspension menu.
                for (int x = -1; x < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 19); x++)
                {
                    var s = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 19, x);
                    var names = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, s);
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_HSW_EXCLUSIVE, car, 19, x))
                    {
                        if (names == "NULL")
                        {
                            names = "Stock";
                        }
                        NativeItem item = new NativeItem(names ?? "", "", "$250");
                        ModSlotMenu19.Add(item);
                        item.Selected += SetSlot19;
                    }
                }
                // Every purchase costs $250, whichever row is activated.
                ModSlotMenu19.ItemActivated += (sender, e) =>
                {
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (BankBalance >= (250))
                    {
                        BankBalance = BankBalance - 250;
                        UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        ClearBadges(ModSlotMenu19);
                        // Puts $250 back on every row, which also restores the price on the row
                        // that was bought before.
                        foreach (NativeItem c in ModSlotMenu19)
                        {
                            c.RightBadgeSet = null;
                            c.AltTitle = "$250";
                        }
                        ModSlotMenu19.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu19.SelectedItem.AltTitle = "";
                        // Records the fitted wheel so that Closed can restore it.
                        slot19 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 19);
                        ShowCustomNoti("Purchased for $250", System.Drawing.Color.Aqua);
                    }
                };
                // Puts back the last bought wheel, or stock when slot19 is -1, so a wheel that was
                // only previewed is dropped.
                ModSlotMenu19.Closed += (sender, e) =>
                {
                    if (slot19 == -1)
                    {
                        Vehicle veh = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, veh, 19, -1, false);
                    }
                    else
                    {
                        Vehicle veh = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, veh, 19, slot19, false);
                    }
                };
            }
        }
        /// <summary>
        /// Uses the same mapping as SetSlot15: row 0 is stock, so row n fits mod n - 1.
        /// </summary>
        void SetSlot19(object sender, SelectedEventArgs e)
        {
            int num = ModSlotMenu19.SelectedIndex - 1;
            if (num == -1)
            {
                Vehicle veh = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, veh, 19, -1, false);
            }
            else
            {
                Vehicle veh = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, veh, 19, num, false);
            }
        }
        #endregion
}
}
