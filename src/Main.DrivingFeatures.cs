/*
 * Runs the driving aids for the player's vehicle and sets up the gas delivery job.
 * DrivingFeaturesMain builds the HUD elements and instructional buttons once.
 * DrivingFeaturesOnTick reads the vehicle's state each frame to resize, recolour and draw those
 * elements, and it also handles cruise control, indicators, blocking control in the air, the crash
 * speech cooldown, rain cleaning, opening and closing doors on foot, and timed auto repair. State
 * that must last between ticks is kept in class fields such as isCruiseOn, wearingSeatbelt,
 * isRaining, rainTimer, justSpokeAboutCrash and timeToAutoRepair. DrivingFeaturesMain must run
 * before the tick method, because the tick uses the objects it creates.
 */
using System;
using System.CodeDom;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using iFruitAddon2;
using LemonUI;
using LemonUI.Menus;
using NativeUI = LemonUI.Menus.NativeMenu;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using LemonUI.Elements;
using LemonUI.Scaleform;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Creates every HUD element the tick method draws or recolours, and sets each one's
        /// starting colour. The icons sit 40 units apart along y = 940, from x = 1660 to 1820,
        /// above the rev bar at y = 990 and the fuel bar at y = 1010.
        /// </summary>
        private void DrivingFeaturesMain()
        {
            SeatBelt = new InstructionalButton("Seatbelt", GTA.Control.MultiplayerInfo);
            Engine = new InstructionalButton("Engine", GTA.Control.VehicleDuck);
            CruiseControl = new InstructionalButton("Cruise Control", GTA.Control.SpecialAbilitySecondary);
            RevCounterImage = new ScaledTexture(new PointF(1600f, 880f), new SizeF(300f, 150f), "ProjectIxtatra", "RevCounterImage");
            RevBarBorder = new ScaledRectangle(new PointF(1640f, 990f), new SizeF(240f, 10f));
            // Starts at zero width inside the 240-wide border, and the tick sets its width from
            // engine RPM. Both rectangles share an origin, so the bar fills from the left edge of
            // the border.
            RevBar = new ScaledRectangle(new PointF(1640f, 990f), new SizeF(0f, 10f));
            FuelBarBorder = new ScaledRectangle(new PointF(1640f, 1010f), new SizeF(100f, 12f));
            // Starts empty inside a 100-wide border and is drawn as orange fill.
            FuelBars = new ScaledRectangle(new PointF(1640f, 1010f), new SizeF(0f, 12f));
            FuelImage = new ScaledTexture(new PointF(1610f, 1005f), new SizeF(24f, 24f), "ProjectIxtatra", "FuelImage");
            SpeedText = new ScaledText(new PointF(1840f, 900f), "", 1f);
            SpeedUnit = new ScaledText(new PointF(1850f, 940f), "", 0.4f);
            Gear = new ScaledText(new PointF(1870f, 900f), "", 0.5f);
            Zero = new ScaledText(new PointF(1640f, 970f), "0", 0.3f);
            One = new ScaledText(new PointF(1870f, 970f), "1", 0.3f);
            IndiImageLeft = new ScaledTexture(new PointF(1660f, 940f), new SizeF(24f, 24f), "ProjectIxtatra", "IndiImageLeft");
            IndiImageRight = new ScaledTexture(new PointF(1700f, 940f), new SizeF(24f, 24f), "ProjectIxtatra", "IndiImageRight");
            // Loads the "SeatbeltOff" texture. The tick turns this icon red when the player leaves
            // the vehicle while wearingSeatbelt is set.
            SeatbeltImage = new ScaledTexture(new PointF(1740f, 940f), new SizeF(24f, 24f), "ProjectIxtatra", "SeatbeltOff");
            LightImage = new ScaledTexture(new PointF(1780f, 940f), new SizeF(24f, 24f), "ProjectIxtatra", "LightImage");
            // Starts on "CruiseOff". The tick switches it back to that texture whenever cruise
            // control is cancelled.
            cruiseControlImage = new ScaledTexture(new PointF(1820f, 940f), new SizeF(24f, 24f), "ProjectIxtatra", "CruiseOff");
            // Shown only while usingInButtons is set and the player drives a non-bicycle vehicle,
            // because the tick draws it only in that branch.
            vehicleHelpButtons = new InstructionalButtons(SeatBelt, Engine, CruiseControl)
            {
                Visible = true,
            };

            RevBarBorder.Color = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Black);

            // Green matches the low-RPM band in the tick's colour bands, so an idle bar looks the
            // same before and after its first update.
            RevBar.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.LimeGreen);

            FuelBarBorder.Color = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Black);

            FuelBars.Color = System.Drawing.Color.Orange;

            SpeedText.Alignment = GTA.UI.Alignment.Right;

            FuelImage.Color = System.Drawing.Color.Orange;
            One.Color = System.Drawing.Color.Red;

            // Black at alpha 200 is the "off" colour for the status icons. The tick compares icon
            // colours against this exact value before reassigning it, so changing it here also
            // means changing those comparisons.
            SeatbeltImage.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black);
            IndiImageRight.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black);
            IndiImageLeft.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black);
            LightImage.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black);
        }

        /// <summary>
        /// Called every frame. Each per-vehicle feature is an independent if block, so one feature
        /// returning nothing never skips the others. The seatbelt reset and auto repair at the end
        /// run whether or not the player has a vehicle.
        /// </summary>
        private void DrivingFeaturesOnTick()
        {
            // Enters when the player is in a vehicle or still has a last vehicle. On foot,
            // personVeh is null, and it is only read inside the driver branch below.
            if (Game.Player.Character.IsInVehicle() || Game.Player.Character.LastVehicle != null)
            {
                Vehicle personVeh = Game.Player.Character.CurrentVehicle;
                // Everything in this branch applies only when the player is the driver. As a
                // passenger or on foot, the hood/trunk branch below runs instead.
                if (Game.Player.Character.IsInVehicle() && Game.Player.Character.CurrentVehicle.Driver == Game.Player.Character)
                {
                    // Bicycles skip the engine, cruise, indicator, rain and HUD drawing logic. The
                    // RPM bar and icon colour updates after this block still run for them.
                    if (personVeh.Type != VehicleType.Bicycle)
                    {
                        if (Game.Player.Character.CurrentVehicle.IsEngineRunning)
                        {
                            // Only moves the menu label from OFF to ON when the engine is running.
                            // Nothing in this method sets it back to OFF.
                            if (CarEngineState.AltTitle == "~r~OFF")
                            {
                                CarEngineState.AltTitle = "~g~ON";
                            }
                        }

                        // Cruise control works by writing ActiveCruiseSpeed to the vehicle every
                        // frame, so the car holds that speed whatever the throttle does. A fresh
                        // press of accelerate or brake, or any collision, cancels it and resets
                        // the icon, the menu label and isCruiseOn together.
                        if (isCruiseOn)
                        {
                            var veh = Game.Player.Character.CurrentVehicle;
                            veh.Speed = ActiveCruiseSpeed;
                            if (Game.IsControlJustPressed(GTA.Control.VehicleAccelerate) || Game.IsControlJustPressed(GTA.Control.VehicleBrake) || veh.HasCollided)
                            {
                                ShowCustomNoti("Cruise Control Disabled", System.Drawing.Color.Red);
                                cruiseControlImage.Texture = "CruiseOff";
                                isCruiseOn = false;
                                CarCruiseState.AltTitle = "~r~OFF";
                            }
                        }

                        // When speed is zero or less and the engine runs, the brake lights are
                        // forced on and both indicators are cleared. Indicators switched on while
                        // stopped are therefore turned off again on the next frame.
                        if (speed <= 0)
                        {
                            if (Game.Player.Character.CurrentVehicle.IsEngineRunning)
                            {
                                Game.Player.Character.CurrentVehicle.AreBrakeLightsOn = true;
                                if (Game.Player.Character.CurrentVehicle.IsLeftIndicatorLightOn)
                                {
                                    Game.Player.Character.CurrentVehicle.IsLeftIndicatorLightOn = false;
                                }
                                if (Game.Player.Character.CurrentVehicle.IsRightIndicatorLightOn)
                                {
                                    Game.Player.Character.CurrentVehicle.IsRightIndicatorLightOn = false;
                                }
                            }
                        }

                        // Unless air control is allowed, control actions 59 and 60 are disabled
                        // for this frame in control group 0. This happens for cars 2 m or more
                        // above ground, and for any upside-down vehicle, since the second check
                        // has no type filter.
                        if (!AllowedAirControl)
                        {
                            if (Game.Player.Character.CurrentVehicle.HeightAboveGround >= 2.0f)
                            {
                                // Planes, boats, helicopters, bikes, blimps and bicycles are
                                // excluded so they keep those controls while airborne.
                                if (Game.Player.Character.CurrentVehicle.Type != VehicleType.Plane && Game.Player.Character.CurrentVehicle.Type != VehicleType.Boat
                                    && Game.Player.Character.CurrentVehicle.Type != VehicleType.Heli
                                    && Game.Player.Character.CurrentVehicle.Type != VehicleType.Bike
                                    && Game.Player.Character.CurrentVehicle.Type != VehicleType.Blimp
                                    && Game.Player.Character.CurrentVehicle.Type != VehicleType.Bicycle)
                                {
                                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 59);
                                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 60);
                                }
                            }
                            if (Game.Player.Character.CurrentVehicle.IsUpsideDown)
                            {
                                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 59);
                                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 60);
                            }
                        }

                        if (speed >= 15f)
                        {
                            // Crash speech only fires for pedHandle values 3 and 4, at a speed of
                            // 15 or more, and at most once per cooldown. justSpokeAboutCrash stays
                            // set until the 5-minute check further down clears it.
                            if (pedHandle == 3 || pedHandle == 4)
                            {
                                if (Game.Player.Character.CurrentVehicle.HasCollided && !justSpokeAboutCrash)
                                {
                                    PlayAmbientSpeech(0, "CRASH_CAR", SpeechModifier.ForceShoutedClear);
                                    justSpokeAboutCrash = true;
                                    timeBeforeCrashSaying = Game.GameTime;
                                }
                            }
                        }

                        if (wearingSeatbelt)
                        {
                            // Has to be repeated every frame, because disabling a control only
                            // lasts for the current frame. The flag itself is cleared further down
                            // once the player is out of the vehicle.
                            Game.DisableControlThisFrame(GTA.Control.VehicleExit);
                        }

                        if (usingInButtons)
                        {
                            vehicleHelpButtons.Draw();
                        }
                        // At a speed of 25 or less, with auto indicators on, a fresh steer-left
                        // press lights the left indicator and clears the right one, and
                        // steer-right does the reverse. Pressing the same side again does not
                        // switch it off. For example, at a speed of 20 a left tap sets left = true
                        // and right = false.
                        if (speed <= 25f)
                        {
                            if (usingAutoIndicators)
                            {
                                if (Game.IsControlJustPressed(GTA.Control.VehicleMoveLeftOnly))
                                {
                                    if (Game.Player.Character.CurrentVehicle.IsLeftIndicatorLightOn == false)
                                    {
                                        Game.Player.Character.CurrentVehicle.IsLeftIndicatorLightOn = true;
                                        Game.Player.Character.CurrentVehicle.IsRightIndicatorLightOn = false;
                                    }
                                }

                                if (Game.IsControlJustPressed(GTA.Control.VehicleMoveRightOnly))
                                {
                                    if (Game.Player.Character.CurrentVehicle.IsRightIndicatorLightOn == false)
                                    {
                                        Game.Player.Character.CurrentVehicle.IsRightIndicatorLightOn = true;
                                        Game.Player.Character.CurrentVehicle.IsLeftIndicatorLightOn = false;
                                    }
                                }
                            }
                        }

                        // Above 25, both indicators are forced off every frame, so an indicator
                        // set at a speed of 25 clears as soon as the speed passes 25.
                        if (speed > 25f)
                        {
                            if (Game.Player.Character.CurrentVehicle.IsLeftIndicatorLightOn)
                            {
                                Game.Player.Character.CurrentVehicle.IsLeftIndicatorLightOn = false;
                            }
                            if (Game.Player.Character.CurrentVehicle.IsRightIndicatorLightOn)
                            {
                                Game.Player.Character.CurrentVehicle.IsRightIndicatorLightOn = false;
                            }
                        }

                        // While rain continues, dirt of 2 or more drops by 0.3 at most once every
                        // 20 seconds. For example, 3.0 goes to 2.7, 2.4, 2.1 and then 1.8, where
                        // it stops. isRaining only turns true in the block further down, so the
                        // first cleaning comes at least 20 seconds after the rain starts.
                        if (World.Weather == Weather.Raining)
                        {
                            if (isRaining)
                            {
                                if (Game.Player.Character.CurrentVehicle.DirtLevel >= 2)
                                {
                                    if (!(Game.GameTime < rainTimer + 20000)) // 20000 = 20 seconds
                                    {
                                        Game.Player.Character.CurrentVehicle.DirtLevel -= 0.3f;
                                        rainTimer = Game.GameTime;
                                    }
                                }
                            }
                        }

                        // The HUD is drawn only when the speedometer option is on and wantUIToHide
                        // is false. Size and colour updates below happen either way.
                        if (UsingSpeedo && !wantUIToHide)
                        {
                            RevCounterImage.Draw();

                            RevBarBorder.Draw();

                            RevBar.Draw();

                            FuelBarBorder.Draw();

                            FuelBars.Draw();

                            FuelImage.Draw();

                            Zero.Draw();
                            One.Draw();

                            IndiImageLeft.Draw();

                            IndiImageRight.Draw();

                            SeatbeltImage.Draw();

                            LightImage.Draw();
                        }
                    }

                    float barsWidth;

                    // The bar width is RPM times 295. For example, RPM 0.5 gives 147.5 (green),
                    // 0.6 gives 177 (orange) and 0.8 gives 236 (red). RPM 1.0 gives 295, which is
                    // wider than the 240 border.
                    barsWidth = Game.Player.Character.CurrentVehicle.CurrentRPM * 295;

                    RevBar.Size = new SizeF(barsWidth, 10);

                    // The colour bands are red at 230 or more, orange from 160 to 229, and green
                    // at 159 or less. A width strictly between 229 and 230, or between 159 and
                    // 160, matches no branch and keeps the previous colour. Each branch only
                    // assigns when the colour differs.
                    if (RevBar.Size.Width >= 230f)
                    {
                        if (RevBar.Color != System.Drawing.Color.Red)
                        {
                            RevBar.Color = System.Drawing.Color.Red;
                        }
                    }
                    else if (RevBar.Size.Width <= 229f && RevBar.Size.Width >= 160f)
                    {
                        if (RevBar.Color != System.Drawing.Color.Orange)
                        {
                            RevBar.Color = System.Drawing.Color.Orange;
                        }
                    }
                    else if (RevBar.Size.Width <= 159f)
                    {
                        if (RevBar.Color != System.Drawing.Color.LimeGreen)
                        {
                            RevBar.Color = System.Drawing.Color.LimeGreen;
                        }
                    }

                    // The left icon shows green while the vehicle's left indicator is on, and
                    // otherwise falls back to the dim off colour set in DrivingFeaturesMain. The
                    // right indicator and headlight icons below follow the same pattern.
                    if (Game.Player.Character.CurrentVehicle.IsLeftIndicatorLightOn)
                    {
                        if (IndiImageLeft.Color != System.Drawing.Color.LimeGreen)
                        {
                            IndiImageLeft.Color = System.Drawing.Color.LimeGreen;
                        }
                    }
                    else
                    {
                        if (IndiImageLeft.Color != System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black))
                        {
                            IndiImageLeft.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black);
                        }
                    }

                    if (Game.Player.Character.CurrentVehicle.IsRightIndicatorLightOn)
                    {
                        if (IndiImageRight.Color != System.Drawing.Color.LimeGreen)
                        {
                            IndiImageRight.Color = System.Drawing.Color.LimeGreen;
                        }
                    }
                    else
                    {
                        if (IndiImageRight.Color != System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black))
                        {
                            IndiImageRight.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black);
                        }
                    }

                    if (Game.Player.Character.CurrentVehicle.AreLightsOn)
                    {
                        if (LightImage.Color != System.Drawing.Color.LimeGreen)
                        {
                            LightImage.Color = System.Drawing.Color.LimeGreen;
                        }
                    }
                    else
                    {
                        if (LightImage.Color != System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black))
                        {
                            LightImage.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Black);
                        }
                    }
                }
                else
                {
                    // Reached as a passenger, or on foot with a remembered last vehicle. Here the
                    // player can open and close doors and the last vehicle still gets rain
                    // cleaning.
                    Ped player = Game.Player.Character;
                    Vector3 playerPos = player.Position;
                    if (player.LastVehicle != null)
                    {
                        VehicleClass CurrentVehClass = player.LastVehicle.ClassType;
                        // Motorcycles, planes, cycles and boats are left out of the door
                        // interaction.
                        if (CurrentVehClass != VehicleClass.Motorcycles && CurrentVehClass != VehicleClass.Planes && CurrentVehClass != VehicleClass.Cycles && CurrentVehClass != VehicleClass.Boats)
                        {


                            // Within 1 m of the front position, the Context key toggles door index
                            // 4. An angle ratio above zero counts as open, so the door is shut;
                            // otherwise it is opened.
                            if (playerPos.DistanceTo(player.LastVehicle.FrontPosition) <= 1f) // Front
                            {
                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    float frontDoor = Function.Call<float>(Hash.GET_VEHICLE_DOOR_ANGLE_RATIO, Game.Player.Character.LastVehicle, 4);

                                    if (frontDoor > 0)
                                    {
                                        Game.Player.Character.Task.PlayAnimation("anim_heist@hs3f@ig14_open_car_trunk@male@", "close_trunk", 1f, 1500, AnimationFlags.HideWeapon);
                                        // Script.Wait pauses this whole script for 800 ms, so the
                                        // door moves partway through the 1500 ms animation. No
                                        // other part of this tick runs during that wait.
                                        Script.Wait(800);
                                        Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, Game.Player.Character.LastVehicle, 4, false);
                                    }
                                    else
                                    {
                                        Game.Player.Character.Task.PlayAnimation("rcmnigel3_trunk", "out_trunk_trevor", 1f, 1500, AnimationFlags.HideWeapon);
                                        Script.Wait(800);
                                        Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, Game.Player.Character.LastVehicle, 4, false);
                                    }
                                }
                            }

                            // Same toggle as the front, for door index 5 near the rear position.
                            // If both positions are within 1 m, one press can toggle both doors in
                            // the same tick.
                            if (playerPos.DistanceTo(player.LastVehicle.RearPosition) <= 1f) // Back
                            {
                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    float backDoor = Function.Call<float>(Hash.GET_VEHICLE_DOOR_ANGLE_RATIO, Game.Player.Character.LastVehicle, 5);

                                    if (backDoor > 0)
                                    {
                                        Game.Player.Character.Task.PlayAnimation("anim_heist@hs3f@ig14_open_car_trunk@male@", "close_trunk", 1f, 1500, AnimationFlags.HideWeapon);
                                        Script.Wait(800);
                                        Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, Game.Player.Character.LastVehicle, 5, false);
                                    }
                                    else
                                    {
                                        Game.Player.Character.Task.PlayAnimation("rcmnigel3_trunk", "out_trunk_trevor", 1f, 1500, AnimationFlags.HideWeapon);
                                        Script.Wait(800);
                                        Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, Game.Player.Character.LastVehicle, 5, false);
                                    }
                                }
                            }
                        }

                        // Applies the same 20-second, 0.3 step cleaning to the last vehicle. It
                        // shares rainTimer with the driver branch, so only one cleaning step
                        // happens per interval whichever branch runs.
                        if (World.Weather == Weather.Raining)
                        {
                            if (isRaining)
                            {
                                if (Game.Player.Character.LastVehicle.DirtLevel >= 2)
                                {
                                    if (!(Game.GameTime < rainTimer + 20000)) // 20000 = 20 seconds
                                    {
                                        Game.Player.Character.LastVehicle.DirtLevel -= 0.3f;
                                        rainTimer = Game.GameTime;
                                    }
                                }
                            }
                        }
                    }
                }

                // Tracks when rain starts and stops. rainTimer is reset only when rain starts,
                // which delays the first cleaning by 20 seconds.
                if (World.Weather == Weather.Raining)
                {
                    if (!isRaining)
                    {
                        isRaining = true;
                        rainTimer = Game.GameTime;
                    }
                }
                else
                {
                    if (isRaining)
                    {
                        isRaining = false;
                    }
                }
                if (justSpokeAboutCrash)
                {
                    // Clears the crash speech flag 300000 ms after it was set, so a new crash can
                    // trigger speech again.
                    if (!(Game.GameTime < timeBeforeCrashSaying + 300000)) // 300000 = 5 minutes
                    {
                        justSpokeAboutCrash = false;
                    }
                }
            }
            // Leaving the vehicle removes the seatbelt, and the icon turns red so the unbuckled
            // state shows when the HUD next draws.
            if (!Game.Player.Character.IsInVehicle())
            {
                if (wearingSeatbelt)
                {
                    wearingSeatbelt = false;
                    SeatbeltImage.Color = System.Drawing.Color.Red;
                }
            }

            // Every 5 seconds of game time, if auto repair is ticked and the player is in a
            // vehicle, the vehicle is repaired. The timer restarts even when the option is off, so
            // switching it on takes effect within 5 seconds.
            if (!(Game.GameTime < timeToAutoRepair + 5000))
            {
                if (autoRepair.Checked)
                {
                    if (Game.Player.Character.IsInVehicle())
                    {
                        Vehicle veh = Game.Player.Character.CurrentVehicle;
                        // The fuel level is saved before Repair and written back after, so auto
                        // repair leaves fuel unchanged.
                        float fuelamount = veh.FuelLevel;
                        veh.Repair();
                        veh.FuelLevel = fuelamount;
                    }
                }
                timeToAutoRepair = Game.GameTime;
            }
        }

        /// <summary>
        /// Menu event handler that flips AllowedAirControl and sets the checkbox to match. The flag
        /// is what the tick reads to decide whether to block control in the air.
        /// </summary>
        void toggleAirControl(System.Object sender, EventArgs e)
        {
            AllowedAirControl = !AllowedAirControl;
            if (AllowedAirControl)
            {
                AllowInAirControl.Checked = true;
            }
            else
            {
                AllowInAirControl.Checked = false;
            }
        }

        /// <summary>
        /// Sets up the gas delivery job. It places a depot blip, restores whether the player
        /// already works for LS GAS, prepares the full-screen contract image and prompt, and fills
        /// FuelLocations.
        /// </summary>
        private void GasDeliveryMain()
        {
            CreateBlipIfNotExists("LS GAS", new Vector3(481.9995f, -2172.934f, 5.918277f), BlipColor.GoldenrodBright, BlipSprite.GasStation, true, 0.8f);

            // The settings file must be loaded before UltimateConfig is read. A missing key gives
            // false, so the player starts without the job.
            LoadSettingsFile();
            WorksForLSGAS = UltimateConfig.GetValue<bool>("Persistent Settings", "WorksForLSGAS", false);
            LSGASContract = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "LSGASContract");
            // The ~INPUT_CONTEXT~ and ~INPUT_CONTEXT_SECONDARY~ tokens are shown in game as the
            // bound buttons.
            ContractText = new ScaledText(new PointF(960f, 1000f), "Press ~INPUT_CONTEXT~ to accept or ~INPUT_CONTEXT_SECONDARY~ to decline", 0.5f);
            // Uses the same coordinates as the depot blip above.
            trailerSpot = new Vector3(481.9995f, -2172.934f, 5.918277f);

            // Appends the 22 fuel points in order from FUEL1 to FUEL22, so list indices 0 to 21
            // follow that numbering.
            FuelLocations.Add(FUEL1);
            FuelLocations.Add(FUEL2);
            FuelLocations.Add(FUEL3);
            FuelLocations.Add(FUEL4);
            FuelLocations.Add(FUEL5);
            FuelLocations.Add(FUEL6);
            FuelLocations.Add(FUEL7);
            FuelLocations.Add(FUEL8);
            FuelLocations.Add(FUEL9);
            FuelLocations.Add(FUEL10);
            FuelLocations.Add(FUEL11);
            FuelLocations.Add(FUEL12);
            FuelLocations.Add(FUEL13);
            FuelLocations.Add(FUEL14);
            FuelLocations.Add(FUEL15);
            FuelLocations.Add(FUEL16);
            FuelLocations.Add(FUEL17);
            FuelLocations.Add(FUEL18);
            FuelLocations.Add(FUEL19);
            FuelLocations.Add(FUEL20);
            FuelLocations.Add(FUEL21);
            FuelLocations.Add(FUEL22);
        }
    }
}
