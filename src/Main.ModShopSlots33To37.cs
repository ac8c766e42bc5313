/*
 * Builds the shop submenus for vehicle mod slots 33 to 37, each at a fixed price: steering wheel
 * $120, shift levers $40, plaques $60, speakers $300 and trunk $175. For each slot, GetSlotN adds
 * a NativeMenu to MenuPool and CustomiseMenu only when the car offers mods there, and lists one
 * item per non-stock mod index. Moving the highlight fires Selected, and SetSlotN then fits that
 * mod to the player's current vehicle as a preview. Activating an item charges the bank balance
 * kept in UltimateConfig and records the fitted index in the slot field. Closing the menu refits
 * whatever that field holds, so a preview that was not paid for is undone.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using System.Drawing;
using System.Media;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Builds ModSlotMenu33 for the given car and wires its Selected, ItemActivated and Closed
        /// handlers. SetSlot33 and those handlers all read ModSlotMenu33, so this must run before
        /// any of them fire.
        /// </summary>
        private void GetSlot33(Vehicle car)
        {
            string part33Name = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, car, 33);
            int slot33count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 33);

            // A count of zero means the car offers no steering wheel options, so no submenu is
            // created and ModSlotMenu33 is not reassigned here.
            if (slot33count > 0)
            {
                if (PartNames.ContainsKey(part33Name))
                {
                    part33Name = PartNames[part33Name];
                }

                // The empty first argument leaves the banner title blank and the subtitle names
                // the slot. Adding the menu to MenuPool lets the pool process it, and adding it to
                // CustomiseMenu links it as a submenu entry there.
                ModSlotMenu33 = new NativeMenu("", "Steering Wheel");
                MenuPool.Add(ModSlotMenu33);
                CustomiseMenu.Add(ModSlotMenu33);

                // Index -1 is the game's stock value, so the loop runs from -1 up to one below the
                // mod count and re-reads the count on every pass. With 3 mods it visits -1, 0, 1
                // and 2.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 33); i++)
                {
                    string mod33slot = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 33, i);
                    // The label key from the line above is turned into display text; an item built
                    // from it shows that text as its title.
                    string mod33Name = Function.Call<string>(Hash.GET_LABEL_TEXT, mod33slot);

                    // Indices the game reports as stock are left out. An entry that passes this
                    // test but whose text comes back as NULL is listed as Stock.
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_STOCK, car, 33, i))
                    {
                        if (mod33Name == "NULL")
                        {
                            mod33Name = "Stock";
                        }
                        // The third argument puts the price in the item's AltTitle, in the same
                        // "$" form the purchase handler writes back later.
                        NativeItem ModSlot33Item = new NativeItem(mod33Name, "", "$120");
                        ModSlotMenu33.Add(ModSlot33Item);
                        // Selected fires when the highlight lands on the item, so each move fits
                        // that part on the car before any money changes hands.
                        ModSlot33Item.Selected += SetSlot33;
                    }
                }

                //set the money and remove money if part selected
                ModSlotMenu33.ItemActivated += (sender, e) =>
                {
                    // The balance is re-read from the MONEY section on every activation,
                    // defaulting to 0 when missing, so a value saved elsewhere is seen here. With
                    // 500 and price 120, 380 is written back and saved. With 100, nothing is
                    // charged, marked or recorded, and the Closed handler later removes the
                    // preview.
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    int price = 120;

                    if (BankBalance >= price)
                    {
                        BankBalance -= price;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        ClearBadges(ModSlotMenu33); // clear existing badges 
                        foreach (var item in ModSlotMenu33)  //resetting the price of the parts
                        {
                            // Every item, including any bought earlier, goes back to no badge and
                            // the price text, so only one item carries the bought mark at a time.
                            item.RightBadgeSet = null;
                            item.AltTitle = "$" + price;
                        }

                        // set new price validation thing
                        ModSlotMenu33.SelectedItem.RightBadgeSet = newbadge;
                        // An empty AltTitle hides the price on the item just bought, leaving
                        // newbadge as its only mark.
                        ModSlotMenu33.SelectedItem.AltTitle = "";
                        // get the slot value
                        slot33 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 33);

                        // The mod read back into slot33 just above is the one the Closed handler
                        // refits. After a failed purchase slot33 keeps its earlier value.
                        ShowCustomNoti("Purchased for $" + price, Color.Aqua);
                    }
                };

                //detect a close menu to revert back to the part set
                ModSlotMenu33.Closed += (sender, e) =>
                {
                    // Closing the menu undoes any preview by refitting slot33 on the current
                    // vehicle. A value of -1 refits the stock part, and any other value refits
                    // that mod index.
                    if (slot33 == -1)  //previously selected stock
                    {
                        //to revert to stock
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        // The mod kit is set to 0 before each SET_VEHICLE_MOD call, because the
                        // game applies vehicle mods only once a kit is set.
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 33, -1, false);
                        return;
                    }
                    else
                    {
                        //set it to the last part selected
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 33, slot33, false);
                    }

                };
            }
        }

        /// <summary>
        /// Preview handler for slot 33. It subtracts 1 from the highlighted position in
        /// ModSlotMenu33, so position 0 gives mod -1 (stock) and position 3 gives mod 2. The sender
        /// and event arguments are not read, because the position comes from the menu itself.
        /// </summary>
        private void SetSlot33(object sender, SelectedEventArgs e)
        {
            int mod33Index = ModSlotMenu33.SelectedIndex - 1;

            // For -1 the stock part is fitted, and for any other value that mod index is fitted.
            // Both branches act on the player's current vehicle rather than on the car the menu
            // was built from.
            if (mod33Index == -1)  //setting it to stock is a bit of a chore
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 33, -1, false);
            }
            else
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 33, mod33Index, false);
            }

        }

        /// <summary>
        /// Same build as GetSlot33, for slot 34 (shift levers) at $40 a part. It fills
        /// ModSlotMenu34, and its purchase handler updates slot34.
        /// </summary>
        private void GetSlot34(Vehicle car)
        {
            string part34Name = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, car, 34);
            int slot34count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 34);

            // With no mods reported for slot 34, the method returns without creating a menu or
            // attaching handlers.
            if (slot34count > 0)
            {
                if (PartNames.ContainsKey(part34Name))
                {
                    part34Name = PartNames[part34Name];
                }

                ModSlotMenu34 = new NativeMenu("", "Shift Levers");
                MenuPool.Add(ModSlotMenu34);
                CustomiseMenu.Add(ModSlotMenu34);

                // The loop starts at -1 so the stock index is offered along with mods 0 up to the
                // count minus one.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 34); i++)
                {
                    string mod34slot = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 34, i);
                    string mod34Name = Function.Call<string>(Hash.GET_LABEL_TEXT, mod34slot);

                    // A part the game reports as stock for this index gets no item, and its
                    // preview handler is not attached.
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_STOCK, car, 34, i))
                    {
                        if (mod34Name == "NULL")
                        {
                            mod34Name = "Stock";
                        }
                        NativeItem ModSlot34Item = new NativeItem(mod34Name, "", "$40");
                        ModSlotMenu34.Add(ModSlot34Item);
                        // Hovering any shift lever item fits it at once through SetSlot34. Only
                        // activation charges for it.
                        ModSlot34Item.Selected += SetSlot34;

                    }
                }

                //set the money and remove money if part selected
                ModSlotMenu34.ItemActivated += (sender, e) =>
                {
                    // The balance check uses >=, so an exact balance is enough. With 30 against a
                    // price of 40 the purchase is refused silently: no notification, no badge
                    // change, and slot34 stays as it was.
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    int price = 40;

                    if (BankBalance >= price)
                    {
                        BankBalance -= price;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        // The badges are cleared before the bought item is marked. Otherwise the
                        // item marked on an earlier purchase would keep its badge.
                        ClearBadges(ModSlotMenu34); // clear existing badges 
                        foreach (var item in ModSlotMenu34)  //resetting the price of the parts
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$" + price;
                        }

                        // set new price validation thing
                        ModSlotMenu34.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu34.SelectedItem.AltTitle = "";
                        // get the slot value
                        slot34 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 34);

                        // The notification shows only on success, and the price text uses the same
                        // local value that was just charged.
                        ShowCustomNoti("Purchased for $" + price, Color.Aqua);
                    }
                };

                //detect a close menu to revert back to the part set
                ModSlotMenu34.Closed += (sender, e) =>
                {
                    // Whatever the highlight last previewed is replaced by slot34, so leaving
                    // without paying restores the last bought or starting shift lever.
                    if (slot34 == -1)  //previously selected stock
                    {
                        //to revert to stock
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 34, -1, false);
                        return;
                    }
                    else
                    {
                        //set it to the last part selected
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 34, slot34, false);
                    }

                };
            }
        }

        /// <summary>
        /// Fits the highlighted shift lever on the current vehicle. Position 1 in ModSlotMenu34
        /// becomes mod index 0.
        /// </summary>
        private void SetSlot34(object sender, SelectedEventArgs e)
        {
            int mod34Index = ModSlotMenu34.SelectedIndex - 1;

            // Position 0 gives -1, the stock value, which is passed straight to SET_VEHICLE_MOD
            // like any other index.
            if (mod34Index == -1)  //setting it to stock is a bit of a chore
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 34, -1, false);
            }
            else
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 34, mod34Index, false);
            }

        }

        /// <summary>
        /// Same build as GetSlot33, for slot 35 (plaques) at $60 a part, using ModSlotMenu35 and
        /// slot35.
        /// </summary>
        private void GetSlot35(Vehicle car)
        {
            string part35Name = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, car, 35);
            int slot35count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 35);

            // The submenu and its handlers exist only when the car has at least one plaque option.
            if (slot35count > 0)
            {
                if (PartNames.ContainsKey(part35Name))
                {
                    part35Name = PartNames[part35Name];
                }

                ModSlotMenu35 = new NativeMenu("", "Plaques");
                MenuPool.Add(ModSlotMenu35);
                CustomiseMenu.Add(ModSlotMenu35);

                // The count call runs again on each pass, so the upper bound is re-read every
                // iteration rather than taken from slot35count.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 35); i++)
                {
                    string mod35slot = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 35, i);
                    string mod35Name = Function.Call<string>(Hash.GET_LABEL_TEXT, mod35slot);

                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_STOCK, car, 35, i))
                    {
                        // A NULL label text is the only case renamed, and it is always shown as
                        // Stock.
                        if (mod35Name == "NULL")
                        {
                            mod35Name = "Stock";
                        }
                        NativeItem ModSlot35Item = new NativeItem(mod35Name, "", "$60");
                        ModSlotMenu35.Add(ModSlot35Item);
                        ModSlot35Item.Selected += SetSlot35;
                    }
                }

                //set the money and remove money if part selected
                ModSlotMenu35.ItemActivated += (sender, e) =>
                {
                    // Reading the balance fresh keeps BankBalance in step with the saved file.
                    // With exactly 60, the purchase goes through and 0 is saved.
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    int price = 60;

                    if (BankBalance >= price)
                    {
                        BankBalance -= price;
                        // SetValue alone only changes the loaded values; Save writes them to
                        // storage, so a charge is kept on disk before the menu is updated.
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        // Each item's AltTitle is reset to "$60" because the price is fixed for
                        // every plaque in this slot.
                        ClearBadges(ModSlotMenu35); // clear existing badges 
                        foreach (var item in ModSlotMenu35)  //resetting the price of the parts
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$" + price;
                        }

                        // set new price validation thing
                        ModSlotMenu35.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu35.SelectedItem.AltTitle = "";
                        // get the slot value
                        slot35 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 35);

                        ShowCustomNoti("Purchased for $" + price, Color.Aqua);
                    }
                };

                //detect a close menu to revert back to the part set
                ModSlotMenu35.Closed += (sender, e) =>
                {
                    // slot35 holds the last plaque read back at purchase time, and refitting it
                    // here discards any unpaid preview.
                    if (slot35 == -1)  //previously selected stock
                    {
                        //to revert to stock
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 35, -1, false);
                        return;
                    }
                    else
                    {
                        //set it to the last part selected
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 35, slot35, false);
                    }

                };
            }
        }

        /// <summary>
        /// Preview handler for plaques. It maps a menu position to a mod index by subtracting 1, so
        /// position 2 fits mod 1.
        /// </summary>
        private void SetSlot35(object sender, SelectedEventArgs e)
        {
            int mod35Index = ModSlotMenu35.SelectedIndex - 1;

            // The mod kit is set to 0 in both branches before the mod is fitted, the same order
            // used by the Closed handler.
            if (mod35Index == -1)  //setting it to stock is a bit of a chore
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 35, -1, false);
            }
            else
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 35, mod35Index, false);
            }

        }

        /// <summary>
        /// Same build as GetSlot33, for slot 36 (speakers), the most expensive slot here at $300 a
        /// part.
        /// </summary>
        private void GetSlot36(Vehicle car)
        {
            string part36Name = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, car, 36);
            int slot36count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 36);

            // Skipped entirely when slot 36 has no options, so ModSlotMenu36 and slot36 are left
            // as they were.
            if (slot36count > 0)
            {
                if (PartNames.ContainsKey(part36Name))
                {
                    part36Name = PartNames[part36Name];
                }

                ModSlotMenu36 = new NativeMenu("", "Speakers");
                MenuPool.Add(ModSlotMenu36);
                CustomiseMenu.Add(ModSlotMenu36);

                // With 2 speaker mods the loop visits -1, 0 and 1, one item each unless the game
                // reports that index as stock.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 36); i++)
                {
                    string mod36slot = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 36, i);
                    string mod36Name = Function.Call<string>(Hash.GET_LABEL_TEXT, mod36slot);
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_STOCK, car, 36, i))
                    {
                        if (mod36Name == "NULL")
                        {
                            mod36Name = "Stock";
                        }
                        NativeItem ModSlot36Item = new NativeItem(mod36Name, "", "$300");
                        ModSlotMenu36.Add(ModSlot36Item);
                        // Each speaker item previews itself through SetSlot36 when highlighted.
                        ModSlot36Item.Selected += SetSlot36;
                    }
                }

                //set the money and remove money if part selected
                ModSlotMenu36.ItemActivated += (sender, e) =>
                {
                    // The balance must be at least 300. With 1000 it drops to 700 and is saved,
                    // and with 299 nothing changes.
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    int price = 300;

                    if (BankBalance >= price)
                    {
                        BankBalance -= price;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        ClearBadges(ModSlotMenu36); // clear existing badges 
                        // Rewriting every AltTitle to "$300" removes the empty title left on an
                        // item bought earlier.
                        foreach (var item in ModSlotMenu36)  //resetting the price of the parts
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$" + price;
                        }

                        // set new price validation thing
                        ModSlotMenu36.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu36.SelectedItem.AltTitle = "";
                        // get the slot value
                        slot36 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 36);

                        // The notification fires after the save and after slot36 is read back, so
                        // the stored balance is already updated when the message appears.
                        ShowCustomNoti("Purchased for $" + price, Color.Aqua);
                    }
                };

                //detect a close menu to revert back to the part set
                ModSlotMenu36.Closed += (sender, e) =>
                {
                    // Refits slot36 on close. A purchase made earlier in this session is what gets
                    // restored, not the last item highlighted.
                    if (slot36 == -1)  //previously selected stock
                    {
                        //to revert to stock
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 36, -1, false);
                        return;
                    }
                    else
                    {
                        //set it to the last part selected
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 36, slot36, false);
                    }

                };

            }
        }

        /// <summary>
        /// Fits the highlighted speaker mod, using the position in ModSlotMenu36 minus 1 as the mod
        /// index.
        /// </summary>
        private void SetSlot36(object sender, SelectedEventArgs e)
        {
            int mod36Index = ModSlotMenu36.SelectedIndex - 1;

            // A result of -1 refits the stock speakers, and any other value is passed through as
            // the mod index.
            if (mod36Index == -1)  //setting it to stock is a bit of a chore
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 36, -1, false);
            }
            else
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 36, mod36Index, false);
            }

        }

        /// <summary>
        /// Same build as GetSlot33, for slot 37 (trunk) at $175 a part, using ModSlotMenu37 and
        /// slot37.
        /// </summary>
        private void GetSlot37(Vehicle car)
        {
            string part37Name = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, car, 37);
            int slot37count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 37);

            // No trunk options means no submenu, so nothing for slot 37 appears under
            // CustomiseMenu.
            if (slot37count > 0)
            {
                if (PartNames.ContainsKey(part37Name))
                {
                    part37Name = PartNames[part37Name];
                }

                ModSlotMenu37 = new NativeMenu("", "Trunk");
                MenuPool.Add(ModSlotMenu37);
                CustomiseMenu.Add(ModSlotMenu37);

                // Indices run from -1, the stock value, up to the trunk mod count minus one.
                for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 37); i++)
                {
                    string mod37slot = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 37, i);
                    string mod37Name = Function.Call<string>(Hash.GET_LABEL_TEXT, mod37slot);
                    if (!Function.Call<bool>(Hash.IS_VEHICLE_MOD_STOCK, car, 37, i))
                    {
                        if (mod37Name == "NULL")
                        {
                            mod37Name = "Stock";
                        }
                        // The "$175" shown here must match the price charged in the ItemActivated
                        // handler below.
                        NativeItem ModSlot37Item = new NativeItem(mod37Name, "", "$175");
                        ModSlotMenu37.Add(ModSlot37Item);
                        ModSlot37Item.Selected += SetSlot37;
                    }
                }

                //set the money and remove money if part selected
                ModSlotMenu37.ItemActivated += (sender, e) =>
                {
                    // With 200 in the bank, buying a trunk leaves 25, which is saved. A balance of
                    // 174 is refused without any message.
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    int price = 175;

                    if (BankBalance >= price)
                    {
                        BankBalance -= price;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        // Every trunk item goes back to "$175" and no badge, and then only the
                        // selected one is marked as bought.
                        ClearBadges(ModSlotMenu37); // clear existing badges 
                        foreach (var item in ModSlotMenu37)  //resetting the price of the parts
                        {
                            item.RightBadgeSet = null;
                            item.AltTitle = "$" + price;
                        }

                        // set new price validation thing
                        ModSlotMenu37.SelectedItem.RightBadgeSet = newbadge;
                        ModSlotMenu37.SelectedItem.AltTitle = "";
                        // get the slot value
                        slot37 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 37);

                        ShowCustomNoti("Purchased for $" + price, Color.Aqua);
                    }
                };

                //detect a close menu to revert back to the part set
                ModSlotMenu37.Closed += (sender, e) =>
                {
                    // Closing refits slot37, which reverts the trunk to the last part actually
                    // paid for.
                    if (slot37 == -1)  //previously selected stock
                    {
                        //to revert to stock
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 37, -1, false);
                        return;
                    }
                    else
                    {
                        //set it to the last part selected
                        Vehicle currentCar = Game.Player.Character.CurrentVehicle;
                        Function.Call(Hash.SET_VEHICLE_MOD_KIT, currentCar, 0);
                        Function.Call(Hash.SET_VEHICLE_MOD, currentCar, 37, slot37, false);
                    }

                };
            }
        }

        /// <summary>
        /// Preview handler for the trunk. Position 1 in ModSlotMenu37 fits mod 0, and position 0
        /// refits the stock trunk.
        /// </summary>
        private void SetSlot37(object sender, SelectedEventArgs e)
        {
            int mod37Index = ModSlotMenu37.SelectedIndex - 1;

            if (mod37Index == -1)  //setting it to stock is a bit of a chore
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 37, -1, false);
            }
            else
            {
                Vehicle car = Game.Player.Character.CurrentVehicle;
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, car, 0);
                Function.Call(Hash.SET_VEHICLE_MOD, car, 37, mod37Index, false);
            }

        }
    }
}
