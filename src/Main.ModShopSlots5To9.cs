/*
 * Builds the shop submenus for vehicle mod slots 5 through 9, which differ only in slot number and
 * price. Each GetSlotN, given a vehicle, adds a submenu to CustomiseMenu and MenuPool only when
 * the slot has parts, lists stock plus every part not flagged gen9-exclusive, and wires three
 * handlers. Highlighting an item runs SetSlotN, which fits that part to the player's current
 * vehicle as a preview. Activating an item charges the bank balance stored in UltimateConfig and
 * records the fitted part in the slotN field. Closing the menu refits slotN, so an unpaid preview
 * is undone; the ModSlotMenuN and slotN fields are shared by the builder and these handlers.
 */
using System.Drawing;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using GTA.UI;
using LemonUI;
using LemonUI.Menus;

namespace ProjectIxtatra
{
	public partial class Main : Script
	{
		#region SLOT 5

		/// <summary>
		/// Builds the slot 5 menu at $200 per part. Each call assigns a new menu to ModSlotMenu5
		/// and adds it to MenuPool and CustomiseMenu, and the handlers always act on whatever
		/// ModSlotMenu5 holds when they run. When the vehicle reports no parts for the slot,
		/// nothing is built and no handlers are attached.
		/// </summary>
		void GetSlot5(Vehicle car)
		{
			var slotName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 5);
			// This count only decides whether the menu is built; the loop below asks the game for
			// the count again on each pass.
			var mod_count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 5);
			if (mod_count > 0)
			{
				// PartNames maps the game's slot name to a display name; names missing from it are
				// used as the game returns them.
				if (PartNames.ContainsKey(slotName))
				{
					slotName = PartNames[slotName];
				}
				ModSlotMenu5 = new NativeMenu("", slotName ?? "");
				MenuPool.Add(ModSlotMenu5);
				CustomiseMenu.Add(ModSlotMenu5);
				// The loop starts at -1, the stock part, so menu item 0 is stock. SetSlot5 maps the
				// menu index back to the mod, skipping the same flagged parts.
				for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 5); i++)
				{
					// Labels are read from the player's current vehicle, while the part count and
					// the exclusive flag are read from car.
					var modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 5, i);
					// The part's text label is turned into display text; an entry whose text comes
					// back as the literal "NULL" is shown as Stock below.
					var modName = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
					// Flagged parts get no item, so menu positions can fall behind mod indices:
					// with part 1 skipped, item 0 is stock, item 1 is part 0 and item 2 is part 2.
					var isExclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 5, i);
					if(isExclusive == false)
                    {
						if (modName == "NULL")
						{
							modName = "Stock";
						}
						// The third argument is the right-hand AltTitle, the price tag that the
						// purchase handler swaps for the owned badge.
						var mItem = new NativeItem(modName ?? "", "", "$200");
						ModSlotMenu5.Add(mItem);
						// Selected fires as the highlight moves onto an item, so each part is
						// fitted as a preview before it is bought.
						mItem.Selected += SetSlot5;
					}
				}
				// Charges for whatever part is on the vehicle at activation time, which the
				// Selected preview has just fitted. Activating the stock item costs the same as
				// any part.
				ModSlotMenu5.ItemActivated += (sender, e) =>
				{
					{
						// The balance is reloaded from the config on every purchase, so the check
						// uses the stored value and not what the BankBalance field held before.
						BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
						// Worked example: a stored balance of 500 becomes 300 and is saved at
						// once. At 150 the test fails and nothing happens, with no notice, so
						// closing the menu later refits the previous part.
						if (BankBalance >= 200)
						{
							BankBalance -= 200;
							UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
							UltimateConfig.Save();
							// Every item gets its price tag back and loses any badge, then only
							// the activated item carries newbadge with its price hidden, so one
							// item per menu shows as owned.
							ClearBadges(ModSlotMenu5);
							foreach (NativeItem item in ModSlotMenu5)
							{
								item.RightBadgeSet = null;
								item.AltTitle = "$200";
							}
							ModSlotMenu5.SelectedItem.RightBadgeSet = newbadge;
							ModSlotMenu5.SelectedItem.AltTitle = "";
							// The bought part is read back from the vehicle, not derived from the
							// menu index; the Closed handler refits this value, and -1 means
							// stock.
							slot5 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 5);

							ShowCustomNoti("Purchased for $200", Color.Aqua);

						}
					}
				};
				// Closing refits the part recorded in slot5, undoing any preview that was not paid
				// for; a value of -1 puts the stock part back.
				ModSlotMenu5.Closed += (sender, e) =>
				{
					if (slot5 == -1)
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						// Mod kit 0 is set before every SET_VEHICLE_MOD call, because the game
						// applies mods only once a kit is set on the vehicle.
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 5, -1, false);
					}
					else
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 5, slot5, false);
					}
				};
			}
		}
		/// <summary>
		/// Previews the highlighted part on the player's current vehicle. The menu index is mapped
		/// back to the mod, skipping flagged parts, so item 0 fits stock (-1).
		/// </summary>
		void SetSlot5(object sender, SelectedEventArgs e)
		{
			// SelectedIndex counts every listed item, stock included, so it goes through
			// MenuIndexToMod for this slot instead of being used as the mod index.
			var modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 5, ModSlotMenu5.SelectedIndex);
			if (modIndex == -1)
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 5, -1, false);
			}
			else
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 5, modIndex, false);
			}
		}

		#endregion

		#region SLOT 6
		
		/// <summary>
		/// Same flow as GetSlot5 for slot 6 at $100 per part. The price appears in the item tag,
		/// the balance check, the deduction, the reset tag and the notification, so all five must
		/// change together.
		/// </summary>
		void GetSlot6(Vehicle car)
		{
			var slotName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 6);
			var mod_count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 6);
			if (mod_count > 0)
			{
				if (PartNames.ContainsKey(slotName))
				{
					slotName = PartNames[slotName];
				}
				ModSlotMenu6 = new NativeMenu("", slotName ?? "");
				MenuPool.Add(ModSlotMenu6);
				CustomiseMenu.Add(ModSlotMenu6);
				// As in slot 5, the loop starts at -1 so item 0 is stock and SetSlot6 maps the
				// index back to the mod.
				for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 6); i++)
				{
					var modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 6, i);
					var modName = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
					// Exclusive parts are left out here too, which is why SetSlot6 cannot use the
					// menu position as the mod index.
					var isExclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 6, i);
					if (isExclusive == false)
					{
						if (modName == "NULL")
						{
							modName = "Stock";
						}
						var mItem = new NativeItem(modName ?? "", "", "$100");
						ModSlotMenu6.Add(mItem);
						mItem.Selected += SetSlot6;
					}
				}
				ModSlotMenu6.ItemActivated += (sender, e) =>
				{
					{
						BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
						// The test is inclusive: a balance of exactly 100 buys the part and leaves
						// 0.
						if (BankBalance >= 100)
						{
							BankBalance -= 100;
							UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
							UltimateConfig.Save();
							ClearBadges(ModSlotMenu6);
							foreach (NativeItem item in ModSlotMenu6)
							{
								item.RightBadgeSet = null;
								item.AltTitle = "$100";
							}
							ModSlotMenu6.SelectedItem.RightBadgeSet = newbadge;
							ModSlotMenu6.SelectedItem.AltTitle = "";
							// This stored part is what the Closed handler below refits, so a part
							// previewed after this purchase is dropped on close.
							slot6 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 6);

							ShowCustomNoti("Purchased for $100", Color.Aqua);

						}
					}
				};
				// Refits the last part bought in slot 6, or stock when slot6 is -1.
				ModSlotMenu6.Closed += (sender, e) =>
				{
					if (slot6 == -1)
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 6, -1, false);
					}
					else
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 6, slot6, false);
					}
				};
			}
		}
		/// <summary>
		/// Previews slot 6 parts. Item n fits the nth listed part, with item 0 as stock.
		/// </summary>
		void SetSlot6(object sender, SelectedEventArgs e)
		{
			// Maps the highlighted position to a slot 6 mod index, so item 0 gives -1 and fits the
			// stock part.
			var modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 6, ModSlotMenu6.SelectedIndex);
			if (modIndex == -1)
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 6, -1, false);
			}
			else
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 6, modIndex, false);
			}
		}
		#endregion

		#region SLOT 7

		/// <summary>
		/// Same flow as GetSlot5 for slot 7 at $135 per part, with ModSlotMenu7 and slot7 as the
		/// shared state.
		/// </summary>
		void GetSlot7(Vehicle car)
		{
			var slotName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 7);
			var mod_count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 7);
			if (mod_count > 0)
			{
				if (PartNames.ContainsKey(slotName))
				{
					slotName = PartNames[slotName];
				}
				ModSlotMenu7 = new NativeMenu("", slotName ?? "");
				MenuPool.Add(ModSlotMenu7);
				CustomiseMenu.Add(ModSlotMenu7);
				// The loop starts at -1 so the stock entry is first. This matches the mapping in
				// SetSlot7.
				for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 7); i++)
				{
					var modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 7, i);
					var modName = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
					var isExclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 7, i);
					if (isExclusive == false)
					{
						if (modName == "NULL")
						{
							modName = "Stock";
						}
						var mItem = new NativeItem(modName ?? "", "", "$135");
						ModSlotMenu7.Add(mItem);
						mItem.Selected += SetSlot7;
					}
				}
				ModSlotMenu7.ItemActivated += (sender, e) =>
				{
					{
						BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
						// With 134 in the bank the test fails and the purchase is silently
						// skipped; with 135 the balance drops to 0 and is saved.
						if (BankBalance >= 135)
						{
							BankBalance -= 135;
							UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
							UltimateConfig.Save();
							ClearBadges(ModSlotMenu7);
							foreach (NativeItem item in ModSlotMenu7)
							{
								item.RightBadgeSet = null;
								item.AltTitle = "$135";
							}
							ModSlotMenu7.SelectedItem.RightBadgeSet = newbadge;
							ModSlotMenu7.SelectedItem.AltTitle = "";
							// The value read back here is what closing the menu restores.
							slot7 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 7);

							ShowCustomNoti("Purchased for $135", Color.Aqua);

						}
					}
				};
				// Undoes any unpaid preview by refitting slot7.
				ModSlotMenu7.Closed += (sender, e) =>
				{
					if (slot7 == -1)
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 7, -1, false);
					}
					else
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 7, slot7, false);
					}
				};
			}
		}
		/// <summary>
		/// Previews slot 7 parts. Item n fits the nth listed part, with item 0 as stock.
		/// </summary>
		void SetSlot7(object sender, SelectedEventArgs e)
		{
			// The position includes the stock item, so it is mapped back to a slot 7 mod index
			// before fitting.
			var modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 7, ModSlotMenu7.SelectedIndex);
			if (modIndex == -1)
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 7, -1, false);
			}
			else
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 7, modIndex, false);
			}
		}

		#endregion

		#region SLOT 8

		/// <summary>
		/// Same flow as GetSlot5 for slot 8, the dearest of these slots at $310 per part.
		/// </summary>
		void GetSlot8(Vehicle car)
		{
			var slotName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 8);
			var mod_count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 8);
			if (mod_count > 0)
			{
				if (PartNames.ContainsKey(slotName))
				{
					slotName = PartNames[slotName];
				}
				ModSlotMenu8 = new NativeMenu("", slotName ?? "");
				MenuPool.Add(ModSlotMenu8);
				CustomiseMenu.Add(ModSlotMenu8);
				// The loop starts at -1 so the stock entry is first. This matches the mapping in
				// SetSlot8.
				for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 8); i++)
				{
					var modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 8, i);
					var modName = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
					var isExclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 8, i);
					if (isExclusive == false)
					{
						if (modName == "NULL")
						{
							modName = "Stock";
						}
						var mItem = new NativeItem(modName ?? "", "", "$310");
						ModSlotMenu8.Add(mItem);
						mItem.Selected += SetSlot8;
					}
				}
				ModSlotMenu8.ItemActivated += (sender, e) =>
				{
					{
						BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
						// Worked example: a balance of 1000 becomes 690 and is saved straight
						// away, before the badges change.
						if (BankBalance >= 310)
						{
							BankBalance -= 310;
							UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
							UltimateConfig.Save();
							ClearBadges(ModSlotMenu8);
							foreach (NativeItem item in ModSlotMenu8)
							{
								item.RightBadgeSet = null;
								item.AltTitle = "$310";
							}
							ModSlotMenu8.SelectedItem.RightBadgeSet = newbadge;
							ModSlotMenu8.SelectedItem.AltTitle = "";
							// Records the slot 8 part now fitted, which the Closed handler
							// restores.
							slot8 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 8);

							ShowCustomNoti("Purchased for $310", Color.Aqua);

						}
					}
				};
				// Refits the recorded slot 8 part so previews that were not bought are removed
				// when the menu closes.
				ModSlotMenu8.Closed += (sender, e) =>
				{
					if (slot8 == -1)
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 8, -1, false);
					}
					else
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 8, slot8, false);
					}
				};
			}
		}
		/// <summary>
		/// Previews slot 8 parts. Item n fits the nth listed part, with item 0 as stock.
		/// </summary>
		void SetSlot8(object sender, SelectedEventArgs e)
		{
			// Converts the highlighted position into a slot 8 mod index, with item 0 meaning
			// stock.
			var modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 8, ModSlotMenu8.SelectedIndex);
			if (modIndex == -1)
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 8, -1, false);
			}
			else
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 8, modIndex, false);
			}
		}
		#endregion

		#region SLOT 9

		/// <summary>
		/// Same flow as GetSlot5 for slot 9 at $250 per part, with ModSlotMenu9 and slot9 as the
		/// shared state.
		/// </summary>
		void GetSlot9(Vehicle car)
		{
			var slotName = Function.Call<string>(Hash.GET_MOD_SLOT_NAME, car, 9);
			var mod_count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 9);
			if (mod_count > 0)
			{
				if (PartNames.ContainsKey(slotName))
				{
					slotName = PartNames[slotName];
				}
				ModSlotMenu9 = new NativeMenu("", slotName ?? "");
				MenuPool.Add(ModSlotMenu9);
				CustomiseMenu.Add(ModSlotMenu9);
				// The loop starts at -1 so the stock entry is first. This matches the mapping in
				// SetSlot9.
				for (int i = -1; i < Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, car, 9); i++)
				{
					var modTextLabel = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, Game.Player.Character.CurrentVehicle, 9, i);
					var modName = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, modTextLabel);
					var isExclusive = Function.Call<bool>(Hash.IS_VEHICLE_MOD_GEN9_EXCLUSIVE, car, 9, i);
					if (isExclusive == false)
					{
						if (modName == "NULL")
						{
							modName = "Stock";
						}
						var mItem = new NativeItem(modName ?? "", "", "$250");
						ModSlotMenu9.Add(mItem);
						mItem.Selected += SetSlot9;
					}
				}
				ModSlotMenu9.ItemActivated += (sender, e) =>
				{
					{
						BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
						// A balance of 249 fails this test and nothing is charged; 250 or more is
						// accepted.
						if (BankBalance >= 250)
						{
							BankBalance -= 250;
							UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
							UltimateConfig.Save();
							ClearBadges(ModSlotMenu9);
							foreach (NativeItem item in ModSlotMenu9)
							{
								item.RightBadgeSet = null;
								item.AltTitle = "$250";
							}
							ModSlotMenu9.SelectedItem.RightBadgeSet = newbadge;
							ModSlotMenu9.SelectedItem.AltTitle = "";
							// Records the slot 9 part now fitted; closing the menu puts this part
							// back.
							slot9 = Function.Call<int>(Hash.GET_VEHICLE_MOD, Game.Player.Character.CurrentVehicle, 9);

							ShowCustomNoti("Purchased for $250", Color.Aqua);

						}
					}
				};
				// Refits slot9 on close, clearing any preview that was not paid for.
				ModSlotMenu9.Closed += (sender, e) =>
				{
					if (slot9 == -1)
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 9, -1, false);
					}
					else
					{
						Vehicle veh = Game.Player.Character.CurrentVehicle;
						Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
						Function.Call(Hash.SET_VEHICLE_MOD, veh, 9, slot9, false);
					}
				};
			}
		}
		/// <summary>
		/// Previews slot 9 parts. Item n fits the nth listed part, with item 0 as stock.
		/// </summary>
		void SetSlot9(object sender, SelectedEventArgs e)
		{
			// Maps the highlighted position to a slot 9 mod index, so the stock item gives -1.
			var modIndex = MenuIndexToMod(Game.Player.Character.CurrentVehicle, 9, ModSlotMenu9.SelectedIndex);
			if (modIndex == -1)
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 9, -1, false);
			}
			else
			{
				Vehicle veh = Game.Player.Character.CurrentVehicle;
				Function.Call(Hash.SET_VEHICLE_MOD_KIT, veh, 0);
				Function.Call(Hash.SET_VEHICLE_MOD, veh, 9, modIndex, false);
			}
		}
		#endregion
	}
}
