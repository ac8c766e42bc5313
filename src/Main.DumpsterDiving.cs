/*
 * Runs dumpster diving and the scrap-selling stop. DumpsterMain builds the scrap, pawn and
 * recycling menus, shows current item counts and prices on them, hooks each sell item to its
 * handler and places the scrap center blip. DumpsterDivingOnTick offers a dive at a nearby
 * unsearched dumpster, then over later ticks keeps player control off for five seconds before
 * DumpsterLoot runs. Searched dumpsters are remembered by position in DumpsterLocations, which is
 * emptied whenever the in-game day of week changes. Standing on the scrap spot opens RecyclingMenu
 * with refreshed counts.
 */
using System;
using System.Linq;
using System.Drawing;
using GTA;
using GTA.Chrono;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using LemonUI.Scaleform;
using LemonUI.TimerBars;
using iFruitAddon2;
using System.Media;
using NativeUI = LemonUI.Menus;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using Font = GTA.UI.Font;
using Control = GTA.Control;
using Color = System.Drawing.Color;
using Screen = GTA.UI.Screen;
using System.Security.Cryptography;
using System.Diagnostics.Eventing.Reader;
using static ProjectIxtatra.Main;
using System.Security.Policy;

#region DUMPSTERDIVING

namespace ProjectIxtatra
{
	/// <summary>
	/// Includes: Dumpster diving
	/// </summary>
	public partial class Main : Script
	{
		private void DumpsterMain()
		{
			LoadScrapConfig();

			// The submenus go into MenuPool so the pool can report them through AreAnyVisible,
			// which the tick code checks before starting a dive or opening the recycling menu.
			MenuPool.Add(SellScrapPartsPawn);
			MenuPool.Add(RecyclingMenu);
			MenuPool.Add(ScrapMenuPawn);

			TheInventoryMenu.Add(JunkSeperator);
			TheInventoryMenu.Add(ScrapMenuPawn);
			TheInventoryMenu.Add(propScratchCard);

			PawnSellMenu.Add(SellScrapPartsPawn);

			SellScrapPartsPawn.Add(sellCPUChip);
			SellScrapPartsPawn.Add(sellRadio);
			SellScrapPartsPawn.Add(sellOldPhone);

			ScrapMenuPawn.Add(propTinCans);
			ScrapMenuPawn.Add(propGlassBottle);
			ScrapMenuPawn.Add(propScrapMetal);
			ScrapMenuPawn.Add(propRubberPipe);
			ScrapMenuPawn.Add(propCopperPipe);
			ScrapMenuPawn.Add(ElectricPartSep);
			ScrapMenuPawn.Add(propElectricalWires);
			ScrapMenuPawn.Add(propCPUChip);
			ScrapMenuPawn.Add(propRadio);
			ScrapMenuPawn.Add(propPhone);		

			RecyclingMenu.Add(sellTinCans);
			RecyclingMenu.Add(sellElectricalWire);
			RecyclingMenu.Add(sellScrapMetal);
			RecyclingMenu.Add(sellGlassBottle);
			RecyclingMenu.Add(sellRubberPipe);
			RecyclingMenu.Add(sellCopperPipe);

			// AltTitle shows each count as it stands when this runs; nothing in this method
			// updates it afterwards.
			propCPUChip.AltTitle = $"{amountOfCpuChips}";
			propElectricalWires.AltTitle = $"{amountOfElectricalWire}";
			propGlassBottle.AltTitle = $"{amountOfGlassBottles}";
			propScrapMetal.AltTitle = $"{amountOfScrapMetal}";
			propTinCans.AltTitle = $"{amountOfTinCans}";
			propRubberPipe.AltTitle = $"{amountOfRubberPipe}";
			propCopperPipe.AltTitle = $"{amountOfCopperPipe}";

			sellTinCans.Items[2] = amountOfTinCans;
			sellElectricalWire.Items[2] = amountOfElectricalWire;
			sellScrapMetal.Items[2] = amountOfScrapMetal;
			sellGlassBottle.Items[2] = amountOfGlassBottles;
			sellCPUChip.Items[2] = amountOfCpuChips;
			sellCopperPipe.Items[2] = amountOfCopperPipe;
			sellRubberPipe.Items[2] = amountOfRubberPipe;
			sellOldPhone.Items[2] = amountOfOldPhone;
			sellRadio.Items[2] = amountOfRadio;

			sellTinCans.Activated += SellTinCansToShop;
			sellElectricalWire.Activated += SellElectricalWireToShop;
			sellScrapMetal.Activated += SellScrapMetalToShop;
			sellGlassBottle.Activated += SellGlassBottleToShop;
			sellRubberPipe.Activated += SellRubberPipeToShop;
			sellCopperPipe.Activated += SellCopperPipeToShop;
			sellCPUChip.Activated += SellCPUChipToShop;
			sellRadio.Activated += SellRadioToShop;
			sellOldPhone.Activated += SellOldPhoneToShop;

			// Prices written here are display text only, and the same strings are rebuilt in
			// DumpsterDivingOnTick, so a price change has to be made in both places.
			sellTinCans.Description = $"You have ~y~{amountOfTinCans} ~s~in inventory~n~Sell Price Per 1: ~g~$1";
			sellElectricalWire.Description = $"You have ~y~{amountOfElectricalWire} ~s~in inventory~n~Sell Price Per 1: ~g~$7";
			sellScrapMetal.Description = $"You have ~y~{amountOfScrapMetal} ~s~in inventory~n~Sell Price Per 1: ~g~$5";
			sellGlassBottle.Description = $"You have ~y~{amountOfGlassBottles} ~s~in inventory~n~Sell Price Per 1: ~g~$1";
			sellCPUChip.Description = $"You have ~y~{amountOfCpuChips} ~s~in inventory~n~Sell Price Per 1: ~g~$55";
			sellCopperPipe.Description = $"You have ~y~{amountOfCopperPipe} ~s~in inventory~n~Sell Price Per 1: ~g~$12";
			sellRubberPipe.Description = $"You have ~y~{amountOfRubberPipe} ~s~in inventory~n~Sell Price Per 1: ~g~$3";
			sellRadio.Description = $"You have ~y~{amountOfRadio} ~s~in inventory~n~Sell Price Per 1: ~g~$15";
			sellOldPhone.Description = $"You have ~y~{amountOfOldPhone} ~s~in inventory~n~Sell Price Per 1: ~g~$30";
			// The scrap center stands in the Sandy Shores scrapyard.
			scrapspot = new Vector3(2397.42f, 3089.44f, 49.92f);
			CreateBlipIfNotExists("Scrap Center", scrapspot, BlipColor.Yellow, (BlipSprite)431, true, 0.8f);
		}

