/*
 * Handles the in-car menu actions and the fishing activity. The vehicle handlers act on the
 * player's current vehicle, and each one does nothing when the player is on foot. FishingMain
 * builds the inventory and butcher menus, loads the saved counts from the FISHING config section,
 * sets the storage tier, places the spot blips and wires the sell handlers. StartFishing checks
 * rods and bait, then sets isFishing, fishTimer and randomTimeToAdd. FishingTick reads those
 * fields every frame to decide when a cast ends. The config file is shared state: bait, rods and
 * durability are saved there as soon as they change.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Security.Policy;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using Hash = GTA.Native.Hash;
using GTA.UI;
using LemonUI;
using LemonUI.Menus;
using LemonUI.Scaleform;
using System.Net.NetworkInformation;
using System.Drawing;
using iFruitAddon2;
using System.Linq;
namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Flips the engine of the current vehicle. It sets both the engine property and the
        /// native, and the last argument of the native keeps the game from starting the engine
        /// again by itself. Turning the engine off also clears the cruise control flag and its
        /// icon, so cruise never stays on with a dead engine.
        /// </summary>
        private void ToggleEngine(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                if (Game.Player.Character.CurrentVehicle.IsEngineRunning) // if the engine is running
                {
                    CarEngineState.AltTitle = "~r~OFF";
                    isCruiseOn = false;
                    cruiseControlImage.Texture = "CruiseOff";
                    Game.Player.Character.CurrentVehicle.IsEngineRunning = false; //turn it off
                    Function.Call(Hash.SET_VEHICLE_ENGINE_ON, Game.Player.Character.CurrentVehicle, false, false, true);
                }
                else if (!Game.Player.Character.CurrentVehicle.IsEngineRunning)
                {
                    CarEngineState.AltTitle = "~g~ON";
                    Game.Player.Character.CurrentVehicle.IsEngineRunning = true; //turn it on
                    Function.Call(Hash.SET_VEHICLE_ENGINE_ON, Game.Player.Character.CurrentVehicle, true, false, true);
                }
            }
        }
        /// <summary>
        /// Copies the menu checkbox into the usingInButtons flag and the visibility of the
        /// instructional buttons, so the two never disagree after a click.
        /// </summary>
        private void ToggleInstrucButtons(object sender, EventArgs e)
        {
            if (ToggleHelperCarMenu.Checked)
            {
                usingInButtons = true;
                vehicleHelpButtons.Visible = true;
            }
            else
            {
                usingInButtons = false;
                vehicleHelpButtons.Visible = false;
            }
        }
        /// <summary>
        /// Toggles door index 0. Any angle ratio above zero counts as open, so a door ajar at 0.1
        /// is shut rather than opened further, and only a fully closed door at 0.0 is opened. The
        /// other door handlers below follow the same pattern with a different index.
        /// </summary>
        private void OpenFrontLeftDoor(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                float doorOpened = Function.Call<float>(Hash.GET_VEHICLE_DOOR_ANGLE_RATIO, Game.Player.Character.CurrentVehicle, 0);
                if (doorOpened > 0.0f)
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, Game.Player.Character.CurrentVehicle, 0, false);
                }
                else
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, Game.Player.Character.CurrentVehicle, 0, false);
                }
            }
        }
        /// <summary>
        /// Same open or shut toggle as the front left door, on door index 1.
        /// </summary>
        private void OpenFrontRightDoor(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                float doorOpened = Function.Call<float>(Hash.GET_VEHICLE_DOOR_ANGLE_RATIO, Game.Player.Character.CurrentVehicle, 1);
                if (doorOpened > 0.0f)
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, Game.Player.Character.CurrentVehicle, 1, false);
                }
                else
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, Game.Player.Character.CurrentVehicle, 1, false);
                }
            }
        }
        /// <summary>
        /// Same toggle on door index 3.
        /// </summary>
        private void OpenRearRightDoor(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                float doorOpened = Function.Call<float>(Hash.GET_VEHICLE_DOOR_ANGLE_RATIO, Game.Player.Character.CurrentVehicle, 3);
                if (doorOpened > 0.0f)
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, Game.Player.Character.CurrentVehicle, 3, false);
                }
                else
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, Game.Player.Character.CurrentVehicle, 3, false);
                }
            }
        }
        /// <summary>
        /// Same toggle on door index 2.
        /// </summary>
        private void OpenRearLeftDoor(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                float doorOpened = Function.Call<float>(Hash.GET_VEHICLE_DOOR_ANGLE_RATIO, Game.Player.Character.CurrentVehicle, 2);
                if (doorOpened > 0.0f)
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, Game.Player.Character.CurrentVehicle, 2, false);
                }
                else
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, Game.Player.Character.CurrentVehicle, 2, false);
                }
            }
        }
        /// <summary>
        /// Same toggle on door index 5, which the game uses for the trunk.
        /// </summary>
        private void OpenTrunkDoors(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                float doorOpened = Function.Call<float>(Hash.GET_VEHICLE_DOOR_ANGLE_RATIO, Game.Player.Character.CurrentVehicle, 5);
                if (doorOpened > 0.0f)
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, Game.Player.Character.CurrentVehicle, 5, false);
                }
                else
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, Game.Player.Character.CurrentVehicle, 5, false);
                }
            }
        }
        /// <summary>
        /// Same toggle on door index 4, which the game uses for the hood.
        /// </summary>
        private void OpenHoodDoors(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                float doorOpened = Function.Call<float>(Hash.GET_VEHICLE_DOOR_ANGLE_RATIO, Game.Player.Character.CurrentVehicle, 4);
                if (doorOpened > 0.0f)
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, Game.Player.Character.CurrentVehicle, 4, false);
                }
                else
                {
                    Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, Game.Player.Character.CurrentVehicle, 4, false);
                }
            }
        }
        /// <summary>
        /// Rolls down window 0. The window handlers only ever move a window in one direction, so
        /// each window needs a separate open item and close item in the menu.
        /// </summary>
        private void OpenWindowsCarDriver(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Function.Call(Hash.ROLL_DOWN_WINDOW, Game.Player.Character.CurrentVehicle, 0);
            }
        }
        /// <summary>
        /// Rolls down window 1.
        /// </summary>
        private void OpenWindowsCarPassenger(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Function.Call(Hash.ROLL_DOWN_WINDOW, Game.Player.Character.CurrentVehicle, 1);
            }
        }
        /// <summary>
        /// Rolls down window 3.
        /// </summary>
        private void OpenWindowsCarPassengerRear(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Function.Call(Hash.ROLL_DOWN_WINDOW, Game.Player.Character.CurrentVehicle, 3);
            }
        }
        /// <summary>
        /// Rolls down window 2.
        /// </summary>
        private void OpenWindowsCarDriverRear(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Function.Call(Hash.ROLL_DOWN_WINDOW, Game.Player.Character.CurrentVehicle, 2);
            }
        }
        /// <summary>
        /// Rolls up window 0, the counterpart of OpenWindowsCarDriver.
        /// </summary>
        private void CloseWindowsCarDriver(object sender, EventArgs e)
        { 
            if (Game.Player.Character.IsInVehicle())
            {
                Function.Call(Hash.ROLL_UP_WINDOW, Game.Player.Character.CurrentVehicle, 0);
            }
        }
        /// <summary>
        /// Rolls up window 2.
        /// </summary>
        private void CloseWindowsCarDriverRear(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Function.Call(Hash.ROLL_UP_WINDOW, Game.Player.Character.CurrentVehicle, 2);
            }
        }
        /// <summary>
        /// Rolls up window 3.
        /// </summary>
        private void CloseWindowsCarPassengerRear(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Function.Call(Hash.ROLL_UP_WINDOW, Game.Player.Character.CurrentVehicle, 3);
            }
        }
        /// <summary>
        /// Rolls up window 1.
        /// </summary>
        private void CloseWindowsCarPassenger(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Function.Call(Hash.ROLL_UP_WINDOW, Game.Player.Character.CurrentVehicle, 1);
            }
        }
        /// <summary>
        /// Issues two engine calls in the same frame: on, then off with the instant flag set. The
        /// second call wins, so the engine ends up off. Unlike ToggleEngine, this handler does not
        /// touch the menu label or the cruise control state.
        /// </summary>
        private void SwitchEngineOnOff(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Function.Call(Hash.SET_VEHICLE_ENGINE_ON, Game.Player.Character.CurrentVehicle, true, false);
                Function.Call(Hash.SET_VEHICLE_ENGINE_ON, Game.Player.Character.CurrentVehicle, false, false, true);
            }
        }
        /// <summary>
        /// Only flips the unit flag. Whatever draws the speedometer reads ImperialVersionSpeedo on
        /// its own, and the choice is not written to the config here.
        /// </summary>
        private void SwapSpeedoUnit(object sender, EventArgs e)
        {
            ImperialVersionSpeedo = !ImperialVersionSpeedo;

        }

        #region FISHING
        /// <summary>
        /// One-time setup for fishing. The Add calls fix the order of the menu rows, so the gear
        /// rows come first, then the fish, then the shark parts. Running this method a second time
        /// would subscribe every Activated handler again, so each sale would then run twice per
        /// click.
        /// </summary>
        private void FishingMain()
        {
            // FishInventory goes into the pool as well as under TheInventoryMenu, so the pool can
            // process it when it is opened as a submenu.
            MenuPool.Add(FishInventory);
            TheInventoryMenu.Add(TheHealingMenu);
            TheInventoryMenu.Add(separatorAnimalParts);
            TheInventoryMenu.Add(FishInventory);
            TheInventoryMenu.Add(AnimalsMenu);
            FishInventory.Add(fishMenuGearSeperator);
            FishInventory.Add(propFishingRod);
            FishInventory.Add(propFishingBait);
            FishInventory.Add(fishMenuSeperator);
            FishInventory.Add(propTuna);
            FishInventory.Add(propSalmon);
            FishInventory.Add(propBarracuda);
            FishInventory.Add(propMarlin);
            FishInventory.Add(propHalibut);
            FishInventory.Add(propWhiteSeabass);
            FishInventory.Add(propRockfish);
            FishInventory.Add(propMahiMahi);
            FishInventory.Add(propBonito);
            FishInventory.Add(propSheepshead);
            FishInventory.Add(propYellowtail);
            FishInventory.Add(propSwordfish);
            FishInventory.Add(propLingcod);
            FishInventory.Add(propOpah);
            FishInventory.Add(propBlackSeabass);
            FishInventory.Add(propSculpin);
            FishInventory.Add(propCalicoBass);
            FishInventory.Add(propSandBass);
            FishInventory.Add(propFlyingFish);
            FishInventory.Add(propAnchovy);
            FishInventory.Add(propStingray);
            FishInventory.Add(sharkMenuSeperator);
            FishInventory.Add(propTigerSharkMeat);
            FishInventory.Add(propTigerSharkTeeth);
            FishInventory.Add(propHammerheadMeat);
            FishInventory.Add(propHammerheadTeeth);

            // The butcher menu lists only the 21 fish; the shark meat and teeth rows appear in the
            // inventory but have no sell item here.
            ButcherMenu.Add(sellTuna);
            ButcherMenu.Add(sellSalmon);
            ButcherMenu.Add(sellBarracuda);
            ButcherMenu.Add(sellMarlin);
            ButcherMenu.Add(sellHalibut);
            ButcherMenu.Add(sellWhiteSeabass);
            ButcherMenu.Add(sellRockfish);
            ButcherMenu.Add(sellMahiMahi);
            ButcherMenu.Add(sellBonito);
            ButcherMenu.Add(sellSheepshead);
            ButcherMenu.Add(sellYellowtail);
            ButcherMenu.Add(sellSwordfish);
            ButcherMenu.Add(sellLingcod);
            ButcherMenu.Add(sellOpah);
            ButcherMenu.Add(sellBlackSeabass);
            ButcherMenu.Add(sellSculpin);
            ButcherMenu.Add(sellCalicoBass);
            ButcherMenu.Add(sellSandBass);
            ButcherMenu.Add(sellFlyingFish);
            ButcherMenu.Add(sellAnchovy);
            ButcherMenu.Add(sellStingray);

            // GenerateCatch groups the catches by position: fish 0-20, junk 21-23, sharks from 24.
            PossibleCatches.AddRange(new[] { "Tuna", "Salmon", "Barracuda", "Marlin", "Halibut", "White Seabass", "Rockfish", "Mahi-Mahi", "Bonito", "Sheepshead", "Yellowtail", "Swordfish", "Lingcod", "Opah", "Black Seabass", "Sculpin", "Calico Bass", "Sand Bass", "Flying Fish", "Anchovy", "Stingray",
                "Old Rusted Bike", "Cone", "Rubber Tire", "Tiger Shark", "Hammerhead Shark" });

            #region FISHING CONFIG VARIABLES LOAD
            // The settings file is loaded before any GetValue call so that the counts come from
            // disk rather than from an older in-memory copy. Each key falls back to its default
            // when missing. Rods default to 100 and everything else to 0, apart from rod
            // durability, which also defaults to 100.
            LoadSettingsFile();
            rodWearAmount = UltimateConfig.GetValue<int>("FISHING", "Rod Durability", 100);
            rodsInInventory = UltimateConfig.GetValue<int>("FISHING", "Rods In Inventory", 100);
            fishingBaitInventory = UltimateConfig.GetValue<int>("FISHING", "Bait In Inventory", 0);
            fishInStorageIni = UltimateConfig.GetValue<int>("FISHING", "Fish In Storage", 0);

            fishCaughtLifetime = UltimateConfig.GetValue<int>("FISHING", "Fish Caught Lifetime", 0);
            amountOfTuna = UltimateConfig.GetValue<int>("FISHING", "Tuna", 0);
            amountOfSalmon = UltimateConfig.GetValue<int>("FISHING", "Salmon", 0);
            amountOfBarracuda = UltimateConfig.GetValue<int>("FISHING", "Barracuda", 0);
            amountOfMarlin = UltimateConfig.GetValue<int>("FISHING", "Marlin", 0);
            amountOfHalibut = UltimateConfig.GetValue<int>("FISHING", "Halibut", 0);
            amountOfWhiteSeabass = UltimateConfig.GetValue<int>("FISHING", "White Seabass", 0);
            amountOfRockfish = UltimateConfig.GetValue<int>("FISHING", "Rockfish", 0);
            amountOfMahiMahi = UltimateConfig.GetValue<int>("FISHING", "Mahi-Mahi", 0);
            amountOfBonito = UltimateConfig.GetValue<int>("FISHING", "Bonito", 0);
            amountOfSheepshead = UltimateConfig.GetValue<int>("FISHING", "Sheepshead", 0);
            amountOfYellowtail = UltimateConfig.GetValue<int>("FISHING", "Yellowtail", 0);
            amountOfSwordfish = UltimateConfig.GetValue<int>("FISHING", "Swordfish", 0);
            amountOfLingcod = UltimateConfig.GetValue<int>("FISHING", "Lingcod", 0);
            amountOfOpah = UltimateConfig.GetValue<int>("FISHING", "Opah", 0);
            amountOfBlackSeabass = UltimateConfig.GetValue<int>("FISHING", "Black Seabass", 0);
            amountOfSculpin = UltimateConfig.GetValue<int>("FISHING", "Sculpin", 0);
            amountOfCalicoBass = UltimateConfig.GetValue<int>("FISHING", "Calico Bass", 0);
            amountOfSandBass = UltimateConfig.GetValue<int>("FISHING", "Sand Bass", 0);
            amountOfFlyingFish = UltimateConfig.GetValue<int>("FISHING", "Flying Fish", 0);
            amountOfAnchovy = UltimateConfig.GetValue<int>("FISHING", "Anchovy", 0);
            amountOfStingrayMeat = UltimateConfig.GetValue<int>("FISHING", "Stingray", 0);
            amountOfTigerSharkMeat = UltimateConfig.GetValue<int>("FISHING", "Tiger Shark Meat", 0);
            amountOfTigerSharkTeeth = UltimateConfig.GetValue<int>("FISHING", "Tiger Shark Teeth", 0);
            amountOfHammerheadMeat = UltimateConfig.GetValue<int>("FISHING", "Hammerhead Meat", 0);
            amountOfHammerheadTeeth = UltimateConfig.GetValue<int>("FISHING", "Hammerhead Teeth", 0);
            #endregion

            #region STORAGE HANDLER
            // Maps the lifetime catch count to a storage size. The ranges do not overlap, so
            // exactly one branch runs. For example, 30 catches falls in 25–49 and gives 30 slots;
            // 60 catches gives 35 slots and enables sharks. Sharks unlock at 50 catches.
            if (fishCaughtLifetime <= 9)
            {
                fishStorageSize = 20;
            }
            if (fishCaughtLifetime >= 10 && fishCaughtLifetime <= 24)
            {
                fishStorageSize = 25;
            }
            if (fishCaughtLifetime >= 25 && fishCaughtLifetime <= 49)
            {
                fishStorageSize = 30;
            }
            if (fishCaughtLifetime >= 50 && fishCaughtLifetime <= 74)
            {
                fishStorageSize = 35;
                // This block only ever sets allowedToCatchShark to true, so a count below 50
                // leaves whatever value the field already had.
                allowedToCatchShark = true;
            }
            if (fishCaughtLifetime >= 75 && fishCaughtLifetime <= 99)
            {
                fishStorageSize = 40;
                allowedToCatchShark = true;
            }
            if (fishCaughtLifetime >= 100)
            {
                fishStorageSize = 50;
                allowedToCatchShark = true;
            }
            #endregion

            #region FISHING SPOTS BLIPS 
            // Each FishSpots key is a world position, and its value is the heading used later when
            // sliding the player onto the spot. One blip is created per key, and
            // CreateBlipIfNotExists keeps a repeat call from stacking blips.
            foreach (var pair in FishSpots)
            {
                CreateBlipIfNotExists("FISHING SPOT", pair.Key, (BlipColor)66, (BlipSprite)68, true, 0.8f);
            }
            #endregion
            #region SUBSCRIBE NEW VARIABLES
            BuyFishingRod.Activated += BuyFishingRodShop;
            BuyFishingBait.Activated  += BuyFishingBaitShop;

            // AltTitle shows the current count on the right of each inventory row. These are
            // snapshots of the loaded values, so any code that changes a count has to rewrite the
            // matching AltTitle.
            propFishingBait.AltTitle = $"{fishingBaitInventory}";
            propFishingRod.AltTitle = $"{rodsInInventory}";
            propTuna.AltTitle = $"{amountOfTuna}";
            propSalmon.AltTitle = $"{amountOfSalmon}";
            propBarracuda.AltTitle = $"{ amountOfBarracuda}";
            propMarlin.AltTitle = $"{ amountOfMarlin}";
            propHalibut.AltTitle = $"{ amountOfHalibut}";
            propWhiteSeabass.AltTitle = $"{ amountOfWhiteSeabass}";
            propRockfish.AltTitle = $"{ amountOfRockfish}";
            propMahiMahi.AltTitle = $"{ amountOfMahiMahi}";
            propBonito.AltTitle = $"{amountOfBonito}";
            propSheepshead.AltTitle = $"{ amountOfSheepshead}";
            propYellowtail.AltTitle = $"{ amountOfYellowtail}";
            propSwordfish.AltTitle = $"{ amountOfSwordfish}";
            propLingcod.AltTitle = $"{ amountOfLingcod}";
            propOpah.AltTitle = $"{ amountOfOpah}";
            propBlackSeabass.AltTitle = $"{ amountOfBlackSeabass}";
            propSculpin.AltTitle = $"{ amountOfSculpin}";
            propCalicoBass.AltTitle = $"{ amountOfCalicoBass}";
            propSandBass.AltTitle = $"{ amountOfSandBass}";
            propFlyingFish.AltTitle = $"{ amountOfFlyingFish}";
            propAnchovy.AltTitle = $"{ amountOfAnchovy}";
            propStingray.AltTitle = $"{ amountOfStingrayMeat}";
            propHammerheadMeat.AltTitle = $"{ amountOfHammerheadMeat}";
            propHammerheadTeeth.AltTitle = $"{ amountOfHammerheadTeeth}";
            propTigerSharkMeat.AltTitle = $"{ amountOfTigerSharkMeat}";
            propTigerSharkTeeth.AltTitle = $"{ amountOfTigerSharkTeeth}";

            // One sell handler per fish item; their order matches the ButcherMenu rows above.
            sellTuna.Activated += SellTuna;
            sellSalmon.Activated += SellSalmon;
            sellBarracuda.Activated += SellBarracuda;
            sellMarlin.Activated += SellMarlin;
            sellHalibut.Activated += SellHalibut;
            sellWhiteSeabass.Activated += SellWhiteSeabass;
            sellRockfish.Activated += SellRockfish;
            sellMahiMahi.Activated += SellMahiMahi;
            sellBonito.Activated += SellBonito;
            sellSheepshead.Activated += SellSheepshead;
            sellYellowtail.Activated += SellYellowtail;
            sellSwordfish.Activated += SellSwordfish;
            sellLingcod.Activated += SellLingcod;
            sellOpah.Activated += SellOpah;
            sellBlackSeabass.Activated += SellBlackSeabass;
            sellSculpin.Activated += SellSculpin;
            sellCalicoBass.Activated += SellCalicoBass;
            sellSandBass.Activated += SellSandBass;
            sellFlyingFish.Activated += SellFlyingFish;
            sellAnchovy.Activated += SellAnchovy;
            sellStingray.Activated += SellStingray;

            #endregion

            // Runs last, once the lifetime count and all stock counts are loaded, so the promo
            // check and the sell descriptions see the saved values.
            CheckForFishPromo(fishCaughtLifetime);
            UpdateSellDescriptions();
        }
        /// <summary>
        /// Runs every frame. It has three parts: finishing an active cast, clearing spawned junk
        /// props after a delay, and, when the player is idle on foot, offering the fishing prompt
        /// at shore spots or beside boats.
        /// </summary>
        private void FishingTick()
        {
            #region IS FISHING
            if (isFishing == true)
            {
                // For as long as isFishing is true, these two lines are applied again every frame.
                // They keep peds from reacting to the player and block player input while leaving
                // camera control free.
                Game.Player.IgnoredByEveryone = true;
                Game.Player.SetControlState(false, GTA.SetPlayerControlFlags.ReenableControlOnDeath | GTA.SetPlayerControlFlags.LeaveCameraControlOn);
                // A dead player never reaches the timer check, so the cast cannot resolve while
                // the player is dead.
                if (!Game.Player.Character.IsDead)
                {
                    // The cast ends once the wait chosen in StartFishing has passed. For example,
                    // with fishTimer at 100000 and randomTimeToAdd at 20000, the first frame past
                    // 120000 resolves it.
                    if (Game.GameTime > fishTimer + randomTimeToAdd)
                    {
                        // Next(1, 5) returns 1 to 4, and values 3 and 4 pass the check, so half of
                        // the casts get a bite.
                        int RN = new Random().Next(1, 5);
                        if (RN > 2)
                        {
                            GenerateCatch();
                            // Bait is only used up on a bite. The new count is saved at once,
                            // because StartFishing reads bait from the config rather than from
                            // this field.
                            fishingBaitInventory -= 1;
                            UltimateConfig.SetValue<int>("FISHING", "Bait In Inventory", fishingBaitInventory);
                            UltimateConfig.Save();
                            Game.Player.IgnoredByEveryone = false;
                            Game.Player.SetControlState(true, GTA.SetPlayerControlFlags.None);
                        }
                        else
                        {
                            // On a miss, the animation is stopped here and no bait is taken.
                            ShowCustomNoti("No fish was biting so no bait was used", System.Drawing.Color.Red);
                            StopFishingAnim();
                            Game.Player.IgnoredByEveryone = false;
                            Game.Player.SetControlState(true, GTA.SetPlayerControlFlags.None);
                        }
                    }
                }
            }

            // Junk props are removed 20 000 ms after junkDepspawnTimer. Clearing the flag
            // afterwards makes the cleanup run once per batch.
            if (readyToDespawnJunk == true)
            {
                if (Game.GameTime >= junkDepspawnTimer + 20000)
                {
                    // Null entries are dropped first so that the Exists call below is never made
                    // on a null reference.
                    JunkProps.RemoveAll(j => j == null);
                    foreach (var j in JunkProps)
                    {
                        if (j.Exists())
                        {
                            j.Delete();
                        }
                    }
                    // The list is emptied even for props that no longer existed, so stale handles
                    // are not kept for the next batch.
                    JunkProps.Clear();
                    readyToDespawnJunk = false;
                }
            }
            #endregion
            #region FISHING NEAR PLAYER CHECK
            // Prompts are only offered on foot and while not already fishing, which keeps a second
            // cast from starting during an active one.
            if (Game.Player.Character.IsOnFoot && isFishing == false)
            {
                #region FISHING MARKERS AT SEA (ON FOOT)

                foreach (var pair in FishSpots)
                {
                    // A marker is drawn within 20 m of a spot, and the prompt appears within 1.5
                    // m. The prompt is hidden while any menu is open, so the context key does not
                    // do two things at once.
                    float distance = Game.Player.Character.Position.DistanceTo(pair.Key);
                    if (distance <= 20f)
                    {
                        DrawMarker(1, pair.Key, 0.8f, 255, 255, 255);
                        if (distance <= 1.5f)
                        {
                            if (MenuPool.AreAnyVisible == false)
                            {
                                GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to fish");
                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    // The player is slid onto the exact spot position and turned
                                    // to the stored heading before the cast starts.
                                    float heading = pair.Value;
                                    Game.Player.Character.Task.SlideTo(pair.Key, heading);
                                    StartFishing();
                                }
                            }
                        }
                    }
                }
                #endregion
                #region FISHING ON BOAT CHECK
                // The search radius is 20, but the prompt only appears within 3 m of the boat's
                // position. Unlike the shore spots, this path does not check whether a menu is
                // open.
                foreach (var boat in World.GetNearbyVehicles(Game.Player.Character, 20))
                {
                    if (boat != null && boat.IsBoat)
                    {
                        float boatDistance = Game.Player.Character.Position.DistanceTo(boat.Position);
                        if (boatDistance <= 15f)
                        {
                            if (boatDistance <= 3f)
                            {
                                GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to fish");
                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    // Start fishing
                                    StartFishing();
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Starts a cast, but only with at least one rod and one bait. Both counts are read back
        /// from the config, so the saved values decide rather than the in-memory fields.
        /// </summary>
        private void StartFishing()
        {
            rodsInInventory = UltimateConfig.GetValue<int>("FISHING", "Rods In Inventory", 100);
            fishingBaitInventory = UltimateConfig.GetValue<int>("FISHING", "Bait In Inventory", 0);
            if (rodsInInventory >= 1 && fishingBaitInventory >= 1)
            {
                // Durability is taken off and saved when the rod is cast, before anything is
                // caught, so a cast with no bite still wears the rod.
                rodWearAmount = UltimateConfig.GetValue<int>("FISHING", "Rod Durability", 100);
                rodWearAmount -= 1;
                UltimateConfig.SetValue<int>("FISHING", "Rod Durability", rodWearAmount);
                UltimateConfig.Save();
                Ped p = Game.Player.Character;
                // Current tasks are cleared and the player is switched to unarmed before the
                // animation starts, so the fishing pose is not mixed with another task or with a
                // held weapon.
                p.Task.ClearAllImmediately();
                if (p.Weapons.Current.Hash != WeaponHash.Unarmed)
                {
                    p.Weapons.Select(WeaponHash.Unarmed);
                }
                PlayPedAnimationUpperBody(p, "amb@world_human_stand_fishing@idle_a", "idle_a");
                // The rod prop is spawned at the right hand and then attached to the left hand
                // bone with a fixed offset and rotation. The attachment is what places it in the
                // hand during the pose.
                fishingRod = World.CreateProp("prop_fishing_rod_01", Game.Player.Character.Bones[Bone.PHRightHand].Position, false, true);
                fishingRod.AttachTo(Game.Player.Character.Bones[Bone.SkelLeftHand], new Vector3(0.13f, 0.1f, 0.01f), new Vector3(180f, 90f, 70f));
                // The upper bound of Next is exclusive, so the wait is 15000 to 34999 ms of game
                // time.
                randomTimeToAdd = new Random().Next(15000, 35000);
                fishTimer = Game.GameTime;
                isFishing = true;
                return;
            }
            else
            {
                // The two checks are separate, so a player with neither a rod nor bait sees both
                // messages.
                if (rodsInInventory <= 0)
                {
                    ShowCustomNoti("You need a fishing rod to cast", System.Drawing.Color.Red);
                }
                if (fishingBaitInventory <= 0)
                {
                    ShowCustomNoti("You need a fishing bait to cast", System.Drawing.Color.Red);
                }
            }
        }
        #endregion
    }
}
