/*
 * Runs a courier job for a gas employer inside the game script, plus part of the car menu.
 * GasDeliveryTick first handles hiring: a marker at the depot opens a contract the player can
 * accept or decline, and accepting is saved to UltimateConfig and adds a phone contact. After
 * that, a delivery is a state machine over gasDeliveryStates, gated by isDeliveryActive.
 * StartLSGASJob spawns the vehicles and enters AttachTrailer, then the player moves through
 * GoToDropOff, passTime and returnBack to Pay, or drops to Fail. LSGASJobAnswer starts or cancels
 * a job from the phone. The car menu code builds the menu tree and wires the toggle handlers.
 */
using System;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System.Drawing;
using iFruitAddon2;

namespace ProjectIxtatra
{
    public partial class Main : GTA.Script
    {
        #region GAS DELIVER CODE
        /* LS GAS DELIVER CODE */
        private void GasDeliveryTick()
        {
            // The hiring block runs only until the contract is accepted. Once WorksForLSGAS is
            // true, the marker and contract are never drawn again.
            if (!WorksForLSGAS)
            {
                // The depot marker and prompt are skipped while another activity runs or the
                // contract is already open. This way the Context press that accepts the contract
                // cannot also reopen it.
                if (!isActivityActive && !ShowingLSGASContract)
                {
                     
                    DrawMarker(1, new Vector3(481.9995f, -2172.934f, 5.918277f), 1f, 255, 255, 0, 255, false, false);
                    // The player must be within 2 m of the depot point, the same point later used
                    // as the return waypoint and drop-off check.
                    if (Game.Player.Character.Position.DistanceTo(new Vector3(481.9995f, -2172.934f, 5.918277f)) <= 2f)
                    {
                        if (AllowedToOpenMenu)
                        {
                            AllowedToOpenMenu = false;
                        }

                        Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to ask for work");
                        if (Game.IsControlJustPressed(GTA.Control.Context))
                        {
                            
                            // Open menus are hidden first so they do not stay on screen under the
                            // contract.
                            if (MenuPool.AreAnyVisible)
                            {
                                MenuPool.HideAll();
                            }
                            // Any wanted level of 1 or more refuses the offer, and the contract is
                            // not opened.
                            if (Game.Player.WantedLevel >= 1)
                            {
                                Screen.ShowSubtitle("COME BACK WHEN YOU DONT HAVE HEAT", 5000);
                            }
                            else
                            {
                                // Stamps the opening time for the 1000 ms guard below. For
                                // example, if the contract opens at 20000 ms, presses before 21000
                                // ms are ignored.
                                ContractCloseTimer = Game.GameTime;
                                ShowingLSGASContract = true;
                            }
                        }
                    }
                    else
                    {
                        if (!AllowedToOpenMenu)
                        {
                            AllowedToOpenMenu = true;
                        }
                    }
                }
                // While the contract is open, it is redrawn every frame and the player is frozen.
                // Both the accept and decline branches undo the freeze.
                if (ShowingLSGASContract)
                {
                    LSGASContract.Draw();
                    ContractText.Draw();
                    // Controls off, ignored by everyone, and main menu input disabled; accept and
                    // decline each restore all three.
                    Game.Player.SetControlState(false, SetPlayerControlFlags.None);
                    Game.Player.IgnoredByEveryone = true;
                    TheMainMenu.AcceptsInput = false;


                    // Accept and decline only respond once a full second has passed since the
                    // contract opened.
                    if (Game.GameTime >= ContractCloseTimer + 1000)
                    {
                        if (Game.IsControlJustPressed(GTA.Control.Context))
                        {

                            Screen.ShowSubtitle("ACCEPTED", 5000);
                            ShowingLSGASContract = false;
                            WorksForLSGAS = true;
                            // The accepted state is written under "Persistent Settings" and saved
                            // at once, so the hire survives a reload that reads this key.
                            UltimateConfig.SetValue<bool>(
                             "Persistent Settings",
                             "WorksForLSGAS",
                             WorksForLSGAS);

                            UltimateConfig.Save();
                            Game.Player.IgnoredByEveryone = false;
                            Game.Player.SetControlState(true, SetPlayerControlFlags.None);
                            notifyAboveMap("JOB OFFER", "LS GAS", "Congratulation ~y~" + TheNameOfMpPed + " ~s~you got the job", "ProjectIxtatra", "LSGasImage");
                            notifyAboveMap("DETAILS", "LS GAS", "I have added my contact in your phone when your ready to take on work.", "ProjectIxtatra", "LSGasImage");
                            TheMainMenu.AcceptsInput = true;
                            // contactLSGas goes into the phone here. Its Name is later switched
                            // between job and cancel labels by StartLSGASJob, Pay, Fail and the
                            // cancel path.
                            NewPhone.Contacts.Add(contactLSGas);
                        }
                        else if (Game.IsControlJustPressed(GTA.Control.ContextSecondary))
                        {
                            // Declining leaves WorksForLSGAS false, so the marker and prompt
                            // return as soon as the contract closes.
                            ShowingLSGASContract = false;
                            Game.Player.IgnoredByEveryone = false;
                            Game.Player.SetControlState(true, SetPlayerControlFlags.None);
                            TheMainMenu.AcceptsInput = true;
                            AllowedToOpenMenu = true;
                        }
                    }
                }
            }
    



            // Each frame runs exactly one case of the delivery state machine. Nothing here runs
            // unless a job was started and has not yet ended in Pay, Fail or a cancel.
            if (isDeliveryActive)
            {
                switch (gasDeliveryStates)
                {
                    // Waits until the player is in a vehicle hitched to the trailer. Until then,
                    // it offers the rental that unlocks the two trucks.
                    case GasDeliveryStates.AttachTrailer:
                        Screen.ShowHelpTextThisFrame("Enter a truck and attach the trailer", false);
                        DrawMarker(0, rentTruck1.AbovePosition, 1f, 0, 255, 255, 255, true, false);
                        DrawMarker(0, rentTruck2.AbovePosition, 1f, 0, 255, 255, 255, true, false);
                        // The trailer marker sits 3 m higher than the truck markers.
                        DrawMarker(0, trailer.AbovePosition + new Vector3(0f,0f,3f), 1f, 0, 255, 255, 255, true, false);

                        if (Game.Player.Character.IsInVehicle())
                        {
                            // Any vehicle the player drives counts, as long as it is attached to
                            // the trailer; it does not have to be a rental truck.
                            if (Game.Player.Character.CurrentVehicle.IsAttachedTo(trailer))
                            {
                                // The trailer spawns invincible and only becomes destructible once
                                // hitched. That lets the IsConsideredDestroyed checks in later
                                // states send the job to Fail.
                                trailer.IsInvincible = false;
                                System.Random storeSellRandom = new System.Random();
                                // Next's upper bound is exclusive, so with 5 locations the index
                                // is 0 to 4. FuelLocations must not be empty: with a count of 0,
                                // Next returns 0 and the indexer throws.
                                int numberRandom = storeSellRandom.Next(0,FuelLocations.Count);
                                TargetGasStation = FuelLocations[numberRandom];
                                taregtBlipGas = World.CreateBlip(TargetGasStation);
                                taregtBlipGas.Sprite = (BlipSprite)1;
                                taregtBlipGas.Color = (BlipColor)66;
                                taregtBlipGas.Name = "Delivery Location";
                                taregtBlipGas.ShowRoute = true;
                                // Starts the 10 s clock that GoToDropOff uses to re-enable the
                                // route.
                                resetRouteTimer = Game.GameTime;
                                gasDeliveryStates = GasDeliveryStates.GoToDropOff;
                                // The trailer's own blip is removed now that the delivery blip
                                // guides the player.
                                trailer.AttachedBlip.Delete();
                                // Clearing truckRented means the next job charges the rental fee
                                // again.
                                truckRented = false;
                              
                            }

                        }

                        else
                        {
                            // The rental offer only appears on foot and only until one rental has
                            // been paid for this job.
                            if (truckRented == false)
                            {
                                // Being within 10 m of either truck is enough.
                                if (Game.Player.Character.Position.DistanceTo(rentTruck1.Position) <= 10f || Game.Player.Character.Position.DistanceTo(rentTruck2.Position) <= 10f)
                                {
                                    Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to rent a truck ~r~$100", false);
                                    if (Game.IsControlJustPressed(GTA.Control.Context))
                                    {
                                        // Balance and debt are reread from the config instead of
                                        // trusting the fields, so the charge applies to the saved
                                        // values.
                                        BankBalance = UltimateConfig.GetValue<int>(
                                        "MONEY",
                                        "Bank Balance",
                                        0);
                                        BankDebt = UltimateConfig.GetValue<int>(
                                        "MONEY",
                                        "Bank Debt",
                                        0);
                                        // The fee comes from the balance only if the balance
                                        // covers all of it; otherwise the full 100 goes onto the
                                        // debt. For example, a balance of 60 stays 60 and the debt
                                        // grows by 100.
                                        if (BankBalance >= 100)
                                        {
                                            BankBalance = BankBalance - 100;
                                            
                                            notifyAboveMap("Transaction", "Maze Bank", "LS Gas charged you ~r~$100 for truck rental", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                                            UltimateConfig.SetValue<int>(
                                            "MONEY",
                                            "Bank Balance",
                                            BankBalance);

                                            UltimateConfig.Save();
                                        }
                                        else
                                        {
                                            BankDebt = BankDebt + 100;
                                           
                                            notifyAboveMap("Transaction", "Maze Bank", "LS Gas charged you ~r~$100 for truck rental, added to debt.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                                            UltimateConfig.SetValue<int>(
                                            "MONEY",
                                            "Bank Debt",
                                            BankDebt);

                                            UltimateConfig.Save();
                                        }
                                        // Both trucks unlock whichever way the fee was paid.
                                        rentTruck1.LockStatus = VehicleLockStatus.Unlocked;
                                        rentTruck2.LockStatus = VehicleLockStatus.Unlocked;
                                        truckRented = true;


                                    }
                                }
                            }
                        }
                        break;

                    // The drive to the chosen station. The player must stay in a vehicle with the
                    // trailer attached, and the job fails if the trailer is destroyed.
                    case GasDeliveryStates.GoToDropOff:
                        // Every 10000 ms, ShowRoute is set again on the delivery blip and the
                        // clock restarts.
                        if (Game.GameTime >= resetRouteTimer + 10000)
                        {
                            if (taregtBlipGas != null)
                            {
                                taregtBlipGas.ShowRoute = true;
                            }
                            resetRouteTimer = Game.GameTime;
                        }
                        if (Game.Player.Character.IsInVehicle())
                        {
                            if (Game.Player.Character.CurrentVehicle.IsAttachedTo(trailer))
                            {
                                if (Game.Player.Character.IsInVehicle())
                                {
                                    
                                    Screen.ShowHelpTextThisFrame("Proceed to the delivery drop off", false);
                                    // Distances are measured from the player's current vehicle,
                                    // not the trailer. The marker appears within 30 m and the horn
                                    // prompt within 15 m.
                                    if (Game.Player.Character.CurrentVehicle.Position.DistanceTo(TargetGasStation) <= 30f)
                                    {
                                        DrawMarker(1, TargetGasStation, 1f, 255, 255, 0, 255, false, false);
                                        if (Game.Player.Character.CurrentVehicle.Position.DistanceTo(TargetGasStation) <= 15f)
                                        {
                                            Screen.ShowHelpTextThisFrame("Press your horn to alert them you are here", false);
                                            // The horn stamps gasDeliveryTimer and starts a 5000
                                            // ms fade-out that passTime waits on.
                                            if (Game.IsControlJustPressed(GTA.Control.VehicleHorn))
                                            {

                                                gasDeliveryTimer = Game.GameTime;
                                                Screen.FadeOut(5000);
                                                if (taregtBlipGas != null)
                                                {
                                                    if (taregtBlipGas.Exists())
                                                    {
                                                        // The blip is hidden before it is deleted, and
                                                        // passTime follows whether or not the blip still
                                                        // existed.
                                                        taregtBlipGas.Alpha = 0;
                                                        taregtBlipGas.Delete();
                                                    }
                                                }

                                                    gasDeliveryStates = GasDeliveryStates.passTime;
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    Screen.ShowHelpTextThisFrame("Return to your vehicle.");
                                }
                            }
                            else
                            {
                                Screen.ShowHelpTextThisFrame("Re-Attach the trailer");
                            }
                            // A destroyed trailer fails the job with a notification. This check
                            // only runs while the player is in a vehicle.
                            if (trailer.IsConsideredDestroyed)
                            {
                                gasDeliveryStates = GasDeliveryStates.Fail;
                                notifyAboveMap("Delivery", "LS GAS", "You really messed up, carry on and your ass will be out of here!", "ProjectIxtatra", "LSGasImage");
                                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            }
                        }
                        else
                        {
                            Screen.ShowHelpTextThisFrame("Return to your vehicle.", false);
                        }
                        // This check also runs on foot, so a trailer destroyed while the player is
                        // out of the vehicle still ends in Fail.
                        if (trailer.IsConsideredDestroyed)
                        {
                            gasDeliveryStates = GasDeliveryStates.Fail;
                        }
                        break;
                    


                    // Holds the screen dark for 5100 ms, just past the 5000 ms fade-out. For
                    // example, a horn at 60000 ms fades back in on the first frame at or after
                    // 65100 ms.
                    case GasDeliveryStates.passTime:
                        if (Game.GameTime >= gasDeliveryTimer + 5100)
                        {
                            Screen.FadeIn(2000);
                            gasDeliveryStates = GasDeliveryStates.returnBack;
                            // The waypoint is set to the same depot point as the hiring marker,
                            // with its route shown.
                            World.WaypointPosition = new Vector3(481.9995f, -2172.934f, 5.918277f);
                            World.WaypointBlip.ShowRoute = true;
                        }
                        
                        break;



                    // The return leg. The trailer itself, not the cab, must be within 40 m of the
                    // depot, and the horn then moves to Pay.
                    case GasDeliveryStates.returnBack:

                        if (Game.Player.Character.IsInVehicle())
                        {
                            if (Game.Player.Character.CurrentVehicle.IsAttachedTo(trailer))
                            {
                                Screen.ShowHelpTextThisFrame("Return Back to LS GAS depo", false);

                                if (trailer.Position.DistanceTo(new Vector3(481.9995f, -2172.934f, 5.918277f)) <= 40f)
                                {
                                    if (Game.Player.Character.IsInVehicle())
                                    {
                                        Screen.ShowHelpTextThisFrame("Use your horn to end the delivery", false);
                                        if (Game.IsControlJustPressed(GTA.Control.VehicleHorn))
                                        {
                                            gasDeliveryStates = GasDeliveryStates.Pay;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Screen.ShowHelpTextThisFrame("Re-Attach your trailer.", false);
                            }
                        }
                        else
                        {
                            Screen.ShowHelpTextThisFrame("Return to your vehicle.", false);
                        }
                        // As in GoToDropOff, a destroyed trailer at any point on the way back
                        // sends the job to Fail.
                        if (trailer.IsConsideredDestroyed)
                        {
                            gasDeliveryStates = GasDeliveryStates.Fail;
                        }
                        break;




                    // Removes the blip, trailer and both trucks, charges 1000 for damages, and
                    // ends the delivery.
                    case GasDeliveryStates.Fail:
                        if (taregtBlipGas != null)
                        {
                            taregtBlipGas.Alpha = 0;
                            taregtBlipGas.Delete();
                            // Each field is nulled after Delete so StartLSGASJob's null checks
                            // spawn fresh vehicles for the next job.
                            taregtBlipGas = null;
                        }
                        if (trailer != null)
                        {
                            trailer.Delete();
                            trailer = null;
                        }
                        if (rentTruck1 != null)
                        {
                            rentTruck1.Delete();
                            rentTruck1 = null;
                        }
                        if (rentTruck2 != null)
                        {
                            rentTruck2.Delete();
                            rentTruck2 = null;
                        }
                        contactLSGas.Name = "LS GAS";
                        BankBalance = UltimateConfig.GetValue<int>(
                        "MONEY",
                        "Bank Balance",
                        0);
                        // The same split as the rental. A balance of 1500 drops to 500, while a
                        // balance of 800 stays 800 and 1000 is added to the debt.
                        if (BankBalance >= 1000)
                        {
                            BankBalance = BankBalance - 1000;
                            UltimateConfig.SetValue<int>(
                            "MONEY",
                            "Bank Balance",
                            BankBalance);
                            notifyAboveMap("Transaction", "Maze Bank", "LS Gas charged you ~r~$1000 for Damages", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                        }
                        else
                        {
                            // The debt is only read from the config in the branch that changes it.
                            BankDebt = UltimateConfig.GetValue<int>(
                            "MONEY",
                            "Bank Debt",
                            0);
                            BankDebt = BankDebt + 1000;
                            UltimateConfig.SetValue<int>(
                            "MONEY",
                            "Bank Debt",
                            BankDebt);
                            notifyAboveMap("Transaction", "Maze Bank", "Due to lack of funds, We added the LS Gas ~g~$1000 for damages ~s~charge to your debt", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                        }
                        // One Save covers whichever of the two values was changed.
                        UltimateConfig.Save();
                        isDeliveryActive = false;
                        break;
                    // A completed delivery. It cleans up like Fail, then pays a wage based on the
                    // job count and updates the stored job totals.
                    case GasDeliveryStates.Pay:
                        if (taregtBlipGas != null)
                        {
                            taregtBlipGas.Alpha = 0;
                            taregtBlipGas.Delete();
                            taregtBlipGas = null;
                        }
                        if (trailer != null)
                        {
                            trailer.Delete();
                            trailer = null;
                        }
                        if (rentTruck1 != null)
                        {
                            rentTruck1.Delete();
                            rentTruck1 = null;
                        }
                        if (rentTruck2 != null)
                        {
                            rentTruck2.Delete();
                            rentTruck2 = null;
                        }
                        // The settings are reloaded before the LSGAS counters and balance are read
                        // back out of UltimateConfig.
                        LoadSettingsFile();
                        gasJobsComplete = UltimateConfig.GetValue<int>(
                        "LSGAS",
                        "JobsComplete",
                        0);

                        gasMoneyEarned = UltimateConfig.GetValue<int>(
                        "LSGAS",
                        "MoneyEarned",
                        0);


                        // The count goes up before the tier is chosen, so the job just finished
                        // counts. For example, a stored 4 becomes 5 and pays 200.
                        gasJobsComplete++;

                        
                        // Tiers by count after the increment: up to 4 pays 150, 5–14 pays 200,
                        // 15–24 pays 220, 25–49 pays 250, 50–99 pays 300, and 100 or more pays
                        // 350. A stored negative count also falls in the first tier.
                        int lsgasWage;
                        if (gasJobsComplete <= 4)
                        {
                            // Every tier rereads the balance, adds its wage, saves, notifies, and
                            // adds the wage to gasMoneyEarned.
                            BankBalance = UltimateConfig.GetValue<int>(
                            "MONEY",
                            "Bank Balance",
                            0);
                            lsgasWage = 150;
                            BankBalance = BankBalance + lsgasWage;
                            UltimateConfig.SetValue<int>(
                                "MONEY",
                                "Bank Balance",
                                BankBalance);
                            UltimateConfig.Save();
                            notifyAboveMap("Delivery", "LS GAS", "Thank you for your delivery", "ProjectIxtatra", "LSGasImage");
                            notifyAboveMap("Transaction", "Maze Bank", "You have been paid ~g~$" + lsgasWage + " ~s~from LS Gas.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                            gasMoneyEarned = gasMoneyEarned + lsgasWage;
                        }
                        else if (gasJobsComplete >= 5 && gasJobsComplete <= 14)
                        {
                            BankBalance = UltimateConfig.GetValue<int>(
                            "MONEY",
                            "Bank Balance",
                            0);
                            lsgasWage = 200;
                            BankBalance = BankBalance + lsgasWage;
                            UltimateConfig.SetValue<int>(
                                "MONEY",
                                "Bank Balance",
                                BankBalance);
                            UltimateConfig.Save();
                            notifyAboveMap("Delivery", "LS GAS", "Thank you for your delivery", "ProjectIxtatra", "LSGasImage");
                            notifyAboveMap("Transaction", "Maze Bank", "You have been paid ~g~$" + lsgasWage + " ~s~from LS Gas.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            gasMoneyEarned = gasMoneyEarned + lsgasWage;
                        }
                        else if (gasJobsComplete >= 15 && gasJobsComplete <= 24)
                        {
                            BankBalance = UltimateConfig.GetValue<int>(
                            "MONEY",
                            "Bank Balance",
                            0);
                            lsgasWage = 220;
                            BankBalance = BankBalance + lsgasWage;
                            UltimateConfig.SetValue<int>(
                                "MONEY",
                                "Bank Balance",
                                BankBalance);
                            UltimateConfig.Save();
                            notifyAboveMap("Delivery", "LS GAS", "Thank you for your delivery", "ProjectIxtatra", "LSGasImage");
                            notifyAboveMap("Transaction", "Maze Bank", "You have been paid ~g~$" + lsgasWage + " ~s~from LS Gas.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            gasMoneyEarned = gasMoneyEarned + lsgasWage;
                        }
                        else if (gasJobsComplete >= 25 && gasJobsComplete <= 49)
                        {
                            BankBalance = UltimateConfig.GetValue<int>(
                            "MONEY",
                            "Bank Balance",
                            0);
                            lsgasWage = 250;
                            BankBalance = BankBalance + lsgasWage;
                            UltimateConfig.SetValue<int>(
                                "MONEY",
                                "Bank Balance",
                                BankBalance);
                            UltimateConfig.Save();
                            notifyAboveMap("Delivery", "LS GAS", "Thank you for your delivery", "ProjectIxtatra", "LSGasImage");
                            notifyAboveMap("Transaction", "Maze Bank", "You have been paid ~g~$" + lsgasWage + " ~s~from LS Gas.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            gasMoneyEarned = gasMoneyEarned + lsgasWage;
                        }
                        else if (gasJobsComplete >= 50 && gasJobsComplete <= 99)
                        {
                            BankBalance = UltimateConfig.GetValue<int>(
                            "MONEY",
                            "Bank Balance",
                            0);
                            lsgasWage = 300;
                            BankBalance = BankBalance + lsgasWage;
                            UltimateConfig.SetValue<int>(
                                "MONEY",
                                "Bank Balance",
                                BankBalance);
                            UltimateConfig.Save();
                            notifyAboveMap("Delivery", "LS GAS", "Thank you for your delivery", "ProjectIxtatra", "LSGasImage");
                            notifyAboveMap("Transaction", "Maze Bank", "You have been paid ~g~$" + lsgasWage + " ~s~from LS Gas.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            gasMoneyEarned = gasMoneyEarned + lsgasWage;
                        }
                        else if (gasJobsComplete >= 100)
                        {
                            BankBalance = UltimateConfig.GetValue<int>(
                            "MONEY",
                            "Bank Balance",
                            0);
                            lsgasWage = 350;
                            BankBalance = BankBalance + lsgasWage;
                            UltimateConfig.SetValue<int>(
                                "MONEY",
                                "Bank Balance",
                                BankBalance);
                            UltimateConfig.Save();
                            notifyAboveMap("Delivery", "LS GAS", "Thank you for your delivery", "ProjectIxtatra", "LSGasImage");
                            notifyAboveMap("Transaction", "Maze Bank", "You have been paid ~g~$" + lsgasWage + " ~s~from LS Gas.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            gasMoneyEarned = gasMoneyEarned + lsgasWage;
                        }
                        // The promotion notice fires only at the exact counts 5, 15, 25, 50 and
                        // 100, which are the first jobs of each higher tier. It is therefore shown
                        // once per tier.
                        if(gasJobsComplete == 5)
                        {
                            notifyAboveMap("PROMOTION", "LS GAS", "you been promoted and now earn more per delivery.", "ProjectIxtatra", "LSGasImage");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                        }
                        if (gasJobsComplete == 15)
                        {
                            notifyAboveMap("PROMOTION", "LS GAS", "you been promoted and now earn more per delivery.", "ProjectIxtatra", "LSGasImage");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                        }
                        if (gasJobsComplete == 25)
                        {
                            notifyAboveMap("PROMOTION", "LS GAS", "you been promoted and now earn more per delivery.", "ProjectIxtatra", "LSGasImage");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            }
                        if (gasJobsComplete == 50)
                        {
                            notifyAboveMap("PROMOTION", "LS GAS", "you been promoted and now earn more per delivery.", "ProjectIxtatra", "LSGasImage");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            }
                        if (gasJobsComplete == 100)
                        {
                            notifyAboveMap("PROMOTION", "LS GAS", "you been promoted and now earn more per delivery.", "ProjectIxtatra", "LSGasImage");
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            }
                        UltimateConfig.SetValue<int>(
                            "LSGAS",
                            "JobsComplete",
                            gasJobsComplete);

                        UltimateConfig.SetValue<int>(
                            "LSGAS",
                            "MoneyEarned",
                            gasMoneyEarned);
                        // Pay restores the contact name to "LS Gas Job", while Fail and cancel use
                        // "LS GAS".
                        contactLSGas.Name = "LS Gas Job";
                        UltimateConfig.Save();
                        // Pay clears both isDeliveryActive and isActivityActive.
                        isDeliveryActive = false;
                        isActivityActive = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Phone answer handler. With no delivery running and fairActiveBolt false, it starts a job
        /// unless the player is wanted. If either flag is true, it takes the cancel branch.
        /// </summary>
        private void LSGASJobAnswer(iFruitContact contact)
        {
            if (isDeliveryActive == false && fairActiveBolt == false)
            {
                if (Game.Player.WantedLevel >= 1)
                {
                    ShowCustomNoti("~r~You cant work while the police ~n~want you.", System.Drawing.Color.Red);
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                }
                else
                {
                    StartLSGASJob();
                }
            }
            else
            {
                // A cancel charges nothing. It removes the same blip and vehicles as Pay and Fail,
                // and nulls them so the next start spawns new ones.
                notifyAboveMap("Cancel", "LS GAS", "You have canceled the delivery", "ProjectIxtatra", "LSGasImage");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                if (taregtBlipGas != null)
                {
                    taregtBlipGas.Alpha = 0;
                    taregtBlipGas.Delete();
                    taregtBlipGas = null;
                }
                if (trailer != null)
                {
                    trailer.Delete();
                    trailer = null;
                }
                if (rentTruck1 != null)
                {
                    rentTruck1.Delete();
                    rentTruck1 = null;
                }
                if (rentTruck2 != null)
                {
                    rentTruck2.Delete();
                    rentTruck2 = null;
                }
                isDeliveryActive = false;
                contactLSGas.Name = "LS GAS";
                isActivityActive = false;
            }
            // The phone is closed after every answer, whichever branch ran.
            NewPhone.Close(500);
        }
        /// <summary>
        /// Spawns each truck and the trailer only if its field is null, so vehicles left from an
        /// earlier start are reused. It then gives the trailer a blip and enters AttachTrailer.
        /// </summary>
        private void StartLSGASJob()
        {

            if (rentTruck1 == null)
            {
                // Each truck is placed at a fixed spot and heading beside the depot.
                rentTruck1 = World.CreateVehicle((VehicleHash)1518533038, new Vector3(502.6989f, -2140.948f, 6.15414f), 215.2f);
                // The trucks start with lock status 10 (CannotBeTriedToEnter). Renting sets
                // them to Unlocked.
                rentTruck1.LockStatus = (VehicleLockStatus)10;
            }
            if (rentTruck2 == null)
            {
                rentTruck2 = World.CreateVehicle((VehicleHash)(-2137348917), new Vector3(507.3929f, -2136.643f, 6.154084f), 218.2f);
                rentTruck2.LockStatus = (VehicleLockStatus)10;
            }

            if (trailer == null)
            {
                trailer = World.CreateVehicle((VehicleHash)(-730904777), trailerSpot, trailerHeading);
                // The trailer stays invincible until AttachTrailer sees it hitched.
                trailer.IsInvincible = true;
                DrawMarker(0, trailer.Position + new Vector3(0f, 0f, 5f), 1f, 0, 255, 255, 255, true, false);
            }



            if (trailer != null)
            {
                // The trailer gets a blip on every start, which AttachTrailer deletes once the
                // trailer is hitched.
                trailer.AddBlip();
                trailer.AttachedBlip.Sprite = (BlipSprite)479;
                trailer.AttachedBlip.Color = (BlipColor)66;
                trailer.AttachedBlip.Name = "Trailer";
            }
            
            // With isDeliveryActive now true, the next call to LSGASJobAnswer takes its cancel
            // branch, which the new contact name reflects.
            contactLSGas.Name = "Cancel Delivery";
            isDeliveryActive = true;
            gasDeliveryStates = GasDeliveryStates.AttachTrailer;
            
        }
        #endregion


        #region CAR MENU
        //CAR MENU
        private void CarMenuMain()
        {
            // Submenus are registered with MenuPool so the pool can handle them, including the
            // HideAll call used by the hiring prompt.
            MenuPool.Add(CarDoorMenu);
            MenuPool.Add(CarWindowsMenu);
            MenuPool.Add(OpenWindowsMenu);
            MenuPool.Add(CloseWindowsMenu);
            MenuPool.Add(CarFeatures);




            // Items appear in the order they are added: fuel settings first, then controls and the
            // door and window submenus.
            CarMenu.Add(SettingsSeparatorCar);
            CarMenu.Add(SaveFuelForVehicle);
            CarMenu.Add(DeleteFuelForVehicle);
            CarMenu.Add(MakeVehicleUseNoFuel);
            CarMenu.Add(MakeVehicleUseFuel);
            CarMenu.Add(ControlsSeparatorCar);
            CarMenu.Add(CarDoorMenu);
            CarMenu.Add(CarWindowsMenu);
            CarMenu.Add(CarEngineState);
            CarMenu.Add(CarSeatbeltState);
            CarMenu.Add(CarCruiseState);
            SpeedoUiMenu.Add(ToggleSpeedoMenu);
            SpeedoUiMenu.Add(ToggleHelperCarMenu);
            SpeedoUiMenu.Add(UseImperailUnit);
            // The INI flags map inverted. ToggleSpeedoVisualINI true turns the speedometer off,
            // and UseSpeedoKPHINI true turns the imperial unit off; the checkboxes then mirror the
            // results.
            UsingSpeedo = !ToggleSpeedoVisualINI;
            ImperialVersionSpeedo = !UseSpeedoKPHINI;
            ToggleSpeedoMenu.Checked = UsingSpeedo;
            UseImperailUnit.Checked = ImperialVersionSpeedo;

            // The window submenu holds two more submenus, one for opening windows and one for
            // closing them.
            CarWindowsMenu.Add(OpenWindowsMenu);
            CarWindowsMenu.Add(CloseWindowsMenu);

            CarDoorMenu.Add(OpenDriverDoor);
            CarDoorMenu.Add(OpenPassengerDoor);
            CarDoorMenu.Add(OpenRearDriverDoor);
            CarDoorMenu.Add(OpenRearPassengerDoor);
            CarDoorMenu.Add(OpenHoodDoor);
            CarDoorMenu.Add(OpenTrunkDoor);
            

            OpenWindowsMenu.Add(WindowDriverOpen);         
            OpenWindowsMenu.Add(WindowPassengerOpen);
            OpenWindowsMenu.Add(WindowDriverRearOpen);
            OpenWindowsMenu.Add(WindowPassengerRearOpen);

            CloseWindowsMenu.Add(WindowDriverClose);           
            CloseWindowsMenu.Add(WindowPassengerClose);
            CloseWindowsMenu.Add(WindowDriverRearClose);
            CloseWindowsMenu.Add(WindowPassengerRearClose);
            

            // Each door and window item gets its own Activated handler. Rear driver and rear
            // passenger map to the rear left and rear right handlers.
            OpenDriverDoor.Activated += OpenFrontLeftDoor;
            OpenPassengerDoor.Activated += OpenFrontRightDoor;
            OpenRearPassengerDoor.Activated += OpenRearRightDoor;
            OpenRearDriverDoor.Activated += OpenRearLeftDoor;
            OpenHoodDoor.Activated += OpenHoodDoors;
            OpenTrunkDoor.Activated += OpenTrunkDoors;
            
            WindowDriverOpen.Activated += OpenWindowsCarDriver;
            WindowPassengerOpen.Activated += OpenWindowsCarPassenger;
            WindowDriverRearOpen.Activated += OpenWindowsCarDriverRear;
            WindowPassengerRearOpen.Activated += OpenWindowsCarPassengerRear;

            WindowDriverClose.Activated += CloseWindowsCarDriver;
            WindowDriverRearClose.Activated += CloseWindowsCarDriverRear;
            WindowPassengerClose.Activated += CloseWindowsCarPassenger;
            WindowPassengerRearClose.Activated += CloseWindowsCarPassengerRear;

            // The speedometer, unit, seatbelt, cruise and engine items are wired to their toggle
            // handlers here.
            ToggleSpeedoMenu.Activated += ToggleSpeedo;
            ToggleHelperCarMenu.Activated += ToggleInstrucButtons;
            UseImperailUnit.Activated += SwapSpeedoUnit;
            CarSeatbeltState.Activated += ToggleSeatbelt;
            CarCruiseState.Activated += ToggleCruise;
            CarEngineState.Activated += ToggleEngine;
        }
        /// <summary>
        /// Copies the checkbox's Checked value into UsingSpeedo when the item is activated.
        /// </summary>
        private void ToggleSpeedo(object sender, EventArgs e)
        {
            if (ToggleSpeedoMenu.Checked)
            {
                UsingSpeedo = true;
            }
            else
            {
                UsingSpeedo = false;
            }
        }
        /// <summary>
        /// Works only while the player is in a vehicle. Turning the belt on stops windscreen
        /// ejection and being dragged out; turning it off restores both. Each toggle also updates
        /// the icon texture and the item's AltTitle.
        /// </summary>
        private void ToggleSeatbelt(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                wearingSeatbelt = !wearingSeatbelt;
                if (wearingSeatbelt == true)
                {
                    Game.Player.Character.CanFlyThroughWindscreen = false;
                    SeatbeltImage.Texture = "SeatbeltOn";
                    ShowCustomNoti("Seatbelt Put On", System.Drawing.Color.Green);
                    Game.Player.Character.CanBeDraggedOutOfVehicle = false;             
                    CarSeatbeltState.AltTitle = "~g~ON";
                }
                else
                {
                    Game.Player.Character.CanFlyThroughWindscreen = true;
                    SeatbeltImage.Texture = "SeatbeltOff";
                    ShowCustomNoti("Seatbelt Taken Off", System.Drawing.Color.Red);
                    Game.Player.Character.CanBeDraggedOutOfVehicle = true;
                    CarSeatbeltState.AltTitle = "~r~OFF";
                }
            }
        }
        /// <summary>
        /// Cruise toggles only when the vehicle speed is between 7 and 150 inclusive, in the units
        /// Vehicle.Speed returns. This range applies to turning cruise off as well as on.
        /// </summary>
        private void ToggleCruise(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsInVehicle())
            {
                if (Game.Player.Character.CurrentVehicle.Speed <= 150)
                {
                    if (Game.Player.Character.CurrentVehicle.Speed >= 7)
                    {
                        isCruiseOn = !isCruiseOn;
                        // The current speed is stored on every toggle, including when cruise is
                        // switched off. For example, toggling on at 20 stores 20 as
                        // ActiveCruiseSpeed.
                        ActiveCruiseSpeed = Game.Player.Character.CurrentVehicle.Speed;
                        if (isCruiseOn == true )
                        {
                            ShowCustomNoti("Cruise Control Enabled", System.Drawing.Color.Green);
                            cruiseControlImage.Texture = "CruiseOn";
                            CarCruiseState.AltTitle = "~g~ON";

                        }
                        else
                        {
                            ShowCustomNoti("SCruise Control Disabled", System.Drawing.Color.Red);
                            cruiseControlImage.Texture = "CruiseOff";
                            CarCruiseState.AltTitle = "~r~OFF";
                        }
                    }
                }
            }

        }

        #endregion



    }
}
