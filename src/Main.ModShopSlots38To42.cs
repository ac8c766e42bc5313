/*
 * Builds the shop submenus for vehicle mod slots 38 to 42 and wires each one to preview, buy and
 * revert parts on the player's current vehicle. A GetSlot method builds its menu only when the car
 * has mods in that slot. The menu lists a stock entry first, then every mod not flagged as Gen9
 * exclusive, and each item calls its SetSlot handler so highlighting fits the part at once.
 * Activating an item charges the bank balance stored in the MONEY section of UltimateConfig, saves
 * it, marks that item as owned and records the fitted mod in the matching slot field. Closing the
 * menu refits that recorded mod, which takes off any preview that was not bought.
 */
using GTA;
using GTA.Native;
using iFruitAddon2;
using LemonUI;
using LemonUI.Menus;
using LemonUI.Scaleform;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Builds the Hydraulics menu, priced by position: each entry costs 250 more than the one
        /// before it. The menu is kept in ModSlotMenu38, which SetSlot38 and the handlers below all
        /// read. It is registered with MenuPool and added under CustomiseMenu so it can be opened
        /// from there.
        /// </summary>
        private void GetSlot38(Vehicle car)
        {
            string name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 38);
            // When the slot has no mods, nothing is built, ModSlotMenu38 is not assigned here and
            // no handlers are attached.
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 38);
            if (modCount > 0)
            {
                // This is only the base value. The loop adds 250 before the first item is
                // labelled, so stock shows $750, index 0 shows $1000 and index 1 shows $1250.
                int price = 500;
                if (PartNames.ContainsKey(name))
                    name = PartNames[name];
                // The banner title is left empty and the subtitle names the part.
                this.ModSlotMenu38 = new NativeMenu("", "Hydraulics");
                MenuPool.Add(this.ModSlotMenu38);
                Main.CustomiseMenu.Add(this.ModSlotMenu38);
                // Starts at -1 so the first entry is the stock one. The count is read again from
                // car on every pass.
                for (int index = -1; index < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 38); ++index)
                {
                    // price goes up on every pass, including passes for exclusive mods that get no
                    // item.
                    price += 250;
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 38, index);
                    // Turns the mod's text label into the text shown on the item. A result of
                    // "NULL" is replaced with a stock name just below.
                    string labelText = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
                    // Exclusive mods get no item, so after such a mod the menu positions no longer
                    // equal the mod indices, and the preview handler has to map between them.
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 38, index))
                    {
                        if (labelText == "NULL")
                            labelText = "Stock Hydraulics";
                        // A null label gives an empty title instead of a null one. The third
                        // argument is the right-hand text, which holds the price and is cleared
                        // later on the owned item.
                        NativeItem nativeItem = new NativeItem(labelText ?? "", "", string.Format("${0}", price));
                        this.ModSlotMenu38.Add(nativeItem);
                        // Highlighting an item fits it on the vehicle straight away through
                        // SetSlot38. Nothing is charged until the item is activated.
                        nativeItem.Selected += SetSlot38;
                    }
                }
                // This is the purchase handler. It never fits the mod itself. It relies on
                // SetSlot38 having already fitted the highlighted item and reads back whatever the
                // vehicle now carries.
                this.ModSlotMenu38.ItemActivated += (sender, e) =>
                {
                    // These prices match the labels built above for the first five positions, from
                    // $750 to $1750. price is the same variable the building loop used, captured by
                    // this lambda. A later position is priced with the same 250 step per entry.
                    if (this.ModSlotMenu38.SelectedIndex == 0)
                        price = 750;
                    else if (this.ModSlotMenu38.SelectedIndex == 1)
                        price = 1000;
                    else if (this.ModSlotMenu38.SelectedIndex == 2)
                        price = 1250;
                    else if (this.ModSlotMenu38.SelectedIndex == 3)
                        price = 1500;
                    else if (this.ModSlotMenu38.SelectedIndex == 4)
                        price = 1750;
                    else
                        price = 750 + 250 * this.ModSlotMenu38.SelectedIndex;
                    // The balance is reloaded from the config each time, so the check runs against
                    // the saved value. A missing key gives 0, and then any price here is too much.
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    // With too little money the handler simply returns: no charge, no badge change
                    // and no message. The preview stays fitted until the menu closes.
                    if (this.BankBalance < price)
                        return;
                    this.BankBalance -= price;
                    // The new balance is written and saved at once, so the deduction is stored
                    // before anything else changes.
                    this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                    this.UltimateConfig.Save();
                    this.ClearBadges(this.ModSlotMenu38);
                    // Relabels every item by position with the same base and step. After a
                    // purchase, item n shows 750 + 250 * n, so position 2 shows $1250, the amount
                    // charged for it.
                    int labelPrice = 500;
                    foreach (NativeItem nativeItem in this.ModSlotMenu38)
                    {
                        labelPrice += 250;
                        nativeItem.RightBadgeSet = null;
                        nativeItem.AltTitle = string.Format("${0}", labelPrice);
                    }
                    // Only the bought item keeps a badge and an empty price label. That marks it
                    // as owned, and the loop above has already cleared any earlier mark.
                    this.ModSlotMenu38.SelectedItem.RightBadgeSet = this.newbadge;
                    this.ModSlotMenu38.SelectedItem.AltTitle = "";
                    // Records the fitted mod index for the Closed handler. A value of -1 means
                    // stock.
                    this.slot38 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 38);
                    this.ShowCustomNoti(string.Format("Purchased for ${0}", price), Color.Aqua);
                };
                // Runs whenever the menu closes, whether or not anything was bought. It refits the
                // last recorded slot38 value, so an unbought preview comes off the car.
                this.ModSlotMenu38.Closed += (sender, e) =>
                {
                    if (this.slot38 == -1)
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        // The mod kit is set before SET_VEHICLE_MOD so that the mod call applies
                        // to the vehicle. The same order is used everywhere in this file.
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 38, -1, false);
                    }
                    else
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 38, this.slot38, false);
                    }
                };
            }
        }

        /// <summary>
        /// Preview handler. It runs whenever an item is highlighted and fits the matching part
        /// without charging for it. A position maps to a mod index by counting the listed mods,
        /// skipping exclusive ones, so position 0 becomes -1, which is stock.
        /// </summary>
        private void SetSlot38(object sender, SelectedEventArgs e)
        {
            // SelectedIndex is read from the ModSlotMenu38 field rather than from e, so this
            // handler only fits the items of that menu.
            int index = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 38, this.ModSlotMenu38.SelectedIndex);
            // A result of -1 removes the slot's mod, which is the stock entry. Any other value
            // fits that mod without charging.
            if (index == -1)
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 38, -1, false);
            }
            else
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 38, index, false);
            }
        }

        /// <summary>
        /// Builds the Engine Block menu with a flat $700 on every entry, the stock entry included,
        /// so buying stock also costs $700.
        /// </summary>
        private void GetSlot39(Vehicle car)
        {
            string name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 39);
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 39);
            if (modCount > 0)
            {
                if (PartNames.ContainsKey(name))
                    name = PartNames[name];
                this.ModSlotMenu39 = new NativeMenu("", "Engine Block");
                MenuPool.Add(this.ModSlotMenu39);
                Main.CustomiseMenu.Add(this.ModSlotMenu39);
                // The listing matches the other slots: index -1 comes first for stock, exclusive
                // mods are left out and the count is reread from car on each pass.
                for (int index = -1; index < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 39); ++index)
                {
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 39, index);
                    string labelText = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 39, index))
                    {
                        if (labelText == "NULL")
                            labelText = "Stock";
                        // Every item carries the same price text because this slot has one fixed
                        // price.
                        NativeItem nativeItem = new NativeItem(labelText ?? "", "", "$700");
                        this.ModSlotMenu39.Add(nativeItem);
                        nativeItem.Selected += SetSlot39;
                    }
                }
                // The flat-price purchase uses the same 700 for the check, the charge, the
                // restored labels and the message.
                this.ModSlotMenu39.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    // With too little money the handler returns without any feedback, and the
                    // preview stays fitted until close.
                    if (this.BankBalance < 700)
                        return;
                    this.BankBalance -= 700;
                    this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                    this.UltimateConfig.Save();
                    this.ClearBadges(this.ModSlotMenu39);
                    // Every item goes back to $700 before the bought one is marked, which removes
                    // the owned mark from an earlier purchase in this menu.
                    foreach (NativeItem nativeItem in this.ModSlotMenu39)
                    {
                        nativeItem.RightBadgeSet = null;
                        nativeItem.AltTitle = "$700";
                    }
                    this.ModSlotMenu39.SelectedItem.RightBadgeSet = this.newbadge;
                    this.ModSlotMenu39.SelectedItem.AltTitle = "";
                    // The mod is read back from the vehicle because this handler never fits one.
                    // The value depends on SetSlot39 having run for the highlighted item.
                    this.slot39 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 39);
                    this.ShowCustomNoti("Purchased for $700", Color.Aqua);
                };
                // On close, the recorded slot39 is refitted, replacing whatever preview was left
                // on the car.
                this.ModSlotMenu39.Closed += (sender, e) =>
                {
                    if (this.slot39 == -1)
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 39, -1, false);
                    }
                    else
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 39, this.slot39, false);
                    }
                };
            }
        }

        /// <summary>
        /// Preview on highlight. The menu position maps to the listed mods, skipping exclusive
        /// ones, and position 0 (index -1) means stock.
        /// </summary>
        private void SetSlot39(object sender, SelectedEventArgs e)
        {
            // The menu position is mapped to a mod index for slot 39 on the player's current
            // vehicle.
            int index = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 39, this.ModSlotMenu39.SelectedIndex);
            // A value of -1 clears the slot back to stock. Otherwise the mapped mod is fitted as a
            // free preview.
            if (index == -1)
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 39, -1, false);
            }
            else
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 39, index, false);
            }
        }

        /// <summary>
        /// Builds the Air Filters menu, priced by position with a step of 75 from a base of 50.
        /// </summary>
        private void GetSlot40(Vehicle car)
        {
            string name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 40);
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 40);
            if (modCount > 0)
            {
                // The loop adds 75 before labelling, so stock shows $125, index 0 shows $200 and
                // index 1 shows $275.
                int price = 50;
                if (PartNames.ContainsKey(name))
                    name = PartNames[name];
                this.ModSlotMenu40 = new NativeMenu("", "Air Filters");
                MenuPool.Add(this.ModSlotMenu40);
                Main.CustomiseMenu.Add(this.ModSlotMenu40);
                for (int index = -1; index < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 40); ++index)
                {
                    // This increment also runs for exclusive mods that get no item.
                    price += 75;
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 40, index);
                    string labelText = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 40, index))
                    {
                        if (labelText == "NULL")
                            labelText = "Stock";
                        // The price text is built from the running total at the moment the item is
                        // added.
                        NativeItem nativeItem = new NativeItem(labelText ?? "", "", string.Format("${0}", price));
                        this.ModSlotMenu40.Add(nativeItem);
                        nativeItem.Selected += SetSlot40;
                    }
                }
                // The charge is chosen by position. Positions 0 to 4 cost 125, 200, 275, 350 and
                // 425, and any later position costs 500, which is 50 + 75 * 6. For example,
                // position 3 sets price to 350 before the balance check.
                this.ModSlotMenu40.ItemActivated += (sender, e) =>
                {
                    if (this.ModSlotMenu40.SelectedIndex == 0)
                        price = 125;
                    else if (this.ModSlotMenu40.SelectedIndex == 1)
                        price = 200;
                    else if (this.ModSlotMenu40.SelectedIndex == 2)
                        price = 275;
                    else if (this.ModSlotMenu40.SelectedIndex == 3)
                        price = 350;
                    else if (this.ModSlotMenu40.SelectedIndex == 4)
                        price = 425;
                    else
                        price = 500;
                    // The balance is reloaded from the saved config, with 0 when the key is
                    // missing.
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    // A balance below the chosen price ends the handler with no charge and no
                    // message.
                    if (this.BankBalance < price)
                        return;
                    this.BankBalance -= price;
                    this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                    this.UltimateConfig.Save();
                    this.ClearBadges(this.ModSlotMenu40);
                    // Relabels by position from the same base and step, so item n reads 125 + 75 *
                    // n before the bought item's label is cleared.
                    int labelPrice = 50;
                    foreach (NativeItem nativeItem in this.ModSlotMenu40)
                    {
                        labelPrice += 75;
                        nativeItem.RightBadgeSet = null;
                        nativeItem.AltTitle = string.Format("${0}", labelPrice);
                    }
                    this.ModSlotMenu40.SelectedItem.RightBadgeSet = this.newbadge;
                    this.ModSlotMenu40.SelectedItem.AltTitle = "";
                    // Stores the mod now on the vehicle, as fitted by SetSlot40, for the Closed
                    // handler to restore.
                    this.slot40 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 40);
                    this.ShowCustomNoti(string.Format("Purchased for ${0}", price), Color.Aqua);
                };
                // Closing refits slot40, so a highlighted but unbought filter does not stay on the
                // car.
                this.ModSlotMenu40.Closed += (sender, e) =>
                {
                    if (this.slot40 == -1)
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 40, -1, false);
                    }
                    else
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 40, this.slot40, false);
                    }
                };
            }
        }

        /// <summary>
        /// Preview on highlight. Position 0 is stock (-1), and later positions map to the listed
        /// mods.
        /// </summary>
        private void SetSlot40(object sender, SelectedEventArgs e)
        {
            // SelectedIndex is taken from ModSlotMenu40, and the mapping is done against slot 40
            // of the current vehicle.
            int index = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 40, this.ModSlotMenu40.SelectedIndex);
            // A value of -1 means the stock entry, so the slot's mod is removed. Any other index
            // is fitted without charge.
            if (index == -1)
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 40, -1, false);
            }
            else
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 40, index, false);
            }
        }

        /// <summary>
        /// Builds the Struts menu. Every entry, stock included, costs a flat $350.
        /// </summary>
        private void GetSlot41(Vehicle car)
        {
            string name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 41);
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 41);
            if (modCount > 0)
            {
                if (PartNames.ContainsKey(name))
                    name = PartNames[name];
                this.ModSlotMenu41 = new NativeMenu("", "Struts");
                MenuPool.Add(this.ModSlotMenu41);
                Main.CustomiseMenu.Add(this.ModSlotMenu41);
                // Index -1 gives the stock entry first. Exclusive mods are skipped below, so
                // positions can differ from mod indices.
                for (int index = -1; index < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 41); ++index)
                {
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 41, index);
                    string labelText = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 41, index))
                    {
                        if (labelText == "NULL")
                            labelText = "Stock";
                        NativeItem nativeItem = new NativeItem(labelText ?? "", "", "$350");
                        this.ModSlotMenu41.Add(nativeItem);
                        nativeItem.Selected += SetSlot41;
                    }
                }
                // Purchase handler for struts. It charges 350, marks the item and records the mod
                // that SetSlot41 already fitted.
                this.ModSlotMenu41.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    // With too little money the handler returns silently, leaving the preview in
                    // place until close.
                    if (this.BankBalance < 350)
                        return;
                    this.BankBalance -= 350;
                    this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                    this.UltimateConfig.Save();
                    this.ClearBadges(this.ModSlotMenu41);
                    // All labels are reset to $350 and all badges cleared, so only the item bought
                    // now is shown as owned.
                    foreach (NativeItem nativeItem in this.ModSlotMenu41)
                    {
                        nativeItem.RightBadgeSet = null;
                        nativeItem.AltTitle = "$350";
                    }
                    this.ModSlotMenu41.SelectedItem.RightBadgeSet = this.newbadge;
                    this.ModSlotMenu41.SelectedItem.AltTitle = "";
                    // Read back from the vehicle rather than mapped from the menu position,
                    // because the fitted mod is already the one being bought.
                    this.slot41 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 41);
                    this.ShowCustomNoti("Purchased for $350", Color.Aqua);
                };
                // Refits the recorded slot41 on close, which removes any preview that was not paid
                // for.
                this.ModSlotMenu41.Closed += (sender, e) =>
                {
                    if (this.slot41 == -1)
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 41, -1, false);
                    }
                    else
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 41, this.slot41, false);
                    }
                };
            }
        }

        /// <summary>
        /// Preview on highlight, with the menu position mapped to the listed mods so the stock
        /// entry maps to -1.
        /// </summary>
        private void SetSlot41(object sender, SelectedEventArgs e)
        {
            // The position is mapped through MenuIndexToMod because exclusive mods are missing
            // from the list.
            int index = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 41, this.ModSlotMenu41.SelectedIndex);
            // -1 restores stock. Other values fit the mapped strut as a preview.
            if (index == -1)
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 41, -1, false);
            }
            else
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 41, index, false);
            }
        }

        /// <summary>
        /// Builds the Arch Covers menu at a flat $150 per entry, following the same build, buy and
        /// revert pattern as the flat-priced slots above.
        /// </summary>
        private void GetSlot42(Vehicle car)
        {
            string name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 42);
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 42);
            if (modCount > 0)
            {
                if (PartNames.ContainsKey(name))
                    name = PartNames[name];
                this.ModSlotMenu42 = new NativeMenu("", "Arch Covers");
                MenuPool.Add(this.ModSlotMenu42);
                Main.CustomiseMenu.Add(this.ModSlotMenu42);
                // The stock entry comes first from index -1. The count is re-queried from car each
                // pass.
                for (int index = -1; index < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 42); ++index)
                {
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 42, index);
                    string labelText = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 42, index))
                    {
                        if (labelText == "NULL")
                            labelText = "Stock";
                        NativeItem nativeItem = new NativeItem(labelText ?? "", "", "$150");
                        this.ModSlotMenu42.Add(nativeItem);
                        nativeItem.Selected += SetSlot42;
                    }
                }
                // Purchase handler for arch covers. It charges 150, saves the balance, moves the
                // owned mark and records the fitted mod.
                this.ModSlotMenu42.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    // A balance under 150 returns at once, with no feedback and no change to the
                    // menu.
                    if (this.BankBalance < 150)
                        return;
                    this.BankBalance -= 150;
                    this.UltimateConfig.SetValue<int>("MONEY", "Bank Balance", this.BankBalance);
                    this.UltimateConfig.Save();
                    this.ClearBadges(this.ModSlotMenu42);
                    // Every label is restored to $150 before the bought item's label is blanked.
                    foreach (NativeItem nativeItem in this.ModSlotMenu42)
                    {
                        nativeItem.RightBadgeSet = null;
                        nativeItem.AltTitle = "$150";
                    }
                    this.ModSlotMenu42.SelectedItem.RightBadgeSet = this.newbadge;
                    this.ModSlotMenu42.SelectedItem.AltTitle = "";
                    // Records whatever SetSlot42 left fitted, so the Closed handler can put it
                    // back.
                    this.slot42 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 42);
                    this.ShowCustomNoti("Purchased for $150", Color.Aqua);
                };
                // On close, slot42 is refitted. An unbought preview is replaced by the last
                // purchase, or by stock when slot42 is -1.
                this.ModSlotMenu42.Closed += (sender, e) =>
                {
                    if (this.slot42 == -1)
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 42, -1, false);
                    }
                    else
                    {
                        Vehicle context = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, context, 42, this.slot42, false);
                    }
                };
            }
        }

        /// <summary>
        /// Preview on highlight. Position 0 is stock (-1), and later positions map to the listed
        /// mods.
        /// </summary>
        private void SetSlot42(object sender, SelectedEventArgs e)
        {
            // The highlighted position is mapped to a mod index for slot 42 on the current
            // vehicle.
            int index = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 42, this.ModSlotMenu42.SelectedIndex);
            // -1 removes the arch cover mod. Any other index fits that mod without charge until
            // the menu closes or a purchase records it.
            if (index == -1)
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 42, -1, false);
            }
            else
            {
                Vehicle context = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, context, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, context, 42, index, false);
            }
        }
    }
}