		private void DumpsterDivingOnTick()
		{
			// Only the listed dumpster models within 10 units are scanned; the 2-unit check below
			// picks the ones close enough to use.
			foreach (Prop dumpster in World.GetNearbyProps(Game.Player.Character.Position, 10f, "prop_dumpster_01a", "prop_dumpster_02a", "prop_dumpster_02b", "prop_dumpster_3a", "prop_dumpster_04a", "prop_dumpster_4b"))
			{
				if (Game.Player.Character.Position.DistanceTo(dumpster.Position) <= 2f)
				{
					// A dumpster is identified by its exact position, so a prop at a recorded
					// position counts as searched until the list is cleared.
					if(!DumpsterLocations.Contains(dumpster.Position))
					{
						if (!MenuPool.AreAnyVisible)
						{
							if (!Game.Player.Character.IsInVehicle())
							{
								Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to dumpster dive.");
								if (Game.IsControlJustPressed(Control.Context))
								{
									Game.Player.Character.Task.PlayAnimation("amb@medic@standing@kneel@enter", "enter");
									Screen.FadeOut(1000);
									// Script.Wait pauses this script for the length of the
									// fade-out. The dive timer starts after it, so the five-second
									// hold below is counted from when the screen has gone dark.
									Script.Wait(1000);
									// Recording the position here is what makes the "already
									// searched" branch show on later ticks.
									DumpsterLocations.Add(dumpster.Position);
									PlaySound(dumpsterSeachSound);
									divingtimer = Game.GameTime;
									justDived = true;
									diveFinished = false;
								}
							}
						}
					}
					else
					{
						// This message is shown even in a vehicle or with a menu open, since those
						// checks only guard the dive prompt.
						Screen.ShowHelpTextThisFrame("You have already searched this dumpster today, Wait for a new dump tomorow");
					}
				}
			}
			// The dive finishes across later ticks. Example: a press at T fades out until about
			// T+1000, and controls stay off until about T+6000. The screen then fades in and
			// control comes back after a further 2000 ms wait, when the loot is given.
			if (justDived)
			{
				if (diveFinished == false)
				{
					// Control is turned off again on each tick of the hold, not just once.
					Game.Player.SetControlState(false);
					if (Game.GameTime >= divingtimer + (5 * 1000))
					{
						diveFinished = true;
						Game.Player.Character.Task.ClearAll();
						Screen.FadeIn(1000);
						Script.Wait(2000);
						Game.Player.SetControlState(true);
						DumpsterLoot();
						// Both flags are reset so a new dive can start on a later tick.
						justDived = false;
						diveFinished = false;
					}
				}
			}

			// A change in day of week, whether the day passed normally or time was skipped, makes
			// every dumpster searchable again.
			if(dayofweek != GameClock.Now.DayOfWeek)
			{
				DumpsterLocations.Clear();
				dayofweek = GameClock.Now.DayOfWeek;
			}

			if (Game.Player.Character.Position.DistanceTo(scrapspot) <= 30f)
			{
				// The marker is drawn within 30 units and raised 0.85 units above the stored point
				// so it is easy to see.
				DrawMarker(29, scrapspot + new Vector3(0f, 0f, 0.85f), 0.8f, 0, /* R */ 255, /* G */ 255, /* B */ 255, /* bright */ true, /* rot */ true);
				if (Game.Player.Character.Position.DistanceTo(scrapspot) <= 1f)
				{
					if (!Game.Player.Character.IsInVehicle())
					{
						Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to open the scrap menu");
						if (Game.IsControlJustPressed(Control.Context))
						{
							if (MenuPool.AreAnyVisible)
							{
								// Returning here skips nothing, because this block is the last
								// step of the tick; it only stops the menu from opening over
								// another one.
								return;
							}
							else
							{
								RecyclingMenu.Visible = true;
								// Descriptions are rebuilt as the menu opens so they show counts
								// changed since DumpsterMain ran, such as items gained from dives.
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
						}
					}
				}
			}
		}
	}
}
#endregion
