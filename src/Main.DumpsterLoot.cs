/*
 * Runs a dumpster search and a scrap shop. DumpsterLoot draws one random roll, and the block
 * matching it gives a weapon, cash, an inventory item or damage, then shows a notification and
 * plays a speech line. Item counts are kept both in fields of Main and in the INVENTORY section of
 * UltimateConfig. LoadScrapConfig reloads the fields from the config before each change, the
 * change is written back with SetValue and Save, and the matching menu item's AltTitle is
 * refreshed. Each Sell handler reads the chosen quantity from its list item, checks stock, lowers
 * the count, adds quantity times a fixed price to the MONEY bank balance and calls UpdateTitles.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using System.Drawing;
using GTA.UI;
using System.Drawing.Text;
using System.Runtime.Remoting;
using LemonUI;
using LemonUI.Menus;
using FontStyle = GTA.UI.FontStyle;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
		/// <summary>
		/// Picks one outcome per call from a single roll. Every block is a separate if on the same
		/// value, so the roll alone decides which block runs. Rewards write to the config straight
		/// away, and injuries lower the player character's Health directly.
		/// </summary>
		private void DumpsterLoot()
		{
			Random rnd = new Random();
			// Random.Next excludes its upper bound, so this roll is drawn from 1 to 29.
			int dumpsterLoot = rnd.Next(1, 30);

			if (dumpsterLoot == 1)
			{
				// Gives the weapon with 0 ammo and equips it. Blocks 2 to 4 follow the same
				// pattern with a different WeaponHash.
				Game.Player.Character.Weapons.Give(WeaponHash.PoolCue, 0, true, true);
				ShowCustomNoti2("You found a ~y~Pool Cue.", Color.Blue);

                // When pedHandle is 0, 1 or 2, the player character speaks the line itself. Any
                // other value sends the line through this class's own PlayAmbientSpeech overload
                // with 0 as its first argument. The same two-way choice is repeated in every block
                // below, with only the speech name changing.
                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
				else { PlayAmbientSpeech(0, "GENERIC_YES"); }
            }

			if (dumpsterLoot == 2)
			{
				Game.Player.Character.Weapons.Give(WeaponHash.Crowbar, 0, true, true);
				ShowCustomNoti2("You found a ~y~Crowbar.", Color.Blue);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }
            }

			if (dumpsterLoot == 3)
			{
				Game.Player.Character.Weapons.Give(WeaponHash.Knife, 0, true, true);
				ShowCustomNoti2("You found a ~y~Knife.", Color.Blue);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }
            }

			if (dumpsterLoot == 4)
			{
				Game.Player.Character.Weapons.Give(WeaponHash.SwitchBlade, 0, true, true);
				ShowCustomNoti2("You found a ~y~SwitchBlade.", Color.Blue);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }
            }

			if (dumpsterLoot == 5)
			{
				Random rndm = new Random();

				// LoadCash runs before the amount is drawn, and IncreaseCash is the step that
				// receives it after the notification and speech.
				LoadCash();
				// The upper bound is exclusive, so the amount runs from 1 to 9.
				int foundCash = rndm.Next(1, 10);

				ShowCustomNoti2($"You found ~g~${foundCash}", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                IncreaseCash(foundCash);
			}

			if (dumpsterLoot == 6)
			{
				// Health is lowered by 40 in place. The glass, needle and rat blocks use the same
				// amount, while the rusty knife block uses 20.
				Game.Player.Character.Health -= 40;
				ShowCustomNoti2("~r~You poked your hand on a used needle", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			else if (dumpsterLoot == 6)
			{
				Game.Player.Character.Health -= 40;
				ShowCustomNoti2("~r~You got bit by a rat", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 7)
			{
				Game.Player.Character.Health -= 40;
				ShowCustomNoti2("~r~You got injured on smashed glass", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 8)
			{
				Random rndm = new Random();

				int amountOfScraps = rndm.Next(1, 2);
				ShowCustomNoti2($"You found ~b~{amountOfScraps} ~s~of ~y~scrap metal!", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                // Reloads every scrap counter from the config before adding, so the sum starts
                // from the saved value rather than from a field that may be out of date.
                LoadScrapConfig();
				amountOfScrapMetal = amountOfScrapMetal + amountOfScraps;
				// The key name must match the one LoadScrapConfig reads, or the saved count would
				// not be picked up on the next load.
				UltimateConfig.SetValue<int>("INVENTORY", "Scrap Metal", amountOfScrapMetal);
				UltimateConfig.Save();

				// Writes the new count into the menu item's AltTitle so the inventory menu shows
				// it without waiting for UpdateTitles.
				propScrapMetal.AltTitle = $"{amountOfScrapMetal}";
			}

			if (dumpsterLoot == 9)
			{
				Random rndm = new Random();

				// The exclusive upper bound makes the bottle count 1 to 6. For example, a draw of
				// 4 with 3 bottles already saved stores 7.
				int amountOfScraps = rndm.Next(1, 7);
				ShowCustomNoti2($"You found ~b~{amountOfScraps} ~s~of ~y~glass bottles", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                LoadScrapConfig();
				amountOfGlassBottles = amountOfGlassBottles + amountOfScraps;
				UltimateConfig.SetValue<int>("INVENTORY", "Glass Bottles", amountOfGlassBottles);
				UltimateConfig.Save();

				propGlassBottle.AltTitle = $"{amountOfGlassBottles}";
			}

			// This branch fires only when the roll is 10.
			if (dumpsterLoot == 10)
			{
                LoadSettingsFile();
                // The weed count is not one of the fields LoadScrapConfig fills, so it is read
                // from the DRUGS section here with a default of 0 when the key is missing, then
                // raised by exactly one gram.
                amountOfWeedGramsInventory = UltimateConfig.GetValue<int>("DRUGS", "WeedGrams", 0);
                amountOfWeedGramsInventory = amountOfWeedGramsInventory + 1;

                UltimateConfig.SetValue<int>("DRUGS", "WeedGrams", amountOfWeedGramsInventory);
				UltimateConfig.Save();

                ShowCustomNoti2("You found a ~b~1 gram bag~s~ of ~y~weed", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }
            }

			if (dumpsterLoot == 11)
			{
				Random rndm = new Random();

				// The lower bound is 4 and the upper bound is exclusive, so the count is 4 up to 9.
				int amountOfScraps = rndm.Next(4, 10);
				ShowCustomNoti2($"You found ~b~{amountOfScraps} ~s~of ~y~tin cans", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                LoadScrapConfig();
				amountOfTinCans = amountOfTinCans + amountOfScraps;
				UltimateConfig.SetValue<int>("INVENTORY", "Tin Cans", amountOfTinCans);
				UltimateConfig.Save();

				propTinCans.AltTitle = $"{amountOfTinCans}";
			}

			if (dumpsterLoot == 12)
			{
				ShowCustomNoti2($"You found a ~y~CPU chip", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                LoadScrapConfig();
				// The CPU chip reward is always a single unit, with no random amount.
				amountOfCpuChips = amountOfCpuChips + 1;
				UltimateConfig.SetValue<int>("INVENTORY", "Cpu Chips", amountOfCpuChips);
				UltimateConfig.Save();

				propCPUChip.AltTitle = $"{amountOfCpuChips}";
			}

			if (dumpsterLoot == 13)
			{
				ShowCustomNoti2("~r~You found and discarded an unwanted sex toy", Color.Red);
				// This block ignores pedHandle and always has the player character speak, using
				// ForceNormalClear as the modifier.
				Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED", SpeechModifier.ForceNormalClear);
			}

			if (dumpsterLoot == 14)
			{
				Random rndm = new Random();

				// The exclusive bound gives 1 to 3 wires per find.
				int amountOfScraps = rndm.Next(1, 4);
				ShowCustomNoti2($"You found ~b~{amountOfScraps} ~s~of ~y~electrical wires", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                LoadScrapConfig();
				amountOfElectricalWire = amountOfElectricalWire + amountOfScraps;
				UltimateConfig.SetValue<int>("INVENTORY", "Electrical Wires", amountOfElectricalWire);
				UltimateConfig.Save();

				propElectricalWires.AltTitle = $"{amountOfElectricalWire}";
			}

			if (dumpsterLoot == 15)
			{
				ShowCustomNoti2("~r~You found and discarded an moldy apple", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 16)
			{
				ShowCustomNoti2("~r~You found and discarded an empty bag", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 17)
			{
				ShowCustomNoti2("~r~You found and discarded a pack of empty cigarettes", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 18)
			{
                LoadSettingsFile();
                // Cigarettes are read fresh from the INVENTORY section and default to 0. The
                // amount added is 10.
                AmountOfCigs = UltimateConfig.GetValue<int>("INVENTORY", "Cigs", 0);
				AmountOfCigs = AmountOfCigs + 10;
                UltimateConfig.SetValue("INVENTORY", "Cigs", AmountOfCigs);
                UltimateConfig.Save();

                ShowCustomNoti2("You found a ~b~10 ~s~pack of ~y~cigs", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }
            }

			if (dumpsterLoot == 19)
			{
				Game.Player.Character.Health -= 40;
				ShowCustomNoti2("~r~You poked your hand on a used needle", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 20)
			{
				Game.Player.Character.Health -= 40;
				ShowCustomNoti2("~r~You got bit by a rat", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 21)
			{
				// The rusty knife costs 20 health, half of what the other injury blocks take.
				Game.Player.Character.Health -= 20;
				ShowCustomNoti2("~r~You found and discarded a rusty knife", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 22)
			{
				ShowCustomNoti2("~r~You found and discarded a broken phone charger", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 23)
			{
				ShowCustomNoti2("~r~You found nothing of any worth", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

			if (dumpsterLoot == 24)
			{
				Random rndm = new Random();

				// The exclusive bound gives 1 or 2 rubber pipes.
				int amountOfScraps = rndm.Next(1, 3);
				ShowCustomNoti2($"You found ~b~{amountOfScraps} ~y~Rubber Pipes", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                LoadScrapConfig();
				amountOfRubberPipe = amountOfRubberPipe + amountOfScraps;
				UltimateConfig.SetValue<int>("INVENTORY", "Rubber Pipe", amountOfRubberPipe);
				UltimateConfig.Save();

				propRubberPipe.AltTitle = $"{amountOfRubberPipe}";
			}

			if (dumpsterLoot == 25)
			{
				Random rndm = new Random();

				int amountOfScraps = rndm.Next(1, 2);
				ShowCustomNoti2($"You found ~b~{amountOfScraps} ~y~Copper Pipes", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                LoadScrapConfig();
				amountOfCopperPipe = amountOfCopperPipe + amountOfScraps;
				UltimateConfig.SetValue<int>("INVENTORY", "Copper Pipe", amountOfCopperPipe);
				UltimateConfig.Save();

				propCopperPipe.AltTitle = $"{amountOfCopperPipe}";
			}

			if (dumpsterLoot == 26)
			{
				ShowCustomNoti2($"You found ~a~y~old phone", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                LoadScrapConfig();
				// Old phones and radios are added one at a time, each under its own INVENTORY key.
				amountOfOldPhone = amountOfOldPhone + 1;
				UltimateConfig.SetValue<int>("INVENTORY", "Old Phone", amountOfOldPhone);
				UltimateConfig.Save();

				propPhone.AltTitle = $"{amountOfOldPhone}";
			}

			if (dumpsterLoot == 27)
			{
				ShowCustomNoti2($"You found ~a~y~radio", Color.Green);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_YES"); }
                else { PlayAmbientSpeech(0, "GENERIC_YES"); }

                LoadScrapConfig();
				amountOfRadio = amountOfRadio + 1;
				UltimateConfig.SetValue<int>("INVENTORY", "Radio", amountOfRadio);
				UltimateConfig.Save();

				propRadio.AltTitle = $"{amountOfRadio}";
			}

			if (dumpsterLoot == 28)
			{
				Game.Player.Character.Health -= 40;
				ShowCustomNoti2("~r~You got bit by a rat", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

            if (dumpsterLoot == 29)
            {
                Game.Player.Character.Health -= 40;
                ShowCustomNoti2("~r~You got bit by a rat", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }

            if (dumpsterLoot == 30)
            {
                Game.Player.Character.Health -= 40;
                ShowCustomNoti2("~r~You poked your hand on a used needle", Color.Red);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2) { Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED"); }
                else { PlayAmbientSpeech(0, "GENERIC_CURSE_MED"); }
            }
		}

        /// <summary>
        /// Writes 0 to five INVENTORY keys (tin cans, glass bottles, electrical wires, scrap metal
        /// and CPU chips) and saves. The rubber pipe, copper pipe, radio and old phone keys keep
        /// whatever they held.
        /// </summary>
        private void SaveScrapConfig()
		{
			LoadSettingsFile();
			UltimateConfig.SetValue<int>("INVENTORY", "Tin Cans", 0);
			UltimateConfig.SetValue<int>("INVENTORY", "Glass Bottles", 0);
			UltimateConfig.SetValue<int>("INVENTORY", "Electrical Wires", 0);
			UltimateConfig.SetValue<int>("INVENTORY", "Scrap Metal", 0);
			UltimateConfig.SetValue<int>("INVENTORY", "Cpu Chips", 0);
			UltimateConfig.Save();
		}

		/// <summary>
		/// Fills the nine scrap counter fields from the INVENTORY section, each defaulting to 0
		/// when its key is absent. Every change in this file calls it first so the fields match the
		/// saved file.
		/// </summary>
		private void LoadScrapConfig()
		{
			LoadSettingsFile();
			amountOfTinCans = UltimateConfig.GetValue<int>("INVENTORY", "Tin Cans", 0);
			amountOfGlassBottles = UltimateConfig.GetValue<int>("INVENTORY", "Glass Bottles", 0);
			amountOfElectricalWire = UltimateConfig.GetValue<int>("INVENTORY", "Electrical Wires", 0);
			amountOfScrapMetal = UltimateConfig.GetValue<int>("INVENTORY", "Scrap Metal", 0);
			amountOfCpuChips = UltimateConfig.GetValue<int>("INVENTORY", "Cpu Chips", 0);
			amountOfRubberPipe = UltimateConfig.GetValue<int>("INVENTORY", "Rubber Pipe", 0);
			amountOfCopperPipe = UltimateConfig.GetValue<int>("INVENTORY", "Copper Pipe", 0);
			amountOfRadio = UltimateConfig.GetValue<int>("INVENTORY", "Radio", 0);
			amountOfOldPhone = UltimateConfig.GetValue<int>("INVENTORY", "Old Phone", 0);
		}

		/// <summary>
		/// Pushes the in-memory counters into the shop and inventory menus. It reads only the
		/// fields, so callers must update them (as the Sell handlers do) before calling.
		/// </summary>
		private void UpdateTitles()
		{
			propCPUChip.AltTitle = $"{amountOfCpuChips}";
			propElectricalWires.AltTitle = $"{amountOfElectricalWire}";
			propGlassBottle.AltTitle = $"{amountOfGlassBottles}";
			propScrapMetal.AltTitle = $"{amountOfScrapMetal}";
			propTinCans.AltTitle = $"{amountOfTinCans}";

			// The third entry of each sell list is overwritten with the current count, so the
			// largest pick shown in that slot matches the stock.
			sellTinCans.Items[2] = amountOfTinCans;
			sellElectricalWire.Items[2] = amountOfElectricalWire;
			sellScrapMetal.Items[2] = amountOfScrapMetal;
			sellGlassBottle.Items[2] = amountOfGlassBottles;
			sellCPUChip.Items[2] = amountOfCpuChips;
			sellOldPhone.Items[2] = amountOfOldPhone;
			sellRadio.Items[2] = amountOfRadio;

			// The price in each description is text only. The Sell handlers use their own
			// multipliers, which for tin cans, glass bottles, wire, scrap metal, CPU chips and
			// rubber pipe match these figures: 1, 1, 7, 5, 55 and 3.
			sellTinCans.Description = $"You have ~y~{amountOfTinCans} ~s~in inventory~n~Sell Price Per 1: ~g~$1";
			sellElectricalWire.Description = $"You have ~y~{amountOfElectricalWire} ~s~in inventory~n~Sell Price Per 1: ~g~$7";
			sellScrapMetal.Description = $"You have ~y~{amountOfScrapMetal} ~s~in inventory~n~Sell Price Per 1: ~g~$5";
			sellGlassBottle.Description = $"You have ~y~{amountOfGlassBottles} ~s~in inventory~n~Sell Price Per 1: ~g~$1";
			sellCPUChip.Description = $"You have ~y~{amountOfCpuChips} ~s~in inventory~n~Sell Price Per 1: ~g~$55";
			sellCopperPipe.Description = $"You have ~y~{amountOfCopperPipe} ~s~in inventory~n~Sell Price Per 1: ~g~$12";
			sellRubberPipe.Description = $"You have ~y~{amountOfRubberPipe} ~s~in inventory~n~Sell Price Per 1: ~g~$3";
			sellRadio.Description = $"You have ~y~{amountOfRadio} ~s~in inventory~n~Sell Price Per 1: ~g~$15";
			sellOldPhone.Description = $"You have ~y~{amountOfOldPhone} ~s~in inventory~n~Sell Price Per 1: ~g~$30";
		}

		/// <summary>
		/// Sells the chosen number of tin cans at $1 each. The inventory is reloaded first so the
		/// stock check uses the saved count.
		/// </summary>
		private void SellTinCansToShop(object sender, EventArgs e)
		{
			LoadScrapConfig();

			// SelectedItem is the quantity the player picked in the list, and it is used both as
			// the count to remove and as the base of the payment.
			int SoldTinCans = sellTinCans.SelectedItem;
			int moneyForTinCans = SoldTinCans;

			// A quantity below 1 ends the handler with no change and no notification.
			if (SoldTinCans >= 1)
			{
				// Selling more than is held only shows the red notice. With 5 cans, picking 7 is
				// refused and picking 5 leaves 0.
				if (amountOfTinCans >= SoldTinCans)
				{
					amountOfTinCans = amountOfTinCans - SoldTinCans;
					UltimateConfig.SetValue<int>("INVENTORY", "Tin Cans", amountOfTinCans);
					UltimateConfig.Save();

					// The inventory change is saved first. The balance is then read from the MONEY
					// section with a default of 0, raised by the payment and saved in a second
					// write.
					LoadSettingsFile();
					BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
					BankBalance = BankBalance + moneyForTinCans;
					UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
					UltimateConfig.Save();

					ShowCustomNoti($"You sold ~y~{SoldTinCans} ~b~tin cans ~s~for ~g~${moneyForTinCans}~n~~s~You now have ~y~{amountOfTinCans} ~s~in inventory", Color.Green);
					// Refreshes the menus so the list and description show the reduced stock.
					UpdateTitles();
				}
				else { ShowCustomNoti($"You don't have enough Tin Cans to sell.", Color.Red); }
			}
		}

		/// <summary>
		/// Same flow as the tin can handler, paying $7 per wire. For example, selling 3 of 5 wires
		/// pays $21 and leaves 2.
		/// </summary>
		private void SellElectricalWireToShop(object sender, EventArgs e)
		{
			LoadScrapConfig();

			int SoldElectricalWire = sellElectricalWire.SelectedItem;
			int moneyForElectricalWire = SoldElectricalWire * 7;

			if (SoldElectricalWire >= 1)
			{
				if (amountOfElectricalWire >= SoldElectricalWire)
				{
					amountOfElectricalWire = amountOfElectricalWire - SoldElectricalWire;
					UltimateConfig.SetValue<int>("INVENTORY", "Electrical Wires", amountOfElectricalWire);
					UltimateConfig.Save();

					LoadSettingsFile();
					BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
					BankBalance = BankBalance + moneyForElectricalWire;
					UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
					UltimateConfig.Save();

					ShowCustomNoti($"You sold ~y~{SoldElectricalWire} ~b~electrical wire ~s~for ~g~${moneyForElectricalWire}~n~~s~You now have ~y~{amountOfElectricalWire} ~s~in inventory", Color.Green);
					UpdateTitles();
				}
				else { ShowCustomNoti($"You don't have enough Electrical Wire to sell.", Color.Red); }
			}
		}

		/// <summary>
		/// Same flow, paying $5 per piece of scrap metal. Selling 4 pays $20.
		/// </summary>
		private void SellScrapMetalToShop(object sender, EventArgs e)
		{
			LoadScrapConfig();

			int SoldScrapMetal = sellScrapMetal.SelectedItem;
			int moneyForScrapMetal = SoldScrapMetal * 5;

			if (SoldScrapMetal >= 1)
			{
				if (amountOfScrapMetal >= SoldScrapMetal)
				{
					amountOfScrapMetal = amountOfScrapMetal - SoldScrapMetal;
					UltimateConfig.SetValue<int>("INVENTORY", "Scrap Metal", amountOfScrapMetal);
					UltimateConfig.Save();

					LoadSettingsFile();
					BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
					BankBalance = BankBalance + moneyForScrapMetal;
					UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
					UltimateConfig.Save();

					ShowCustomNoti($"You sold ~y~{SoldScrapMetal} ~b~scrap metal ~s~for ~g~${moneyForScrapMetal}~n~~s~You now have ~y~{amountOfScrapMetal} ~s~in inventory", Color.Green);
					UpdateTitles();
				}
				else { ShowCustomNoti($"You don't have enough Scrap Metal to sell.", Color.Red); }
			}
		}

		/// <summary>
		/// Same flow, paying $1 per glass bottle, so the payment equals the quantity.
		/// </summary>
		private void SellGlassBottleToShop(object sender, EventArgs e)
		{
			LoadScrapConfig();

			int SoldGlassBottle = sellGlassBottle.SelectedItem;
			int moneyForGlassBottle = SoldGlassBottle;

			if (SoldGlassBottle >= 1)
			{
				if (amountOfGlassBottles >= SoldGlassBottle)
				{
					amountOfGlassBottles = amountOfGlassBottles - SoldGlassBottle;
					UltimateConfig.SetValue<int>("INVENTORY", "Glass Bottles", amountOfGlassBottles);
					UltimateConfig.Save();

					LoadSettingsFile();
					BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
					BankBalance = BankBalance + moneyForGlassBottle;
					UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
					UltimateConfig.Save();

					ShowCustomNoti($"You sold ~y~{SoldGlassBottle} ~b~glass bottles ~s~for ~g~${moneyForGlassBottle}~n~~s~You now have ~y~{amountOfGlassBottles} ~s~in inventory", Color.Green);
					UpdateTitles();
				}
				else { ShowCustomNoti($"You don't have enough Glass Bottles to sell.", Color.Red); }
			}
		}

		/// <summary>
		/// Same flow, paying $55 per CPU chip. Selling 2 adds $110 to the bank balance.
		/// </summary>
		private void SellCPUChipToShop(object sender, EventArgs e)
		{
			LoadScrapConfig();

			int SoldCPUChip = sellCPUChip.SelectedItem;
			int moneyForCPUChip = SoldCPUChip * 55;

			if (SoldCPUChip >= 1)
			{
				if (amountOfCpuChips >= SoldCPUChip)
				{
					amountOfCpuChips = amountOfCpuChips - SoldCPUChip;
					UltimateConfig.SetValue<int>("INVENTORY", "Cpu Chips", amountOfCpuChips);
					UltimateConfig.Save();

					LoadSettingsFile();
					BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
					BankBalance = BankBalance + moneyForCPUChip;
					UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
					UltimateConfig.Save();

					ShowCustomNoti($"You sold ~y~{SoldCPUChip} ~b~CPU chips ~s~for ~g~${moneyForCPUChip}~n~~s~You now have ~y~{amountOfCpuChips} ~s~in inventory", Color.Green);
					UpdateTitles();
				}
				else { ShowCustomNoti($"You don't have enough CPU Chips to sell.", Color.Red); }
			}
		}

		/// <summary>
		/// Same flow, paying $3 per rubber pipe. Selling 2 of 2 pays $6 and leaves 0.
		/// </summary>
		private void SellRubberPipeToShop(object sender, EventArgs e)
		{
			LoadScrapConfig();

			int SoldRubberPipe = sellRubberPipe.SelectedItem;
			int moneyForRubberPipe = SoldRubberPipe * 3;

			if (SoldRubberPipe >= 1)
			{
				if (amountOfRubberPipe >= SoldRubberPipe)
				{
					amountOfRubberPipe = amountOfRubberPipe - SoldRubberPipe;
					UltimateConfig.SetValue<int>("INVENTORY", "Rubber Pipe", amountOfRubberPipe);
					UltimateConfig.Save();

					LoadSettingsFile();
					BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
					BankBalance = BankBalance + moneyForRubberPipe;
					UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
					UltimateConfig.Save();

					ShowCustomNoti($"You sold ~y~{SoldRubberPipe} ~b~Rubber Pipes ~s~for ~g~${moneyForRubberPipe}~n~~s~You now have ~y~{amountOfRubberPipe} ~s~in inventory", Color.Green);
					UpdateTitles();
				}
				else { ShowCustomNoti($"You don't have enough ~y~Rubber Pipe to sell.", Color.Red); }
			}
		}
	}
}
