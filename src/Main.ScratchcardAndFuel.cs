/*
 * Runs a six-slot scratchcard minigame and a fuel system for the player's vehicles, both driven by
 * per-frame calls. The scratchcard reveals one random symbol per key press, pays a prize into the
 * bank balance stored in the settings file once all six slots are shown, then resets after a
 * two-second delay. FuelMain wires menu handlers, gas station positions and the excluded-vehicle
 * XML file; FuelTick then runs every frame, draining fuel, drawing the gauge and handing off to
 * pump refueling near stations or jerry can refueling on foot. Refuel charges go through
 * CalculateGallonCost, which takes cash first, then bank balance, then adds debt. Vehicles whose
 * display name is on the excluded list skip fuel drain, the gauge and pump refueling.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Control = GTA.Control;
using Screen = GTA.UI.Screen;
using LemonUI.Menus;
using static LemonUI.Scaleform.LoadingPrompt;

namespace ProjectIxtatra
{
    public partial class Main
    {
        /// <summary>
        /// Vehicle chosen when a jerry can refill starts in FillWithJerryCan; FuelTick adds fuel to
        /// it at each step while isUsingJerryCan stays true, and it keeps pointing at the last
        /// refilled vehicle afterwards.
        /// </summary>
        private Vehicle jerryCanVehicle;

        /// <summary>
        /// Does nothing unless ShowScratchcard is set. Each frame it draws the card, reveals at
        /// most one new slot per SkipCutscene press in order 1 to 6, draws the revealed icons, and
        /// once all six are shown pays out and later resets. The symbol counters and slot flags are
        /// shared fields, so a fresh card needs them at zero and false, which the reset step at the
        /// end provides.
        /// </summary>
        private void Scratchcard()
        {
            if (ShowScratchcard == true)
            {
                // Player control stays off for the whole time the card is open; it is turned back
                // on at payout and again at reset.
                Game.Player.SetControlState(false, SetPlayerControlFlags.None);
                ScratchcardPNG.Draw();

                // The slot checks form an else-if chain, so one press reveals only the first
                // unscratched slot; six presses reveal the whole card.
                if (Game.IsControlJustPressed(Control.SkipCutscene))
                {
                    if (slot1scratched == false)
                    {
                        Random randomSlot1 = new Random();
                        // Random.Next with minValue 1 and maxValue 11 returns 1 through 10 because
                        // the upper bound is exclusive, so each of the four prize symbols has a
                        // one in ten chance per slot and values 5 to 10 show the error icon.
                        int slot1RandomNumber = randomSlot1.Next(maxValue: 11, minValue: 1);

                        // Each prize symbol sets the slot texture and increments its shared
                        // counter, which the payout step reads after all six slots are revealed.
                        if (slot1RandomNumber == 1)
                        {
                            Slot1Icon.Texture = "CowLogo";
                            amountOfCowScratch++;
                        }
                        else if (slot1RandomNumber == 2)
                        {
                            Slot1Icon.Texture = "MilkLogo";
                            amountOfMilkScratch++;
                        }
                        else if (slot1RandomNumber == 3)
                        {
                            Slot1Icon.Texture = "MoneyLogo";
                            AmountOfMoneyScratch++;
                        }
                        else if (slot1RandomNumber == 4)
                        {
                            Slot1Icon.Texture = "CheeseLogo";
                            AmountOfCheeseScratch++;
                        }
                        else if (slot1RandomNumber == 5)
                        {
                            // Values without a prize symbol show the error icon and increment no
                            // counter, so that slot counts toward no prize.
                            Slot1Icon.Texture = "ErrorLogo";
                        }
                        else if (slot1RandomNumber == 6)
                        {
                            Slot1Icon.Texture = "ErrorLogo";
                        }
                        else if (slot1RandomNumber == 7)
                        {
                            Slot1Icon.Texture = "ErrorLogo";
                        }
                        else if (slot1RandomNumber == 8)
                        {
                            Slot1Icon.Texture = "ErrorLogo";
                        }
                        else if (slot1RandomNumber == 9)
                        {
                            Slot1Icon.Texture = "ErrorLogo";
                        }
                        else if (slot1RandomNumber == 10)
                        {
                            Slot1Icon.Texture = "ErrorLogo";
                        }
                        else if (slot1RandomNumber == 11)
                        {
                            Slot1Icon.Texture = "ErrorLogo";
                        }
                        // Marking the slot as scratched makes the next press move on to slot 2 and
                        // makes this icon draw on every frame from now on.
                        slot1scratched = true;
                    }
                    else if (slot2scratched == false)
                    {
                        // Slots 2 to 6 repeat the slot 1 draw with the same value-to-symbol
                        // mapping, each writing to its own icon and flag.
                        Random randomSlot2 = new Random();
                        int slot2RandomNumber = randomSlot2.Next(maxValue: 11, minValue: 1);

                        if (slot2RandomNumber == 1)
                        {
                            Slot2Icon.Texture = "CowLogo";
                            amountOfCowScratch++;
                        }
                        else if (slot2RandomNumber == 2)
                        {
                            Slot2Icon.Texture = "MilkLogo";
                            amountOfMilkScratch++;
                        }
                        else if (slot2RandomNumber == 3)
                        {
                            Slot2Icon.Texture = "MoneyLogo";
                            AmountOfMoneyScratch++;
                        }
                        else if (slot2RandomNumber == 4)
                        {
                            Slot2Icon.Texture = "CheeseLogo";
                            AmountOfCheeseScratch++;
                        }
                        else if (slot2RandomNumber == 5)
                        {
                            Slot2Icon.Texture = "ErrorLogo";
                        }
                        else if (slot2RandomNumber == 6)
                        {
                            Slot2Icon.Texture = "ErrorLogo";
                        }
                        else if (slot2RandomNumber == 7)
                        {
                            Slot2Icon.Texture = "ErrorLogo";
                        }
                        else if (slot2RandomNumber == 8)
                        {
                            Slot2Icon.Texture = "ErrorLogo";
                        }
                        else if (slot2RandomNumber == 9)
                        {
                            Slot2Icon.Texture = "ErrorLogo";
                        }
                        else if (slot2RandomNumber == 10)
                        {
                            Slot2Icon.Texture = "ErrorLogo";
                        }
                        else if (slot2RandomNumber == 11)
                        {
                            Slot2Icon.Texture = "ErrorLogo";
                        }
                        slot2scratched = true;
                    }
                    else if (slot3scratched == false)
                    {
                        Random randomSlot3 = new Random();
                        int slot3RandomNumber = randomSlot3.Next(maxValue: 11, minValue: 1);

                        if (slot3RandomNumber == 1)
                        {
                            Slot3Icon.Texture = "CowLogo";
                            amountOfCowScratch++;
                        }
                        else if (slot3RandomNumber == 2)
                        {
                            Slot3Icon.Texture = "MilkLogo";
                            amountOfMilkScratch++;
                        }
                        else if (slot3RandomNumber == 3)
                        {
                            Slot3Icon.Texture = "MoneyLogo";
                            AmountOfMoneyScratch++;
                        }
                        else if (slot3RandomNumber == 4)
                        {
                            Slot3Icon.Texture = "CheeseLogo";
                            AmountOfCheeseScratch++;
                        }
                        else if (slot3RandomNumber == 5)
                        {
                            Slot3Icon.Texture = "ErrorLogo";
                        }
                        else if (slot3RandomNumber == 6)
                        {
                            Slot3Icon.Texture = "ErrorLogo";
                        }
                        else if (slot3RandomNumber == 7)
                        {
                            Slot3Icon.Texture = "ErrorLogo";
                        }
                        else if (slot3RandomNumber == 8)
                        {
                            Slot3Icon.Texture = "ErrorLogo";
                        }
                        else if (slot3RandomNumber == 9)
                        {
                            Slot3Icon.Texture = "ErrorLogo";
                        }
                        else if (slot3RandomNumber == 10)
                        {
                            Slot3Icon.Texture = "ErrorLogo";
                        }
                        else if (slot3RandomNumber == 11)
                        {
                            Slot3Icon.Texture = "ErrorLogo";
                        }
                        slot3scratched = true;
                    }
                    else if (slot4scratched == false)
                    {
                        Random randomSlot4 = new Random();
                        int slot4RandomNumber = randomSlot4.Next(maxValue: 11, minValue: 1);

                        if (slot4RandomNumber == 1)
                        {
                            Slot4Icon.Texture = "CowLogo";
                            amountOfCowScratch++;
                        }
                        else if (slot4RandomNumber == 2)
                        {
                            Slot4Icon.Texture = "MilkLogo";
                            amountOfMilkScratch++;
                        }
                        else if (slot4RandomNumber == 3)
                        {
                            Slot4Icon.Texture = "MoneyLogo";
                            AmountOfMoneyScratch++;
                        }
                        else if (slot4RandomNumber == 4)
                        {
                            Slot4Icon.Texture = "CheeseLogo";
                            AmountOfCheeseScratch++;
                        }
                        else if (slot4RandomNumber == 5)
                        {
                            Slot4Icon.Texture = "ErrorLogo";
                        }
                        else if (slot4RandomNumber == 6)
                        {
                            Slot4Icon.Texture = "ErrorLogo";
                        }
                        else if (slot4RandomNumber == 7)
                        {
                            Slot4Icon.Texture = "ErrorLogo";
                        }
                        else if (slot4RandomNumber == 8)
                        {
                            Slot4Icon.Texture = "ErrorLogo";
                        }
                        else if (slot4RandomNumber == 9)
                        {
                            Slot4Icon.Texture = "ErrorLogo";
                        }
                        else if (slot4RandomNumber == 10)
                        {
                            Slot4Icon.Texture = "ErrorLogo";
                        }
                        else if (slot4RandomNumber == 11)
                        {
                            Slot4Icon.Texture = "ErrorLogo";
                        }
                        slot4scratched = true;
                    }
                    else if (slot5scratched == false)
                    {
                        Random randomSlot5 = new Random();
                        int slot5RandomNumber = randomSlot5.Next(maxValue: 11, minValue: 1);

                        if (slot5RandomNumber == 1)
                        {
                            Slot5Icon.Texture = "CowLogo";
                            amountOfCowScratch++;
                        }
                        else if (slot5RandomNumber == 2)
                        {
                            Slot5Icon.Texture = "MilkLogo";
                            amountOfMilkScratch++;
                        }
                        else if (slot5RandomNumber == 3)
                        {
                            Slot5Icon.Texture = "MoneyLogo";
                            AmountOfMoneyScratch++;
                        }
                        else if (slot5RandomNumber == 4)
                        {
                            Slot5Icon.Texture = "CheeseLogo";
                            AmountOfCheeseScratch++;
                        }
                        else if (slot5RandomNumber == 5)
                        {
                            Slot5Icon.Texture = "ErrorLogo";
                        }
                        else if (slot5RandomNumber == 6)
                        {
                            Slot5Icon.Texture = "ErrorLogo";
                        }
                        else if (slot5RandomNumber == 7)
                        {
                            Slot5Icon.Texture = "ErrorLogo";
                        }
                        else if (slot5RandomNumber == 8)
                        {
                            Slot5Icon.Texture = "ErrorLogo";
                        }
                        else if (slot5RandomNumber == 9)
                        {
                            Slot5Icon.Texture = "ErrorLogo";
                        }
                        else if (slot5RandomNumber == 10)
                        {
                            Slot5Icon.Texture = "ErrorLogo";
                        }
                        else if (slot5RandomNumber == 11)
                        {
                            Slot5Icon.Texture = "ErrorLogo";
                        }
                        slot5scratched = true;
                    }
                    else if (slot6scratched == false)
                    {
                        Random randomSlot6 = new Random();
                        int slot6RandomNumber = randomSlot6.Next(maxValue: 11, minValue: 1);

                        if (slot6RandomNumber == 1)
                        {
                            Slot6Icon.Texture = "CowLogo";
                            amountOfCowScratch++;
                        }
                        else if (slot6RandomNumber == 2)
                        {
                            Slot6Icon.Texture = "MilkLogo";
                            amountOfMilkScratch++;
                        }
                        else if (slot6RandomNumber == 3)
                        {
                            Slot6Icon.Texture = "MoneyLogo";
                            AmountOfMoneyScratch++;
                        }
                        else if (slot6RandomNumber == 4)
                        {
                            Slot6Icon.Texture = "CheeseLogo";
                            AmountOfCheeseScratch++;
                        }
                        else if (slot6RandomNumber == 5)
                        {
                            Slot6Icon.Texture = "ErrorLogo";
                        }
                        else if (slot6RandomNumber == 6)
                        {
                            Slot6Icon.Texture = "ErrorLogo";
                        }
                        else if (slot6RandomNumber == 7)
                        {
                            Slot6Icon.Texture = "ErrorLogo";
                        }
                        else if (slot6RandomNumber == 8)
                        {
                            Slot6Icon.Texture = "ErrorLogo";
                        }
                        else if (slot6RandomNumber == 9)
                        {
                            Slot6Icon.Texture = "ErrorLogo";
                        }
                        else if (slot6RandomNumber == 10)
                        {
                            Slot6Icon.Texture = "ErrorLogo";
                        }
                        else if (slot6RandomNumber == 11)
                        {
                            Slot6Icon.Texture = "ErrorLogo";
                        }
                        // After slot 6 further presses change nothing, since every branch of the
                        // chain is skipped until the reset clears the flags.
                        slot6scratched = true;
                    }
                }

                // Icons are drawn each frame for as long as their slot stays scratched, in the
                // same way the card itself is drawn each frame above.
                if (slot1scratched == true)
                {
                    Slot1Icon.Draw();
                }
                if (slot2scratched == true)
                {
                    Slot2Icon.Draw();
                }
                if (slot3scratched == true)
                {
                    Slot3Icon.Draw();
                }
                if (slot4scratched == true)
                {
                    Slot4Icon.Draw();
                }
                if (slot5scratched == true)
                {
                    Slot5Icon.Draw();
                }
                if (slot6scratched == true)
                {
                    Slot6Icon.Draw();
                }
                // The readyToEndScratch check makes this payout run once per card; without it the
                // prize would be added again on every frame of the two-second wait that follows.
                if (slot1scratched == true && slot2scratched == true && slot3scratched == true && slot4scratched == true && slot5scratched == true && slot6scratched == true && readyToEndScratch == false)
                {
                    // The settings are reloaded and the balance read fresh from the file just
                    // before adding the prize, so the value written back starts from what is
                    // stored.
                    LoadSettingsFile();
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    // Prizes are checked from largest to smallest and only the first match pays.
                    // Six slots can hold two triples: with three money and three cheese symbols
                    // only the $1000 prize is added.
                    if (amountOfCowScratch >= 3)
                    {
                        ShowCustomNoti("You won the jackpot of ~g~$100000", Color.Aqua);

                        // Handles 0, 1 and 2 use the player character's own speech call; any other
                        // value goes through the class's PlayAmbientSpeech helper with 0 as its
                        // first argument.
                        if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                        {
                            Game.Player.Character.PlayAmbientSpeech("GENERIC_YES");
                        }
                        else
                        {
                            PlayAmbientSpeech(0, "GENERIC_YES", SpeechModifier.AllowRepeat);
                        }
                        BankBalance += 100000;
                    }
                    else if (AmountOfMoneyScratch >= 3)
                    {
                        ShowCustomNoti("You won ~g~$1000", Color.Aqua);

                        if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                        {
                            Game.Player.Character.PlayAmbientSpeech("GENERIC_YES");
                        }
                        else
                        {
                            PlayAmbientSpeech(0, "GENERIC_YES", SpeechModifier.AllowRepeat);
                        }
                        BankBalance += 1000;
                    }
                    else if (amountOfMilkScratch >= 3)
                    {
                        ShowCustomNoti("You won ~g~$100", Color.Aqua);

                        if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                        {
                            Game.Player.Character.PlayAmbientSpeech("GENERIC_YES");
                        }
                        else
                        {
                            PlayAmbientSpeech(0, "GENERIC_YES", SpeechModifier.AllowRepeat);
                        }
                        BankBalance += 100;
                    }
                    else if (AmountOfCheeseScratch >= 3)
                    {
                        ShowCustomNoti("You won ~g~$10", Color.Aqua);

                        if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                        {
                            Game.Player.Character.PlayAmbientSpeech("GENERIC_YES");
                        }
                        else
                        {
                            PlayAmbientSpeech(0, "GENERIC_YES", SpeechModifier.AllowRepeat);
                        }
                        BankBalance += 10;
                    }
                    else
                    {
                        // Fewer than three of every prize symbol is a loss: nothing is added, but
                        // the unchanged balance is still written back below.
                        ShowCustomNoti("You lost", Color.Red);

                        if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                        {
                            Game.Player.Character.PlayAmbientSpeech("GENERIC_NO");
                        }
                        else
                        {
                            PlayAmbientSpeech(0, "GENERIC_NO", SpeechModifier.AllowRepeat);
                        }
                    }

                    // The balance is saved after the branch so one write covers every outcome, and
                    // scratchTimer marks the start of the two-second delay before the card closes.
                    Game.Player.SetControlState(true, SetPlayerControlFlags.None);
                    UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();
                    scratchTimer = Game.GameTime;
                    readyToEndScratch = true;
                }

                // During the delay the card and revealed icons keep drawing, so the result stays
                // visible.
                if (readyToEndScratch == true)
                {
                    // Example: a payout at GameTime 50000 keeps the card up until 52000, and
                    // everything is reset on the first frame at or after that time.
                    if (Game.GameTime >= scratchTimer + 2000)
                    {
                        // Slot flags and counters are cleared here so the next card starts empty;
                        // leftover counts would otherwise add to the next card's totals.
                        slot1scratched = false;
                        slot2scratched = false;
                        slot3scratched = false;
                        slot4scratched = false;
                        slot5scratched = false;
                        slot6scratched = false;

                        amountOfCowScratch = 0;
                        amountOfMilkScratch = 0;
                        AmountOfCheeseScratch = 0;
                        AmountOfMoneyScratch = 0;

                        ShowScratchcard = false;
                        readyToEndScratch = false;

                        Game.Player.SetControlState(true, SetPlayerControlFlags.None);

                        // The inventory menu is reopened only when no menu in the pool is already
                        // showing, so it is not stacked over another menu.
                        if (MenuPool.AreAnyVisible) { }
                        else TheInventoryMenu.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Setup for the fuel system: adds the car menu to the pool, attaches the four menu items
        /// to their handlers, and fills GasStations, the positions CheckIfNearPetrolStation
        /// measures against. It then makes sure the excluded-vehicle XML exists before
        /// LoadCarNonPetrolList reads it, so the order of those two calls matters. Running it a
        /// second time would attach each handler again and add every station again.
        /// </summary>
        private void FuelMain()
        {
            MenuPool.Add(CarMenu);

            SaveFuelForVehicle.Activated += SaveVehicleTrigger;
            DeleteFuelForVehicle.Activated += DeleteVehicleTrigger;
            MakeVehicleUseNoFuel.Activated += SaveCarToNonPetrolList;
            MakeVehicleUseFuel.Activated += RemoveCarToNonPetrolList;
            // Each GS entry is a position that CheckIfNearPetrolStation compares with the player's
            // position using a 30 unit radius.
            GasStations.Add(GS1);
            GasStations.Add(GS2);
            GasStations.Add(GS3);
            GasStations.Add(GS4);
            GasStations.Add(GS5);
            GasStations.Add(GS6);
            GasStations.Add(GS7);
            GasStations.Add(GS8);
            GasStations.Add(GS9);
            GasStations.Add(GS10);
            GasStations.Add(GS11);
            GasStations.Add(GS12);
            GasStations.Add(GS13);
            GasStations.Add(GS14);
            GasStations.Add(GS15);
            GasStations.Add(GS17);
            GasStations.Add(GS18);
            GasStations.Add(GS19);
            GasStations.Add(GS20);
            GasStations.Add(GS21);
            GasStations.Add(GS22);
            GasStations.Add(GS23);
            GasStations.Add(GS24);
            GasStations.Add(GS25);
            GasStations.Add(GS26);
            GasStations.Add(GS27);

            // The file must exist before the list is loaded; EnsureXMLExists2 creates an empty
            // ExcludedList root when it is absent.
            EnsureXMLExists2();
            LoadCarNonPetrolList();

            if (!File.Exists(electricSavePath))
            {
                XElement savedVehiclesXML = new XElement("ExcludedList");
                savedVehiclesXML.Save(electricSavePath);
            }
        }
        /// <summary>
        /// Per-frame fuel update. It first lets FillWithJerryCan start a can refill, then, while
        /// the player is in a vehicle, hides that vehicle's blip, allows starting the engine,
        /// handles pump refueling, and for vehicles not on the excluded list drains fuel and
        /// animates the gauge. On foot it restores the last vehicle's blip. The save cooldown and
        /// the jerry can block run whether or not the player is in a vehicle.
        /// </summary>
        private void FuelTick()
        {
            // Runs first so a refill started this frame is handled by the isUsingJerryCan block at
            // the end of the same call.
            FillWithJerryCan();

            if (Game.Player.Character.IsInVehicle())
            {
                // The blip of the vehicle the player sits in is hidden by setting alpha to 0; it
                // is shown again at 255 through LastVehicle once the player is on foot.
                if (Game.Player.Character.CurrentVehicle.AttachedBlip != null)
                {
                    Game.Player.Character.CurrentVehicle.AttachedBlip.Alpha = 0;
                }
                if (Game.Player.Character.CurrentVehicle.IsEngineRunning)
                {

                }
                else
                {
                    // With the engine off, pressing accelerate turns it on, which also resumes
                    // fuel drain since draining requires a running engine.
                    if (Game.IsControlJustPressed(Control.VehicleAccelerate))
                    {
                        if (!Game.Player.Character.CurrentVehicle.IsEngineRunning)
                        {
                            Game.Player.Character.CurrentVehicle.IsEngineRunning = true;
                        }
                    }
                }

                // Pump refueling is checked for every vehicle; CheckIfNearPetrolStation itself
                // skips excluded ones.
                CheckIfNearPetrolStation();

                Vehicle currentVehicle = Game.Player.Character.CurrentVehicle;
                string vehicleName = currentVehicle.DisplayName;

                // Vehicles are matched by DisplayName, so all vehicles sharing a display name
                // share the excluded status.
                if (nonGassedVehicles.Contains(vehicleName))
                {

                }
                else if (!nonGassedVehicles.Contains(vehicleName))
                {
                    // The gauge is drawn only when UsingSpeedo is set, but fuel still drains when
                    // it is not.
                    if (UsingSpeedo)
                    {
                        FuelBarBorder.Draw();
                        FuelBars.Draw();
                    }

                    // The cast truncates, so a FuelLevel of 65.9 reads as 65; every threshold
                    // below works on this whole number.
                    currentFuelLevel = (int)currentVehicle.FuelLevel;

                    // Fuel drops by 1 every 10000 ms of game time while the engine runs and LS
                    // Customs is not open. Example: a full 270 tank runs dry after 270 steps,
                    // about 45 minutes of engine time. UpdateCurrentVehicle and the timer reset
                    // happen every 10 seconds even when no fuel was taken.
                    if (Game.GameTime >= DepleteFuelTimer + 10000)
                    {
                        if (currentVehicle.IsEngineRunning && !LsCustomsMenuOpen)
                        {
                            currentVehicle.FuelLevel -= 1;
                            currentFuelLevel = (int)currentVehicle.FuelLevel;
                        }

                        UpdateCurrentVehicle();
                        DepleteFuelTimer = Game.GameTime;
                    }

                    // The bar's width is compared directly with FuelLevel, so a full tank of 270
                    // gives a bar 270 wide; the width moves by 2 per frame toward the level
                    // instead of jumping.
                    if (FuelBars.Size.Width <= currentVehicle.FuelLevel)
                    {
                        FuelBars.Size += new SizeF(2, 0);
                    }
                    if (FuelBars.Size.Width >= currentVehicle.FuelLevel)
                    {
                        FuelBars.Size += new SizeF(-2, 0);
                    }
                    // 270 is the tank ceiling used throughout this file; a level of 271 or more is
                    // pulled back to 270, and a level at or below 0 empties the bar while keeping
                    // its height of 12.
                    if (currentFuelLevel >= 271)
                    {
                        currentVehicle.FuelLevel = 270;
                    }
                    if (currentFuelLevel <= 0)
                    {
                        currentVehicle.FuelLevel = 0;
                        FuelBars.Size = new SizeF(0, 12);
                    }

                    // At 70 or below the bar turns red, and the help text fires only on the frame
                    // the color changes, so it is not repeated every frame. At 71 or more the bar
                    // goes back to orange, which re-arms the warning.
                    if (currentFuelLevel <= 70)
                    {
                        if (FuelBars.Color != Color.Red)
                        {
                            FuelBars.Color = Color.Red;
                            Screen.ShowHelpText("~r~WARNING LOW FUEL", 10000, false, false);
                        }
                    }
                    if (currentFuelLevel >= 71)
                    {
                        if (FuelBars.Color != Color.Orange)
                        {
                            FuelBars.Color = Color.Orange;
                        }
                    }
                }
            }
            else
            {
                if (Game.Player.Character.LastVehicle != null)
                {
                    if (Game.Player.Character.LastVehicle.AttachedBlip != null)
                    {
                        Game.Player.Character.LastVehicle.AttachedBlip.Alpha = 255;
                    }
                }
            }

            // After a save, the save and delete menu items stay disabled until 3000 ms have passed
            // since savedCarTimer, then both are enabled again.
            if (isSavingCar)
            {
                if (Game.GameTime >= savedCarTimer + 3000)
                {
                    isSavingCar = false;
                    SaveFuelForVehicle.Enabled = true;
                    DeleteFuelForVehicle.Enabled = true;
                    savedCarTimer = Game.GameTime;
                }
            }

            // Drives a refill started in FillWithJerryCan. It ends when the can has under 100 ammo
            // at a step, when the tracked level passes 270, when Context is pressed, or when the
            // player switches off the petrol can.
            if (isUsingJerryCan)
            {
                FuelBarBorder.Draw();
                FuelBars.Draw();
                if (FuelBars.Size.Width <= currentFuelLevel)
                {
                    FuelBars.Size += new SizeF(2, 0);
                }
                if (FuelBars.Size.Width >= currentFuelLevel)
                {
                    FuelBars.Size += new SizeF(-2, 0);
                }
                if (currentFuelLevel >= 271)
                {
                    currentFuelLevel = 270;
                }

                Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to stop refueling");

                // Every 500 ms one step turns 100 can ammo into 4 fuel units. Example: a can with
                // 4500 ammo gives 45 steps, 180 units, over about 22.5 seconds; once fewer than
                // 100 remain the step stops the refill and clears the player's tasks immediately.
                if (Game.GameTime >= jerryTimer + 500)
                {
                    if (Game.Player.Character.Weapons.Current.AmmoInClip >= 100)
                    {
                        jerryTimer = Game.GameTime;
                        currentFuelLevel = currentFuelLevel + 4;
                        // Fuel goes into the vehicle found near the player when the refill began.
                        // currentFuelLevel only tracks the amount for the gauge and the cap.
                        jerryCanVehicle.FuelLevel = jerryCanVehicle.FuelLevel + 4;
                        Game.Player.Character.Weapons.Current.AmmoInClip = Game.Player.Character.Weapons.Current.AmmoInClip - 100;
                    }
                    else
                    {
                        isUsingJerryCan = false;
                        Game.Player.Character.Task.ClearAllImmediately();
                    }
                }

                // Passing the 270 ceiling stops the refill, clears the animation task and switches
                // the player to unarmed.
                if (currentFuelLevel > 270)
                {
                    currentFuelLevel = 270;
                    isUsingJerryCan = false;
                    Game.Player.Character.Task.ClearAll();
                    Game.Player.Character.Weapons.Select(WeaponHash.Unarmed);
                }
                // Context stops the refill with a normal task clear and leaves the can selected.
                if (Game.IsControlJustPressed(Control.Context))
                {
                    isUsingJerryCan = false;
                    Game.Player.Character.Task.ClearAll();
                }
                // Switching weapons cancels the refill, since the steps above read ammo from
                // whatever weapon is current.
                if (Game.Player.Character.Weapons.Current != WeaponHash.PetrolCan)
                {
                    isUsingJerryCan = false;
                    Game.Player.Character.Task.ClearAll();
                }
            }
        }
        /// <summary>
        /// Called every frame while in a vehicle. For each gas station position within 30 units it
        /// either offers to start refueling or, once the refueling flag is on, advances the
        /// session. That flag and gallonCounter are shared state that carry a session across frames
        /// until it is billed.
        /// </summary>
        private void CheckIfNearPetrolStation()
        {
            foreach (var item in GasStations)
            {
                if (Game.Player.Character.Position.DistanceTo(item) <= 30)
                {
                    if (refueling == false)
                    {
                        if (Game.Player.Character.IsInVehicle())
                        {
                            if (nonGassedVehicles.Contains(Game.Player.Character.CurrentVehicle.DisplayName))
                            {

                            }
                            else
                            {
                                // Pump props of the listed models are searched within 20 units of
                                // the player, and one of them must be within 5 units for the
                                // prompt to appear.
                                Prop[] pumpProps = World.GetNearbyProps(Game.Player.Character.Position, 20f,
                                new Model[] { "prop_gas_pump_1d", "prop_gas_pump_old3", "prop_gas_pump_1a", "prop_gas_pump_1c", "prop_gas_pump_1b", "prop_gas_pump_old2", "prop_vintage_pump" });

                                foreach (Prop prop in pumpProps)
                                {
                                    if (Game.Player.Character.Position.DistanceTo(prop.Position) <= 5)
                                    {
                                        // The vehicle must be stopped and hold 269 or less, that
                                        // is below the 270 ceiling, before refueling is offered.
                                        if (Game.Player.Character.CurrentVehicle.IsStopped)
                                        {
                                            if (currentFuelLevel <= 269)
                                            {
                                                // The per-liter price shown, $0.71, matches the
                                                // $3.20 gallon price divided by the 4.5 liters per
                                                // gallon that CalculateGallonCost uses.
                                                if (changeFuelToLiters)
                                                {
                                                    Screen.ShowHelpTextThisFrame("Press ~Input_Context~ to start refueling ~n~Price per liter: ~y~$0.71");
                                                }
                                                else
                                                {
                                                    Screen.ShowHelpTextThisFrame("Press ~Input_Context~ to start refueling ~n~Price per gallon: ~y~$3.20");
                                                }
                                            }
                                            // Context starts a session only below the ceiling; the
                                            // same key stops it in the refueling branch, which is
                                            // only reached on later frames once the flag is set
                                            // here.
                                            if (Game.IsControlJustPressed(Control.Context))
                                            {
                                                if (currentFuelLevel <= 269)
                                                {
                                                    // The engine is turned off both through the property
                                                    // and through the native call before refuelTimer and
                                                    // the refueling flag start the session.
                                                    Game.Player.Character.CurrentVehicle.IsEngineRunning = false;

                                                    Function.Call(Hash.SET_VEHICLE_ENGINE_ON, Game.Player.Character.CurrentVehicle, false, true, true);

                                                    refuelTimer = Game.GameTime;
                                                    refueling = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (refueling == true)
                    {
                        // The price shown covers gallons already added, since it is computed
                        // before this frame's step. Example: after 5 steps it reads $16.
                        float currentFuelCost = gallonCounter * 3.20f;

                        // Exit, accelerate and brake are blocked each frame while refueling, so
                        // the player stays in the stopped vehicle.
                        Game.DisableControlThisFrame(Control.VehicleExit);
                        Game.DisableControlThisFrame(Control.VehicleAccelerate);
                        Game.DisableControlThisFrame(Control.VehicleBrake);

                        Screen.ShowHelpTextThisFrame("Press ~Input_Context~ to stop refueling ~n~Current Price: ~y~$" + currentFuelCost);
                        // Each 500 ms step counts one gallon and adds 20 fuel units, writing the
                        // level straight into the vehicle. Example: starting at 100, the ninth
                        // step reaches 280, which the block below caps to 270 and bills as 9
                        // gallons, $28.80.
                        if (Game.GameTime >= refuelTimer + 500)
                        {
                            gallonCounter++;
                            currentFuelLevel = currentFuelLevel + 20;
                            refuelTimer = Game.GameTime;
                            Game.Player.Character.CurrentVehicle.FuelLevel = currentFuelLevel;

                            UpdateCurrentVehicle();
                        }
                        // Reaching the ceiling ends the session and bills it, and gallonCounter is
                        // reset so the next session starts at zero.
                        if (currentFuelLevel > 270)
                        {
                            currentFuelLevel = 270;
                            refueling = false;
                            CalculateGallonCost(gallonCounter);
                            gallonCounter = 0;
                            Game.Player.Character.CurrentVehicle.FuelLevel = 270;

                            UpdateCurrentVehicle();
                        }
                        // A manual stop bills whatever gallons were added so far; pressing Context
                        // before the first step completes bills 0 gallons.
                        if (Game.IsControlJustPressed(Control.Context))
                        {
                            if (currentFuelLevel >= 36)
                            {
                                if (FuelBars.Color != Color.Orange)
                                {
                                    FuelBars.Color = Color.Orange;
                                }
                            }
                            refueling = false;
                            CalculateGallonCost(gallonCounter);
                            gallonCounter = 0;

                            UpdateCurrentVehicle();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Bills a refuel of gallonsUsed gallons at $3.20 each. During an active delivery nothing
        /// is charged and only a notice is shown. Otherwise it pays from cash when cash covers the
        /// full price, else from the bank balance in the settings file, else adds the price to the
        /// stored bank debt. Charges use the price rounded to whole dollars, so 9 gallons at $28.80
        /// take $29.
        /// </summary>
        private void CalculateGallonCost(int gallonsUsed)
        {
            LoadCash();

            float result = gallonsUsed * 3.20f;

            if (isDeliveryActive)
            {
                notifyAboveMap("LS GAS", "Fuel Cover", "We covered the fuel price of ~r~$" + result + " ~s~while your on shift.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
            else
            {
                if (dirtyCash >= result)
                {
                    int roundedResult = (int)Math.Round(result);
                    DecreaseCash(roundedResult);

                    if (changeFuelToLiters)
                    {
                        // Liters are shown as gallons times 4.5, so 9 gallons are reported as 40.5
                        // liters; the charge is the same in either unit.
                        float resultLiter = gallonsUsed * 4.5f;
                        notifyAboveMap("Maze Bank", "Transaction", "You spent ~r~$" + result + " ~s~on ~b~" + resultLiter + " ~s~liters.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                    }
                    else
                    {
                        notifyAboveMap("Maze Bank", "Transaction", "You spent ~r~$" + result + " ~s~on ~b~" + gallonsUsed + " ~s~gallons.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                    }

                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                }
                else
                {
                    // The balance is read fresh from the settings file, and after a deduction it
                    // is written back and saved at once.
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

                    if (BankBalance >= result)
                    {
                        int roundedResult = (int)Math.Round(result);
                        BankBalance = BankBalance - roundedResult;
                        UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();

                        if (changeFuelToLiters)
                        {
                            float resultLiter = gallonsUsed * 4.5f;
                            notifyAboveMap("Maze Bank", "Transaction", "You spent ~r~$" + result + " ~s~on ~b~" + resultLiter + " ~s~liters.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                        }
                        else
                        {
                            notifyAboveMap("Maze Bank", "Transaction", "You spent ~r~$" + result + " ~s~on ~b~" + gallonsUsed + " ~s~gallons.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                        }

                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                    }
                    else if (BankBalance <= result)
                    {
                        int roundedResult = (int)Math.Round(result);
                        BankDebt = UltimateConfig.GetValue<int>("MONEY", "Bank Debt", 0);
                        BankDebt = BankDebt + roundedResult;
                        UltimateConfig.SetValue<int>("MONEY", "Bank Debt", BankDebt);
                        UltimateConfig.Save();

                        notifyAboveMap("Maze Bank", "Charge", "Due to a lack of funds a charge of " + roundedResult + " has been added to your debt for a purchase for fuel.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");

                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                    }
                    else
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Starts a jerry can refill when the player is on foot, holds the petrol can with ammo
        /// left, and is within 2 units of the closest vehicle found in a 3 unit radius that is not
        /// excluded. It shows the gauge and a prompt; on ContextSecondary it seeds currentFuelLevel
        /// and the bar width from that vehicle, stores it in jerryCanVehicle and sets
        /// isUsingJerryCan so FuelTick performs the steps.
        /// </summary>
        private void FillWithJerryCan()
        {
            if (Game.Player.Character.IsInVehicle() == false)
            {
                if (Game.Player.Character.Weapons.Current == WeaponHash.PetrolCan)
                {
                    if (Game.Player.Character.Weapons.Current.AmmoInClip >= 1)
                    {
                        Vehicle nearestVehicle = World.GetClosestVehicle(Game.Player.Character.Position, 3f);
                        if (nearestVehicle != null)
                        {
                            if (Game.Player.Character.Position.DistanceTo(nearestVehicle.Position) <= 2)
                            {
                                if (nonGassedVehicles.Contains(nearestVehicle.DisplayName))
                                {

                                }
                                else
                                {
                                    FuelBarBorder.Draw();
                                    FuelBars.Draw();

                                    Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT_SECONDARY~ to start refueling", false);

                                    if (Game.IsControlJustPressed(Control.ContextSecondary))
                                    {
                                        currentFuelLevel = (int)nearestVehicle.FuelLevel;
                                        // Setting the width straight to the fuel level makes the
                                        // gauge start at the right value instead of sliding from
                                        // its previous width.
                                        FuelBars.Size = new SizeF(currentFuelLevel, 12);
                                        jerryCanVehicle = nearestVehicle;
                                        isUsingJerryCan = true;

                                        // The looped animation plays until one of the stop
                                        // conditions in FuelTick clears the player's tasks.
                                        Game.Player.Character.Task.PlayAnimation("weapon@w_sp_jerrycan", "fire", 1f, -1, AnimationFlags.Loop);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Creates the excluded-vehicle file with an empty ExcludedList root when none exists and
        /// shows a subtitle; an existing file is left unchanged.
        /// </summary>
        private void EnsureXMLExists2()
        {
            if (!File.Exists(electricSavePath))
            {
                XElement savedVehiclesXML = new XElement("ExcludedList");
                savedVehiclesXML.Save(electricSavePath);
                Screen.ShowSubtitle("Vehicle save file created!", 3000);
            }
        }
        /// <summary>
        /// Menu handler that adds the current vehicle's DisplayName to the excluded-vehicle XML.
        /// The file is loaded if present, otherwise a fresh root is used and saved on the first
        /// add. A name already present only triggers a notice; a new one is saved as a DisplayNames
        /// entry holding a Name, and LoadCarNonPetrolList then refreshes the list in memory so
        /// FuelTick stops draining that vehicle at once.
        /// </summary>
        private void SaveCarToNonPetrolList(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Vehicle vehicle = Game.Player.Character.CurrentVehicle;
                if (vehicle == null) return;

                XElement savedNames;
                if (File.Exists(electricSavePath))
                {
                    savedNames = XElement.Load(electricSavePath);
                }
                else
                {
                    savedNames = new XElement("ExcludedList");
                }

                var displayName = vehicle.DisplayName;
                // Descendants searches the whole tree, so a Name at any depth counts, and the
                // comparison is exact and case-sensitive.
                bool exists = savedNames.Descendants("Name").Any(x => x.Value == displayName);

                if (exists)
                {
                    ShowCustomNoti("Your ~y~~h~" + displayName + "~h~ ~s~is already excluded from fuel usage!", Color.Yellow);
                }
                else
                {
                    var newEntry = new XElement("DisplayNames",
                       new XElement("Name", displayName)
                   );

                    savedNames.Add(newEntry);
                    savedNames.Save(electricSavePath);
                    ShowCustomNoti("Your ~y~~h~" + displayName + "~h~ ~s~will no longer use fuel", Color.Green);

                    LoadCarNonPetrolList();
                }
            }
        }
    }
}
