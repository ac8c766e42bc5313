/*
 * Runs the drug-dealing side activity once per script tick as a set of independent blocks that
 * share flags. It animates and draws the inventory, reputation and heat HUD. It also drives a
 * pickup order through a state machine that spawns a van and driver, takes payment and adds drugs
 * to the saved inventory. It handles entering, buying and using the stash house, generates timed
 * sale orders and walks each accepted sale through its own state machine, and decays heat while
 * idle. The blocks coordinate through flags such as isShowingDrugUI, isPickingUpDrugs,
 * isInsideStashHouse, isSellingDrugs and doingDrugSale, and inventory, reputation and bank balance
 * are written to UltimateConfig and saved after each change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using iFruitAddon2;
using GTA;
using GTA.UI;
using Screen = GTA.UI.Screen;
using GTA.Math;
using GTA.Native;
using Control = GTA.Control;
using LemonUI;
using LemonUI.Scaleform;
using LemonUI.Menus;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Must be called every frame. Timers compare Game.GameTime against stored start times, the
        /// bars move by a fixed step per call, and help text and markers only last for the frame
        /// they are shown in. The blocks run in order within one call, so a flag set late in the
        /// method (for example isShowingDrugUI in the pickup block) only affects the HUD draw on
        /// the next call. Several states call Script.Wait, which pauses the whole script, so those
        /// calls take longer than one frame.
        /// </summary>
        private void DrugJobTick()
        {
            // The HUD only draws while isShowingDrugUI is set. A pickup order, an accepted sale
            // and entering the stash house set it. Ending a pickup, leaving the stash house and
            // going idle outside clear it.
            if (isShowingDrugUI)
            {
                // Clamp the width for DrugRepBar
                float repInMin = 0, repInMax = 100;
                float repOutMin = 0, repOutMax = 110; // Your menu width
                // Maps reputation 0 to 100 onto a target width of 0 to 110, clamped at both ends.
                // For example, reputation 50 gives 50 / 100 * 110 = 55. Reputation 120 gives 132,
                // which is clamped to 110, and a negative reputation gives 0.
                float repWidth = Math.Max(repOutMin, Math.Min(repOutMax, (dealingReputation - repInMin) / (repInMax - repInMin) * (repOutMax - repOutMin)));

                // Clamp the width for HeatLevelBar
                float heatInMin = 0, heatInMax = 100;
                // Heat uses the same mapping. Sales add heat with no upper cap, so heat 103 would
                // give 113.3, which is clamped to 110.
                float heatOutMin = 0, heatOutMax = 110; // Your menu width
                                                        // Clamp the width between the minimum and maximum allowed values
                float heatWidth = Math.Max(heatOutMin, Math.Min(heatOutMax, (HeatReputation - heatInMin) / (heatInMax - heatInMin) * (heatOutMax - heatOutMin)));
                // The bar moves toward its target by 0.3 per frame instead of jumping. Both checks
                // run one after the other, so near the target they cancel out. Width 54.9 with
                // target 55 grows to 55.2, then the second check shrinks it back to 54.9, and the
                // bar settles there.
                if (DrugRepBar.Size.Width <= repWidth)
                {
                    DrugRepBar.Size += new SizeF(0.3f, 0);
                }
                if (DrugRepBar.Size.Width >= repWidth)
                {
                    DrugRepBar.Size += new SizeF(-0.3f, 0);
                }
                // The heat bar eases toward heatWidth by the same two-step rule as the reputation
                // bar.
                if (HeatLevelBar.Size.Width <= heatWidth)
                {
                    HeatLevelBar.Size += new SizeF(0.3f, 0);
                }
                if (HeatLevelBar.Size.Width >= heatWidth)
                {
                    HeatLevelBar.Size += new SizeF(-0.3f, 0);
                }
                // Elements are drawn in this order every frame, and later ones paint over earlier
                // ones where they overlap. DrugRepBarBack and HeatLevelBack are drawn before their
                // fill bars and text, so the fill sits on top.
                WeedLabel.Draw();
                CokeLabel.Draw();
                PillsLabel.Draw();
                WeedAmountVisual.Draw();
                CokeAmountVisual.Draw();
                PillsAmountVisual.Draw();
                DrugsBackbar.Draw();
                DrugRepBarBack.Draw();
                DrugRepBar.Draw();
                RepAmountText.Draw();
                HeatLevelBack.Draw();
                HeatLevelBar.Draw();
                HeatAmountText.Draw();
                // Hides HUD component 1 for this frame only, so the call has to repeat on every
                // frame the panel is shown.
                Function.Call(Hash.HIDE_HUD_COMPONENT_THIS_FRAME, 1);
            }

            // Pickup order flow: SetUp spawns the van and driver, GoTo waits for the player to
            // arrive on foot, speaktoplayer takes payment, end sends the van away, and wait60
            // deletes it after a minute. The HUD is forced on for the whole order.
            if (isPickingUpDrugs)
            {
                if (!isShowingDrugUI)
                {
                    isShowingDrugUI = true;
                }
                switch (drugPickUpNormalStates)
                {
                    case DrugPickUpNormal.SetUp:
                        // A van model is picked each time SetUp runs, but it is only used when no
                        // van exists yet. An existing pickUpDrugVechile is kept as it is.
                        Random rand = new Random();
                        VehicleHash randomvan = pickupVehiclesDrug[rand.Next(pickupVehiclesDrug.Count)];
                        if (pickUpDrugVechile == null)
                        {
                            // Spawned at the fixed pickup spot with a routed blip the player can
                            // follow. It is made invincible so it survives until the handover.
                            pickUpDrugVechile = World.CreateVehicle(randomvan, pickUpLocationDrugs, pickUpVanDrugsHeading);
                            pickUpDrugVechile.AddBlip();
                            pickUpDrugVechile.AttachedBlip.Sprite = (BlipSprite)514;
                            pickUpDrugVechile.AttachedBlip.Color = (BlipColor)47;
                            pickUpDrugVechile.AttachedBlip.Name = "Drug Pickup Order";
                            pickUpDrugVechile.AttachedBlip.ShowRoute = true;
                            pickUpDrugVechile.Mods.PrimaryColor = VehicleColor.MetallicGreen;
                            pickUpDrugVechile.Mods.SecondaryColor = VehicleColor.MetallicGreen;
                            pickUpDrugVechile.Mods.RimColor = VehicleColor.MatteBlack;
                            pickUpDrugVechile.Mods.WindowTint = VehicleWindowTint.DarkSmoke;
                            pickUpDrugVechile.IsInvincible = true;
                            pickUpDrugVechile.FuelLevel = 150;
                        }

                        if (pickUpDrugPed == null)
                        {
                            // The driver is created next to the van and warped into the driver
                            // seat. This relies on pickUpDrugVechile already existing from the
                            // block above.
                            pickUpDrugPed = World.CreatePed((PedHash)866411749, pickUpDrugVechile.Position.Around(3.0f), 0f);
                            pickUpDrugPed.SetIntoVehicle(pickUpDrugVechile, VehicleSeat.Driver);
                            pickUpDrugPed.IsInvincible = true;
                        }
                        // Starts the route refresh timer that GoTo checks.
                        resetRouteTimerDrugs = Game.GameTime;
                        drugPickUpNormalStates = DrugPickUpNormal.GoTo;
                        break;

                    case DrugPickUpNormal.GoTo:
                        if (pickUpDrugPed != null)
                        {
                            // Puts the driver back in the seat on any frame where it has left the
                            // van before the player arrives.
                            if (!pickUpDrugPed.IsInVehicle(pickUpDrugVechile))
                            {
                                pickUpDrugPed.SetIntoVehicle(pickUpDrugVechile, VehicleSeat.Driver);
                            }
                            // Every 5000 ms the route to the van is switched on again. For
                            // example, after a start at GameTime 7000 it refreshes at 12000, then
                            // at 17000.
                            if (Game.GameTime >= resetRouteTimerDrugs + 5000)
                            {
                                pickUpDrugVechile.AttachedBlip.ShowRoute = true;
                                resetRouteTimerDrugs = Game.GameTime;
                            }

                            // Check if the player is within a certain distance to the pickup vehicle
                            if (Game.Player.Character.Position.DistanceTo(pickUpDrugVechile.Position) <= 10f)
                            {
                                // Check if the player is in a vehicle
                                if (Game.Player.Character.IsInVehicle())
                                {
                                    Screen.ShowHelpTextThisFrame("Exit your vehicle");
                                }
                                else // Player is ready to get the keys
                                {
                                    // The driver leaves the van, walks to the player and turns to
                                    // face them. The blip is removed because the player is already
                                    // there. The state changes at once, so this sequence is issued
                                    // only once.
                                    TaskSequence seq = new TaskSequence();
                                    seq.AddTask.LeaveVehicle();
                                    seq.AddTask.GoTo(Game.Player.Character, Vector3.Zero);
                                    seq.AddTask.TurnTo(Game.Player.Character);
                                    pickUpDrugPed.Task.PerformSequence(seq);
                                    pickUpDrugVechile.AttachedBlip.Delete();
                                    drugPickUpNormalStates = DrugPickUpNormal.speaktoplayer;
                                }
                            }
                        }
                        break;

                    case DrugPickUpNormal.speaktoplayer:
                        // The chevron is drawn above the driver every frame until the handover
                        // finishes, marking whom to walk up to.
                        World.DrawMarker(MarkerType.ThickChevronUp, pickUpDrugPed.AbovePosition, Vector3.Zero, Vector3.Zero, new Vector3(1f, 1f, 1f), Color.Yellow);
                        if (pickUpDrugPed != null)
                        {
                            // Payment happens on the first pass where the player is within 2
                            // units. The whole exchange, including its Script.Wait pauses,
                            // completes within that one call.
                            if (Game.Player.Character.Position.DistanceTo(pickUpDrugPed.Position) <= 2f)
                            {
                                LoadCash();
                                // For pedHandle 0, 1 or 2 the price is checked against and taken
                                // from Game.Player.Money. Any other value pays from dirtyCash
                                // through DecreaseCash instead.
                                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                                {
                                    // Paying needs at least the full price. With exactly
                                    // drugsMoneyToCollect the money drops to 0 and the order still
                                    // goes through.
                                    if (Game.Player.Money >= drugsMoneyToCollect)
                                    {
                                        // Player Animation
                                        Game.Player.Character.Task.PlayAnimation("mp_common", "givetake1_b", 8f, -1, AnimationFlags.UpperBodyOnly);
                                        // Script.Wait pauses this script so the two give-take
                                        // animations and the speech lines play one after another
                                        // rather than all at once.
                                        Script.Wait(100);
                                        pickUpDrugPed.Task.PlayAnimation("mp_common", "givetake1_b", 8f, -1, AnimationFlags.UpperBodyOnly);
                                        Script.Wait(250);
                                        Game.Player.Money -= drugsMoneyToCollect;
                                        if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                                        {
                                            Game.Player.Character.PlayAmbientSpeech("GENERIC_THANKS");
                                        }
                                        else
                                        {
                                            PlayAmbientSpeech(0, "GENERIC_THANKS", SpeechModifier.AllowRepeat);
                                        }
                                        Script.Wait(250);
                                        pickUpDrugPed.PlayAmbientSpeech("GENERIC_BYE");

                                        // Inventory is loaded just before the collected amounts
                                        // are added. All three totals are then written to the
                                        // DRUGS section and saved together. For example, 20 g of
                                        // weed held plus WeedToCollect 28 stores 48.
                                        LoadDrugInventory();

                                        amountOfWeedGramsInventory += WeedToCollect;
                                        amountOfCokeGramsInventory += CokeToCollect;
                                        amountOfPillsIventory += PillsToCollect;
                                        int newamtOfWeedG = amountOfWeedGramsInventory;
                                        UltimateConfig.SetValue<int>("DRUGS", "WeedGrams", newamtOfWeedG);
                                        int newamtOfCokeG = amountOfCokeGramsInventory;
                                        UltimateConfig.SetValue<int>("DRUGS", "CokeGrams", newamtOfCokeG);
                                        int newamtOfPillsP = amountOfPillsIventory;
                                        UltimateConfig.SetValue<int>("DRUGS", "Pills", newamtOfPillsP);
                                        UltimateConfig.Save();


                                        // The receipt reads the collect amounts, so it has to be
                                        // sent before they are zeroed below.
                                        notifyAboveMap("LD ORGANICS", "ORDER", "Pleasure doing business with you fool, remember you don't know me if them popo pull up!", "ProjectIxtatra", "char_drugjob");
                                        notifyAboveMap("LD ORGANICS", "ORDER", $"~g~Weed: ~b~{WeedToCollect}~s~~n~~g~Coke: ~b~{CokeToCollect}~s~~n~~g~Pills: ~b~{PillsToCollect}~n~~y~Price: ~b~{drugsMoneyToCollect}", "ProjectIxtatra", "char_drugjob");
                                        // Zeroing the order values means a later pass cannot pay
                                        // or add the same order again. The HUD labels then show
                                        // the new totals.
                                        WeedToCollect = 0;
                                        CokeToCollect = 0;
                                        PillsToCollect = 0;
                                        drugsMoneyToCollect = 0;
                                        WeedAmountVisual.Text = $"~g~{newamtOfWeedG}~s~ G";
                                        CokeAmountVisual.Text = $"~g~{newamtOfCokeG}~s~ G";
                                        PillsAmountVisual.Text = $"~g~{amountOfPillsIventory}~s~ ";
                                        drugPickUpNormalStates = DrugPickUpNormal.end;
                                    }
                                    else
                                    {
                                        // A player who is short of money loses the order: nothing
                                        // is charged or added. The flow still goes to end, so the
                                        // van drives away.
                                        notifyAboveMap("LD ORGANICS", "ORDER", "i don't do business with no broke fool, you should know that dawg~n~Come back when you got some bread", "ProjectIxtatra", "char_drugjob");
                                        WeedToCollect = 0;
                                        CokeToCollect = 0;
                                        PillsToCollect = 0;
                                        drugsMoneyToCollect = 0;
                                        drugPickUpNormalStates = DrugPickUpNormal.end;
                                    }
                                }
                                else
                                {
                                    // Same exchange as the branch above, but checked against
                                    // dirtyCash.
                                    if (dirtyCash >= drugsMoneyToCollect)
                                    {
                                        // Player Animation
                                        Game.Player.Character.Task.PlayAnimation("mp_common", "givetake1_b", 8f, -1, AnimationFlags.UpperBodyOnly);
                                        Script.Wait(100);
                                        pickUpDrugPed.Task.PlayAnimation("mp_common", "givetake1_b", 8f, -1, AnimationFlags.UpperBodyOnly);
                                        Script.Wait(250);
                                        if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                                        {
                                            Game.Player.Character.PlayAmbientSpeech("GENERIC_THANKS");
                                        }
                                        else
                                        {
                                            PlayAmbientSpeech(0, "GENERIC_THANKS", SpeechModifier.AllowRepeat);
                                        }
                                        Script.Wait(250);
                                        pickUpDrugPed.PlayAmbientSpeech("GENERIC_BYE");

                                        // Here the price is taken through DecreaseCash after the
                                        // animations and speech, and before the inventory is
                                        // loaded and topped up.
                                        DecreaseCash(drugsMoneyToCollect);
                                        LoadDrugInventory();

                                        amountOfWeedGramsInventory += WeedToCollect;
                                        amountOfCokeGramsInventory += CokeToCollect;
                                        amountOfPillsIventory += PillsToCollect;
                                        int newamtOfWeedG = amountOfWeedGramsInventory;
                                        UltimateConfig.SetValue<int>("DRUGS", "WeedGrams", newamtOfWeedG);
                                        int newamtOfCokeG = amountOfCokeGramsInventory;
                                        UltimateConfig.SetValue<int>("DRUGS", "CokeGrams", newamtOfCokeG);
                                        int newamtOfPillsP = amountOfPillsIventory;
                                        UltimateConfig.SetValue<int>("DRUGS", "Pills", newamtOfPillsP);
                                        UltimateConfig.Save();


                                        notifyAboveMap("LD ORGANICS", "ORDER", "Pleasure doing business with you fool, remember you don't know me if them popo pull up!", "ProjectIxtatra", "char_drugjob");
                                        notifyAboveMap("LD ORGANICS", "ORDER", $"~g~Weed: ~b~{WeedToCollect}~s~oz~n~~g~Coke: ~b~{CokeToCollect}~s~oz~n~~g~Pills: ~b~{PillsToCollect}~n~~y~Price: ~b~{drugsMoneyToCollect}", "ProjectIxtatra", "char_drugjob");
                                        WeedToCollect = 0;
                                        CokeToCollect = 0;
                                        PillsToCollect = 0;
                                        drugsMoneyToCollect = 0;
                                        WeedAmountVisual.Text = $"~g~{newamtOfWeedG}~s~ G";
                                        CokeAmountVisual.Text = $"~g~{newamtOfCokeG}~s~ G";
                                        PillsAmountVisual.Text = $"~g~{amountOfPillsIventory}~s~ ";
                                        drugPickUpNormalStates = DrugPickUpNormal.end;
                                    }
                                    else
                                    {
                                        notifyAboveMap("LD ORGANICS", "ORDER", "i don't do business with no broke fool, you should know that dawg~n~Come back when you got some bread", "ProjectIxtatra", "char_drugjob");
                                        WeedToCollect = 0;
                                        CokeToCollect = 0;
                                        PillsToCollect = 0;
                                        drugsMoneyToCollect = 0;
                                        drugPickUpNormalStates = DrugPickUpNormal.end;
                                    }
                                }
                            }
                        }
                        break;

                    case DrugPickUpNormal.end:
                        // The driver drops its current tasks, gets back in the driver seat and
                        // drives to a fixed point at speed 25, treating anything within 10 units
                        // as arrival. The sequence only runs if the driver still exists.
                        TaskSequence sequence = new TaskSequence();
                        sequence.AddTask.ClearAllImmediately();
                        sequence.AddTask.EnterVehicle(pickUpDrugVechile, VehicleSeat.Driver, -1, 5f, (EnterVehicleFlags)1);
                        sequence.AddTask.DriveTo(pickUpDrugVechile, new Vector3(-721.404f, -934.579f, 18.309f), 25f, (VehicleDrivingFlags)128, 10f);
                        if (pickUpDrugPed != null)
                        {
                            pickUpDrugPed.Task.PerformSequence(sequence);
                        }
                        // Restarts the timer so wait60 counts its minute from the moment the van
                        // leaves. The ordered amounts are cleared and the HUD is turned off.
                        resetRouteTimerDrugs = Game.GameTime;
                        amountOrderedWeed = 0;
                        amountOrderedCoke = 0;
                        amountOrderedPills = 0;
                        amountOfMoneyDrugsOrder = 0;
                        drugPickUpNormalStates = DrugPickUpNormal.wait60;
                        isShowingDrugUI = false;
                        break;

                    case DrugPickUpNormal.wait60:
                        // After 60000 ms the driver and van are deleted and their fields set to
                        // null, so the next order's SetUp spawns fresh ones. isPickingUpDrugs is
                        // cleared only inside the van check.
                        if (Game.GameTime >= resetRouteTimerDrugs + 60000)
                        {
                            if (pickUpDrugPed != null)
                            {
                                pickUpDrugPed.MarkAsNoLongerNeeded();
                                pickUpDrugPed.Delete();
                                pickUpDrugPed = null;
                            }
                            if (pickUpDrugVechile != null)
                            {
                                pickUpDrugVechile.Delete();
                                pickUpDrugVechile = null;
                                isPickingUpDrugs = false;
                            }
                        }
                        break;
                }
            }

            // Outside the stash house, the door marker appears within 30 units and the prompt
            // within 2.
            if (!isInsideStashHouse)
            {
                Vector3 pos = Game.Player.Character.Position;
                if (pos.DistanceTo(stashHouseDoor) <= 30f)
                {
                    DrawMarker(1, stashHouseDoor, 1.0f, 0, 255, 255, 255, false, false);
                    if (pos.DistanceTo(stashHouseDoor) <= 2)
                    {
                        // Owners are teleported into the interior and get the HUD. The heat decay
                        // block below uses isInsideStashHouse to apply the faster rate.
                        if (ownsStashHouse)
                        {
                            Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to enter the stash house");
                            if (Game.IsControlJustPressed(Control.Context))
                            {
                                ShowCustomNoti("Your heat level drops quicker while in ~n~your stash house", Color.Green);
                                isShowingDrugUI = true;
                                Game.Player.Character.Position = new Vector3(265.2152f, -1001.151f, -99.00864f);
                                isInsideStashHouse = true;
                            }
                        }
                        else
                        {
                            Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to purchase the stash house for $100000");
                            if (Game.IsControlJustPressed(Control.Context))
                            {
                                // The bank balance is read fresh from config, so a balance changed
                                // elsewhere is the one used. 100000 is deducted, and the new
                                // balance and the ownership flag are saved together. With exactly
                                // 100000 the purchase succeeds and leaves 0.
                                BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                                if (BankBalance >= 100000)
                                {
                                    BankBalance -= 100000;
                                    notifyAboveMap("Maze Bank", "Transaction", "You spent ~r~$100000 ~s~on a house.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default", true);
                                    ownsStashHouse = true;
                                    UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                                    UltimateConfig.SetValue<bool>("Persistent Settings", "Purchased", ownsStashHouse);
                                    UltimateConfig.Save();
                                }
                                else
                                {
                                    ShowCustomNoti("Failed due to lack on funds in bank.", Color.Red);
                                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default", true);
                                }
                            }
                        }
                    }
                }
                // Being within 30 units of stashLocation counts as inside, which also covers
                // arriving without using the door.
                if (pos.DistanceTo(stashLocation) <= 30f)
                {
                    if (!isInsideStashHouse)
                    {
                        isInsideStashHouse = true;
                    }
                }
            }

            // Inside the stash house, the pee spot, the exit door and the stash marker are all
            // handled on every frame.
            if (isInsideStashHouse)
            {
                // The pee prompt is hidden while isPeeing is set. The end of this method clears it
                // 10000 ms after it was set, matching the 10000 ms animation length.
                if (!isPeeing)
                {
                    DrawMarker(0, new Vector3(256.222f, -1000.696f, -99.00985f), 0.7f, 0, 255, 255, 255, false, true);
                    if (Game.Player.Character.Position.DistanceTo(new Vector3(256.222f, -1000.696f, -99.00985f)) <= 1.0f)
                    {
                        Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to have a pee", false);
                        if (Game.IsControlJustPressed(GTA.Control.Context))
                        {
                            TaskSequence sequence = new TaskSequence();

                            Function.Call(Hash.REQUEST_ANIM_DICT, "misscarsteal2peeing");
                            // Blocks until the animation dictionary is loaded, polling every 10
                            // ms.
                            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "misscarsteal2peeing"))
                                Script.Wait(10);
                            // The player slides to the spot at a fixed heading, then the loop
                            // animation plays for 10000 ms.
                            sequence.AddTask.SlideTo(new Vector3(256.222f, -1000.696f, -99.00985f), 351.0404f);
                            sequence.AddTask.PlayAnimation("misscarsteal2peeing", "peeing_loop", 1f, 10000, (AnimationFlags)1048584);
                            Game.Player.Character.Task.PerformSequence(sequence);
                            isPeeing = true;
                            peeTimer = Game.GameTime;
                        }
                    }
                }
                Function.Call<bool>((Hash)0x5FBAE526203990C9);
                Vector3 pos = Game.Player.Character.Position;
                DrawMarker(1, stashdoorexit, 1.0f, 0, 255, 255, 255, false, false);
                if (pos.DistanceTo(stashdoorexit) <= 2)
                {
                    Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to leave", false);
                    if (Game.IsControlJustPressed(Control.Context))
                    {
                        // Leaving hides the HUD and teleports the player to the outside door.
                        // Clearing isInsideStashHouse makes the outside block run on the next
                        // frame.
                        isShowingDrugUI = false;
                        Game.Player.Character.Position = stashHouseDoor;
                        isInsideStashHouse = false;
                    }
                }
                if (pos.DistanceTo(new Vector3(256.222f, -1000.696f, -99.00985f)) <= 1.0f)
                {
                }

                // The stash marker and prompt only show while no menu is open, so the prompt does
                // not reappear under the open stash menu.
                if (!MenuPool.AreAnyVisible)
                {
                    DrawMarker(29, stashLocation + new Vector3(0, 0, 1), 1.0f, 255, 255, 0, 255, false, true);
                    if (pos.DistanceTo(stashLocation) <= 2)
                    {
                        Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to open stash");
                        if (Game.IsControlJustPressed(Control.Context))
                        {
                            // The descriptions are rebuilt from the stash fields each time the
                            // menu opens, so they show the current amounts.
                            takeWeedAmountHouse.Description = $"Weed In Stash: ~b~{weedInStash} grams";
                            takeCokeAmountHouse.Description = $"Coke In Stash: ~b~{cokeInStash} grams";
                            takePillsAmountHouse.Description = $"Pills In Stash: ~b~{pillsInStash} pills";
                            takeMoneyAmountHouse.Description = $"Cash In Stash: ~b~${cashInStash}";
                            if (MenuPool.AreAnyVisible)
                            {
                                MenuPool.HideAll();
                                StashMenuHouse.Visible = true;
                            }
                            else
                            {
                                StashMenuHouse.Visible = true;
                            }

                        }
                    }
                }
            }

            if (isSellingDrugs)
            {
                if (!isDrugSaleWaitingForAnswer && !doingDrugSale)
                {
                    // A new order is generated once 30000 ms minus reputationTimerDecrease has
                    // passed since the last one, and only while no offer or sale is in progress.
                    // For example, with reputationTimerDecrease 10000 an order comes every 20000
                    // ms. timeBeforeDrugOrder is also reset when a sale finishes, so the gap is
                    // counted from then.
                    if (Game.GameTime >= timeBeforeDrugOrder + 30000 - reputationTimerDecrease)
                    {
                        timeBeforeDrugOrder = Game.GameTime;
                        GenerateDrugOrder();
                    }
                }
            }

            // Runs only when not selling and not picking up.
            if (!isSellingDrugs && !isPickingUpDrugs)
            {
                // When idle outside the stash house, the HUD is turned off.
                if (isShowingDrugUI && !isInsideStashHouse)
                {
                    isShowingDrugUI = false;
                }

                if (Game.GameTime >= timeToLowerHeat + 180000)
                {
                    timeToLowerHeat = Game.GameTime;
                    // Outside the house, heat drops by 3 every 180 seconds. Inside, the branch
                    // below lowers it faster.
                    if (!isInsideStashHouse)
                    {
                        // The >= 1 check and the clamp keep heat at 0 or above. For example, heat
                        // 2 drops to -1 and is set back to 0.
                        if (HeatReputation >= 1)
                        {
                            HeatReputation -= 3;
                        }

                        if (HeatReputation <= 0)
                        {
                            HeatReputation = 0;
                        }
                    }
                }
                else
                {
                    // This branch runs on every frame except the 180-second tick, so inside the
                    // stash house heat falls by 10 per frame. Heat 25 becomes 15, then 5, then 0
                    // over three frames.
                    if (isInsideStashHouse)
                    {
                        if (HeatReputation >= 1)
                        {
                            HeatReputation -= 10;
                        }

                        if (HeatReputation <= 0)
                        {
                            HeatReputation = 0;
                        }
                    }

                }
            }




            if (isDrugSaleWaitingForAnswer)
            {
                // While an offer waits, Context accepts it and ContextSecondary rejects it. Both
                // clear isDrugSaleWaitingForAnswer, so the prompt stops. Accepting also loads the
                // inventory and turns the HUD on.
                Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to ~g~~h~accept~h~ ~s~the sale,~n~Press ~INPUT_CONTEXT_SECONDARY~ to ~r~~h~reject~h~ ~s~the sale");
                if (Game.IsControlJustPressed(GTA.Control.Context))
                {
                    AcceptedOrder();
                    isDrugSaleWaitingForAnswer = false;
                    LoadDrugInventory();
                    if (!isShowingDrugUI)
                    {
                        isShowingDrugUI = true;
                    }
                }
                if (Game.IsControlJustPressed(GTA.Control.ContextSecondary))
                {
                    isDrugSaleWaitingForAnswer = false;
                    RejectedOrder();
                }
            }

            if (doingDrugSale)
            {
                // Sale flow: NearSale waits for the player, SpeechPed greets and rolls for a bust,
                // CheckIfInVechile trades, wanderoff sends the buyer away, and delete removes it
                // after 15 seconds. A dead buyer in NearSale, SpeechPed, CheckIfInVechile or
                // wanderoff leads to pedIsDead.
                switch (drugSaleStates)
                {
                    case DrugSaleStates.NearSale:
                        if (salePed.IsAlive)
                        {
                            DrawMarker(29, salePed.AbovePosition + new Vector3(0, 0, 2), 1.0f, 255, 255, 0, 255, false, true);
                            // Within 20 units the order and instructions are shown. The sale moves
                            // on either when the player is on foot within 5 units or when the
                            // buyer is in the player's current vehicle.
                            if (Game.Player.Character.Position.DistanceTo(salePed.Position) <= 20)
                            {
                                Screen.ShowSubtitle($"Sale Order: ~h~~g~Weed:~h~ ~s~{weedToSell}g, ~h~~g~Coke:~h~ ~s~{cokeToSell}g, ~h~~g~Pills:~h~ ~s~{pillsToSell}", 2500);
                                if (Game.Player.Character.IsInVehicle())
                                {
                                    Screen.ShowHelpTextThisFrame("Press ~INPUT_VEH_HORN~ to alert the sale to get in or get out on foot and meet them.", false);
                                }
                                else
                                {
                                    Screen.ShowHelpTextThisFrame("Go over to the sale", false);
                                }

                                if (Game.Player.Character.Position.DistanceTo(salePed.Position) <= 5 && !Game.Player.Character.IsInVehicle())
                                {
                                    drugSaleStates = DrugSaleStates.SpeechPed;
                                }
                                if (Game.Player.Character.IsInVehicle() && salePed.IsInVehicle(Game.Player.Character.CurrentVehicle))
                                {
                                        drugSaleStates = DrugSaleStates.SpeechPed;
                                }

                                // Honking while in a vehicle makes the buyer drop its tasks and
                                // enter the passenger seat. The vehicle check above then picks it
                                // up.
                                if (Game.IsControlJustPressed(GTA.Control.VehicleHorn))
                                {
                                    if (Game.Player.Character.IsInVehicle())
                                    {
                                        salePed.Task.ClearAll();
                                        salePed.Task.EnterVehicle(Game.Player.Character.CurrentVehicle, VehicleSeat.Passenger, -1, 5f, (EnterVehicleFlags)1);
                                    }
                                }
                            }
                        }
                        else
                        {
                            drugSaleStates = DrugSaleStates.pedIsDead;
                        }
                        break;

                    case DrugSaleStates.SpeechPed:
                        // SpeechPed always moves to another state on its first pass, so the
                        // greeting and the bust roll happen once per sale.
                        if (salePed.IsAlive)
                        {
                            salePed.PlayAmbientSpeech("GENERIC_HI");
                            LoadDrugInventory();
                            Script.Wait(250);
                            if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                            {
                                Game.Player.Character.PlayAmbientSpeech("GENERIC_HI");
                            }
                            else
                            {
                                Game.Player.Character.PlayAmbientSpeech("GENERIC_BYE");
                            }
                            // A buyer on foot walks to the player and looks at them. A buyer
                            // already in a vehicle stays where it is.
                            if (!salePed.IsInVehicle())
                            {
                                TaskSequence sequence = new TaskSequence();
                                sequence.AddTask.GoTo(Game.Player.Character, Vector3.Zero);
                                sequence.AddTask.LookAt(Game.Player.Character);
                                salePed.Task.PerformSequence(sequence);
                            }

                            Random random = new Random();
                            int heat = HeatReputation;
                            // The bust chance equals heat in percent, because Next(1, 101) returns
                            // 1 to 100. Heat 30 busts on rolls 1 to 30, heat 0 never busts, and
                            // heat 100 or more always does. A bust sets heat to 100, gives two
                            // wanted stars and sends the listed cop models that are in a vehicle
                            // toward the player.
                            int bustRoll = random.Next(1, 101);
                            if (bustRoll <= heat)
                            {
                                HeatReputation = 100;
                                Game.Player.WantedLevel = 2;
                                foreach (Ped cops in World.GetAllPeds(new Model[] { (Model)PedHash.Cop01SFY, (Model)(PedHash)1762753038, (Model)PedHash.Cop01SMY }))
                                {
                                    if (cops.IsInVehicle())
                                    {
                                        cops.Task.GoTo(Game.Player.Character, Vector3.Zero);
                                        cops.MarkAsNoLongerNeeded();
                                    }
                                }

                            }
                            // The sale goes on after a bust. The cop distance check in the next
                            // state decides whether the trade happens.
                            drugSaleStates = DrugSaleStates.CheckIfInVechile;
                        }
                        else
                        {
                            drugSaleStates = DrugSaleStates.pedIsDead;
                        }
                        break;

                    case DrugSaleStates.CheckIfInVechile:
                        if (salePed.IsAlive)
                        {
                            // Any listed cop within 20 units cancels the sale, and the trade code
                            // below is then skipped.
                            foreach (Ped cops in World.GetAllPeds(new Model[] { (Model)PedHash.Cop01SFY, (Model)(PedHash)1762753038, (Model)PedHash.Cop01SMY }))
                            {
                                if (cops.Position.DistanceTo(Game.Player.Character.Position) <= 20f)
                                {
                                    drugSaleStates = DrugSaleStates.wanderoff;
                                    notifyAboveMap("Dealing", "Sale", "Shit its the cops! i don't know you", "CHAR_DEFAULT", "CHAR_DEFAULT");
                                }
                            }
                            // This break leaves the switch, skipping the trade for this frame. The
                            // state is already wanderoff.
                            if (drugSaleStates == DrugSaleStates.wanderoff)
                            {
                                break;
                            }
                            // In a vehicle, the trade waits until the buyer is seated in the
                            // player's current vehicle. Until then the state stays the same and is
                            // checked again next frame.
                            if (Game.Player.Character.IsInVehicle())
                            {
                                if (salePed.IsSittingInVehicle(Game.Player.Character.CurrentVehicle))
                                {
                                    // Sale
                                    Script.Wait(1000);
                                    // Each drug is checked on its own. If stock covers the request
                                    // it is deducted and saved; otherwise that drug's quantity is
                                    // set to 0, so it is neither taken nor paid for. A request of
                                    // 0 passes its check. For example, holding 10 g weed and 1 g
                                    // coke against an order of 5 weed and 3 coke sells the weed,
                                    // sets cokeToSell to 0 and pays 50.
                                    if (amountOfWeedGramsInventory >= weedToSell)
                                    {
                                        amountOfWeedGramsInventory -= weedToSell;
                                        UltimateConfig.SetValue<int>("DRUGS", "WeedGrams", amountOfWeedGramsInventory);
                                        hasProductToSell = true;
                                    }
                                    else
                                    {
                                        weedToSell = 0;
                                    }
                                    if (amountOfCokeGramsInventory >= cokeToSell)
                                    {
                                        amountOfCokeGramsInventory -= cokeToSell;
                                        UltimateConfig.SetValue<int>("DRUGS", "CokeGrams", amountOfCokeGramsInventory);
                                        hasProductToSell = true;
                                    }
                                    else
                                    {
                                        cokeToSell = 0;
                                    }
                                    if (amountOfPillsIventory >= pillsToSell)
                                    {
                                        amountOfPillsIventory -= pillsToSell;
                                        UltimateConfig.SetValue<int>("DRUGS", "Pills", amountOfPillsIventory);
                                        hasProductToSell = true;
                                    }
                                    else
                                    {
                                        pillsToSell = 0;
                                    }

                                    if (hasProductToSell)
                                    {
                                        salePed.PlayAmbientSpeech("GENERIC_THANKS");
                                        UltimateConfig.Save();
                                        // Price per unit: weed 10, coke 50 and pills 8. For
                                        // example, 3 g weed, 2 g coke and 5 pills give 30 + 100 +
                                        // 40 = 170.
                                        int weedValue = weedToSell * 10;
                                        int cokeValue = cokeToSell * 50;
                                        int pillValue = pillsToSell * 8;
                                        int TotalValue = weedValue + cokeValue + pillValue;
                                        LoadCash();
                                        IncreaseCash(TotalValue);
                                        notifyAboveMap("Dealing", "Sale", $"You sold:~n~~h~~g~WEED:~h~ ~s~{weedToSell} grams~n~~h~~g~COKE:~h~ ~s~{cokeToSell} grams~n~~h~~g~PILLS:~h~ ~s~{pillsToSell}", "ProjectIxtatra", "char_drugjob");
                                        notifyAboveMap("Dealing", "Sale", $"You got passed ~g~~h~${TotalValue}~h~ ~n~~y~Reputation Increased", "ProjectIxtatra", "char_drugjob");
                                        // Each completed sale adds 5 heat with no cap, so repeated
                                        // sales can push heat past 100.
                                        HeatReputation += 5;
                                        WeedAmountVisual.Text = $"~g~{amountOfWeedGramsInventory}~s~ G";
                                        CokeAmountVisual.Text = $"~g~{amountOfCokeGramsInventory}~s~ G";
                                        PillsAmountVisual.Text = $"~g~{amountOfPillsIventory}~s~ ";
                                        // The quantities are zeroed only after both notifications
                                        // have read them. deleteSalePedTimer starts the 15-second
                                        // wait that delete checks.
                                        weedToSell = 0;
                                        cokeToSell = 0;
                                        pillsToSell = 0;
                                        deleteSalePedTimer = Game.GameTime;
                                        // Reputation is read again from config, raised by 1 and
                                        // saved. CalculateRepTimer then runs with the new value
                                        // before the buyer is sent off.
                                        dealingReputation = UltimateConfig.GetValue<int>("DRUGS", "Reputation", 0);
                                        dealingReputation++;
                                        UltimateConfig.SetValue<int>("DRUGS", "Reputation", dealingReputation);
                                        UltimateConfig.Save();
                                        CalculateRepTimer();
                                        drugSaleStates = DrugSaleStates.wanderoff;
                                    }
                                    else
                                    {
                                        // No drug could be supplied, so nothing is sold or paid.
                                        // The buyer leaves and the 15-second delete timer starts.
                                        deleteSalePedTimer = Game.GameTime;
                                        weedToSell = 0;
                                        cokeToSell = 0;
                                        pillsToSell = 0;
                                        notifyAboveMap("Dealing", "Sale", "I am outta here, you don't even have what i asked for!", "CHAR_DEFAULT", "CHAR_DEFAULT");
                                        drugSaleStates = DrugSaleStates.wanderoff;
                                    }
                                }
                            }
                            else
                            {
                                // On foot, the trade starts once the buyer is within 3 units and
                                // follows the same per-drug rules as the vehicle branch.
                                if (salePed.Position.DistanceTo(Game.Player.Character.Position) <= 3)
                                {
                                    if (amountOfWeedGramsInventory >= weedToSell)
                                    {
                                        amountOfWeedGramsInventory -= weedToSell;
                                        UltimateConfig.SetValue<int>("DRUGS", "WeedGrams", amountOfWeedGramsInventory);
                                        hasProductToSell = true;
                                    }
                                    else
                                    {
                                        weedToSell = 0;
                                    }
                                    if (amountOfCokeGramsInventory >= cokeToSell)
                                    {
                                        amountOfCokeGramsInventory -= cokeToSell;
                                        UltimateConfig.SetValue<int>("DRUGS", "CokeGrams", amountOfCokeGramsInventory);
                                        hasProductToSell = true;
                                    }
                                    else
                                    {
                                        cokeToSell = 0;
                                    }
                                    if (amountOfPillsIventory >= pillsToSell)
                                    {
                                        amountOfPillsIventory -= pillsToSell;
                                        UltimateConfig.SetValue<int>("DRUGS", "Pills", amountOfPillsIventory);
                                        hasProductToSell = true;
                                    }
                                    else
                                    {
                                        pillsToSell = 0;
                                    }

                                    if (hasProductToSell)
                                    {
                                        UltimateConfig.Save();
                                        // On foot, the player and buyer play hand-over animations
                                        // with Script.Wait pauses before payment. The inventory
                                        // values are written and saved again before the cash is
                                        // added.
                                        LoadCash();
                                        // Player Animation
                                        Game.Player.Character.Task.PlayAnimation("mp_common", "givetake1_b", 8f, -1, AnimationFlags.UpperBodyOnly);
                                        Script.Wait(300);
                                        salePed.PlayAnimation(drugDeal, AnimationBlendDelta.WalkBlendIn, false, false, false, 0f, (AnimationFlags)8);
                                        Script.Wait(500);
                                        salePed.PlayAmbientSpeech("GENERIC_THANKS");
                                        UltimateConfig.SetValue<int>("DRUGS", "WeedGrams", amountOfWeedGramsInventory);
                                        UltimateConfig.SetValue<int>("DRUGS", "CokeGrams", amountOfCokeGramsInventory);
                                        UltimateConfig.SetValue<int>("DRUGS", "Pills", amountOfPillsIventory);
                                        UltimateConfig.Save();
                                        int weedValue = weedToSell * 10;
                                        int cokeValue = cokeToSell * 50;
                                        int pillValue = pillsToSell * 8;
                                        int TotalValue = weedValue + cokeValue + pillValue;
                                        IncreaseCash(TotalValue);
                                        notifyAboveMap("Dealing", "Sale", $"You sold:~n~~h~~g~WEED:~h~ ~s~{weedToSell} grams~n~~h~~g~COKE:~h~ ~s~{cokeToSell} grams~n~~h~~g~PILLS:~h~ ~s~{pillsToSell}", "ProjectIxtatra", "char_drugjob");
                                        notifyAboveMap("Dealing", "Sale", $"You got passed ~g~~h~${TotalValue}~h~ ~n~~y~Reputation Increased", "ProjectIxtatra", "char_drugjob");
                                        WeedAmountVisual.Text = $"~g~{amountOfWeedGramsInventory}~s~ G";
                                        CokeAmountVisual.Text = $"~g~{amountOfCokeGramsInventory}~s~ G";
                                        PillsAmountVisual.Text = $"~g~{amountOfPillsIventory}~s~ ";
                                        weedToSell = 0;
                                        cokeToSell = 0;
                                        pillsToSell = 0;
                                        deleteSalePedTimer = Game.GameTime;
                                        dealingReputation = UltimateConfig.GetValue<int>("DRUGS", "Reputation", 0);
                                        dealingReputation++;
                                        UltimateConfig.SetValue<int>("DRUGS", "Reputation", dealingReputation);
                                        UltimateConfig.Save();
                                        HeatReputation += 5;
                                        CalculateRepTimer();
                                        drugSaleStates = DrugSaleStates.wanderoff;
                                    }
                                    else
                                    {
                                        deleteSalePedTimer = Game.GameTime;
                                        weedToSell = 0;
                                        cokeToSell = 0;
                                        pillsToSell = 0;
                                        notifyAboveMap("Dealing", "Sale", "I am outta here, you don't even have what i asked for!", "CHAR_DEFAULT", "CHAR_DEFAULT");
                                        drugSaleStates = DrugSaleStates.wanderoff;
                                    }
                                }
                            }
                        }
                        else
                        {
                            drugSaleStates = DrugSaleStates.pedIsDead;
                        }
                        break;

                    case DrugSaleStates.wanderoff:
                        // Leftover quantities are cleared, which matters when the sale was called
                        // off by cops before any trade.
                        weedToSell = 0;
                        cokeToSell = 0;
                        pillsToSell = 0;
                        if (salePed.IsAlive)
                        {
                            // The blip is removed and the buyer wanders away facing opposite the
                            // player's heading. Whether or not the buyer still exists, the flow
                            // reaches delete.
                            if (salePed.AttachedBlip.Exists())
                            {
                                salePed.AttachedBlip.Delete();
                            }
                                if (salePed.Exists())
                                {
                                    salePed.Task.ClearAll();
                                    salePed.Task.Wander((Game.Player.Character.Heading - 180), true);
                                    drugSaleStates = DrugSaleStates.delete;
                                }
                                else
                                {
                                    drugSaleStates = DrugSaleStates.delete;
                                }
                            
                        }
                        else
                        {
                            drugSaleStates = DrugSaleStates.pedIsDead;
                        }
                        break;

                    case DrugSaleStates.pedIsDead:
                        // Killing the buyer costs 5 reputation, read from config and saved, with
                        // no lower limit. Reputation 3 becomes -2, which the HUD bar shows at
                        // width 0. deleteSalePedTimer is not reset here, so delete waits 15000 ms
                        // from whenever it was last set.
                        dealingReputation = UltimateConfig.GetValue<int>("DRUGS", "Reputation", 0);
                        dealingReputation -= 5;
                        UltimateConfig.SetValue<int>("DRUGS", "Reputation", dealingReputation);
                        UltimateConfig.Save();
                        notifyAboveMap("Dealing", "Rep", "You lost ~h~reputation~h~ on the streets for us big dawg!~n~No need to be popping crackheads!", "ProjectIxtatra", "char_drugjob");
                        drugSaleStates = DrugSaleStates.delete;
                        break;

                    case DrugSaleStates.delete:
                        // Once 15000 ms have passed, the sale flags and the order timer are reset
                        // so the next order waits a full interval. The state returns to NearSale
                        // for the next buyer.
                        if (Game.GameTime >= deleteSalePedTimer + 15000)
                        {
                            // The sale ends here whether or not the buyer still exists.
                            if (salePed != null && salePed.Exists())
                            {
                                salePed.Delete();
                            }
                            doingDrugSale = false;
                            hasProductToSell = false;
                            timeBeforeDrugOrder = Game.GameTime;
                            drugSaleStates = DrugSaleStates.NearSale;
                        }
                        break;
                }
            }
            // Clears isPeeing 10000 ms after it was set, so the pee prompt can show again.
            if (isPeeing)
            {
                if (Game.GameTime >= peeTimer + 10000)
                {
                    isPeeing = false;

                }
            }
        }
    }

}
