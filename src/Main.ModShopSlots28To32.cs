/*
 * Builds the interior customisation submenus for vehicle mod slots 28 to 32, and lets the player
 * preview, buy and keep one mod per slot; it also holds the preview handler for slot 27. Each
 * GetSlot method creates a submenu with one row per mod, with the stock row first, and hooks three
 * handlers to it. Selecting a row calls the matching SetSlot method, which puts that mod on the
 * current vehicle at once. Activating a row charges a fixed price from the bank balance kept in
 * UltimateConfig and records the mod in the slot field. Closing the menu puts that recorded mod
 * back on the vehicle, because each SetSlot method relies on every row sitting one place above its
 * mod index.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.NaturalMotion;
using LemonUI;
using LemonUI.Menus;
using static System.Net.Mime.MediaTypeNames;
using GTA.UI;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Puts the mod for the selected row of the slot 27 menu on the player's current vehicle.
        /// It uses the same row-to-index rule as the slot 28 to 32 handlers below.
        /// </summary>
        private void SetSlot27(object sender, SelectedEventArgs e)
        {
            // Row 0 is the stock row, so subtracting one gives the game's mod index. Row 0 yields
            // -1, which takes the slot back to stock, and row 3 yields mod 2.
            var mod = ModSlotMenu27.SelectedIndex - 1;

            // Both branches make the same native calls, and the stock branch passes -1 literally,
            // which is the value mod already holds there.
            if (mod == -1)
            {
                var car = Game.Player.Character.CurrentVehicle;
                // The mod kit is set to 0 before every SET_VEHICLE_MOD call, since the game
                // applies vehicle mods only after a mod kit is set on the vehicle.
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 27, -1, false);
            }
            else
            {
                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 27, mod, false);
            }
        }

        /// <summary>
        /// Creates the Ornaments submenu for slot 28 if the vehicle offers any mods there, fills it
        /// with one priced row per mod, and wires the purchase and close handlers, which charge $15
        /// and restore the paid-for mod. When the slot has no mods, nothing is created and
        /// ModSlotMenu28 keeps whatever it held before.
        /// </summary>
        private void GetSlot28(GTA.Vehicle car)
        {
            var modTypeName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 28);
            var modAmount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 28);

            if (modAmount > 0)
            {
                if (PartNames.ContainsKey(modTypeName))
                {
                    modTypeName = PartNames[modTypeName];
                }

                // Each call builds a new menu object and adds it to MenuPool, so the pool
                // processes it, and to CustomiseMenu, where it appears as a submenu entry.
                ModSlotMenu28 = new NativeMenu("", "Ornaments");
                MenuPool.Add(ModSlotMenu28);
                CustomiseMenu.Add(ModSlotMenu28);

                // The loop starts at -1 so the first row is the stock option. With 3 mods it runs
                // for -1, 0, 1 and 2 and builds 4 rows, which keeps each row's position one above
                // its mod index.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 28); i++)
                {
                    // The label is read from the player's current vehicle, not from car, so the
                    // names are right only while that vehicle is the car passed in.
                    var modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 28, i);
                    var barename = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    // A mod the game reports as already installed still gets its row, marked as
                    // owned, so every row keeps the place of the mod index it fits.
                    var installed = Function.Call<bool>(Hash.IS_VEHICLE_MOD_INSTALLED, car, 28, i);
                    {
                        // Any row whose label text comes back as "NULL" is shown as Stock.
                        if (barename == "NULL")
                        {
                            barename = "Stock";
                        }

                        // The third argument is the row's right-hand text, the price. It must
                        // match the amount the purchase handler checks and deducts.
                        var item = new NativeItem($"{barename}", "", "$15");
                        ModSlotMenu28.Add(item);
                        // Selecting a row only previews the mod through SetSlot28, and no money
                        // moves until the row is activated.
                        item.Selected += SetSlot28;
                        // An installed mod gets the owned badge and loses its price text, which is
                        // the same look the purchase handler gives a bought row.
                        if (installed)
                        {
                            item.RightBadgeSet = newbadge;
                            item.AltTitle = "";
                        }

                    }
                }

                //==============================================
                //         PURCHASED ACTIVATED MOD CODE
                //==============================================

                ModSlotMenu28.ItemActivated += (sender, e) =>
                {

                    // The balance is reread from UltimateConfig on each purchase instead of being
                    // taken from the BankBalance field as it stood, so a balance saved elsewhere
                    // is used here.
                    BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                    // With too little money nothing happens: there is no charge and no message.
                    // The previewed mod stays on the car only until the menu closes and the Closed
                    // handler restores slot28.
                    if (BankBalance >= 15)
                    {
                        BankBalance -= 15;
                        // The new balance is written and saved at once; for example, a balance of
                        // 40 becomes 25 here.
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        // Every row is put back to the unowned look, with no badge and the price
                        // shown, so that afterwards only the bought row carries the owned badge.
                        ClearBadges(ModSlotMenu28);

                        // Clear Shown Prices
                        foreach (var carModItem in ModSlotMenu28)
                        {
                            carModItem.RightBadgeSet = null;
                            carModItem.AltTitle = "$15";
                        }

                        // Only the activated row is then marked as owned, and it loses its price
                        // text.
                        ModSlotMenu28.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu28.SelectedItem.AltTitle = "";
                        // The purchased mod is read back from the vehicle instead of from the row
                        // index. This value is the one the Closed handler reapplies.
                        slot28 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 28);
                        ShowCustomNoti("Purchased for $15", Color.Aqua);
                    }
                };

                //==============================================
                //         RESET (IF NOT PURCHASED) MOD CODE
                //==============================================

                ModSlotMenu28.Closed += (sender, e) =>
                {

                    // Closing the menu undoes any unpaid preview by putting back slot28, the last
                    // purchased mod. A value of -1 takes the slot back to stock.
                    if (slot28 == -1)
                    {

                        // The vehicle is looked up when the menu closes, so the restore acts on
                        // whatever vehicle the player is in at that moment.
                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 28, -1, false);

                    }
                    else
                    {

                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 28, slot28, false);

                    }
                };
            }
        }

        /// <summary>
        /// Preview handler for slot 28 rows. It turns the selected row into a mod index and puts
        /// that mod on the current vehicle without charging.
        /// </summary>
        private void SetSlot28(object sender, SelectedEventArgs e)
        {
            // Row 0 maps to -1, which is stock; row 1 maps to mod 0, and so on.
            var mod = ModSlotMenu28.SelectedIndex - 1;

            if (mod == -1)
            {

                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 28, -1, false);

            }
            else
            {

                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 28, mod, false);

            }
        }

        /// <summary>
        /// Creates the Dashboard submenu for slot 29 on the slot 28 pattern, priced at $350 per
        /// purchase.
        /// </summary>
        private void GetSlot29(GTA.Vehicle car)
        {
            var modTypeName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 29);
            var modAmount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 29);

            if (modAmount > 0)
            {
                if (PartNames.ContainsKey(modTypeName))
                {
                    modTypeName = PartNames[modTypeName];
                }

                ModSlotMenu29 = new NativeMenu("", "Dashboard");
                MenuPool.Add(ModSlotMenu29);
                CustomiseMenu.Add(ModSlotMenu29);

                // The mod count is asked again on each pass of the loop. Row k holds mod k - 1, as
                // in the other slots.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 29); i++)
                {
                    var modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 29, i);
                    var barename = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    var installed = Function.Call<bool>(Hash.IS_VEHICLE_MOD_INSTALLED, car, 29, i);
                    {
                        if (barename == "NULL")
                        {
                            barename = "Stock";
                        }

                        // The $350 here, the balance check, the deduction, the reset loop and the
                        // notification all carry the same price, and they must change together.
                        var item = new NativeItem($"{barename}", "", $"$350");
                        ModSlotMenu29.Add(item);
                        item.Selected += SetSlot29;
                        if (installed)
                        {
                            item.RightBadgeSet = newbadge;
                            item.AltTitle = "";
                        }

                    }
                }

                //==============================================
                //         PURCHASED ACTIVATED MOD CODE
                //==============================================

                ModSlotMenu29.ItemActivated += (sender, e) =>
                {

                    BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                    // With a balance of 500 a purchase leaves 150; with 300 it is refused without
                    // any message.
                    if (BankBalance >= 350)
                    {
                        BankBalance -= 350;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        ClearBadges(ModSlotMenu29);

                        // Clear Shown Prices
                        foreach (var carModItem in ModSlotMenu29)
                        {
                            carModItem.RightBadgeSet = null;
                            carModItem.AltTitle = $"$350";
                        }

                        ModSlotMenu29.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu29.SelectedItem.AltTitle = "";
                        // slot29 records the dashboard now on the vehicle, and it is the only
                        // purchase state the Closed handler below reads.
                        slot29 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 29);
                        ShowCustomNoti("Purchased for $350", Color.Aqua);
                    }
                };

                //==============================================
                //         RESET (IF NOT PURCHASED) MOD CODE
                //==============================================

                ModSlotMenu29.Closed += (sender, e) =>
                {

                    // Reapplies slot29 so a dashboard that was only previewed does not stay on the
                    // car after the menu closes.
                    if (slot29 == -1)
                    {

                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 29, -1, false);

                    }
                    else
                    {

                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 29, slot29, false);

                    }
                };
            }
        }

        /// <summary>
        /// Previews a slot 29 row on the current vehicle, using the row position minus one as the
        /// mod index.
        /// </summary>
        private void SetSlot29(object sender, SelectedEventArgs e)
        {
            var mod = ModSlotMenu29.SelectedIndex - 1;

            if (mod == -1)
            {
                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 29, -1, false);
            }
            else
            {
                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 29, mod, false);
            }
        }

        /// <summary>
        /// Creates the Dial Design submenu for slot 30 on the slot 28 pattern, priced at $75.
        /// </summary>
        private void GetSlot30(GTA.Vehicle car)
        {
            var modTypeName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 30);
            var modAmount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 30);

            if (modAmount > 0)
            {
                if (PartNames.ContainsKey(modTypeName))
                {
                    modTypeName = PartNames[modTypeName];
                }

                ModSlotMenu30 = new NativeMenu("", "Dial Design");
                MenuPool.Add(ModSlotMenu30);
                CustomiseMenu.Add(ModSlotMenu30);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 30); i++)
                {
                    var modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 30, i);
                    var barename = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    var installed = Function.Call<bool>(Hash.IS_VEHICLE_MOD_INSTALLED, car, 30, i);
                    {
                        if (barename == "NULL")
                        {
                            barename = "Stock";
                        }

                        // A row marked as installed shows the owned badge instead of this $75
                        // text.
                        var item = new NativeItem($"{barename}", "", "$75");
                        ModSlotMenu30.Add(item);
                        item.Selected += SetSlot30;
                        if (installed)
                        {
                            item.RightBadgeSet = newbadge;
                            item.AltTitle = "";
                        }

                    }
                }

                //==============================================
                //         PURCHASED ACTIVATED MOD CODE
                //==============================================

                ModSlotMenu30.ItemActivated += (sender, e) =>
                {

                    BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                    // For example, a balance of 100 drops to 25, and a second purchase is then
                    // refused because 25 is below 75.
                    if (BankBalance >= 75)
                    {
                        BankBalance -= 75;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        ClearBadges(ModSlotMenu30);

                        // Clear Shown Prices
                        foreach (var carModItem in ModSlotMenu30)
                        {
                            carModItem.RightBadgeSet = null;
                            carModItem.AltTitle = $"$75";
                        }

                        ModSlotMenu30.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu30.SelectedItem.AltTitle = "";
                        // Until a purchase happens here, slot30 keeps its earlier value, and the
                        // Closed handler reapplies that value.
                        slot30 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 30);
                        ShowCustomNoti("Purchased for $75", Color.Aqua);

                    }
                };

                //==============================================
                //         RESET (IF NOT PURCHASED) MOD CODE
                //==============================================

                ModSlotMenu30.Closed += (sender, e) =>
                {

                    // Restores the last bought dial design, or stock for -1, and drops whatever
                    // row was last previewed.
                    if (slot30 == -1)
                    {
                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 30, -1, false);

                    }
                    else
                    {

                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 30, slot30, false);
                    }
                };
            }
        }

        /// <summary>
        /// Previews a slot 30 row; selecting the top row takes the slot back to stock.
        /// </summary>
        private void SetSlot30(object sender, SelectedEventArgs e)
        {
            var mod = ModSlotMenu30.SelectedIndex - 1;

            if (mod == -1)
            {
                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 30, -1, false);
            }
            else
            {
                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 30, mod, false);
            }
        }

        /// <summary>
        /// Creates the Door Panels submenu for slot 31 on the slot 28 pattern, priced at $250.
        /// </summary>
        private void GetSlot31(GTA.Vehicle car)
        {
            var modTypeName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 31);
            var modAmount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 31);

            if (modAmount > 0)
            {
                if (PartNames.ContainsKey(modTypeName))
                {
                    modTypeName = PartNames[modTypeName];
                }

                ModSlotMenu31 = new NativeMenu("", "Door Panels");
                MenuPool.Add(ModSlotMenu31);
                CustomiseMenu.Add(ModSlotMenu31);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 31); i++)
                {
                    var modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 31, i);
                    var barename = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    var installed = Function.Call<bool>(Hash.IS_VEHICLE_MOD_INSTALLED, car, 31, i);
                    {
                        if (barename == "NULL")
                        {
                            barename = "Stock";
                        }

                        // The price text is fixed for every row; the mod index does not change it.
                        var item = new NativeItem($"{barename}", "", "$250");
                        ModSlotMenu31.Add(item);
                        item.Selected += SetSlot31;
                        if (installed)
                        {
                            item.RightBadgeSet = newbadge;
                            item.AltTitle = "";
                        }

                    }
                }

                //==============================================
                //         PURCHASED ACTIVATED MOD CODE
                //==============================================

                ModSlotMenu31.ItemActivated += (sender, e) =>
                {

                    BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                    // Activating a row that is already owned still charges $250, because the
                    // handler looks only at the balance.
                    if (BankBalance >= 250)
                    {
                        BankBalance -= 250;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        ClearBadges(ModSlotMenu31);

                        // Clear Shown Prices
                        foreach (var carModItem in ModSlotMenu31)
                        {
                            carModItem.RightBadgeSet = null;
                            carModItem.AltTitle = $"$250";
                        }

                        ModSlotMenu31.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu31.SelectedItem.AltTitle = "";
                        // slot31 takes the door panel mod read from the vehicle, which for a
                        // selected row is the mod its preview put on.
                        slot31 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 31);
                        ShowCustomNoti("Purchased for $250", Color.Aqua);
                    }
                };

                //==============================================
                //         RESET (IF NOT PURCHASED) MOD CODE
                //==============================================

                ModSlotMenu31.Closed += (sender, e) =>
                {

                    // Closing the submenu reapplies slot31, so a door panel that was previewed but
                    // not paid for is removed.
                    if (slot31 == -1)
                    {
                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 31, -1, false);

                    }
                    else
                    {

                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 31, slot31, false);

                    }
                };
            }
        }

        /// <summary>
        /// Previews a slot 31 row; with 4 rows, row 3 puts on mod 2.
        /// </summary>
        private void SetSlot31(object sender, SelectedEventArgs e)
        {
            var mod = ModSlotMenu31.SelectedIndex - 1;

            if (mod == -1)
            {
                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 31, -1, false);
            }
            else
            {
                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 31, mod, false);
            }
        }

        /// <summary>
        /// Creates the Seats submenu for slot 32 on the slot 28 pattern, priced at $300.
        /// </summary>
        private void GetSlot32(GTA.Vehicle car)
        {
            var modTypeName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 32);
            var modAmount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 32);

            if (modAmount > 0)
            {
                if (PartNames.ContainsKey(modTypeName))
                {
                    modTypeName = PartNames[modTypeName];
                }

                ModSlotMenu32 = new NativeMenu("", "Seats");
                MenuPool.Add(ModSlotMenu32);
                CustomiseMenu.Add(ModSlotMenu32);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 32); i++)
                {
                    var modName = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 32, i);
                    var barename = Function.Call<string>(Hash.GET_LABEL_TEXT, modName);

                    var installed = Function.Call<bool>(Hash.IS_VEHICLE_MOD_INSTALLED, car, 32, i);
                    {
                        if (barename == "NULL")
                        {
                            barename = "Stock";
                        }

                        // The price shown here must stay equal to the 300 checked and deducted in
                        // the purchase handler.
                        var item = new NativeItem($"{barename}", "", "$300");
                        ModSlotMenu32.Add(item);
                        item.Selected += SetSlot32;
                        if (installed)
                        {
                            item.RightBadgeSet = newbadge;
                            item.AltTitle = "";
                        }

                    }
                }

                //==============================================
                //         PURCHASED ACTIVATED MOD CODE
                //==============================================

                ModSlotMenu32.ItemActivated += (sender, e) =>
                {

                    BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                    // With a balance of 1000 a purchase leaves 700, and the saved config then
                    // holds 700.
                    if (BankBalance >= 300)
                    {
                        BankBalance -= 300;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        ClearBadges(ModSlotMenu32);

                        // Clear Shown Prices
                        foreach (var carModItem in ModSlotMenu32)
                        {
                            carModItem.RightBadgeSet = null;
                            carModItem.AltTitle = $"$300";
                        }

                        ModSlotMenu32.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu32.SelectedItem.AltTitle = "";
                        // Records the seats now fitted, so that closing the menu keeps them
                        // instead of reverting to an older purchase.
                        slot32 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 32);
                        ShowCustomNoti("Purchased for $300", Color.Aqua);
                    }
                };

                //==============================================
                //         RESET (IF NOT PURCHASED) MOD CODE
                //==============================================

                ModSlotMenu32.Closed += (sender, e) =>
                {

                    // Puts slot32 back on the current vehicle when the submenu closes, which
                    // discards an unpaid seat preview.
                    if (slot32 == -1)
                    {
                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 32, -1, false);

                    }
                    else
                    {

                        var car = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, car, 32, slot32, false);
                    }
                };
            }
        }

        /// <summary>
        /// Previews a slot 32 row on the current vehicle; row 0 is stock and row n is mod n - 1.
        /// </summary>
        private void SetSlot32(object sender, SelectedEventArgs e)
        {
            var mod = ModSlotMenu32.SelectedIndex - 1;

            if (mod == -1)
            {
                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 32, -1, false);
            }
            else
            {
                var car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 32, mod, false);
            }
        }
    }
}
