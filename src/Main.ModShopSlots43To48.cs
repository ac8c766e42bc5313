/*
 * Builds shop submenus for vehicle mod slots 43 to 48 so the player can preview, buy and keep
 * parts in them. Each GetSlot method takes the vehicle, adds a NativeMenu to MenuPool and
 * CustomiseMenu, and fills it with one item per mod index, starting at -1 for stock. Highlighting
 * an item calls the matching SetSlot handler, which applies that index to the player's current
 * vehicle at once as a preview. Activating an item charges the bank balance kept in
 * UltimateConfig, moves the badge to that item and stores the vehicle's mod in the matching field,
 * such as slot43. Closing the menu writes that field back to the vehicle, so a preview that was
 * not paid for is undone. Slot 47 has no price, no purchase handler and no close handler, so its
 * highlighted part simply stays on the vehicle.
 */
using GTA;
using GTA.Native;
using GTA.Math;
using LemonUI;
using LemonUI.Menus;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Builds the Aerials menu for slot 43 only when the vehicle offers at least one mod there;
        /// otherwise ModSlotMenu43 keeps whatever it held and no handlers are attached. Each call
        /// subscribes fresh handlers to the new menu it creates.
        /// </summary>
        private void GetSlot43(Vehicle car)
        {
            string Mod43Name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 43);
            int Mod43Total = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 43);
            // A count of zero means the vehicle has no parts for this slot, and the whole menu is
            // skipped.
            if (Mod43Total > 0)
            {
                if (PartNames.ContainsKey(Mod43Name))
                {
                    Mod43Name = PartNames[Mod43Name];
                }

                // The menu has an empty title and the subtitle Aerials. Adding it to CustomiseMenu
                // makes it reachable as a submenu, and adding it to MenuPool lets the pool draw
                // and process it.
                ModSlotMenu43 = new NativeMenu("", "Aerials");
                MenuPool.Add(ModSlotMenu43);
                CustomiseMenu.Add(ModSlotMenu43);

                // Starting at -1 puts the stock option first, so menu position p stands for mod
                // index p - 1. With 3 mods the loop runs for -1, 0, 1 and 2 and can add four
                // items. The count is queried again on every pass.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 43); i++)
                {
                    // GET_MOD_TEXT_LABEL gives a text label key and GET_LABEL_TEXT turns it into
                    // the display string; index -1 is looked up as well.
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 43, i);
                    string modName = Function.Call<string>(Hash.GET_LABEL_TEXT, modTextLabel);

                    // Indices for which GET_VEHICLE_MOD_VARIATION returns true get no item.
                    if (!Function.Call<bool>(Hash.GET_VEHICLE_MOD_VARIATION, car, 43, i))
                    {
                        
                        // The text NULL, which the label lookup yields when there is no readable
                        // name, is shown as Stock.
                        if (modName == "NULL")
                        { modName = "Stock"; }

                        // The third argument is the alt title shown on the right of the item, here
                        // the price, which stays until this part is bought.
                        NativeItem mod = new NativeItem($"{modName}", "", "$40");
                        ModSlotMenu43.Add(mod);
                        // Selected fires when the cursor lands on the item, so moving through the
                        // list previews each part through SetSlot43.
                        mod.Selected += SetSlot43;

                    }
                }

                // Activation is the purchase step. It acts on whichever item is highlighted, and
                // by then Selected has already put that part on the vehicle.
                ModSlotMenu43.ItemActivated += (sender, e) =>
                {
                    // The balance is re-read from the MONEY section of the config on every
                    // purchase and defaults to 0, so a missing key means nothing can be bought.
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (this.BankBalance >= 40)
                    {
                        // Worked case: a balance of 100 becomes 60 and is written and saved before
                        // the menu is updated. With 30 the whole block is skipped and no message
                        // appears, though the previewed part stays on until the menu closes.
                        this.BankBalance -= 40;
                        this.UltimateConfig.SetValue("MONEY", "Bank Balance", this.BankBalance);
                        this.UltimateConfig.Save();

                        // Every item is reset to no badge and the $40 price, then only the bought
                        // item gets newbadge and loses its price, which marks the owned part.
                        ClearBadges(this.ModSlotMenu43);
                        foreach (var item in ModSlotMenu43)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = $"$40";
                        }
                        ModSlotMenu43.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu43.SelectedItem.AltTitle = "";

                        // The owned index is read back from the vehicle rather than from the menu
                        // position, because the highlight preview has already applied it. The
                        // Closed handler relies on this value.
                        slot43 = Function.Call<int>(Hash.GET_VEHICLE_MOD, GTA.Game.Player.Character.CurrentVehicle, 43);

                        ShowCustomNoti("Purchased for $40", Color.Aqua);
                    }
                };

                // Closing restores the last bought index, undoing any part that was only
                // previewed. Both branches set mod kit 0 first, which SET_VEHICLE_MOD needs before
                // it takes effect, and -1 removes the part.
                ModSlotMenu43.Closed += (sender, e) =>
                {
                    if (slot43 == -1)
                    {
                        Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 43, -1, false);
                    }
                    else
                    {
                        Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 43, slot43, false);

                    }
                };
            }
        }
        /// <summary>
        /// Preview handler for slot 43. It converts the highlighted position back to a mod index
        /// and applies it to the player's current vehicle without charging. For example,
        /// SelectedIndex 0 gives -1, the stock part, and SelectedIndex 3 gives mod 2.
        /// </summary>
        private void SetSlot43(object sender, SelectedEventArgs e)
        {
            int index = ModSlotMenu43.SelectedIndex - 1;
            Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 43, index, false);
        }
        /// <summary>
        /// Same flow as GetSlot43, for slot 44 under the Trim title at a price of $200.
        /// Highlighting previews, activation charges and records slot44, and closing restores
        /// slot44.
        /// </summary>
        private void GetSlot44(Vehicle car)
        {
            string Mod44Name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 44);
            int Mod44Total = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 44);
            if (Mod44Total > 0)
            {
                if (PartNames.ContainsKey(Mod44Name))
                {
                    Mod44Name = PartNames[Mod44Name];
                }

                ModSlotMenu44 = new NativeMenu("", "Trim");
                MenuPool.Add(ModSlotMenu44);
                CustomiseMenu.Add(ModSlotMenu44);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 44); i++)
                {
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 44, i);
                    string modName = Function.Call<string>(Hash.GET_LABEL_TEXT, modTextLabel);

                    if (!Function.Call<bool>(Hash.GET_VEHICLE_MOD_VARIATION, car, 44, i))
                    {

                        if (modName == "NULL")
                        { modName = "Stock"; }

                        NativeItem mod = new NativeItem($"{modName}", "", "$200");
                        ModSlotMenu44.Add(mod);
                        mod.Selected += SetSlot44;

                    }
                }

                // Worked case: a balance of 500 drops to 300 and is saved, while a balance of 199
                // leaves everything unchanged.
                ModSlotMenu44.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (this.BankBalance >= 200)
                    {
                        this.BankBalance -= 200;
                        this.UltimateConfig.SetValue("MONEY", "Bank Balance", this.BankBalance);
                        this.UltimateConfig.Save();

                        ClearBadges(this.ModSlotMenu44);
                        foreach (var item in ModSlotMenu44)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = $"$200";
                        }
                        ModSlotMenu44.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu44.SelectedItem.AltTitle = "";

                        slot44 = Function.Call<int>(Hash.GET_VEHICLE_MOD, GTA.Game.Player.Character.CurrentVehicle, 44);

                        ShowCustomNoti("Purchased for $200", Color.Aqua);
                    }
                };

                // Closing reapplies slot44, the part last bought, over whatever was previewed.
                ModSlotMenu44.Closed += (sender, e) =>
                {
                    if (slot44 == -1)
                    {
                        Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 44, -1, false);
                    }
                    else
                    {
                        Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 44, slot44, false);

                    }
                };
            }
        }
        /// <summary>
        /// Applies SelectedIndex - 1 to slot 44 of the current vehicle, so the first item, at
        /// position 0, removes the part with -1.
        /// </summary>
        private void SetSlot44(object sender, SelectedEventArgs e)
        {
            int index = ModSlotMenu44.SelectedIndex - 1;
            Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 44, index, false);
        }
        /// <summary>
        /// Slot 45 follows the same pattern under the Tank title at $150, with slot45 holding the
        /// bought index.
        /// </summary>
        private void GetSlot45(Vehicle car)
        {
            string Mod45Name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 45); ;
            int Mod45Total = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 45);
            if (Mod45Total > 0)
            {
                if (PartNames.ContainsKey(Mod45Name))
                {
                    Mod45Name = PartNames[Mod45Name];
                }

                ModSlotMenu45 = new NativeMenu("", "Tank");
                MenuPool.Add(ModSlotMenu45);
                CustomiseMenu.Add(ModSlotMenu45);

                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 45); i++)
                {
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 45, i);
                    string modName = Function.Call<string>(Hash.GET_LABEL_TEXT, modTextLabel);

                    if (!Function.Call<bool>(Hash.GET_VEHICLE_MOD_VARIATION, car, 45, i))
                    {

                        if (modName == "NULL")
                        { modName = "Stock"; }

                        NativeItem mod = new NativeItem($"{modName}", "", "$150");
                        ModSlotMenu45.Add(mod);
                        mod.Selected += SetSlot45;

                    }
                }

                // Purchase at $150. A balance of exactly 150 is enough and leaves 0.
                ModSlotMenu45.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (this.BankBalance >= 150)
                    {
                        this.BankBalance -= 150;
                        this.UltimateConfig.SetValue("MONEY", "Bank Balance", this.BankBalance);
                        this.UltimateConfig.Save();

                        ClearBadges(this.ModSlotMenu45);
                        foreach (var item in ModSlotMenu45)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = $"$150";
                        }
                        ModSlotMenu45.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu45.SelectedItem.AltTitle = "";

                        slot45 = Function.Call<int>(Hash.GET_VEHICLE_MOD, GTA.Game.Player.Character.CurrentVehicle, 45);

                        ShowCustomNoti("Purchased for $150", Color.Aqua);
                    }
                };

                ModSlotMenu45.Closed += (sender, e) =>
                {
                    if (slot45 == -1)
                    {
                        Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 45, -1, false);
                    }
                    else
                    {
                        Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 45, slot45, false);

                    }
                };
            }
        }
        /// <summary>
        /// Preview for slot 45. Both branches pass the same value, since index -1 is itself the
        /// value for stock.
        /// </summary>
        private void SetSlot45(object sender, SelectedEventArgs e)
        {
            int index = ModSlotMenu45.SelectedIndex - 1;
            Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);

            if (index == -1)
            { Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 45, -1, false); }
            else
            { Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 45, index, false); }
        }
        /// <summary>
        /// Builds the Windows menu, which sets window tint through the Vehicle.Mods.WindowTint
        /// property rather than a numbered mod slot. Unlike the other builders, it creates the menu
        /// without checking a mod count. Indices map to tints in a fixed order, -1 None, 0 Stock, 1
        /// LightSmoke, 2 DarkSmoke, 3 PureBlack and 4 Green, and SetSlot46 and the Closed handler
        /// use the same order.
        /// </summary>
        private void GetSlot46(Vehicle car)
        {
            string PlateMod46Name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 51); ;
            int PlateMod46Total = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 51);

            ModSlotMenu46 = new NativeMenu("", "Windows");
            MenuPool.Add(ModSlotMenu46);
            CustomiseMenu.Add(ModSlotMenu46);

            // The range is fixed to indices -1 through 4, six tint options, instead of a count
            // read from the vehicle.
            for (int i = -1; i < 5; i++)
            {
                string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 46, i);
                string modName = Function.Call<string>(Hash.GET_LABEL_TEXT, modTextLabel);

                if (!Function.Call<bool>(Hash.GET_VEHICLE_MOD_VARIATION, car, 46, i))
                {

                    // The item text comes from GetWindowTintStyleName(i), not from the mod label
                    // read above.
                    string modName2 = GetWindowTintStyleName(i);

                    NativeItem mod = new NativeItem($"{modName2}", "", "$310");
                    ModSlotMenu46.Add(mod);
                    mod.Selected += SetSlot46;

                }
            }

            // Purchase at $310, with the same balance check and badge update as the other slots.
            ModSlotMenu46.ItemActivated += (sender, e) =>
            {
                this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                if (this.BankBalance >= 310)
                {
                    this.BankBalance -= 310;
                    this.UltimateConfig.SetValue("MONEY", "Bank Balance", this.BankBalance);
                    this.UltimateConfig.Save();

                    ClearBadges(this.ModSlotMenu46);
                    foreach (var item in ModSlotMenu46)
                    {
                        item.RightBadgeSet = null;
                        item.AltTitle = $"$310";
                    }
                    ModSlotMenu46.SelectedItem.RightBadgeSet = newbadge;
                    ModSlotMenu46.SelectedItem.AltTitle = "";

                    // slot46 is derived from the tint now on car, the vehicle passed to GetSlot46.
                    // After a preview of Dark Smoke this yields 2. A tint outside these six leaves
                    // slot46 unchanged.
                    if (car.Mods.WindowTint == VehicleWindowTint.None)
                    { slot46 = -1; }
                    else if (car.Mods.WindowTint == VehicleWindowTint.Stock)
                    { slot46 = 0; }
                    else if (car.Mods.WindowTint == VehicleWindowTint.LightSmoke)
                    { slot46 = 1; }
                    else if (car.Mods.WindowTint == VehicleWindowTint.DarkSmoke)
                    { slot46 = 2; }
                    else if (car.Mods.WindowTint == VehicleWindowTint.PureBlack)
                    { slot46 = 3; }
                    else if (car.Mods.WindowTint == VehicleWindowTint.Green)
                    { slot46 = 4; }
                    ShowCustomNoti("Purchased for $310", Color.Aqua);

                }
            };

            // Closing puts the tint recorded in slot46 back on the player's current vehicle. Any
            // other value of slot46 leaves the previewed tint in place.
            ModSlotMenu46.Closed += (sender, e) =>
            {
                Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                if (slot46 == -1)
                {
                    vehicle.Mods.WindowTint = VehicleWindowTint.None;
                }
                else if (slot46 == 0)
                {
                    vehicle.Mods.WindowTint = VehicleWindowTint.Stock;
                }
                else if (slot46 == 1)
                {
                    vehicle.Mods.WindowTint = VehicleWindowTint.LightSmoke;
                }
                else if (slot46 == 2)
                {
                    vehicle.Mods.WindowTint = VehicleWindowTint.DarkSmoke;
                }
                else if (slot46 == 3)
                {
                    vehicle.Mods.WindowTint = VehicleWindowTint.PureBlack;
                }
                else if (slot46 == 4)
                {
                    vehicle.Mods.WindowTint = VehicleWindowTint.Green;
                }
            };

        }
        /// <summary>
        /// Maps a number from 0 to 12 to a xenon colour name. Any other number, including -1, gives
        /// an empty string, so callers always get text back.
        /// </summary>
        private string GetXenonNames(int index)
        {
            switch (index)
            {
                case 0: return "White";
                case 1: return "Blue";
                case 2: return "Light Blue";
                case 3: return "Mint Green";
                case 4: return "Lime Green";
                case 5: return "Yellow";
                case 6: return "Golden Shower";
                case 7: return "Orange";
                case 8: return "Red";
                case 9: return "Pony Pink";
                case 10: return "Hot Pink";
                case 11: return "Purple";
                case 12: return "Blacklight";
                default: return "";

            }
        }
        /// <summary>
        /// Preview for the Windows menu. Position 0 gives index -1 and no tint, and position 3
        /// gives index 2 and Dark Smoke. Positions from 6 on match no branch and change nothing.
        /// </summary>
        private void SetSlot46(object sender, SelectedEventArgs e)
        {
            int index = ModSlotMenu46.SelectedIndex - 1;
            if (index == -1)
            {
                Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                vehicle.Mods.WindowTint = VehicleWindowTint.None;
            }
            else if (index == 0)
            {
                Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                vehicle.Mods.WindowTint = VehicleWindowTint.Stock;
            }
            else if (index == 1)
            {
                Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                vehicle.Mods.WindowTint = VehicleWindowTint.LightSmoke;
            }
            else if (index == 2)
            {
                Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                vehicle.Mods.WindowTint = VehicleWindowTint.DarkSmoke;
            }
            else if (index == 3)
            {
                Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                vehicle.Mods.WindowTint = VehicleWindowTint.PureBlack;
            }
            else if (index == 4)
            {
                Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                vehicle.Mods.WindowTint = VehicleWindowTint.Green;
            }
        }
        /// <summary>
        /// Slot 47, titled ???, has no price, purchase handler or close handler. Highlighting an
        /// item applies it and marks it owned straight away, and nothing is restored when the menu
        /// closes.
        /// </summary>
        private void GetSlot47(Vehicle car)
        {
            string Mod47Name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 47); ;
            int Mod47Total = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 47);
            if (Mod47Total > 0)
            {
                if (PartNames.ContainsKey(Mod47Name))
                {
                    Mod47Name = PartNames[Mod47Name];
                }

                ModSlotMenu47 = new NativeMenu("", "???");
                MenuPool.Add(ModSlotMenu47);
                CustomiseMenu.Add(ModSlotMenu47);

                // Unlike slots 43 to 45, the loop bound is the count read once before the loop.
                for (int i = -1; i < Mod47Total; i++)
                {
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 47, i);
                    string modName = Function.Call<string>(Hash.GET_LABEL_TEXT, modTextLabel);

                    if (!Function.Call<bool>(Hash.GET_VEHICLE_MOD_VARIATION, car, 47, i))
                    {

                        if (modName == "NULL")
                        { modName = "Stock"; }

                        // The item is built with a title only, so no price appears on the right.
                        NativeItem mod = new NativeItem($"{modName}");
                        ModSlotMenu47.Add(mod);

                        mod.Selected += SetSlot47;

                    }
                }
            }
        }
        /// <summary>
        /// Applies and badges the highlighted part in one step. The badge moves before the mod is
        /// set, and SelectedIndex - 1 gives the mod index, so position 1 sets mod 0.
        /// </summary>
        private void SetSlot47(object sender, SelectedEventArgs e)
        {
            int index = ModSlotMenu47.SelectedIndex - 1;
            ClearBadges(this.ModSlotMenu47);
            ModSlotMenu47.SelectedItem.RightBadgeSet = newbadge;

            Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);

            if (index == -1)
            { Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 47, -1, false); }
            else
            { Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 47, index, false); }
        }
        /// <summary>
        /// Livery menu for slot 48, priced at $1000, with the same preview, buy and restore cycle
        /// as slots 43 to 45.
        /// </summary>
        private void GetSlot48(Vehicle car)
        {
            string Mod48Name = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 48);
            int Mod48Total = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 48);
            if (Mod48Total > 0)
            {
                if (PartNames.ContainsKey(Mod48Name))
                {
                    Mod48Name = PartNames[Mod48Name];
                }

                ModSlotMenu48 = new NativeMenu("", "Livery");
                MenuPool.Add(ModSlotMenu48);
                CustomiseMenu.Add(ModSlotMenu48);

                for (int i = -1; i < Mod48Total; i++)
                {
                    string modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, GTA.Game.Player.Character.CurrentVehicle, 48, i);
                    string modName = Function.Call<string>(Hash.GET_LABEL_TEXT, modTextLabel);

                    if (!Function.Call<bool>(Hash.GET_VEHICLE_MOD_VARIATION, car, 48, i))
                    {

                        if (modName == "NULL")
                        { modName = "Stock"; }

                        NativeItem mod = new NativeItem($"{modName}", "", "$1000");
                        ModSlotMenu48.Add(mod);
                        mod.Selected += SetSlot48;

                    }
                }

                // A balance of 2500 becomes 1500 on purchase; at 999 nothing is charged.
                ModSlotMenu48.ItemActivated += (sender, e) =>
                {
                    this.BankBalance = this.UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (this.BankBalance >= 1000)
                    {
                        this.BankBalance -= 1000;
                        this.UltimateConfig.SetValue("MONEY", "Bank Balance", this.BankBalance);
                        this.UltimateConfig.Save();

                        ClearBadges(this.ModSlotMenu48);
                        foreach (var item in ModSlotMenu48)
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = $"$1000";
                        }
                        ModSlotMenu48.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu48.SelectedItem.AltTitle = "";

                        slot48 = Function.Call<int>(Hash.GET_VEHICLE_MOD, GTA.Game.Player.Character.CurrentVehicle, 48);

                        ShowCustomNoti("Purchased for $1000", Color.Aqua);
                    }
                };

                // Restores slot48 on close so an unpaid livery preview is removed.
                ModSlotMenu48.Closed += (sender, e) =>
                {
                    if (slot48 == -1)
                    {
                        Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 48, -1, false);
                    }
                    else
                    {
                        Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 48, slot48, false);

                    }
                };
            }
        }
        /// <summary>
        /// Preview for slot 48. SelectedIndex 2 applies livery index 1, and SelectedIndex 0 passes
        /// -1 for stock.
        /// </summary>
        private void SetSlot48(object sender, SelectedEventArgs e)
        {
            int index = ModSlotMenu48.SelectedIndex - 1;
            Vehicle vehicle = GTA.Game.Player.Character.CurrentVehicle;
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);

            if (index == -1)
            { Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 48, -1, false); }
            else
            { Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 48, index, false); }
        }
    }
}
