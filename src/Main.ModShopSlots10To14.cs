/*
 * Builds the mod-shop submenus for vehicle mod slots 10 through 14 and wires up previewing, buying
 * and reverting for each. Each GetSlotN asks the game how many mods the car has in that slot. It
 * then creates a LemonUI menu with one row per mod, starting with the stock entry, and hangs it
 * under the customise or performance parent. Highlighting a row calls the matching SetSlotN, which
 * fits that mod to the player's current vehicle as a preview. Activating a row charges the bank
 * balance kept in the config and records the vehicle's fitted mod in the slotN field. Closing the
 * menu writes slotN back onto the vehicle, so any preview that was not bought is undone.
 */
using System.Windows.Forms;
using Control = GTA.Control;
using GTA.Math;
using GTA.UI;
using GTA;
using iFruitAddon2;
using Font = GTA.UI.Font;
using Screen = GTA.UI.Screen;
using Project_Ixtatra = GTA.UI.Screen;
using GTA.Native;
using System.Drawing;
using System.Media;
using System.Xml.XPath;
using System.Xml.Serialization;
using LemonUI.Menus;
using LemonUI;
using System.CodeDom;
using LemonUI.Elements;
using System.Windows.Forms.VisualStyles;
using System.CodeDom.Compiler;
using LemonUI.Scaleform;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Builds the slot 10 menu only when the car offers at least one mod there. With zero mods
        /// no menu is made, ModSlotMenu10 keeps whatever it held before, and no handlers are
        /// attached.
        /// </summary>
        private void GetSlot10(Vehicle car)
        {
            string slotName = Function.Call<string>(GTA.Native.Hash.GET_MOD_SLOT_NAME, car, 10);
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 10);

            if(modCount > 0)
            {
                
                // The game's slot name is swapped for a friendlier one only when PartNames has a
                // matching key; otherwise the raw game name is kept. For slot 10 this becomes the
                // menu subtitle.
                if (PartNames.ContainsKey(slotName))
                {
                    slotName = PartNames[slotName];
                }

                // The title is empty and the slot name is the subtitle. Adding the menu to
                // MenuPool lets the pool process and draw it, and adding it to CustomiseMenu gives
                // that parent an entry that opens it.
                ModSlotMenu10 = new NativeMenu("", slotName);
                MenuPool.Add(ModSlotMenu10);
                CustomiseMenu.Add(ModSlotMenu10);

                // The loop starts at -1 so the first row is the stock, no-mod entry. For a car
                // with 3 mods, i runs -1, 0, 1, 2, giving up to 4 rows. The count is asked again
                // on each pass and matches modCount.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 10); i++)
                {

                    // The label is read from the player's current vehicle rather than from car, so
                    // the rows describe car only when car is that vehicle.
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 10, i);
                    // This turns the text label into its display text. The string NULL is treated
                    // as having no name.
                    string modName = Function.Call<string>(GTA.Native.Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);

                    // Mods the game flags as Gen9-exclusive get no row at all. That is why the Set
                    // handlers map rows back through MenuIndexToMod instead of using the row
                    // number directly.
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 10, i))
                    {

                        if (modName == "NULL") { modName = "Stock"; }

                        // Every row in this slot shows a flat $180 as its right-hand text.
                        // Clearing that text later is how the owned row is marked.
                        NativeItem item = new NativeItem($"{modName}", "", "$180");
                        ModSlotMenu10.Add(item);
                        // Selected fires when a row is highlighted, so moving through the rows
                        // previews each mod on the vehicle before any money is taken.
                        item.Selected += SetSlot10;


                    }
                }

                // Activating a row is the purchase. The balance is reloaded from the config each
                // time, so the check uses the stored value rather than a cached one.
                ModSlotMenu10.ItemActivated += (sender, e) =>
                {
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    // The purchase goes through when the balance is at least 180. With exactly 180
                    // the balance drops to 0; with less, nothing changes and no notice is shown.
                    if (!(BankBalance < 180))
                    {

                        BankBalance -= 180;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        // Save writes the reduced balance out at once, right after SetValue.
                        UltimateConfig.Save();
                        // Every row is reset to the unowned look, with no badge and the price text
                        // back, before the chosen row is marked. This keeps a single row shown as
                        // owned.
                        ClearBadges(ModSlotMenu10);
                        foreach (NativeItem item in ModSlotMenu10)
                        {
                            
                            item.RightBadgeSet = null;
                            item.AltTitle = "$180";
                        }
                        ModSlotMenu10.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu10.SelectedItem.AltTitle = "";
                        // The bought index is read back from the vehicle instead of being taken
                        // from the row. Highlighting the row already ran SetSlot10, so the vehicle
                        // carries that mod, and for the stock row this stores -1.
                        slot10 = Function.Call<int>(GTA.Native.Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 10);

                        ShowCustomNoti("Purchased for $180", Color.Aqua);
                    }
                };

                // On close the vehicle is set back to slot10, undoing any preview that was not
                // bought. The mod kit is set to 0 first because SET_VEHICLE_MOD only takes effect
                // once a mod kit is applied.
                ModSlotMenu10.Closed += (sender, e) =>
                {

                    // Both branches end in the same mod call. Passing -1 removes the slot's mod
                    // and restores stock.
                    if (slot10 == -1)
                    {

                        Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 10, -1, false);


                    }
                    else
                    {

                        Vehicle mycar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, mycar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, mycar, 10, slot10, false);

                    }

                };
            }
        }

        /// <summary>
        /// Previews the highlighted row on the player's current vehicle without charging anything.
        /// The mod stays fitted until another row is highlighted or the Closed handler restores
        /// slot10.
        /// </summary>
        private void SetSlot10(object sender, SelectedEventArgs e)
        {
            // Menu row 0 is the stock entry built for mod index -1, and later rows map to the
            // listed mods, skipping exclusive ones. Row 0 gives -1 and removes the spoiler.
            int modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 10, ModSlotMenu10.SelectedIndex);

            if (modIndex == -1)
            {
                Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 10, -1, false);

            }
            else
            {
                Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 10, modIndex, false);
            }
        }

        /// <summary>
        /// Builds the engine upgrade menu under PerformanceMenu. Unlike slot 10, the price climbs
        /// with each row and the title is fixed text.
        /// </summary>
        private void GetSlot11(Vehicle car)
        {

            string slotName = Function.Call<string>(GTA.Native.Hash.GET_MOD_SLOT_NAME, car, 11);
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 11);
            if (modCount > 0)
            {
                // This is a running price, raised by 500 before each row is made. With four engine
                // mods and none skipped, the rows read $1300, $1800, $2300, $2800 and $3300. The
                // raise happens before the exclusive check, so a skipped mod still lifts the price
                // of the rows after it.
                int price = 800;

                if (PartNames.ContainsKey(slotName))
                {
                    slotName = PartNames[slotName];
                }
                
                // The title is fixed text rather than the game's slot name.
                ModSlotMenu11 = new NativeMenu("", "Engine Upgrades");
                MenuPool.Add(ModSlotMenu11);
                PerformanceMenu.Add(ModSlotMenu11);
            
                
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 11); i++)
                {
                    price += 500;
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 11, i);
                    string modName = Function.Call<string>(GTA.Native.Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
                    
                    


                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 11, i))
                    {
                        
                        if (modName == "NULL") { modName = "Stock Engine"; }

                        
                        // Each row is named by level i + 1, replacing any name from the game. The
                        // stock row (i = -1) reads Level 0 and the first real mod Level 1.
                        modName = $"Engine Upgrade Level {i + 1}";
                        
                        
                        NativeItem item = new NativeItem($"{modName}","", $"${price}");
                        ModSlotMenu11.Add(item);
                        item.Selected += SetSlot11;

                        
                    }
                    
                }

                // This lambda shares the local price with the loop above. It reassigns price from
                // the selected row before using it, so the loop's final value never reaches a
                // purchase.
                ModSlotMenu11.ItemActivated += (sender, e) =>
                {

                    // The charge is picked from this fixed table by selected row, and the chosen
                    // value is also the amount the notice reports.
                    if (ModSlotMenu11.SelectedIndex == 0) { price = 800; }
                    else if (ModSlotMenu11.SelectedIndex == 1) { price = 1300; }
                    else if (ModSlotMenu11.SelectedIndex == 2) { price = 1800; }
                    else if (ModSlotMenu11.SelectedIndex == 3) { price = 2300; }
                    else if (ModSlotMenu11.SelectedIndex == 5) { price = 2800; }
                    else { price = 3300; }

                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    // The purchase goes through only when the balance covers the table price;
                    // otherwise nothing is saved and no notice appears.
                    if (!(BankBalance < price))
                    {

                        BankBalance -= price;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        ClearBadges(ModSlotMenu11);
                        
                        
                        
                        // price2 rebuilds the row labels with the same 800 start and 500 step used
                        // when the menu was made, so after a purchase the first row again reads
                        // $1300, the next $1800, and so on.
                        int price2 = 800;
                        foreach (NativeItem item in ModSlotMenu11)
                        {
                            price2 += 500;
                            item.RightBadgeSet = null;
                            item.AltTitle = $"${price2}";
                        }
                        ModSlotMenu11.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu11.SelectedItem.AltTitle = "";
                        // slot11 keeps the vehicle's mod index, not the row index.
                        slot11 = Function.Call<int>(GTA.Native.Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 11);

                        // The notice shows the table price actually deducted.
                        ShowCustomNoti($"Purchased for ${price}", Color.Aqua);
                    }
                };

                // As with slot 10, closing the menu restores the vehicle to the stored slot11 mod,
                // dropping an engine preview that was not bought.
                ModSlotMenu11.Closed += (sender, e) =>
                {

                    if (slot11 == -1)
                    {

                        Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 11, -1, false);


                    }
                    else
                    {

                        Vehicle mycar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, mycar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, mycar, 11, slot11, false);

                    }
                };
            }
        }

        /// <summary>
        /// Fits the highlighted engine level to the current vehicle as a free preview. The Closed
        /// handler later sets the vehicle back to slot11.
        /// </summary>
        private void SetSlot11(object sender, SelectedEventArgs e)
        {

            // As in slot 10, row 0 is the stock entry (mod index -1) and later rows fit the listed mods.
            int modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 11, ModSlotMenu11.SelectedIndex);

            if (modIndex == -1)
            {
                Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 11, -1, false);

            }
            else
            {
                 Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                 Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                 Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 11, modIndex, false);
            }
        }

        /// <summary>
        /// Builds the brake upgrade menu under PerformanceMenu, following the same pattern as the
        /// engine menu with different price numbers.
        /// </summary>
        private void GetSlot12(Vehicle car)
        {

            string slotName = Function.Call<string>(GTA.Native.Hash.GET_MOD_SLOT_NAME, car, 12);
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 12);
            if (modCount > 0)
            {
                // Starting at 210 with a step of 75 taken before each row, the stock row reads
                // $285, the next $360, then $435. Skipped exclusive mods still advance the step.
                int price = 210;

                if (PartNames.ContainsKey(slotName))
                {
                    slotName = PartNames[slotName];
                }

                ModSlotMenu12 = new NativeMenu("", "Brake Upgrades");
                MenuPool.Add(ModSlotMenu12);
                PerformanceMenu.Add(ModSlotMenu12);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 12); i++)
                {   
                    price += 75;
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 12, i);
                    string modName = Function.Call<string>(GTA.Native.Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);

                    

                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 12, i))
                    {

                        if (modName == "NULL") { modName = "Stock Brakes"; }

                        
                        // Rows are named by level i + 1, so the stock row reads Brake Upgrade
                        // Level 0 whatever name the game gave.
                        modName = $"Brake Upgrade Level {i + 1}";

                        NativeItem item = new NativeItem($"{modName}", "", $"${price}");
                        ModSlotMenu12.Add(item);
                        item.Selected += SetSlot12;
                    }
                }

                // The shared local price is reassigned from the selected row, so the loop's
                // leftover value is not used.
                ModSlotMenu12.ItemActivated += (sender, e) =>
                {

                    // The charge comes from this fixed per-row table, and the same value is
                    // deducted and shown in the notice.
                    if (ModSlotMenu12.SelectedIndex == 0) { price = 285; }
                    else if (ModSlotMenu12.SelectedIndex == 1) { price = 360; }
                    else if (ModSlotMenu12.SelectedIndex == 2) { price = 435; }
                    else if (ModSlotMenu12.SelectedIndex == 3) { price = 510; }
                    else if (ModSlotMenu12.SelectedIndex == 5) { price = 585; }
                    else { price = 660; }

                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    if (!(BankBalance < price))
                    {

                        BankBalance -= price;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        ClearBadges(ModSlotMenu12);

                        // The row labels are rebuilt from 210 in steps of 75, matching the labels
                        // made when the menu was built, so the first row reads $285 again.
                        int price2 = 210;
                        foreach (NativeItem item in ModSlotMenu12)
                        {
                            price2 += 75;
                            item.RightBadgeSet = null;
                            item.AltTitle = $"${price2}";
                        }
                        ModSlotMenu12.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu12.SelectedItem.AltTitle = "";
                        // The vehicle already carries the highlighted brake mod from SetSlot12, so
                        // reading it back stores the bought mod index, or -1 for stock.
                        slot12 = Function.Call<int>(GTA.Native.Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 12);

                        ShowCustomNoti($"Purchased for ${price}", Color.Aqua);
                    }
                };

                // Closing the menu puts slot12 back on the vehicle, reverting an unbought preview;
                // the mod kit must be set before the mod call.
                ModSlotMenu12.Closed += (sender, e) =>
                {

                    if (slot12 == -1)
                    {

                        Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 12, -1, false);


                    }
                    else
                    {

                        Vehicle mycar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, mycar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, mycar, 12, slot12, false);

                    }
                };
            }
        }

        /// <summary>
        /// Previews the highlighted brake level on the current vehicle without charging. The
        /// mapping from row to mod index is the same as in slots 10 and 11.
        /// </summary>
        private void SetSlot12(object sender, SelectedEventArgs e)
        {

            int modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 12, ModSlotMenu12.SelectedIndex);

            if (modIndex == -1)
            {
                Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 12, -1, false);

            }
            else
            {
                Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 12, modIndex, false);
            }
        }

        /// <summary>
        /// Builds the transmission upgrade menu under PerformanceMenu, with its own base price and
        /// step.
        /// </summary>
        private void GetSlot13(Vehicle car)
        {

            string slotName = Function.Call<string>(GTA.Native.Hash.GET_MOD_SLOT_NAME, car, 13);
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 13);
            if (modCount > 0)
            {
                // Starting at 600 with a step of 300 taken before each row, the stock row reads
                // $900, then $1200 and $1500 for the next two.
                int price = 600;

                if (PartNames.ContainsKey(slotName))
                {
                    slotName = PartNames[slotName];
                }

                ModSlotMenu13 = new NativeMenu("", "Transmission Upgrade");
                MenuPool.Add(ModSlotMenu13);
                PerformanceMenu.Add(ModSlotMenu13);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 13); i++)
                {
                    price += 300;
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 13, i);
                    string modName = Function.Call<string>(GTA.Native.Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);



                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 13, i))
                    {

                        if (modName == "NULL") { modName = "Stock Transmission"; }

                        // Rows are named by level i + 1, replacing the game's name, so the stock
                        // row is Level 0.
                        modName = $"Transmission Upgrade Level {i + 1}";


                        NativeItem item = new NativeItem($"{modName}", "", $"${price}");
                        ModSlotMenu13.Add(item);
                        item.Selected += SetSlot13;
                    }
                }

                // The local price is shared with the loop and is reassigned here from the selected
                // row before use.
                ModSlotMenu13.ItemActivated += (sender, e) =>
                {

                    // The charge for the selected row comes from this fixed table; it is what is
                    // deducted and what the notice reports.
                    if (ModSlotMenu13.SelectedIndex == 0) { price = 900; }
                    else if (ModSlotMenu13.SelectedIndex == 1) { price = 1200; }
                    else if (ModSlotMenu13.SelectedIndex == 2) { price = 1500; }
                    else if (ModSlotMenu13.SelectedIndex == 3) { price = 1800; }
                    else if (ModSlotMenu13.SelectedIndex == 5) { price = 2100; }
                    else { price = 2500; }

                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    if (!(BankBalance < price))
                    {

                        BankBalance -= price;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        ClearBadges(ModSlotMenu13);
                        // The labels are restored from 600 in steps of 300, matching the ones made
                        // during the build, so the first row reads $900.
                        int price2 = 600;
                        foreach (NativeItem item in ModSlotMenu13)
                        {
                            price2 += 300;
                            item.RightBadgeSet = null;
                            item.AltTitle = $"${price2}";
                        }
                        ModSlotMenu13.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu13.SelectedItem.AltTitle = "";
                        // Reading the mod back from the vehicle gives the index that SetSlot13
                        // fitted when the row was highlighted.
                        slot13 = Function.Call<int>(GTA.Native.Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 13);

                        ShowCustomNoti($"Purchased for ${price}", Color.Aqua);
                    }
                };

                // On close the vehicle returns to slot13, undoing an unbought transmission
                // preview.
                ModSlotMenu13.Closed += (sender, e) =>
                {

                    if (slot13 == -1)
                    {

                        Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 13, -1, false);


                    }
                    else
                    {

                        Vehicle mycar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, mycar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, mycar, 13, slot13, false);

                    }
                };
            }
        }

        /// <summary>
        /// Fits the highlighted transmission level to the current vehicle as a free preview,
        /// reverted on close unless bought.
        /// </summary>
        private void SetSlot13(object sender, SelectedEventArgs e)
        {

            int modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 13, ModSlotMenu13.SelectedIndex);

            if (modIndex == -1)
            {
                Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 13, -1, false);

            }
            else
            {
                Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 13, modIndex, false);
            }
        }

        /// <summary>
        /// Builds the horn menu under CustomiseMenu at a flat $50 per row. Names come from the game
        /// or, failing that, from GetHornName.
        /// </summary>
        private void GetSlot14(Vehicle car)
        {

            string slotName = Function.Call<string>(GTA.Native.Hash.GET_MOD_SLOT_NAME, car, 14);
            int modCount = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 14);

            if (modCount > 0)
            {

                if (PartNames.ContainsKey(slotName))
                {
                    slotName = PartNames[slotName];
                }

                // The title is fixed text rather than the game's slot name.
                ModSlotMenu14 = new NativeMenu("", "Horns");
                MenuPool.Add(ModSlotMenu14);
                CustomiseMenu.Add(ModSlotMenu14);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 14); i++)
                {

                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 14, i);
                    string modName = Function.Call<string>(GTA.Native.Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);

                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 14, i))
                    {

                        // When the game gives no name, GetHornName is asked for one by mod index
                        // i, including -1 for the stock row.
                        if (modName == "NULL") { modName = GetHornName(i); }

                        NativeItem item = new NativeItem($"{modName}", "", "$50");
                        ModSlotMenu14.Add(item);
                        item.Selected += SetSlot14;


                    }
                }

                // The purchase works as in slot 10 but costs 50: the balance is reloaded, checked,
                // reduced and saved before the badges move.
                ModSlotMenu14.ItemActivated += (sender, e) =>
                {
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    // The purchase goes through at a balance of 50 or more, leaving 0 at exactly
                    // 50; below that nothing happens and no notice appears.
                    if (!(BankBalance < 50))
                    {

                        BankBalance -= 50;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        ClearBadges(ModSlotMenu14);
                        // All rows go back to showing $50 with no badge, so only the newly bought
                        // row is marked owned.
                        foreach (NativeItem item in ModSlotMenu14)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$50";
                        }
                        ModSlotMenu14.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu14.SelectedItem.AltTitle = "";
                        // This is read back from the previewed vehicle in the same way as slot10.
                        // The horn preview comes from SetSlot14.
                        slot14 = Function.Call<int>(GTA.Native.Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 14);

                        ShowCustomNoti("Purchased for $50", Color.Aqua);
                    }
                };

                // Closing the menu refits the stored slot14 horn, so a horn that was only
                // previewed is removed again.
                ModSlotMenu14.Closed += (sender, e) =>
                {

                    if (slot14 == -1)
                    {

                        Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 14, -1, false);


                    }
                    else
                    {

                        Vehicle mycar = Game.Player.Character.CurrentVehicle;
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, mycar, 0);
                        Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, mycar, 14, slot14, false);

                    }
                };
            }
        }

        /// <summary>
        /// Fits the highlighted horn to the current vehicle without charging. The vehicle keeps it
        /// until another row is highlighted or the menu closes.
        /// </summary>
        private void SetSlot14(object sender, SelectedEventArgs e)
        {

            // This uses the same row-to-index mapping as slots 10 to 13.
            int modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 14, ModSlotMenu14.SelectedIndex);

            if (modIndex == -1)
            {
                Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 14, -1, false);

            }
            else
            {
                Vehicle MyCar = Game.Player.Character.CurrentVehicle;
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD_KIT, MyCar, 0);
                Function.Call(GTA.Native.Hash.SET_VEHICLE_MOD, MyCar, 14, modIndex, false);
            }
        }
    }
}
