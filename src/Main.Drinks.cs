/*
 * Runs the drink side of the survival system. DrinkTick and DepleteHydration are polled and
 * compare Game.GameTime with stored start times, while the Drink* menu handlers start a drink.
 * Each handler reloads counts from UltimateConfig and spawns a prop through RequestModel into the
 * shared heldProp field. It then raises DrinkAmount (capped at 100) and, for alcohol, DrunkAmount,
 * lowers the saved count and sets DrinkTimerBool and DrinkAnimTime. DrinkTick later reads those
 * fields to end the animation, delete heldProp and re-enable the inventory, and it also sobers the
 * player and ends the sprint boost. Counts live in the INVENTORY section of the ini and are
 * mirrored into menu item AltTitle text.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using LemonUI.Scaleform;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Polled repeatedly, it checks three independent timers against Game.GameTime: the
        /// drinking animation, the drunkenness decay and the sprint boost. Each is a stored start
        /// time plus a fixed delay, so each ends on the first call after its delay has passed.
        /// </summary>
        public void DrinkTick()
        {
            if (DrinkTimerBool == true)
            {
                // The block lasts only one frame, so it is repeated on every call while a drink is
                // in progress.
                Game.DisableControlThisFrame(GTA.Control.VehiclePassengerAim);

                // The drink ends 5500 ms after DrinkAnimTime, just after the 5000 ms progress bar.
                // Milk sets DrinkAnimTime 5000 ms into the future, so its drink ends 10500 ms
                // after it starts.
                if (Game.GameTime >= DrinkAnimTime + 5500)
                {
                    Game.Player.Character.PlayAmbientSpeech("DRINK_GOOD");
                    Game.Player.Character.Task.ClearAll();
                    DrinkTimerBool = false;
                    // The prop is deleted and the field cleared before the next drink's
                    // RequestModel fills it. EnableInventorySelection undoes the
                    // DisableInventorySelection call made by the handler.
                    heldProp?.Delete();
                    heldProp = null;
                    EnableInventorySelection();
                }
            }
            if (isPlayerDrunk == true)
            {
                // Drunkenness drops by one point every 4000 ms. Example: a wine (19) plus a beer
                // (13) gives 32. It takes 32 steps of 4 s to reach 0, and one more step to sober
                // up, about 132 seconds in all.
                if (Game.GameTime >= DrunkTimer + 4000)
                {
                    if (DrunkAmount >= 1)
                    {
                        DrunkAmount -= 1;
                        DrunkTimer = Game.GameTime;
                    }
                    else if (DrunkAmount <= 0)  //once they have sobered up
                    {
                        // Clamps a negative total back to 0 before MakeSober clears the effects.
                        // Clearing isPlayerDrunk stops this block until MakeDrunk sets the flag
                        // again.
                        DrunkAmount = 0;
                        DrunkTimer = Game.GameTime;
                        MakeSober();
                        isPlayerDrunk = false;
                        ShowCustomNoti("The effects of alcohol have worn off", Color.Purple);
                        // MakeSober resets the movement clipset, so the style chosen in
                        // movementStyleNumber is applied again here. A value of 0 keeps the
                        // default set and 1 loads the generic female set; any other value leaves
                        // the reset in place.
                        if (movementStyleNumber == 0)
                        {
                            Function.Call(Hash.RESET_PED_MOVEMENT_CLIPSET, Game.Player.Character);
                        }
                        else if (movementStyleNumber == 1)
                        {
                            Function.Call(Hash.REQUEST_ANIM_SET, "move_f@generic");
                            // Blocks this script in 10 ms waits until the anim set reports loaded,
                            // so the clipset is only applied once it is available.
                            while (!Function.Call<bool>(Hash.HAS_ANIM_SET_LOADED, "move_f@generic"))
                            {
                                Script.Wait(10);
                            }
                            Function.Call(Hash.SET_PED_MOVEMENT_CLIPSET, Game.Player.Character, "move_f@generic", 1f);
                        }
                    }
                }
            }

            if (hasEnegyBurst == true)
            {
                // The coffee and energy drink boost lasts 60000 ms from the latest such drink,
                // since each one resets boostTimer. Setting the multiplier back to 1 restores
                // normal sprint speed.
                if (Game.GameTime >= boostTimer + 60000)
                {
                    hasEnegyBurst = false;
                    Function.Call(Hash.SET_RUN_SPRINT_MULTIPLIER_FOR_PLAYER, Game.Player.Handle, 1f);
                }
            }
        }

        //Load the inventory variables from the ini file
        public void LoadDrinkInventory()
        {
            LoadSettingsFile(); //refresh the ini file

            // Each key reads as 0 when it is missing from the INVENTORY section.
            amountOfWater = UltimateConfig.GetValue<int>("INVENTORY", "Water", 0);
            amountOfCoffee = UltimateConfig.GetValue<int>("INVENTORY", "Coffee", 0);
            AmountOfCola = UltimateConfig.GetValue<int>("INVENTORY", "Cola", 0);
            AmountOfWine = UltimateConfig.GetValue<int>("INVENTORY", "Wine", 0);
            AmountOfWhiskey = UltimateConfig.GetValue<int>("INVENTORY", "Whiskey", 0);
            AmountOfBeer = UltimateConfig.GetValue<int>("INVENTORY", "Beer", 0);
            AmountOfJunkEnergyDrinks = UltimateConfig.GetValue<int>("INVENTORY", "JunkEc", 0);
            AmountOfMilk = UltimateConfig.GetValue<int>("INVENTORY", "Milk", 0);
            AmountOfTequila = UltimateConfig.GetValue<int>("INVENTORY", "Tequila", 0);
            AmountOfRum = UltimateConfig.GetValue<int>("INVENTORY", "Rum", 0);
            AmountOfVodka = UltimateConfig.GetValue<int>("INVENTORY", "Vodka", 0);
            // Update drink NativeItem titles
            UpdateDrinkInventory();
        }

        //Update drink Titles with values from ini
        public void UpdateDrinkInventory()
        {
            // Only changes menu text from the in-memory fields. It neither reads nor writes the
            // ini, so the counts must be loaded first to show stored values.
            propWaterBottle.AltTitle = $"{amountOfWater}";
            propCoffeeCup.AltTitle = $"{amountOfCoffee}";
            propBurgerShotCola.AltTitle = $"{AmountOfCola}";
            propWineBottle.AltTitle = $"{AmountOfWine}";
            propWhiskeyBottle.AltTitle = $"{AmountOfWhiskey}";
            propBeerBottle.AltTitle = $"{AmountOfBeer}";
            propMilkCarton.AltTitle = $"{AmountOfMilk}";
            propTequilaBottle.AltTitle = $"{AmountOfTequila}";
            propVodkaBottle.AltTitle = $"{AmountOfVodka}";
            propRumBottle.AltTitle = $"{AmountOfRum}";
            propJunkEnergyCan.AltTitle = $"{AmountOfJunkEnergyDrinks}";
            
        }
        // Save updated drink values back to the ini file
        public void SaveDrinkInventory()
        {
            // First refresh the menu titles with the current in-memory values
            UpdateDrinkInventory();
            
            // Now save all the current variables back to the INI
            UltimateConfig.SetValue<int>("INVENTORY", "Water", amountOfWater);
            UltimateConfig.SetValue<int>("INVENTORY", "Coffee", amountOfCoffee);
            UltimateConfig.SetValue<int>("INVENTORY", "Cola", AmountOfCola);
            UltimateConfig.SetValue<int>("INVENTORY", "Wine", AmountOfWine);
            UltimateConfig.SetValue<int>("INVENTORY", "Whiskey", AmountOfWhiskey);
            UltimateConfig.SetValue<int>("INVENTORY", "Beer", AmountOfBeer);
            UltimateConfig.SetValue<int>("INVENTORY", "JunkEc", AmountOfJunkEnergyDrinks);
            UltimateConfig.SetValue<int>("INVENTORY", "Milk", AmountOfMilk);
            UltimateConfig.SetValue<int>("INVENTORY", "Tequila", AmountOfTequila);
            UltimateConfig.SetValue<int>("INVENTORY", "Rum", AmountOfRum);
            UltimateConfig.SetValue<int>("INVENTORY", "Vodka", AmountOfVodka);
            // Nothing reaches the disk until Save runs, so all eleven keys are written together.
            UltimateConfig.Save();
        }
//Drinks
        private void DrinkWater(object sender, EventArgs e)//WatterBottle
        {
            // Every drink handler follows the same order: reload counts, check that at least one
            // is left, spawn and attach the prop, adjust stats, lower the stored count, then start
            // the timers that DrinkTick watches. Reloading first makes the check use the saved
            // count rather than a stale field.
            LoadDrinkInventory();
            if (amountOfWater >= 1)
            {
                // RequestModel fills heldProp, which is then attached to the left hand bone with a
                // 0.05 downward Z offset.
                RequestModel(heldProp, "ba_prop_club_water_bottle");
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.05f), Vector3.Zero);
                // Water gives 20 hydration and any total above 100 is clamped. Example: 90 + 20 =
                // 110 becomes 100.
                DrinkAmount += 20;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                // Reads the count again from the ini under the given key and writes back one
                // fewer. The amountOfWater value passed in is replaced inside the method.
                DecreaseDrinksInInventory(propWaterBottle, 1, amountOfWater, "INVENTORY", "WATER");
                // DrinkAnimTime and DrinkTimerBool are set together. DrinkTick ends the drink 5500
                // ms after this time, deletes heldProp and re-enables the inventory that is
                // disabled just below.
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                
                SetInventoryNoti("Water", 1, "Removed");
            }
            else
            {
                // With a count of 0 nothing is spawned and no stat or timer changes.
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        private void DrinkCoffee(object sender, EventArgs e)//Coffee
        {
            LoadDrinkInventory();
            if (amountOfCoffee >= 1)
            {
                // Coffee raises the sprint multiplier to 1.25. boostTimer and hasEnegyBurst, set
                // below, let DrinkTick put it back to 1 after 60 seconds.
                Function.Call(Hash.SET_RUN_SPRINT_MULTIPLIER_FOR_PLAYER, Game.Player.Handle, 1.25f);
                RequestModel(heldProp, "ng_proc_coffee_01a");
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.06f), Vector3.Zero);
                // Coffee gives 12 hydration, capped at 100 like every drink.
                DrinkAmount += 12;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                DecreaseDrinksInInventory(propCoffeeCup, 1, amountOfCoffee, "INVENTORY", "COFFEE");
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                // Drinking again during an active boost restarts the 60 s window from this drink.
                boostTimer = Game.GameTime;
                hasEnegyBurst = true;
                SetInventoryNoti("Coffee", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        private void DrinkCola(object sender, EventArgs e)//Burgershot cola
        {
            LoadDrinkInventory();
            if (AmountOfCola >= 1)
            {
                RequestModel(heldProp, "prop_food_bs_juice01");
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.06f), Vector3.Zero);
                // Cola gives 11 hydration and has no drunk or sprint effect.
                DrinkAmount += 11;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                DecreaseDrinksInInventory(propBurgerShotCola, 1, AmountOfCola, "INVENTORY", "COLA");
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                
                SetInventoryNoti("Cola", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        private void DrinkWine(object sender, EventArgs e)//wineBottle
        {
            LoadDrinkInventory();
            if (AmountOfWine >= 1)
            {
                RequestModel(heldProp, "prop_wine_bot_01");
                // The wine bottle uses a larger downward offset (-0.22) than the cups and cans.
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.22f), Vector3.Zero);
                DrinkAmount += 11;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                // Wine adds 19 drunk points, and DrunkAmount has no upper clamp here. MakeDrunk
                // below picks its visual tier from the new total.
                DrunkAmount += 19;
                DecreaseDrinksInInventory(propWineBottle, 1, AmountOfWine, "INVENTORY", "WINE");
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                // Called after DrunkAmount is raised so the tier matches the new total. It also
                // sets isPlayerDrunk, which starts the decay in DrinkTick.
                MakeDrunk();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                
                // The message appears only from 25 points, the same threshold as MakeDrunk's first
                // tier. A single beer (13) therefore shows nothing, but two beers (26) do.
                if (DrunkAmount >= 25)
                {
                    ShowCustomNoti2("You are feeling the effects of alcohol", Color.Orange);
                }
                SetInventoryNoti("Wine", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        private void DrinkJunkEnergyCan(object sender, EventArgs e)//Junk energy drink
        {
            LoadDrinkInventory();
            if (AmountOfJunkEnergyDrinks >= 1)
            {
                // Gives the same 1.25 sprint boost as coffee, with the same 60 s window started
                // below.
                Function.Call(Hash.SET_RUN_SPRINT_MULTIPLIER_FOR_PLAYER, Game.Player.Handle, 1.25f);
                RequestModel(heldProp, "sf_p_sf_grass_gls_s_01a");
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.07f), Vector3.Zero);
                // The energy drink gives 14 hydration.
                DrinkAmount += 14;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                DecreaseDrinksInInventory(propJunkEnergyCan, 1, AmountOfJunkEnergyDrinks, "INVENTORY", "JunkEC");
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                boostTimer = Game.GameTime;
                hasEnegyBurst = true;
                SetInventoryNoti("Energy", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        private void DrinkMilk(object sender, EventArgs e)//Milk
        {
            LoadDrinkInventory();
            if (AmountOfMilk >= 1)
            {
                // Milk attaches to a bone looked up by index 90 instead of the left hand, offset
                // on Y and rotated 45 degrees on Y and Z.
                EntityBone neckBone = Game.Player.Character.Bones[90];
                RequestModel(heldProp, "prop_cs_milk_01");
                heldProp.AttachTo(neckBone, new Vector3(0, -0.1f, 0), new Vector3(0, 45f, 45f));
                // Milk gives 16 hydration.
                DrinkAmount += 16;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                DecreaseDrinksInInventory(propMilkCarton, 1, AmountOfMilk, "INVENTORY", "Milk");
                // Starting 5000 ms ahead makes DrinkTick end this drink after 10500 ms, while the
                // progress bar still runs for 5000 ms.
                DrinkAnimTime = Game.GameTime + 5000;
                DrinkTimerBool = true;
                // Milk plays a standing drinking clip instead of the mp_player_intdrink loop used
                // by the other drinks.
                PlayPedAnimationUpperBody(Game.Player.Character, "amb@world_human_drinking@beer@female@idle_a", "idle_e");
                DisableInventorySelection();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                
                SetInventoryNoti("Milk", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        private void DrinkBeer(object sender, EventArgs e)//beer
        {
            LoadDrinkInventory();
            if (AmountOfBeer >= 1)
            {
                RequestModel(heldProp, "prop_beer_bar");
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.06f), Vector3.Zero);
                DrinkAmount += 10;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                // Beer adds 13 drunk points, the smallest amount among the alcoholic drinks here.
                DrunkAmount += 13;
                DecreaseDrinksInInventory(propBeerBottle, 1, AmountOfBeer, "INVENTORY", "BEER");
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                MakeDrunk();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                if (DrunkAmount >= 25)
                {
                    ShowCustomNoti2("You are feeling the effects of alcohol", Color.Orange);
                }
                SetInventoryNoti("Beer", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        private void DrinkWhiskey(object sender, EventArgs e)//whiskey
        {
            LoadDrinkInventory();
            if (AmountOfWhiskey >= 1)
            {
                RequestModel(heldProp, "prop_whiskey_bottle");
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.15f), Vector3.Zero);
                DrinkAmount += 10;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                // Whiskey adds 20 drunk points. Combined with a beer (13) it reaches 33, which is
                // in the slight tier.
                DrunkAmount += 20;
                DecreaseDrinksInInventory(propWhiskeyBottle, 1, AmountOfWhiskey, "INVENTORY", "WHISKEY");
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                MakeDrunk();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                if (DrunkAmount >= 25)
                {
                    ShowCustomNoti2("You are feeling the effects of alcohol", Color.Orange);
                }
                SetInventoryNoti("Whiskey", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        private void DrinkTequila(object sender, EventArgs e)//Tequila
        {
            LoadDrinkInventory();
            if (AmountOfTequila >= 1)
            {
                RequestModel(heldProp, "prop_tequila_bottle");
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.14f), Vector3.Zero);
                DrinkAmount += 11;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                // Tequila adds 17 drunk points.
                DrunkAmount += 17;
                DecreaseDrinksInInventory(propTequilaBottle, 1, AmountOfTequila, "INVENTORY", "TEQUILA");
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                MakeDrunk();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                if (DrunkAmount >= 25)
                {
                    ShowCustomNoti2("You are feeling the effects of alcohol", Color.Orange);
                }
                SetInventoryNoti("Tequila", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        private void DrinkRum(object sender, EventArgs e)//Rum
        {
            LoadDrinkInventory();
            if (AmountOfRum >= 1)
            {
                RequestModel(heldProp, "prop_rum_bottle");
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.15f), Vector3.Zero);
                DrinkAmount += 12;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                // Rum adds 18 drunk points.
                DrunkAmount += 18;
                DecreaseDrinksInInventory(propRumBottle, 1, AmountOfRum, "INVENTORY", "Rum");
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                MakeDrunk();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                if (DrunkAmount >= 25)
                {
                    ShowCustomNoti2("You are feeling the effects of alcohol", Color.Orange);
                }
                SetInventoryNoti("Rum", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        private void DrinkVodka(object sender, EventArgs e)//Vodka
        {
            LoadDrinkInventory();
            if (AmountOfVodka >= 1)
            {
                RequestModel(heldProp, "prop_vodka_bottle");
                heldProp.AttachTo(Game.Player.Character.Bones[GTA.Bone.SkelLeftHand], new Vector3(0, 0, -0.2f), Vector3.Zero);
                DrinkAmount += 12;
                if (DrinkAmount > 100)
                {
                    DrinkAmount = 100;
                }
                // Vodka adds 21 drunk points, the most of any drink here. One alone stays below
                // 25, while two give 42, which is in the slight tier.
                DrunkAmount += 21;
                DecreaseDrinksInInventory(propVodkaBottle, 1, AmountOfVodka, "INVENTORY", "Vodka");
                DrinkAnimTime = Game.GameTime;
                DrinkTimerBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_intdrink", "loop_bottle");
                DisableInventorySelection();
                MakeDrunk();
                StartProgressBar(5000, "Drinking", Color.SkyBlue);
                if (DrunkAmount >= 25)
                {
                    ShowCustomNoti2("You are feeling the effects of alcohol", Color.Orange);
                }
                SetInventoryNoti("Vodka", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        public void DepleteHydration()
        {
            // The drain interval is read from the ini on every call, defaulting to 40000 ms. At
            // that rate a full 100 drains to 0 in about 4,000,000 ms, roughly 67 minutes.
            drinkDrainRate = UltimateConfig.GetValue<int>("Persistent Settings", "DrinkDrainRate", 40000);

            if (Game.GameTime >= DrinkDepleteTimer + drinkDrainRate)
            {
                // Drain pauses while LsCustomsMenuOpen or any of the three practical flags is set.
                // The timer isn't reset during the pause, so a point is lost on the first call
                // after the pause ends.
                if (!LsCustomsMenuOpen && !carPracticleActive && !bikePracticalActive && !truckPracticalActive)
                {
                    DrinkAmount--;
                    DrinkDepleteTimer = Game.GameTime;
                    // Each decrement is saved at once under SavedHydration, so the value persists
                    // between sessions.
                    UltimateConfig.SetValue<int>("Persistent Settings", "SavedHydration", DrinkAmount);
                    UltimateConfig.Save();
                }
            }
            if (DrinkAmount >= 100)
            {
                DrinkAmount = 100;
            }
            if (DrinkAmount <= 0)
            {
                // isPassingOut makes the fall start only once per pass-out. passingOutTimer and
                // passingOutState record when the sequence began and its first stage.
                if (!isPassingOut)
                {
                    isPassingOut = true;
                    passingOutTimer = Game.GameTime;
                    passingOutState = PassingOutState.One;
                    // Menus are hidden in both cases. In a vehicle the fall plays on the upper
                    // body only, and EndsInDeadPose keeps the final pose.
                    if (!Game.Player.Character.IsInVehicle())
                    {
                        MenuPool.HideAll();
                        Game.Player.Character.Task.PlayAnimation("random@drunk_driver_1", "drunk_fall_over", 8f, -1, AnimationFlags.EndsInDeadPose | AnimationFlags.NotInterruptable);
                    }
                    else
                    {
                        MenuPool.HideAll();
                        Game.Player.Character.Task.PlayAnimation("random@drunk_driver_1", "drunk_fall_over", 8f, -1, AnimationFlags.EndsInDeadPose | AnimationFlags.UpperBodyOnly | AnimationFlags.NotInterruptable);
                    }
                }
            }
        }
        /// <summary>
        /// Reverses MakeDrunk: it stops the camera shake, restores the facial clipset, clears the
        /// drunk flag, resets movement and transitions out of the timecycle modifier. DrinkTick
        /// then reapplies the chosen movement style.
        /// </summary>
        private void MakeSober()
        {
            Function.Call(Hash.SET_GAMEPLAY_CAM_SHAKE_AMPLITUDE, 0f);
            Function.Call((Hash)0x1C9D7949FA533490, false);
            Function.Call(Hash.SET_FACIAL_CLIPSET, Game.Player.Character, "mood_happy_1");
            Function.Call(Hash.CLEAR_FACIAL_IDLE_ANIM_OVERRIDE, Game.Player.Character);
            Function.Call(Hash.SET_PED_IS_DRUNK, Game.Player.Character, false);
            Function.Call(Hash.RESET_PED_MOVEMENT_CLIPSET, Game.Player.Character, 1f);
            Function.Call(Hash.SET_TRANSITION_OUT_OF_TIMECYCLE_MODIFIER, 15f);
        }
        private void MakeDrunk()
        {
            // Tiers are picked from the current total: 25–50 slight, 51–99 moderate and 99–150
            // very drunk. Below 25 no visual effect is applied.
            if (DrunkAmount >= 25 && DrunkAmount <= 50)
            {
                Function.Call(Hash.SHAKE_GAMEPLAY_CAM, "DRUNK_SHAKE", 0.5f);
                Function.Call(Hash.SET_FACIAL_CLIPSET, Game.Player.Character, "mood_drunk_1");
                Function.Call(Hash.SET_FACIAL_IDLE_ANIM_OVERRIDE, Game.Player.Character, "mood_drunk_1", "facials@gen_male@base");
                Function.Call(Hash.SET_PED_IS_DRUNK, Game.Player.Character, true);
                // When the anim set isn't loaded, it is requested and the script yields once
                // before the clipset is applied.
                if (!Function.Call<bool>(Hash.HAS_ANIM_SET_LOADED, "MOVE_M@DRUNK@SLIGHTLYDRUNK"))
                {
                    Function.Call(Hash.REQUEST_ANIM_SET, "MOVE_M@DRUNK@SLIGHTLYDRUNK");
                    Script.Yield();
                }
                Function.Call(Hash.SET_PED_MOVEMENT_CLIPSET, Game.Player.Character, "MOVE_M@DRUNK@SLIGHTLYDRUNK", 1f);
                // Only this tier starts the Drunk timecycle modifier. The higher tiers only raise
                // its strength, to 0.4 and 0.8.
                Function.Call(Hash.SET_TRANSITION_TIMECYCLE_MODIFIER, "Drunk", 30f);
                Function.Call(Hash.SET_TIMECYCLE_MODIFIER_STRENGTH, 0.2f);
            }
            if (DrunkAmount >= 51 && DrunkAmount <= 99)
            {
                // The moderate tier shakes the camera harder (1.5) and switches to the moderate
                // walk.
                Function.Call(Hash.SHAKE_GAMEPLAY_CAM, "DRUNK_SHAKE", 1.5f);
                if (!Function.Call<bool>(Hash.HAS_ANIM_SET_LOADED, "MOVE_M@DRUNK@MODERATEDRUNK"))
                {
                    Function.Call(Hash.REQUEST_ANIM_SET, "MOVE_M@DRUNK@MODERATEDRUNK");
                    Script.Yield();
                }
                Function.Call(Hash.SET_PED_MOVEMENT_CLIPSET, Game.Player.Character, "MOVE_M@DRUNK@MODERATEDRUNK", 1f);
                Function.Call(Hash.SET_TIMECYCLE_MODIFIER_STRENGTH, 0.4f);
            }
            // The ranges overlap at 99, so a total of exactly 99 runs both this block and the
            // previous one and ends on the very drunk settings. Totals above 150 match no tier, so
            // no visual change is applied.
            if (DrunkAmount >= 99 && DrunkAmount <= 150)
            {
                Function.Call(Hash.SHAKE_GAMEPLAY_CAM, "DRUNK_SHAKE", 3f);
                if (!Function.Call<bool>(Hash.HAS_ANIM_SET_LOADED, "MOVE_M@DRUNK@VERYDRUNK"))
                {
                    Function.Call(Hash.REQUEST_ANIM_SET, "MOVE_M@DRUNK@VERYDRUNK");
                    Script.Yield();
                }
                Function.Call(Hash.SET_PED_MOVEMENT_CLIPSET, Game.Player.Character, "MOVE_M@DRUNK@VERYDRUNK", 1f);
                Function.Call(Hash.SET_TIMECYCLE_MODIFIER_STRENGTH, 0.8f);
            }
            // Any positive total marks the player drunk, even below 25 where no effect is shown,
            // so DrinkTick still decays it to 0.
            if (DrunkAmount >= 1)
            {
                isPlayerDrunk = true;
            }
        }
    /// <summary>
    /// Loads a model by name and spawns it at the player's position into the shared heldProp field;
    /// the result is stored there rather than returned.
    /// </summary>
    public void RequestModel(GTA.Prop model, string modelName)
    {
        // Request a model
        var modelRequest = new GTA.Model(modelName);
        // Request(1000) waits up to 1000 ms, and the loop below then waits in 50 ms steps until
        // loading finishes, blocking this script meanwhile.
        modelRequest.Request(1000);
        // Check if the model is valid and in CD image
        if (modelRequest.IsValid && modelRequest.IsInCdImage)
        {
            // If the name is not a valid model in the game files, no prop is created and heldProp
            // keeps its previous value.
            while (!modelRequest.IsLoaded)
                Script.Wait(50);
            // The prop is created at the player's position and assigned to the heldProp field. The
            // callers then attach it to a bone.
            heldProp = World.CreateProp(modelRequest, Game.Player.Character.Position, false, false);

        }
    }
    //Decrease amounts in inventory by 1
    public void DecreaseDrinksInInventory(NativeItem theNativeItem, int amountToDecrease, int AmountOfWhat, string iniSection, string nameInIni)
    {
        // The passed count is replaced by the value read from INVENTORY under nameInIni, but the
        // new value is written to iniSection. Both must name the same section for the count to
        // drop; every caller here passes INVENTORY. Example: a stored 3 becomes 2 and the menu
        // shows "2". When the stored count is below amountToDecrease, nothing is written.
        AmountOfWhat = UltimateConfig.GetValue<int>("INVENTORY", nameInIni, 0);
        
        if (AmountOfWhat >= amountToDecrease)
        {
            AmountOfWhat -= amountToDecrease;
            UltimateConfig.SetValue<int>(iniSection, nameInIni, AmountOfWhat);
            // Current hydration is saved in the same Save call as the new count.
            UltimateConfig.SetValue<int>("Persistent Settings", "SavedHydration", DrinkAmount);
            UltimateConfig.Save();
            theNativeItem.AltTitle = $"{AmountOfWhat}";
        }
    }
    //Decrease amounts in inventory by 1
    public void DecreaseFoodInInventory(NativeItem theNativeItem, int amountToDecrease, int AmountOfWhat, string iniSection, string nameInIni)
    {
        // Works like the drink version, reading from INVENTORY and writing to iniSection, but it
        // saves hunger (FoodAmount) under SavedHunger alongside the count.
        AmountOfWhat = UltimateConfig.GetValue<int>("INVENTORY", nameInIni, 0);
        
        if (AmountOfWhat >= amountToDecrease)
        {
            AmountOfWhat -= amountToDecrease;
            UltimateConfig.SetValue<int>(iniSection, nameInIni, AmountOfWhat);
            UltimateConfig.SetValue<int>("Persistent Settings", "SavedHunger", FoodAmount);
            UltimateConfig.Save();
            theNativeItem.AltTitle = $"{AmountOfWhat}";
        }
    }

    public void DecreaseSmokesInInventory(NativeItem theNativeItem, int amountToDecrease, int AmountOfWhat, string iniSection,
        string nameInIni)
    {
        // Same read, check and write as the drink and food versions, but no stat is saved with the
        // count.
        AmountOfWhat = UltimateConfig.GetValue<int>("INVENTORY", nameInIni, 0);
        if (AmountOfWhat >= amountToDecrease)
        {
            AmountOfWhat -= amountToDecrease;
            UltimateConfig.SetValue<int>(iniSection, nameInIni, AmountOfWhat);
            UltimateConfig.Save();
            theNativeItem.AltTitle = $"{AmountOfWhat}";
        }
    }
    }
}
