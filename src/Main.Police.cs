/*
 * Runs a traffic-stop system from BetterPoliceTick, called once per script tick. While no stop is
 * running, each police car that is near the player and whose driver can see them checks a snapshot
 * of the player's driving and vehicle against a set of offences, and the first car that finds any
 * becomes the unit that pulls the player over. A PullOverStates machine then takes the stop
 * through warning, following, a scripted cutscene, ticketing and charging, and ends it with
 * release, impound, a wanted level or cancellation. Fines, the driving-record count, the
 * license-suspension flag, bank balance and bank debt are read from and saved to UltimateConfig.
 * Fields such as isInChase, canBeChased, CopCar, cop, violations and fineAmount carry the stop
 * between ticks, while a cooldown after each stop and a slow record decay run alongside.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using GTA;
using GTA.Chrono;
using GTA.Math;
using GTA.Native;
using GTA.UI;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {


        /// <summary>
        /// Each call runs at most one case of the pull-over switch, so a stop moves forward about
        /// one state per tick. Some cases set a state and a later check in the same case then
        /// replaces it. Wait calls inside a case hold this tick for the given milliseconds before
        /// the rest of the case runs, so cutscene and exit steps take several seconds of one call.
        /// The cooldown, impound-retrieval and record-decay checks at the end run on every call,
        /// whether or not a stop is active.
        /// </summary>
        private void BetterPoliceTick()
        {
            // Pull-overs are skipped while LSPDFR is in use or any of the car, bike or truck
            // practical tests is active. In that case only the record-decay timer in the else
            // branch at the bottom runs, so records still shrink during those activities.
            if (!usingLSPDFR && !carPracticleActive && !bikePracticalActive && !truckPracticalActive)
            {
                    // Detection runs only when no stop is in progress, canBeChased has been given
                    // back by the cooldown, and the player has no wanted level. Once a stop
                    // starts, canBeChased stays false until the cooldown check near the end of
                    // this method sets it again.
                    if (!isInChase && canBeChased && Game.Player.WantedLevel <= 0)
                    {


                        // The player must be in a vehicle and justGotInVehicle must be false, so
                        // someone who has only just entered a vehicle is not checked on that tick.
                        if (Game.Player.Character.IsInVehicle() && !justGotInVehicle)
                        {
                            // The player's current vehicle is the one every check below inspects,
                            // and its position is the centre of the search for police cars.
                            Vehicle playerVehicle = Game.Player.Character.CurrentVehicle;
                            // Only the driver is checked; a player sitting in any other seat never
                            // starts a stop from here.
                            if (playerVehicle.Driver == Game.Player.Character)
                            {
                                // Each native below is read once per tick, before the police-car
                                // loop, so every candidate police car judges the same snapshot of
                                // the player and vehicle.
                                bool using_mobile_phone =
                                    Function.Call<bool>((Hash)0x2AFE52F782F25775,
                                        Game.Player.Character);
                                // The same native is called twice, once with true and once with
                                // false; the two results feed the separate front and back bumper
                                // violations added later.
                                bool front_bumper_damage =
                                    Function.Call<bool>((Hash)0x27B926779DEB502D, playerVehicle,
                                        true);
                                bool back_bumper_damage =
                                    Function.Call<bool>((Hash)0x27B926779DEB502D, playerVehicle,
                                        false);
                                int engine_health =
                                    Function.Call<int>((Hash)0xC45D23BAF168AAB8, playerVehicle);
                                // The engine-health reading is compared as a double: 300 or less
                                // counts as a smoking engine. For example 250 gives true and 301
                                // gives false.
                                bool engine_smoke = (double)engine_health <= 300.0;
                                bool handbrake_drift =
                                    Function.Call<bool>((Hash)0x1297A88E081430EB,
                                        playerVehicle);
                                // Helmet state is read here and used only when the player's
                                // vehicle is a bike or quad bike.
                                bool wearing_helmet = Game.Player.Character.IsWearingHelmet;
                                // A ray of 10 units from the player's position along their forward
                                // vector. Only whether HitEntity is null matters later: non-null
                                // means something was hit close in front, which feeds the
                                // tailgating counter.
                                RaycastResult raycastResult = World.Raycast(
                                    Game.Player.Character.Position,
                                    Game.Player.Character.ForwardVector, 10f, (IntersectFlags)2,
                                    null);
                                Entity hitEntity = raycastResult.HitEntity;
                                // A false result from this native adds the Smashed Window
                                // violation below; a true result adds nothing.
                                bool car_windows_intact = Function.Call<bool>((Hash)0x11D862A3E977A9EF,
                                    playerVehicle);
                                // Police cars are searched for within 50 units of the player's
                                // vehicle.
                                Vehicle[] nearbyVehicles =
                                    World.GetNearbyVehicles(playerVehicle.Position, 50f);

                                // Cars are tried in the order returned. The first one that passes
                                // every filter below and finds at least one violation ends the
                                // loop and runs the stop; cars that pass the filters but find
                                // nothing let the loop continue.
                                foreach (Vehicle otherVehicle in nearbyVehicles)
                                {
                                    // Filters follow in order: a police vehicle, an occupied
                                    // driver seat, a driver who is not the player, and that driver
                                    // having clear line of sight to the player.
                                    if (IsVehicleAPoliceVehicle(otherVehicle))
                                    {
                                        if (!otherVehicle.IsSeatFree(VehicleSeat.Driver))
                                        {
                                            if (otherVehicle.Driver != Game.Player.Character)
                                            {
                                                if (otherVehicle.Driver.HasClearLineOfSightTo(
                                                    Game.Player.Character))
                                                {
                                                    // Boats, helicopters, planes and cycles are
                                                    // excluded, so only road units that can follow the
                                                    // player by car start a stop.
                                                    if (otherVehicle.ClassType != VehicleClass.Boats &&
                                                        otherVehicle.ClassType != VehicleClass.Helicopters &&
                                                        otherVehicle.ClassType != VehicleClass.Planes &&
                                                        otherVehicle.ClassType != VehicleClass.Cycles)
                                                    {
                                                        // A new list per candidate car, so a car that finds
                                                        // nothing leaves no entries behind. The last
                                                        // constructor argument is the Fine that
                                                        // IssueViolations charges. Speeding stores
                                                        // (int)speed - speedlimit as its value: with speed
                                                        // 62.7 and a limit of 50 it stores 12. Aiming a
                                                        // weapon needs both IsAiming and a current weapon
                                                        // hash different from the value the cast compares
                                                        // against.
                                                        List<TrafficViolation> newViolations =
                                                            new List<TrafficViolation>();

                                                        // Check for speeding
                                                        if (isSpeeding)
                                                            newViolations.Add(new TrafficViolation("Speeding",
                                                                (int)speed - speedlimit,
                                                                streetName, 100));
                                                        // Check if using mobile device
                                                        if (using_mobile_phone)
                                                            newViolations.Add(new TrafficViolation("Using a mobile device", 0,
                                                                streetName, 150));

                                                        // Check if player is aiming a weapon
                                                        if ((int)(WeaponHash)Game.Player.Character.Weapons.Current !=
                                                            -1569615261 && Game.Player.Character.IsAiming)
                                                            newViolations.Add(new TrafficViolation("Aiming a weapon",
                                                                0, streetName, 150));

                                                        // Check if the player has front bumper damage
                                                        if (front_bumper_damage)
                                                            newViolations.Add(new TrafficViolation("Car Damage - Front Bumper", 0,
                                                                streetName, 50));
                                                        // Check if the player has back bumper damage
                                                        if (back_bumper_damage)
                                                            newViolations.Add(new TrafficViolation("Car Damage - Back Bumper", 0,
                                                                streetName, 50));
                                                        // Check if the player's has engine damage (smoking engine)
                                                        if (engine_smoke)
                                                            newViolations.Add(new TrafficViolation("Smoking Engine", 0,
                                                                streetName, 175));
                                                        // Check if the player is doing a burnout or handbrake drifting
                                                        if (handbrake_drift)
                                                            newViolations.Add(new TrafficViolation("Doing A Burnout",
                                                                0,
                                                                streetName, 60));
                                                        // Check if windows are still intact
                                                        if (!car_windows_intact)
                                                            newViolations.Add(new TrafficViolation("Smashed Window", 0, streetName, 95));

                                                        // Check if player is currently on a bike and is moving without a crash helmet
                                                        if ((playerVehicle.Type == VehicleType.Bike ||
                                                             playerVehicle.Type == VehicleType.QuadBike) &&
                                                            speed >= 3.0 && !wearing_helmet)
                                                            newViolations.Add(new TrafficViolation("No Helmet", 0,
                                                                streetName, 80));

                                                        // Check if any tyre is popped/burst
                                                        for (int index = 0; index < playerVehicle.Wheels.Count; ++index)
                                                        {
                                                            // Each wheel index is checked with
                                                            // IS_VEHICLE_TYRE_BURST. The break stops at the
                                                            // first burst tyre, so at most one Popped Tyre entry
                                                            // is added however many tyres are burst.
                                                            if (Function.Call<bool>(Hash.IS_VEHICLE_TYRE_BURST,
                                                                    playerVehicle.Handle,
                                                                    index,
                                                                    false))
                                                            {
                                                                newViolations.Add(new TrafficViolation("Popped Tyre", 0,
                                                                    streetName, 75));
                                                                break;
                                                            }
                                                        }

                                                        // A suspended license adds the largest fine here,
                                                        // 1000, and later makes CheckViolations take the
                                                        // impound path instead of charging fineAmount.
                                                        if (isLicenseSuspended)
                                                        {
                                                            newViolations.Add(new TrafficViolation("Suspended License", 0,
                                                                    streetName, 1000));
                                                        }


                                                        // Check for excessive horn use
                                                        if (Game.IsControlPressed(GTA.Control.VehicleHorn))
                                                        {
                                                            // HornCounter rises once for each qualifying police
                                                            // car checked on a tick while the horn is held, so
                                                            // two police cars watching on the same tick add two.
                                                            // It does not change while no police car is
                                                            // watching.
                                                            HornCounter++;
                                                            // At 500 counted checks one Excessive Horn Use entry
                                                            // is added and the counter goes back to zero.
                                                            // Releasing the horn before that resets it through
                                                            // the else-if below.
                                                            if (HornCounter >= 500)
                                                            {
                                                                newViolations.Add(new TrafficViolation("Excessive Horn Use", 0,
                                                                    streetName, 50));
                                                                HornCounter = 0;
                                                            }
                                                        }

                                                        // Ensure HornCounter resets after a while
                                                        else if (HornCounter >= 1) HornCounter = 0;
                                                        // Check for tailgating
                                                        if (hitEntity != null && speed >= 10.0)
                                                        {
                                                            // tailgatingCounter rises on each check where the
                                                            // forward ray hit something and speed is at least
                                                            // 10. At 500 it shows the help text, adds one Tail
                                                            // Gating entry and goes back to zero.
                                                            tailgatingCounter++;
                                                            if (tailgatingCounter >= 500)
                                                            {
                                                                Screen.ShowHelpText("TAILGITING", 5000);
                                                                newViolations.Add(new TrafficViolation("Tail Gating", 0,
                                                                    streetName, 95));
                                                                tailgatingCounter = 0;
                                                            }
                                                        }
                                                        else if (hitEntity != null && speed <= 10.0)
                                                        {
                                                            // Only a hit with speed at or below 10 resets the
                                                            // counter, and at exactly 10 the first branch has
                                                            // already run, so this covers speeds below 10. When
                                                            // the ray hits nothing, neither branch runs and the
                                                            // count is kept.
                                                            if (tailgatingCounter >= 1) tailgatingCounter = 0;
                                                        }

                                                        // Check for Seatbelt
                                                        if (Game.Player.Character.CurrentVehicle.Type ==
                                                            VehicleType.Automobile)
                                                            if (!wearingSeatbelt)
                                                                newViolations.Add(new TrafficViolation("No Seatbelt", 0,
                                                                    streetName, 130));

                                                        // Check if lights are off
                                                       if (GameClock.TimeOfDay.Hour >= 17 || GameClock.TimeOfDay.Hour <= 7)
                                                        {
                                                            // Checked only from hour 17 through hour 7 inclusive
                                                            // of the game clock, so 07:30 counts and 08:00 does
                                                            // not. The lights state is read from the player's
                                                            // current vehicle.
                                                            if (!Game.Player.Character.CurrentVehicle.AreLightsOn)
                                                                newViolations.Add(new TrafficViolation("No Headlights On", 0,
                                                                    streetName, 180));
                                                        }

                                                        // Only a car that found something starts the stop;
                                                        // otherwise nothing here changes and the loop moves
                                                        // to the next nearby vehicle.
                                                        if (newViolations.Count > 0)
                                                        {
                                                            // violations is the list that IssueViolations walks
                                                            // later. These entries are appended to whatever it
                                                            // already holds, and it is emptied in MakeWanted,
                                                            // End, OutrunPolice and CancelChase.
                                                            violations.AddRange(newViolations);


                                                            // Native called on the chosen police car with two
                                                            // true arguments, before that car is stored as
                                                            // CopCar.
                                                            Function.Call((Hash)0xAD738C3085FE7E11,
                                                                otherVehicle, true,
                                                                true);

                                                            // CopCar and cop are the handles every later state
                                                            // uses. Setting InformPullOver with isInChase true
                                                            // makes the next tick enter the switch below instead
                                                            // of this detection block.
                                                            CopCar = otherVehicle;
                                                            cop = otherVehicle.Driver;
                                                            isInChase = true;
                                                            canBeChased = false; // Prevent chase from starting again
                                                            pullOverStates = PullOverStates.InformPullOver;
                                                            // Stops scanning once a unit is chosen, so only one
                                                            // police car runs the stop.
                                                            break;
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (isInChase)
                    {
                        // Normal order: InformPullOver, FollowPlayer, MakeCutscene, ShowCutscene,
                        // WaitedForCop, IssueViolations, CheckViolations, then either
                        // InformStepOut, movevehcile and SteppedOut, or AfterTicketed, then
                        // endTimer and End. MakeWanted, OutrunPolice and CancelChase end the stop
                        // early.
                        switch (pullOverStates)
                        {
                            case PullOverStates.InformPullOver:
                                // Perform initial traffic stop actions
                                if (Game.Player.Character.IsInVehicle())
                                {
                                    // If either handle is null the stop is cancelled. If the
                                    // player is on foot here, the state is left as it is and this
                                    // case runs again next tick.
                                    if (CopCar != null && cop != null)
                                    {
                                        // The megaphone warning is the first sign to the player
                                        // that a stop has begun.
                                        cop.PlayAmbientSpeech("STOP_VEHICLE_CAR_WARNING_MEGAPHONE",
                                            SpeechModifier.AllowRepeat);
                                        // BlockPermanentEvents is set before the task so that the
                                        // driver keeps to the escort instead of reacting to events
                                        // around them.
                                        CopCar.Driver.BlockPermanentEvents = true;
                                        // The driver is given an escort-rear vehicle mission at
                                        // speed 130 against the player's current vehicle, so the
                                        // police car keeps following the player through
                                        // FollowPlayer.
                                        CopCar.Driver.Task.StartVehicleMission(CopCar,
                                            Game.Player.Character.CurrentVehicle,
                                            VehicleMissionType.EscortRear, 130f, VehicleDrivingFlags.SteerAroundObjects, 1.0f,
                                            0.0f, true);
                                        // The cop is kept persistent without clearing tasks while
                                        // the stop runs; End turns this off again before releasing
                                        // the officer.
                                        cop.SetIsPersistentNoClearTask(true);
                                        // Blip and siren mark the unit. The blip is removed later
                                        // in FollowPlayer, MakeWanted, End, OutrunPolice or
                                        // CancelChase.
                                        CopCar.AddBlip();
                                        CopCar.AttachedBlip.Sprite = BlipSprite.PoliceCarDot;
                                        CopCar.IsSirenActive = true;

                                        // The tick is held 500 ms before the reply line. A
                                        // pedHandle of 2 gets a curse, and any other value gets a
                                        // different line through PlayAmbientSpeech with 1.
                                        Wait(500);
                                        switch (pedHandle)
                                        {
                                            case 2:
                                                PlayAmbientSpeech(0, "GENERIC_CURSE_HIGH",
                                                    SpeechModifier.ShoutedClear);
                                                break;
                                            default:
                                                PlayAmbientSpeech(1, "GET_WANTED_LEVEL", SpeechModifier.AllowRepeat);
                                                break;
                                        }

                                        // FollowPlayer runs from the next tick on and repeats
                                        // until the player has stopped properly.
                                        pullOverStates = PullOverStates.FollowPlayer;
                                    }
                                    else
                                    {
                                        // Reached only when CopCar or cop is null, which ends the
                                        // stop in the CancelChase case with no wanted level.
                                        pullOverStates = PullOverStates.CancelChase;
                                    }
                                }

                                break;

                            // Reaching the cutscene needs all of these on one tick: the player in
                            // a vehicle with speed at most 3, the police car within 15 units of
                            // the player's vehicle, the police car's own speed at most 2, and the
                            // player's engine off.
                            case PullOverStates.FollowPlayer:
                                if (Game.Player.Character.IsInVehicle())
                                {
                                    // Above speed 3 the player only sees the pull-over subtitle;
                                    // nothing else in this stage changes.
                                    if (speed <= 3f)
                                    {
                                        if (CopCar.Position.DistanceTo(Game.Player.Character.CurrentVehicle.Position) <=
                                            15.0)
                                        {
                                            // The police car must also have come to rest before
                                            // the stop can continue.
                                            if (CopCar.Speed <= 2f)
                                            {
                                                // Spoken on every tick these conditions hold, until
                                                // the engine is switched off.
                                                cop.PlayAmbientSpeech("STOP_VEHICLE_CAR_WARNING_MEGAPHONE",
                                                    SpeechModifier.ForceNormal);


                                                // The engine must be off; this is why ShowCutscene
                                                // later turns it on again when the player drives
                                                // away.
                                                if (!Game.Player.Character.CurrentVehicle.IsEngineRunning)
                                                {
                                                    if (CopCar != null)
                                                    {
                                                        if (CopCar.AttachedBlip != null)
                                                        {
                                                            // The blip is made invisible and deleted once the
                                                            // player has fully stopped, since the unit is now
                                                            // right behind them.
                                                            CopCar.AttachedBlip.Alpha = 0;
                                                            CopCar.AttachedBlip.Delete();
                                                        }
                                                    }

                                                    // MakeCutscene runs its whole setup on the next
                                                    // tick.
                                                    pullOverStates = PullOverStates.MakeCutscene;
                                                }
                                                else
                                                {
                                                    // Shown each tick while the engine keeps running,
                                                    // together with help text pointing to the Vehicle
                                                    // Menu.
                                                    Screen.ShowSubtitle("~b~~h~POLICE: ~s~Turn Off Your engine", 2500);
                                                    Screen.ShowHelpTextThisFrame(
                                                        "You can turn off your engine in the Vehicle Menu with ~y~X", false);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Shown each tick while the player's speed is above 3.
                                        Screen.ShowSubtitle("~b~~h~POLICE: ~s~Pull over your vehicle", 2500);
                                    }
                                }
                                else
                                {
                                    // Getting out of the vehicle during this stage sends the stop
                                    // to MakeWanted.
                                    pullOverStates = PullOverStates.MakeWanted;
                                }

                                // These two checks run after the ones above and can replace the
                                // state they set. Being 400 units or more from the police car
                                // gives OutrunPolice, and a dead cop gives MakeWanted, which wins
                                // because it is the last assignment.
                                if (CopCar != null)
                                {
                                    if (CopCar.Position.DistanceTo(Game.Player.Character.Position) >= 400.0)
                                        pullOverStates =
                                            PullOverStates.OutrunPolice; // If you do outrun the police!
                                }

                                if (cop != null)
                                {
                                    if (cop.IsDead)
                                    {
                                        pullOverStates = PullOverStates.MakeWanted;
                                        // cop is set to null so the dead ped is not used by later
                                        // states; MakeWanted does not need it.
                                        cop = null;
                                    }
                                }

                                break;

                            // The whole cutscene setup happens inside this single tick, spread
                            // over Wait calls of 1000, 1000 and 500 ms, with controls disabled at
                            // the start.
                            case PullOverStates.MakeCutscene:
                                {
                                    // Stay at a standstill
                                    Game.DisableAllControlsThisFrame();
                                    if (Game.Player.Character.IsInVehicle())
                                    {
                                        // Wait for 1 seconds before making the cutscene
                                        Wait(1000);
                                        // The screen fades out before the police car and officer
                                        // are moved, so the teleports happen out of view. Any open
                                        // menus are closed while it is dark.
                                        Screen.FadeOut(1000);
                                        if (MenuPool.AreAnyVisible)
                                        {
                                            MenuPool.HideAll();
                                        }

                                        Wait(1000);
                                        // Two natives with fixed arguments run before the camera
                                        // is made. The parameterless native called later in
                                        // ShowCutscene, WaitedForCop and MakeWanted runs on each
                                        // way out of the cutscene.
                                        Function.Call((Hash)0x3BCF567485E1971C,
                                            "CAMERA_secuirity", 1f);
                                        Function.Call((Hash)0x82E7FFCD5B2326B3, 0.7f);
                                        // A scripted camera is created active and aimed at the
                                        // player's current position. Rendering starts here and is
                                        // stopped by whichever state leaves the cutscene.
                                        cam = Camera.Create("DEFAULT_SCRIPTED_CAMERA", true);
                                        cam.PointAt(Game.Player.Character.Position);
                                        // From here the view is the scripted camera, not the
                                        // gameplay camera, until a later state stops rendering.
                                        ScriptCameraDirector.StartRendering();

                                        // Teleport the CopCar behind lastVehicle and orient it correctly
                                        if (CopCar != null)
                                        {
                                            if (Game.Player.Character.LastVehicle != null)
                                            {
                                                // The police car is placed using GetPositionBehind
                                                // with distance 10 from the player's last vehicle.
                                                // It also gets the same heading, so it faces the
                                                // same way as the stopped car.
                                                Vector3 lastVehiclePosition = Game.Player.Character.LastVehicle.Position;
                                                float lastVehicleHeading = Game.Player.Character.LastVehicle.Heading;
                                                //Teleport squad car after player
                                                CopCar.Position = GetPositionBehind(lastVehiclePosition, 10f);
                                                CopCar.Heading = lastVehicleHeading;
                                            }
                                        }


                                        // Teleport the officer and instruct them to move towards the player
                                        if (cop != null)
                                        {
                                            // The cop is moved to the police car's front position,
                                            // then walks toward a point within 0.5 units of the
                                            // player's left position, ending with a heading 90
                                            // degrees less than the player's.
                                            cop.Position = CopCar.FrontPosition;
                                            cop.Task.GoStraightTo(Game.Player.Character.LeftPosition.Around(0.5f), -1,
                                                Game.Player.Character.Heading - 90f, 0f);
                                        }

                                        // Position the camera at the CopCar
                                        cam.Position = CopCar.FrontPosition;

                                        // Additional wait and camera settings
                                        Wait(500);
                                        // The screen fades back in over one second, and
                                        // ShowCutscene takes over on the next tick.
                                        Screen.FadeIn(1000);
                                        pullOverStates = PullOverStates.ShowCutscene;
                                    }
                                    else
                                    {
                                        // A player who left the vehicle before the cutscene goes
                                        // straight to MakeWanted.
                                        pullOverStates = PullOverStates.MakeWanted;
                                    }

                                    break;
                                }

                            // Repeats each tick, with controls disabled, until the player
                            // accelerates, the cop comes within 2 units, the cop dies, or the
                            // player leaves the vehicle.
                            case PullOverStates.ShowCutscene:
                                {
                                    if (Game.Player.Character.IsInVehicle())
                                    {
                                        // Stay  standing still
                                        Game.DisableAllControlsThisFrame();

                                        // Check if accelerate is pressed
                                        if (Game.IsControlJustPressed(Control.VehicleAccelerate))
                                        {
                                            // Pressing accelerate counts as driving off. The
                                            // player speaks a farewell line, the engine is
                                            // restarted, and the cop is given a sequence to get
                                            // back into the police car and then ram the player.
                                            if (cop != null && CopCar != null)
                                            {
                                                switch (pedHandle)
                                                {
                                                    case 0:
                                                    case 1:
                                                    case 2:
                                                        // For pedHandle 0 to 2 the player's own ped speaks
                                                        // the line; any other value goes through
                                                        // PlayAmbientSpeech with 0.
                                                        Game.Player.Character.PlayAmbientSpeech("GENERIC_BYE", SpeechModifier.AllowRepeat);
                                                        break;
                                                    default:
                                                        PlayAmbientSpeech(0, "GENERIC_BYE", SpeechModifier.AllowRepeat);
                                                        break;
                                                }

                                                // The engine was switched off to reach the cutscene,
                                                // so it is turned back on here for driving away.
                                                Game.Player.Character.CurrentVehicle.IsEngineRunning = true;
                                                cop.PlayAmbientSpeech("REQUEST_BACKUP", SpeechModifier.AllowRepeat);
                                                // The two tasks run in order: enter CopCar as
                                                // driver, resuming if interrupted, then the Ram
                                                // vehicle mission against the player's ped at speed
                                                // 60.
                                                TaskSequence taskSequence = new TaskSequence();
                                                taskSequence.AddTask.EnterVehicle(CopCar, VehicleSeat.Driver, -1,
                                                    10.0f, EnterVehicleFlags.ResumeIfInterrupted);
                                                taskSequence.AddTask.StartVehicleMission(CopCar, Game.Player.Character,
                                                    VehicleMissionType.Ram, 60f,
                                                    VehicleDrivingFlags.UseShortCutLinks, 1.0f, 100f, true);
                                                cop.Task.PerformSequence(taskSequence);
                                                // The cop is handed back to the game after getting
                                                // the sequence.
                                                cop.MarkAsNoLongerNeeded();
                                            }

                                            // Stop the camera
                                            ScriptCameraDirector.StopRenderingWithInterp(1000);
                                            // The camera interpolates back over 1000 ms and the
                                            // same parameterless native as in the other exits
                                            // runs.
                                            Function.Call((Hash)0x0F07E7745A236711);

                                            // MakeWanted on the next tick removes the blip and
                                            // raises the wanted level to 3.
                                            pullOverStates = PullOverStates.MakeWanted;
                                        }
                                        // If the police officer is close enough, move on
                                        if (cop != null)
                                        {
                                            // This runs after the accelerate branch, so on the
                                            // same tick a cop within 2 units replaces MakeWanted
                                            // with WaitedForCop, and a dead cop then sets
                                            // MakeWanted again.
                                            if (cop.Position.DistanceTo(Game.Player.Character.Position) <= 2f)
                                            {
                                                pullOverStates = PullOverStates.WaitedForCop;
                                            }

                                            if (cop.IsDead)
                                            {
                                                pullOverStates = PullOverStates.MakeWanted;
                                            }
                                        }                                  
                                    }
                                    else

                                    {
                                        // Leaving the vehicle during the walk-up sends the stop to
                                        // MakeWanted.
                                        pullOverStates = PullOverStates.MakeWanted;
                                    }

                                    break;
                                }

                            // Runs once in a single tick. The cop's walking task is cleared and
                            // replaced by turning to face the player for up to 5000 ms. The camera
                            // is then stopped behind a fade, and fineAmount is reset to 0 so
                            // IssueViolations sums only this stop's fines.
                            case PullOverStates.WaitedForCop:
                                // If you wait for the police to get close and stay standing still


                                // Make police face the player
                                Game.DisableAllControlsThisFrame();
                                if (cop != null)
                                {
                                    cop.Task.ClearAll();
                                    cop.Task.TurnTo(Game.Player.Character, 5000);
                                }

                                // The Wait calls here hold the tick for 4000 ms in all (2000, 1000
                                // and 1000), with the camera stopped while the screen is dark.
                                Wait(2000); // Wait to face
                                Screen.FadeOut(1000);
                                Wait(1000);
                                ScriptCameraDirector.StopRenderingWithInterp(1000);
                                Function.Call((Hash)0x0F07E7745A236711);
                                Wait(1000);
                                Screen.FadeIn(1000);
                                fineAmount = 0;
                                // Move to the issue violations state
                                pullOverStates = PullOverStates.IssueViolations;
                                break;


                            // Runs once. It reads the saved record count, walks every entry in
                            // violations, and for each matched type shows a notification, adds a
                            // fine to fineAmount and usually raises the record count. Types are
                            // matched by exact string, so the text given when an entry is created
                            // must equal the text tested here.
                            case PullOverStates.IssueViolations:
                                // The count starts from the saved value with default 0, not from
                                // whatever violationsOnRecord held before.
                                violationsOnRecord =
                                    UltimateConfig.GetValue<int>("Persistent Settings", "DrivingViolations", 0);
                                // Stay at a standstill
                                Game.DisableAllControlsThisFrame();

                                // Each entry is tested against every type below in turn; an entry
                                // counts only through the branches whose test it matches.
                                foreach (var violation in violations)
                                {
                                    if (violation.ViolationType == "Speeding")
                                    {
                                        // Speeding is priced from its stored value, not its Fine
                                        // field: 12 over gives 12 * 10 = $120, which is added to
                                        // fineAmount.
                                        float ticketPrice = violation.Value * 10;
                                        string body =
                                            $"You was ~b~{violation.ViolationType} ~s~at ~b~{violation.Location} ~s~doing ~y~{violation.Value} ~s~mph over the limit~n~~s~Ticket Price: ~g~${ticketPrice}";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone",  "Phone_SoundSet_Default");

                                        // One record point for each speeding entry.
                                        violationsOnRecord++;
                                        fineAmount = fineAmount + (int)ticketPrice;
                                    }
                                    // The two DUI types each add their entry's Fine and one record
                                    // point; their message text states $500 whatever the Fine
                                    // holds.
                                    if (violation.ViolationType == "Driving Under The Influence Of Alcohol")
                                    {
                           
                                        string body =
                                            $"You are operating a vehicle while ~y~{violation.ViolationType}~n~~s~Ticket Price: ~g~$500";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        violationsOnRecord++;
                                        fineAmount = fineAmount + violation.Fine;
                                    }
                                    if (violation.ViolationType == "Driving Under The Influence Of Marijuana")
                                    {

                                        string body =
                                            $"You are operating a vehicle while ~y~{violation.ViolationType}~n~~s~Ticket Price: ~g~$500";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        violationsOnRecord++;
                                        fineAmount = fineAmount + violation.Fine;
                                    }

                                    // From here on most types add the entry's Fine and one record
                                    // point; their message texts state the price on their own.
                                    if (violation.ViolationType == "Using a mobile device")
                                    {
                                        string body =
                                            $"You was ~b~{violation.ViolationType} ~s~at ~y~{violation.Location} ~s~while operating a motor vehicle~n~~s~Ticket Price: ~g~$150";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        violationsOnRecord++;
                                        fineAmount = fineAmount + violation.Fine;
                                    }

                                    if (violation.ViolationType == "Aiming a weapon")
                                    {
                                        string body =
                                            $"You was ~b~{violation.ViolationType} ~s~on ~y~{violation.Location}~n~~s~Ticket Price: ~g~$150";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        violationsOnRecord++;
                                        fineAmount = fineAmount + violation.Fine;
                                    }

                                    // Matched by prefix, so both the front and back bumper entries
                                    // land here. Each adds its Fine but does not raise the record
                                    // count.
                                    if (violation.ViolationType.StartsWith("Car Damage"))
                                    {
                                        string body =
                                            $"I see some ~y~{violation.ViolationType} ~s~on your bumper~n~~s~Ticket Price: ~g~$50";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        fineAmount = fineAmount + violation.Fine;
                                    }

                                    // Popped Tyre adds its Fine and one record point.
                                    if (violation.ViolationType == "Popped Tyre")
                                    {
                                        string body =
                                            $"You have a ~y~{violation.ViolationType}~n~~s~Ticket Price: ~g~$75";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        fineAmount = fineAmount + violation.Fine;
                                        violationsOnRecord++;
                                    }
                                    if (violation.ViolationType == "Smoking Engine")
                                    {
                                        string body =
                                            $"You have a ~y~{violation.ViolationType}~n~~s~Ticket Price: ~g~$175";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        fineAmount = fineAmount + violation.Fine;
                                        violationsOnRecord++;
                                    }
                                    if (violation.ViolationType == "Doing A Burnout")
                                    {
                                        string body =
                                            $"You was doing a ~b~{violation.ViolationType} ~s~on ~y~{violation.Location}~n~~s~Ticket Price: ~g~$60";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        violationsOnRecord++;
                                        fineAmount = fineAmount + violation.Fine;
                                    }
                                    if (violation.ViolationType == "No Helmet")
                                    {
                                        string body =
                                            $"You are riding a motor vehicle with ~y~{violation.ViolationType}~n~~s~Ticket Price: ~g~$80";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        violationsOnRecord++;
                                        fineAmount = fineAmount + violation.Fine;
                                    }
                                    // Tail Gating adds its Fine without raising the record count.
                                    if (violation.ViolationType == "Tail Gating")
                                    {
                                        string body =
                                            $"You was ~b~{violation.ViolationType} ~s~on ~y~{violation.Location}~n~~s~Ticket Price: ~g~$95";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        fineAmount = fineAmount + violation.Fine;
                                    }
                                    if (violation.ViolationType == "Smashed Window")
                                    {
                                        string body =
                                            $"You got a ~y~{violation.ViolationType}~n~~s~Ticket Price: ~g~$95";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        fineAmount = fineAmount + violation.Fine;
                                        violationsOnRecord++;
                                    }
                                    // A Suspended License entry adds three record points instead
                                    // of one, so a single stop on a suspended license raises the
                                    // count by at least three.
                                    if (violation.ViolationType == "Suspended License")
                                    {
                                        string body =
                                            $"You are driving on a ~y~{violation.ViolationType}~n~~s~Ticket Price: ~g~$1000";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        fineAmount = fineAmount + violation.Fine;
                                        violationsOnRecord = violationsOnRecord + 3;

                                    }
                                    if (violation.ViolationType == "Excessive Horn Use")
                                    {
                                        string body =
                                            $"There was {violation.ViolationType} back on {violation.Location} for no reason~n~~s~Ticket Price: ~g~$50";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        fineAmount = fineAmount + violation.Fine;
                                        violationsOnRecord++;
                                    }
                                    if (violation.ViolationType == "No Seatbelt")
                                    {
                
                                        // The wording depends on the seatbelt state now, not when
                                        // the entry was made. Either way the Fine and one record
                                        // point are added.
                                        if (wearingSeatbelt)
                                        {
                                            string body =
                                                $"You had {violation.ViolationType} back on {violation.Location}: ~g~$130";
                                            notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                                "WEB_LOSSANTOSPOLICEDEPT");
                                        }
                                        else
                                        {
                                            string body =
                                                $"You had {violation.ViolationType} back on {violation.Location} and still dont... ~g~$130";
                                            notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                                "WEB_LOSSANTOSPOLICEDEPT");
                                        }

                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        fineAmount = fineAmount + violation.Fine;
                                        violationsOnRecord++;
                                    }
                                    if (violation.ViolationType == "No Headlights On")
                                    {
                                        
                                        // As with the seatbelt, the wording follows whether the
                                        // lights are on now. The Fine and one record point are
                                        // added in both cases.
                                        if (Game.Player.Character.CurrentVehicle.AreLightsOn)
                                        {
                                            string body =
                                                $"You had {violation.ViolationType} back on {violation.Location}: ~g~$180";
                                            notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                                "WEB_LOSSANTOSPOLICEDEPT");
                                        }
                                        else
                                        {
                                            string body =
                                                $"You had {violation.ViolationType} back on {violation.Location} and still dont...: ~g~$180";
                                            notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                                "WEB_LOSSANTOSPOLICEDEPT");
                                        }
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        fineAmount = fineAmount + violation.Fine;
                                        violationsOnRecord++;
                                    }
                                    // DUI
                                    if (DrunkAmount >= 1)
                                    {
                                 
                                        // This check is inside the loop, so with DrunkAmount at 1
                                        // or more the notice appears once per entry in violations.
                                        // It adds nothing to fineAmount or the record count.
                                        string body =
                                            $"You blew above the limit on the breathalyser and was fined ~r~$300 ~s~for a ~y~DUI";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");

                                    }

                                    if (StonedAmount >= 1)
                                    {

                                        // Same as the breathalyser notice, driven by StonedAmount
                                        // and shown once per entry; no fine or record point is
                                        // added.
                                        string body =
                                            $"You heavily smelled of weed and was fined ~r~$300 ~s~for a ~y~DUI";
                                        notifyAboveMap("LSPD", "VIOLATION", body, "WEB_LOSSANTOSPOLICEDEPT",
                                            "WEB_LOSSANTOSPOLICEDEPT");

                                    }
                                }



                                // Only the record count is saved here; the fine is charged in
                                // CheckViolations. Example: a saved record of 2, Speeding 12 over
                                // and No Seatbelt give fineAmount 120 + 130 = 250 and a record of
                                // 4.
                                UltimateConfig.SetValue("Persistent Settings", "DrivingViolations",
                                    violationsOnRecord);
                                UltimateConfig.Save();

                                // Move to checking violations state after processing all violations
                                pullOverStates = PullOverStates.CheckViolations;
                                break;


                            // Runs once and picks the outcome. A suspended license goes to impound
                            // without charging fineAmount. A record of 5 or more charges the fine,
                            // suspends the license and goes to impound. Anything else charges the
                            // fine and moves toward release.
                            case PullOverStates.CheckViolations:
                                // Does the player have a suspended license?
                                if (isLicenseSuspended)
                                {
                                    // On the suspended-license path no money is taken; the notice
                                    // announces the impound.
                                    notifyAboveMap("LSPD", "LICENSE REVOKE",
                                        $"You are driving on a suspended license.~n~We will be impounding the vehicle",
                                        "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                    Audio.PlaySoundAndForget("Text_Arrive_Tone",  "Phone_SoundSet_Default");
                                    isLicenseSuspended = true;
                                    // The suspension flag is written to Persistent Settings and
                                    // saved straight away.
                                    UltimateConfig.SetValue("Persistent Settings", "LicenseSuspended",
                                        isLicenseSuspended);
                                    UltimateConfig.Save();
                                    // Get cop back to standing still
                                    cop.Task.ClearAllImmediately();
                                    // The cop's tasks are cleared and the cop stands still for
                                    // 100000 ms while the player steps out; the ARREST_PLAYER line
                                    // follows.
                                    cop.Task.StandStill(100000);
                                    cop.PlayAmbientSpeech("ARREST_PLAYER", SpeechModifier.Standard);
                                    pullOverStates = PullOverStates.InformStepOut;

                                }
                                else
                                {
                                    // Example: a record of 3 before the stop plus two counted
                                    // violations gives 5, so this branch charges and suspends.
                                    if (violationsOnRecord >= 5)
                                    {
                                        // Do we have the funds to pay the ticket
                                        BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                                        // The fine is taken from the saved bank balance when it
                                        // covers it in full. Otherwise the whole fine is added to
                                        // Bank Debt and the balance is left as it is.
                                        if (BankBalance >= fineAmount)
                                        {
                                            BankBalance = BankBalance - fineAmount;
                                            UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                                            UltimateConfig.Save();
                                        }
                                else
                                        {
                                            BankDebt = UltimateConfig.GetValue("MONEY", "Bank Debt", 0);
                                            BankDebt = BankDebt + fineAmount;
                                            UltimateConfig.SetValue("MONEY", "Bank Debt", BankDebt);
                                            UltimateConfig.Save();
                                        }

                                        // Two notices are shown: the fine with the new record
                                        // count, then the suspension and impound.
                                        notifyAboveMap("LSPD", "VIOLATIONS",
                                            $"You have been fined ~r~${fineAmount} ~s~for traffic offenses.~n~You now have ~b~{violationsOnRecord} ~s~violation out of ~y~5 ~s~violations on record",
                                            "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");


                                        notifyAboveMap("LSPD", "LICENSE REVOKE",
                                            $"Please step out of your vehicle {TheNameOfMpPed}, you have ~b~{violationsOnRecord} ~s~out of ~y~5 ~s~on your driving record~n~We will be impounding your car and suspending your license",
                                            "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone",  "Phone_SoundSet_Default");
                                        // The suspension is saved, so on later stops it adds a
                                        // Suspended License entry and the impound path until the
                                        // record decay lifts it.
                                        isLicenseSuspended = true;
                                        UltimateConfig.SetValue("Persistent Settings", "LicenseSuspended",
                                            isLicenseSuspended);
                                        // Get cop back to standing still
                                        UltimateConfig.Save();
                                        // As in the suspended branch, the cop is cleared and told
                                        // to stand still for 100000 ms before InformStepOut.
                                        cop.Task.ClearAllImmediately();
                                        cop.Task.StandStill(100000);
                                        pullOverStates = PullOverStates.InformStepOut;
                                    }
                                    else
                                    {
                                        // Do we have the funds to pay the ticket
                                        BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                                        // Below 5 points the same pay-or-debt rule applies, each
                                        // with its own notice, and the stop continues to
                                        // AfterTicketed instead of impound.
                                        if (BankBalance >= fineAmount)
                                        {
                                            BankBalance = BankBalance - fineAmount;
                                            UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                                            UltimateConfig.Save();
                                            notifyAboveMap("LSPD", "VIOLATIONS",
                                                $"{TheNameOfMpPed}, You have been fined ~r~${fineAmount} ~s~for traffic offenses.~n~You now have ~b~{violationsOnRecord} ~s~out of ~y~5 ~s~ on record",
                                                "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                            pullOverStates = PullOverStates.AfterTicketed;
                                        }
                                        else
                                        {
                                            // A balance smaller than the fine leaves the balance
                                            // untouched and adds the whole fine to the saved debt.
                                            BankDebt = UltimateConfig.GetValue("MONEY", "Bank Debt", 0);
                                            BankDebt = BankDebt + fineAmount;
                                            UltimateConfig.SetValue("MONEY", "Bank Debt", BankDebt);
                                            UltimateConfig.Save();
                                            Audio.PlaySoundAndForget("Text_Arrive_Tone",  "Phone_SoundSet_Default");
                                            notifyAboveMap("LSPD", "VIOLATIONS",
                                                $"{TheNameOfMpPed},You have been fined ~r~${fineAmount} ~s~for traffic offenses.~n~You now have ~b~{violationsOnRecord} ~s~out of ~y~5 ~s~ on record",
                                                "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                            pullOverStates = PullOverStates.AfterTicketed;
                                        }
                                    }
                                }

                                // A dead cop replaces whichever outcome was chosen above.
                                if (cop != null)
                                {
                                    if (cop.IsDead)
                                    {
                                        pullOverStates = PullOverStates.MakeWanted;
                                    }
                                }


                                break;

                            // Only the impound paths arrive here.
                            case PullOverStates.InformStepOut:
                                // The player is told to leave the vehicle, warping out if the door
                                // is blocked, and the tick is held 4000 ms for the exit to finish.
                                Game.Player.Character.Task.LeaveVehicle(LeaveVehicleFlags.WarpIfDoorBlocked);
                                Wait(4000); // Wait for the player to exit the vehicle
                                pullOverStates = PullOverStates.movevehcile;
                                break;

                            // Runs once behind a fade. The player's last vehicle, the one just
                            // left, is locked for the player, moved to fixed impound coordinates
                            // and heading, made persistent and stored in impoundedVehicle.
                            case PullOverStates.movevehcile:
                                Screen.FadeOut(1000);
                                Wait(1000);
                                Game.Player.Character.LastVehicle.LockStatus = VehicleLockStatus.LockedForPlayer;
                                Game.Player.Character.LastVehicle.Position = new Vector3(400.6754f, -1648.785f, 28.67951f);
                                Game.Player.Character.LastVehicle.Heading = 321.4362f;
                                // isCarInImpound and impoundedVehicle mark the car as held; the
                                // retrieval check near the end of this method watches
                                // impoundedVehicle.
                                isCarInImpound = true;
                                impoundedVehicle = Game.Player.Character.LastVehicle;
                                impoundedVehicle.IsPersistent = true;
                         
                                Wait(1000);
                                Screen.FadeIn(1000);
                                Wait(3000);
                                // The impound notice names the vehicle by its display name, after
                                // a three-second wait once the screen is back.
                                notifyAboveMap("LSPD", "Notice", $"We have impounded your ~y~~h~{Game.Player.Character.LastVehicle.DisplayName}",
                                    "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                Wait(1000);
                                Audio.PlaySoundAndForget("Text_Arrive_Tone",  "Phone_SoundSet_Default");
                                // SteppedOut runs next, before the fare and delivery cleanup below
                                // takes effect on a later tick.
                                pullOverStates = PullOverStates.SteppedOut;
                                // Losing the vehicle also ends an active ride through CancelRide.
                                if (fairActiveBolt)
                                {
                                    CancelRide();
                                }

                                // An active delivery job is torn down: its blip, trailer and both
                                // rental trucks are deleted and set to null where present, and the
                                // contact name goes back to LS GAS.
                                if (isDeliveryActive)
                                {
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
                                }



                                break;

                            // LoadCash runs first. A player whose isSellingDrugs flag is set may
                            // then be searched; anyone else goes straight to the release timer.
                            case PullOverStates.SteppedOut:
                                LoadCash();

                                // Check if drug dealing
                                if (isSellingDrugs)
                                {
                                    var random = new Random();
                                    // random.Next(1, 101) returns 1 to 100, and 85 or more covers
                                    // 16 of those values, so a search happens about 16% of the
                                    // time.
                                    int randomChance = random.Next(1, 101);

                                    if (randomChance >= 85)
                                    {
                                        if (cop != null)
                                        {
                                            cop.PlayAmbientSpeech("WON_DISPUTE", SpeechModifier.AllowRepeat);
                                        }
                                        notifyAboveMap("LSPD", "Search",
                                            $"We have had reports of you dealing drugs, We are going to perform a search of your pockets",
                                            "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                        Audio.PlaySoundAndForget("Text_Arrive_Tone",  "Phone_SoundSet_Default");
                                        // Get inventory amounts
                                        amountOfWeedGramsInventory =
                                            UltimateConfig.GetValue<int>("DRUGS", "WeedGrams", 0);
                                        // The three drug counts are read from the DRUGS section of
                                        // config, with 0 as default, before the result is decided.
                                        amountOfCokeGramsInventory =
                                            UltimateConfig.GetValue<int>("DRUGS", "CokeGrams", 0);
                                        amountOfPillsIventory = UltimateConfig.GetValue<int>("DRUGS", "Pills", 0);
                                        // The tick is held 3000 ms before the result of the search
                                        // is shown.
                                        Wait(3000);
                                        // With all three counts below 1 nothing is taken and the
                                        // stop moves to the release timer.
                                        if (amountOfWeedGramsInventory < 1 && amountOfCokeGramsInventory < 1 &&
                                            amountOfPillsIventory < 1)
                                        {
                                            notifyAboveMap("LSPD", "Search", $"You appear to have nothing on you well done!",
                                                "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                            pullOverStates = PullOverStates.endTimer;
                                        }
                                        else
                                        {
                                            // Check if we are carrying dirty cash
                                            // If you have dirty cash we will confiscate it partly
                                            if (dirtyCash >= 5000)
                                            {
                                                // Dirty cash at or above 5000 is cut down to 5000,
                                                // and the excess is reported with the drugs: 8200
                                                // becomes 5000 with 3200 taken. Below 5000 the cash
                                                // is left alone.
                                                int dirtyCashBefore = dirtyCash;
                                                dirtyCash = 5000;
                                                int cashDifference = dirtyCashBefore - dirtyCash;
                                             

                                                notifyAboveMap("LSPD", "ARREST",
                                                    $"We have confiscated ~y~{amountOfWeedGramsInventory} ~s~grams of weed~n~~y~{amountOfCokeGramsInventory} ~s~grams of coke~n~~y~{amountOfPillsIventory} ~s~pills and ~n~~y~{cashDifference} ~s~cash",
                                                    "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                                // The inventory counts are zeroed and the HUD texts
                                                // rebuilt from them, so they show 0. HeatReputation
                                                // is set to 100.
                                                amountOfWeedGramsInventory = 0;
                                                amountOfCokeGramsInventory = 0;
                                                amountOfPillsIventory = 0;
                                                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                                // Update visual information

                                                WeedAmountVisual.Text = $"~g~{amountOfWeedGramsInventory}~s~ G";
                                                CokeAmountVisual.Text = $"~g~{amountOfCokeGramsInventory}~s~ G";
                                                PillsAmountVisual.Text = $"~g~{amountOfPillsIventory}~s~ ";
                                                HeatReputation = 100;
                                                pullOverStates = PullOverStates.endTimer;
                                            }
                                            else
                                            {
                                                // Same as above without any cash taken, since
                                                // dirtyCash is below 5000 here.
                                                notifyAboveMap("LSPD", "ARREST",
                                                    $"We have confiscated ~y~{amountOfWeedGramsInventory} ~s~grams of weed~n~~y~{amountOfCokeGramsInventory} ~s~grams of coke~n~~y~{amountOfPillsIventory} ~s~pills",
                                                    "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                                amountOfWeedGramsInventory = 0;
                                                amountOfCokeGramsInventory = 0;
                                                amountOfPillsIventory = 0;
                                                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                                // Update visual information

                                                WeedAmountVisual.Text = $"~g~{amountOfWeedGramsInventory}~s~ G";
                                                CokeAmountVisual.Text = $"~g~{amountOfCokeGramsInventory}~s~ G";
                                                PillsAmountVisual.Text = $"~g~{amountOfPillsIventory}~s~ ";
                                                HeatReputation = 100;
                                                pullOverStates = PullOverStates.endTimer;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        pullOverStates = PullOverStates.endTimer;
                                    }
                                }
                                else
                                {
                                    pullOverStates = PullOverStates.endTimer;
                                }
                                // A dead cop sends the stop to MakeWanted instead of the release
                                // timer.
                                if (cop != null)
                                {
                                    if (cop.IsDead)
                                    {
                                        pullOverStates = PullOverStates.MakeWanted;
                                    }
                                }
                                break;
                            // A ticket without impound moves straight on to the release timer.
                            case PullOverStates.AfterTicketed:
                                pullOverStates = PullOverStates.endTimer;
                                break;

                            // Failure exit used by several states. It removes the blip, sets
                            // wanted level 3, starts the cooldown, stops the scripted camera,
                            // reports a police incident at the player, and clears the stop.
                            // pullOverStates stays at MakeWanted, but with isInChase false the
                            // switch does not run again until detection starts a new stop with
                            // InformPullOver.
                            case PullOverStates.MakeWanted:
                                Wait(1000); // Wait for 1 second before making the police chase the player
                                if (CopCar != null)
                                {
                                    if(CopCar.AttachedBlip != null)
                                    {
                                        CopCar.AttachedBlip.Alpha = 0;
                                        CopCar.AttachedBlip.Delete();
                                    }
                                }

                                Game.Player.WantedLevel = 3; // Triggers the wanted level
                                cooldownOnBeingPulled = Game.GameTime; //Set Cool-down timer
                                // The cooldown starts here too, so after the wanted level clears,
                                // a new stop can begin only 120000 ms after this moment.
                                isOnCooldownOnBeingPulled = true;

                                ScriptCameraDirector.StopRendering(false);
                                    
                                Function.Call((Hash)0x0F07E7745A236711);
                               
                                // A police incident is created at the player's position.
                                CreateIncident(IncidentTypes.Police, Game.Player.Character.Position, 4, 1.0f);
                                violations.Clear();
                                isInChase = false;
                                break;

                            // Stores the start time of the four-second release wait used by End.
                            case PullOverStates.endTimer:
                                timerEnd = Game.GameTime;
                                pullOverStates = PullOverStates.End;
                                break;

                            // Repeats each tick until 4000 ms after timerEnd. The blip is removed
                            // each tick, and a dead cop still sends the stop to MakeWanted.
                            case PullOverStates.End:
                                if (cop != null)
                                {
                                    if (cop.IsDead)
                                    {
                                        pullOverStates = PullOverStates.MakeWanted;
                                    }
                                }
                                if (CopCar != null)
                                {
                                    if (CopCar.AttachedBlip != null)
                                    {
                                        CopCar.AttachedBlip.Alpha = 0;
                                        CopCar.AttachedBlip.Delete();
                                    }
                                }
                                // Check if 4 seconds has passed since the cop went back to the vehicle
                                if (Game.GameTime >= timerEnd + 4000)
                                {
                                    // Release the officer
                                    if (cop != null)
                                    {
                                        // The cop's persistence and tasks are released and the cop
                                        // is handed back to the game; the car follows.
                                        cop.SetIsPersistentNoClearTask(false);
                                        cop.Task.ClearAllImmediately();
                                        cop.PlayAmbientSpeech("GENERIC_BYE", SpeechModifier.Standard);
                                        cop.MarkAsNoLongerNeeded();
                                    }

                                    if (CopCar != null) CopCar.MarkAsNoLongerNeeded();

                                    // The release notice is shown once, on the tick the four
                                    // seconds are up.
                                    notifyAboveMap("LSPD", "Notice", $"You are free to go ~h~~b~{TheNameOfMpPed}~h~, ~s~I don't want to be seeing you again.",
                                        "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                                    // The stop ends here: isInChase becomes false, the cooldown
                                    // start is recorded, violations are cleared and the wanted
                                    // level is set to 0, so detection can resume after the
                                    // cooldown.
                                    isInChase = false;
                                    cooldownOnBeingPulled = Game.GameTime; //Set Cool-down timer
                                    isOnCooldownOnBeingPulled = true;
                                    violations.Clear();
                                    Game.Player.WantedLevel = 0;
                                }

                                break;

                            // Outrunning does not raise a wanted level. The officer and car are
                            // just released and the cooldown still applies.
                            // A stop whose officer or car is gone (CancelChase) ends the same way.
                            case PullOverStates.CancelChase:
                            // cop and CopCar are each checked for null here, since CancelChase is
                            // reached when one of them is missing.
                            case PullOverStates.OutrunPolice:
                                if (cop != null)
                                {
                                    cop.Task.ClearAllImmediately();
                                    cop.PlayAmbientSpeech("GENERIC_BYE", SpeechModifier.Standard);
                                    cop.MarkAsNoLongerNeeded();
                                }

                                if (CopCar != null)
                                {
                                    if (CopCar.AttachedBlip != null)
                                    {
                                        CopCar.AttachedBlip.Alpha = 0;
                                        CopCar.AttachedBlip.Delete();
                                    }
                                    CopCar.MarkAsNoLongerNeeded();
                                }
               
                                isInChase = false;
                                cooldownOnBeingPulled = Game.GameTime; //Set Cool-down timer
                                isOnCooldownOnBeingPulled = true;
                                violations.Clear();
                                break;

                        }

                    }

                    // Check Cool-down
                    if (isOnCooldownOnBeingPulled)
                        if (Game.GameTime >= cooldownOnBeingPulled + 120000)
                            if (Game.Player.WantedLevel <= 0)
                            {
                                // canBeChased comes back 120000 ms after the last stop ended, and
                                // only while the wanted level is 0. A wanted level keeps the
                                // cooldown pending until it clears.
                                canBeChased = true;
                                isOnCooldownOnBeingPulled = false;
                            }

                    // Standing on foot within 5 units of the impounded vehicle with no wanted
                    // level shows the fee prompt each tick, with any open menus hidden first.
                    if (impoundedVehicle != null)
                    {
                        if (Game.Player.Character.Position.DistanceTo(impoundedVehicle.Position) <= 5.0f)
                        {
                            if (Game.Player.WantedLevel <= 0)
                            {
                                if (!Game.Player.Character.IsInVehicle())
                                {

                                    if (MenuPool.AreAnyVisible)
                                    {
                                        MenuPool.HideAll();
                                    }
                                    Screen.ShowHelpTextThisFrame($"Car Impounded: ~b~{impoundedVehicle.DisplayName}~n~~s~Cost to retrieve: ~r~$500~n~~n~~s~Press ~INPUT_CONTEXT~ to retrieve your vehicle");

                                    // The $500 fee uses the BankBalance field, not a fresh config
                                    // read. At exactly 500 the first branch runs and the balance
                                    // drops to 0. Either way the vehicle is unlocked and
                                    // impoundedVehicle set to null, which ends this prompt.
                                    if (Game.IsControlJustPressed(Control.Context))
                                    {
                                        // Do we have the funds to pay the ticket
                                        if (BankBalance >= 500)
                                        {
                                            BankBalance = BankBalance - 500;
                                            UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                                            UltimateConfig.Save();
                                            notifyAboveMap("Maze Bank", "Transaction", "You spent ~r~$500 ~s~at ~b~Police Impound.",
                                                "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                            impoundedVehicle.LockStatus = VehicleLockStatus.Unlocked;
                                            impoundedVehicle = null;
                                        }
                                        else if (BankBalance <= 500)
                                        {
                                            // A balance below 500 is left unchanged, and the fee
                                            // is added to Bank Debt read from config.
                                            BankDebt = UltimateConfig.GetValue("MONEY", "Bank Debt", 0);
                                            BankDebt = BankDebt + 500;
                                            UltimateConfig.SetValue("MONEY", "Bank Debt", BankDebt);
                                            UltimateConfig.Save();
                                            notifyAboveMap("Maze Bank", "Charge", "Due to a lack of funds a charge of 500 has been added to your debt for a Police impound retrieval fee",
                                                "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                            impoundedVehicle.LockStatus = VehicleLockStatus.Unlocked;
                                            impoundedVehicle = null;
                                        }
                                    }


                                }
                            }
                        }
                    }

                    // Violation timer/ check
                    if (Game.GameTime >= clearViolationsTimer + 600000)
                    {
                        // Once 600000 ms have passed since clearViolationsTimer, the count and
                        // suspension flag are reloaded from config and the count drops by one. The
                        // timer restarts only when a point is removed, so while the count is 0
                        // this reload repeats each tick.
                        violationsOnRecord = UltimateConfig.GetValue("Persistent Settings", "DrivingViolations", 0);
                        isLicenseSuspended = UltimateConfig.GetValue("Persistent Settings", "LicenseSuspended", false);
                        if (violationsOnRecord > 0)
                        {
                            violationsOnRecord--;
                            // The new count is announced and saved, then the timer restarts for
                            // the next point.
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            notifyAboveMap("LSPD", "Notice", $"You have served the time on one of your violations.~n~You now have ~b~{violationsOnRecord} ~s~out of ~b~5 ~s~violations on your record",
                                    "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                UltimateConfig.SetValue("Persistent Settings", "DrivingViolations", violationsOnRecord);
                                UltimateConfig.Save();
                                clearViolationsTimer = Game.GameTime;
                            // if we are below 5 and license is suspended clear it
                            if (violationsOnRecord <= 5)
                            {
                                // Checked after the decrement, so a count of 6 drops to 5 and
                                // lifts the suspension in the same pass.
                                if (isLicenseSuspended == true)
                                {
                                    isLicenseSuspended = false;
                                    UltimateConfig.SetValue("Persistent Settings", "LicenseSuspended", isLicenseSuspended);
                                    UltimateConfig.Save();
                                    notifyAboveMap("LSPD", "Notice", "You license is no longer suspended, Safe driving!",
                                        "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                }
                            }
                        }

                    }

            }
            else
            {
                // Violation timer/ check
                if (Game.GameTime >= clearViolationsTimer + 600000)
                {
                    // Same decay as above for when pull-overs are skipped, so records keep
                    // shrinking while LSPDFR or a practical test is active.
                    violationsOnRecord = UltimateConfig.GetValue("Persistent Settings", "DrivingViolations", 0);
                    isLicenseSuspended = UltimateConfig.GetValue("Persistent Settings", "LicenseSuspended", false);
                    if (violationsOnRecord > 0)
                    {
                        violationsOnRecord--;
                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                        notifyAboveMap("LSPD", "Notice", $"You have served the time on one of your violations.~n~You now have ~b~{violationsOnRecord} ~s~out of ~b~5 ~s~violations on your record",
                                "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                        UltimateConfig.SetValue("Persistent Settings", "DrivingViolations", violationsOnRecord);
                        UltimateConfig.Save();
                        clearViolationsTimer = Game.GameTime;
                        // if we are below 5 and license is suspended clear it
                        if (violationsOnRecord <= 5)
                        {
                            // As above, a count of 5 or less after the decrement clears a saved
                            // suspension and announces it.
                            if (isLicenseSuspended == true)
                            {
                                isLicenseSuspended = false;
                                UltimateConfig.SetValue("Persistent Settings", "LicenseSuspended", isLicenseSuspended);
                                notifyAboveMap("LSPD", "Notice", "You license is no longer suspended, Safe driving!",
                                    "WEB_LOSSANTOSPOLICEDEPT", "WEB_LOSSANTOSPOLICEDEPT");
                                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            }
                        }
                    }
                }
            }
        }

    }
}
