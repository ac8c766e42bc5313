/*
 * Runs several game features that share state on the partial Main class: driving-test checks, a
 * phone-called taxi, saving of licence results, and the plastic-surgeon menu. During a practical
 * test, CheckForFailsOnDrivingTests is called each tick. It counts rule breaks through paired flag
 * and timestamp fields, and it ends the test and clears the test entities on the first recorded
 * fail. TaxiTick moves a three-step state machine forward once AnsweredDownCab has armed it, and
 * it charges the fare from money values held in UltimateConfig when the ride ends. The
 * theory-question tick setters store the chosen answers in selectedAnswer fields, and
 * SaveDrivingTestStats and LoadDrivingTestStatsFromFile keep the licence flags in one XML file.
 * PlasticSurgeonMain registers the surgeon menus and builds their list items through
 * LoadMenuPlasticSurgeon.
 */
#pragma warning disable IDE1006
using System.Drawing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Xml.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using iFruitAddon2;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using LemonUI.Scaleform;
using Screen = GTA.UI.Screen;
using Timer = System.Timers.Timer;

namespace ProjectIxtatra
{
 #region Driving Test

    public partial class Main
    {
        /// <summary>
        /// Inclusive hit test: true when the point lies on or inside the box between the two
        /// corners. For example, mouse (10,20) with corners (0,0) and (10,30) counts as inside
        /// because the edges are included. It assumes topLeft is the smaller corner on both axes;
        /// with the corners swapped, every point returns false.
        /// </summary>
        private bool IsMouseInRect(Vector2 mouse, Vector2 topLeft, Vector2 bottomRight)
        {
            return mouse.X >= topLeft.X && mouse.X <= bottomRight.X &&
                   mouse.Y >= topLeft.Y && mouse.Y <= bottomRight.Y;
        }

        /// <summary>
        /// Moves the tick sprite for the first question to the row of the chosen answer and records
        /// the choice. Slots 1 to 4 map to Y rows 196, 247, 299 and 349 at X 61. Any other slot
        /// leaves the sprite where it is but is still stored in selectedAnswer1.
        /// </summary>
        private void SetTickQuestion1(int slot)
        {
            if (slot == 1)
            {
                FillSmall1.Position = new PointF(61, 196);
            }
            else if (slot == 2)
            {
                FillSmall1.Position = new PointF(61, 247);
            }
            else if (slot == 3)
            {
                FillSmall1.Position = new PointF(61, 299);
            }
            else if (slot == 4)
            {
                FillSmall1.Position = new PointF(61, 349);
            }

            selectedAnswer1 = slot;
        }

        /// <summary>
        /// Same scheme for the second question's block, Y rows 495 to 646, stored in
        /// selectedAnswer2.
        /// </summary>
        private void SetTickQuestion2(int slot)
        {
            if (slot == 1)
            {
                FillSmall2.Position = new PointF(61, 495);
            }
            else if (slot == 2)
            {
                FillSmall2.Position = new PointF(61, 545);
            }
            else if (slot == 3)
            {
                FillSmall2.Position = new PointF(61, 596);
            }
            else if (slot == 4)
            {
                FillSmall2.Position = new PointF(61, 646);
            }

            selectedAnswer2 = slot;
        }

        /// <summary>
        /// Same scheme for the third question, Y rows 785 to 936, stored in selectedAnswer3. All
        /// three setters use the same 1 to 4 numbering, so answer checks can compare any
        /// selectedAnswer field with a plain slot number.
        /// </summary>
        private void SetTickQuestion3(int slot)
        {
            if (slot == 1)
            {
                FillSmall3.Position = new PointF(61, 785);
            }
            else if (slot == 2)
            {
                FillSmall3.Position = new PointF(61, 835);
            }
            else if (slot == 3)
            {
                FillSmall3.Position = new PointF(61, 885);
            }
            else if (slot == 4)
            {
                FillSmall3.Position = new PointF(61, 936);
            }

            selectedAnswer3 = slot;
        }

        /// <summary>
        /// Checks the driving rules each tick. Each violation has a flag and a GameTime stamp. A
        /// hit increments FailsAtTest and sets the flag, so the same violation is not counted again
        /// every frame. Later in this same call the flag clears once 3000 ms have passed. Because
        /// the final block ends the test at a count of 1, the first counted violation fails the
        /// run.
        /// </summary>
        private void CheckForFailsOnDrivingTests()
        {
            // carTestVehicle is dereferenced before any null test, so it must be set whenever this
            // method runs.
            if (carTestVehicle.HasCollided && !justCollidedTest)
            {
                FailsAtTest++;
                justCollidedTest = true;
                resetCollideTimerTest = Game.GameTime;
                Screen.ShowHelpText("Collided", 2000);
            }

            // Allows two units over the limit: with speedlimit 30, a speed of 31.9 passes and 32
            // counts as speeding.
            if (speed >= (speedlimit + 2) && !speedingTest)
            {
                FailsAtTest++;
                speedingTest = true;
                speedingTestTimer = Game.GameTime;
                Screen.ShowHelpText("SPEEDING", 2000);
            }

            // Native query that is true while the player ped runs a mobile-phone task, that is,
            // while the phone is in use.
            var usingMobile = Function.Call<bool>(Hash.IS_PED_RUNNING_MOBILE_PHONE_TASK, Game.Player.Character);
            if (usingMobile && !phoneOutTest)
            {
                FailsAtTest++;
                phoneOutTestTimer = Game.GameTime;
                phoneOutTest = true;
                Screen.ShowHelpText("Phone Out", 2000);
            }

            // Needs both a weapon other than Unarmed and active aiming; a gun held without aiming
            // does not count.
            if (Game.Player.Character.Weapons.Current.Hash != WeaponHash.Unarmed && Game.Player.Character.IsAiming && !aimWeaponTest)
            {
                FailsAtTest++;
                aimWeaponTest = true;
                aimWeaponTestTimer = Game.GameTime;
                Screen.ShowHelpText("aiming a weapon", 2000);
            }

            // The native flags dangerous driving for the player; the checkpoint filter below
            // decides whether it is counted.
            if (Function.Call<bool>(Hash.IS_PLAYER_DRIVING_DANGEROUSLY, Game.Player, 2))
            {
                if (!AgainstTrafficTest)
                {
                    // The check is skipped at checkpoint 8, at checkpoints 12 to 15, and at any
                    // checkpoint above 17. For example, curCheckpointl 10 counts, while 13 or 18
                    // do not.
                    if (curCheckpointl != 12 && curCheckpointl != 13 && curCheckpointl != 14 && curCheckpointl != 15 && curCheckpointl <= 17 && curCheckpointl != 8)
                    {
                        FailsAtTest++;
                        AgainstTrafficTest = true;
                        againstTrafficTimer = Game.GameTime;
                        Screen.ShowHelpText("Driving Against Traffic", 2000);

                    }
                }
            }

            // Red-light check: looks at every vehicle within 10 units of the player ped.
            var vehicles = World.GetNearbyVehicles(Game.Player.Character, 10.0f);
            foreach (var nearbyVehicle in vehicles)
            {
                if (nearbyVehicle.IsStoppedAtTrafficLights)
                {
                    // A vehicle stopped at lights sets a heading window of 15 degrees either side
                    // of its own heading. If the player's vehicle faces into that window at speed
                    // 30 or more, it counts as a red-light run. For example, a stopped car at
                    // heading 90 gives 75 to 105, so a player at heading 100 doing 35 is counted.
                    float areaMin = nearbyVehicle.Heading - 15.0f;
                    float areaMax = nearbyVehicle.Heading + 15.0f;

                    // The CurrentVehicle null test keeps the heading read from throwing while the
                    // player is on foot.
                    if (Game.Player.Character.CurrentVehicle != null && Game.Player.Character.CurrentVehicle.Heading >= areaMin && Game.Player.Character.CurrentVehicle.Heading <= areaMax)
                    {
                        if (speed >= 30.0f)
                        {
                            if (!ranRedTest)
                            {
                                FailsAtTest++;
                                ranRedTest = true;
                                ranRedTimer = Game.GameTime;
                                Screen.ShowHelpText("RAN A RED LIGHT", 2000);
                            }
                        }
                    }
                }
            }

            // Cooldown releases. Each flag re-arms its own check 3000 ms after it was set, so an
            // ongoing violation can be counted again at most once every three seconds.
            if (justCollidedTest)
            {
                if (Game.GameTime >= resetCollideTimerTest + 3000)
                {
                    justCollidedTest = false;
                }
            }

            if (speedingTest)
            {
                if (Game.GameTime >= speedingTestTimer + 3000)
                {
                    speedingTest = false;
                }
            }

            if (phoneOutTest)
            {
                if (Game.GameTime >= phoneOutTestTimer + 3000)
                {
                    phoneOutTest = false;
                }
            }

            if (aimWeaponTest)
            {
                if (Game.GameTime >= aimWeaponTestTimer + 3000)
                {
                    aimWeaponTest = false;
                }
            }

            if (AgainstTrafficTest)
            {
                if (Game.GameTime >= againstTrafficTimer + 3000)
                {
                    AgainstTrafficTest = false;
                }
            }

            if (ranRedTest)
            {
                if (Game.GameTime >= ranRedTimer + 3000)
                {
                    ranRedTest = false;
                }
            }
            // Fail path: removes the test entities, clears every test mode and puts the player
            // back at a fixed spot.
            if (FailsAtTest >= 1)
            {
                // fail
                curCheckpointl = 0;
                // Each entity is deleted only if it still exists, then its field is nulled, so
                // later ticks and the next attempt never touch a stale handle.
                if (carTestVehicle != null && carTestVehicle.Exists()) carTestVehicle.Delete();
                carTestVehicle = null;
                if (bikeTestVehcile != null && bikeTestVehcile.Exists()) bikeTestVehcile.Delete();
                bikeTestVehcile = null;
                if (dmvTestPed != null && dmvTestPed.Exists()) dmvTestPed.Delete();
                dmvTestPed = null;

                // The checkpoint and the target blip are deleted without an Exists check, only a
                // null check, and are then nulled as well.
                if (activeCheckpoint != null) activeCheckpoint.Delete();
                activeCheckpoint = null;
                if (targetBlipPractical != null) targetBlipPractical.Delete();
                targetBlipPractical = null;
                // The counter returns to zero so the next attempt starts clean.
                FailsAtTest = 0;

                // Teleports the player to a fixed position. It then clears atCourtHouse, the
                // practical flag and all three theory flags, so no test logic keeps running on the
                // next tick.
                Game.Player.Character.Position = new Vector3(-544.5625f, -204.2463f, 38.21581f);
                atCourtHouse = false;
                carPracticleActive = false;
                bikeTheoryActive = false;
                carTheoryActive = false;
                truckTheoryActive = false;
                ShowingLicensePage = false;
                // Puts the player back to normal status: other peds react to the player again and
                // the player can take damage.
                Game.Player.IgnoredByEveryone = false;
                Game.Player.IsInvincible = false;
                Screen.ShowSubtitle("You failed the car test", 5000);
                ShowAllBlips();
            }

        }

        #endregion

        #region Taxi

        /// <summary>
        /// Taxi state machine, run each tick but only while taxiISOut is true. It goes from
        /// spawnTaxiAndPed to waitForEnter to GoTo. The ride ends, and the fare is charged, when
        /// the player is no longer in the taxi during GoTo; that also clears taxiISOut.
        /// </summary>
        void TaxiTick()
        {
            Ped player = Game.Player.Character;
            if (taxiISOut == true)
            {
                switch (taxiLiftStates)
                {
                    case TaxiLiftStates.spawnTaxiAndPed:
                        {
                            Ped playerPed = Game.Player.Character;
                            Vector3 playerForward = playerPed.ForwardVector;
                            // Aims 80 units ahead of where the player faces, then snaps that point
                            // to the nearest street position for the spawn.
                            Vector3 spawnPosition = playerPed.Position + (playerForward * 80f);
                            Vector3 SpawnPoint = World.GetNextPositionOnStreet(spawnPosition);

                            GTA.Model taxiModel = new GTA.Model(VehicleHash.Taxi);
                            taxiModel.Request(5000); // wait up to 5s

                            // If the model has not loaded, or the taxi or driver cannot be
                            // created, taxiLiftStates stays at spawnTaxiAndPed, so the next tick
                            // tries again.
                            if (taxiModel.IsLoaded)
                            {
                                taxi = World.CreateVehicle(taxiModel, SpawnPoint);
                                taxi.PlaceOnNextStreet();
                                if (taxi != null && taxi.Exists())
                                {
                                    taxi.IsPersistent = true;
                                    taxi.IsEngineRunning = true;

                                    GTA.Model driverModel = new GTA.Model(321657486);
                                    driverModel.Request(5000);

                                    if (driverModel.IsLoaded)
                                    {
                                        // The driver is created directly in the driver seat of the
                                        // new taxi.
                                        driver = taxi.CreatePedOnSeat(VehicleSeat.Driver, driverModel);

                                        if (driver != null && driver.Exists())
                                        {
                                            driver.IsPersistent = true;
                                            // Puts the driver in the player's relationship group.
                                            // The config-flag and flee-attribute natives take
                                            // their numeric ids as given.
                                            driver.RelationshipGroup = Game.Player.Character.RelationshipGroup;
                                            Function.Call(Hash.SET_PED_CONFIG_FLAG, driver, 251, true);
                                            Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, driver, 512, false);
                                            // Starting fare; GoTo also holds the fare at no less
                                            // than this value.
                                            farePrice = 2.0;

                                            // Blocks non-temporary events so the driver keeps to
                                            // its drive task instead of reacting to the world.
                                            Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, driver, true);

                                            // Sends the driver to the street point nearest the
                                            // player at speed 20, with a 5-unit stopping range,
                                            // using the same driving style as the ride itself.
                                            Vector3 playerPos2 = World.GetNextPositionOnStreet(Game.Player.Character.Position);
                                            Function.Call(Hash.TASK_VEHICLE_DRIVE_TO_COORD_LONGRANGE,
                                            driver,
                                            taxi,
                                            playerPos2.X, playerPos2.Y, playerPos2.Z,
                                            20.0f,
                                            786603,
                                            5.0f
                                            );

                                            // Yellow car blip named Taxi, so the player can watch
                                            // the cab arrive; it is the only blip removed when the
                                            // ride ends.
                                            taxi.AddBlip();
                                            taxi.AttachedBlip.Sprite = BlipSprite.PersonalVehicleCar;
                                            taxi.AttachedBlip.Color = BlipColor.Yellow;
                                            taxi.AttachedBlip.Name = "Taxi";
                                            // Posts the dispatch message, then moves to
                                            // waitForEnter. This is reached only when the taxi and
                                            // the driver both exist.
                                            GTA.UI.Notification.PostMessageText(
     "Stay where you are, A driver is on the way.",
     new GTA.Graphics.TextureAsset("CHAR_TAXI", "CHAR_TAXI"),
     true,
     (FeedTextIcon)4,
     "Downtown Cabs"
 ); taxiLiftStates = TaxiLiftStates.waitForEnter;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case TaxiLiftStates.waitForEnter:
                        {
                            // Wait for player to be close to the taxi
                            if (Game.Player.Character.Position.DistanceTo(taxi.Position) <= 4.0f)
                            {
                                // Prompt to enter the taxi
                                if (!Game.Player.Character.IsInVehicle(taxi))
                                {
                                    // The Context key starts the enter task only within 4 units of
                                    // the taxi. Pressing it also restarts the fare timer and sets
                                    // the fare back to 2.0.
                                    if (Game.IsControlJustPressed(GTA.Control.Context))
                                    {
                                        Function.Call(Hash.TASK_ENTER_VEHICLE, Game.Player.Character, taxi, 5000, 2, 5.0f, 1, 0);
                                        fairTimer = Game.GameTime;
                                        farePrice = 2.0;
                                    }
                                }
                            }

                            // This is checked every tick apart from the key press, so getting into
                            // the taxi any way at all greets the player and moves to GoTo.
                            if (Game.Player.Character.IsInVehicle(taxi))
                            {
                                driver.PlayAmbientSpeech("GENERIC_HI", SpeechModifier.AllowRepeat);
                                taxiLiftStates = TaxiLiftStates.GoTo;
                            }

                            break;
                        }
                    case TaxiLiftStates.GoTo:
                        {
                            // Holds the fare at no less than 2.0 before it is shown or charged.
                            if (farePrice <= 1.99)
                            {
                                farePrice = 2.0;
                            }

                            if (Game.Player.Character.IsInVehicle(taxi))
                            {
                                Screen.ShowSubtitle($"Fair Price: ${farePrice}", 2500);
                                // A zero waypoint position means no waypoint is set, so the player
                                // is asked to set one.
                                if (World.WaypointPosition != Vector3.Zero)
                                {
                                    Vector3 destination = World.GetNextPositionOnStreet(World.WaypointPosition);

                                    // Only reissue drive command if destination changed significantly
                                    if (!isDriving || lastDestination.DistanceToSquared(destination) > 100.0f)
                                    {
                                        // A new long-range drive task is issued only on the first
                                        // waypoint, or when the waypoint moves more than 10 units
                                        // (a squared distance of 100). Without this the task would
                                        // restart every tick.
                                        lastDestination = destination;
                                        isDriving = true;

                                        // Driving style: 786603 = Normal, 20.0f = speed
                                        Vector3 destination2 = World.GetNextPositionOnStreet(destination);
                                        Function.Call(Hash.TASK_VEHICLE_DRIVE_TO_COORD_LONGRANGE,
                                            driver,
                                            taxi,
                                            destination2.X, destination2.Y, destination2.Z,
                                            20.0f,
                                            786603,
                                            5.0f
                                        );
                                    }
                                }
                                else
                                {
                                    Screen.ShowSubtitle("Set a waypoint on the map.");
                                }

                                // Adds 0.20 for every 15000 ms of GameTime in the taxi. For
                                // example, 45 seconds of riding raises 2.0 to 2.60.
                                if (Game.GameTime >= fairTimer + 15000)
                                {
                                    fairTimer = Game.GameTime;
                                    farePrice += 0.20;
                                }

                                // Within 10 units of lastDestination the taxi brakes to a halt.
                                // The ride still ends only when the player gets out.
                                if (taxi.Position.DistanceTo(lastDestination) <= 10.0f)
                                {
                                    taxi.BringToHalt(10f, 3, true);
                                }

                            }
                            else
                            {
                                // Reloads the money values from the config before charging, so the
                                // charge uses the last saved amounts and not older fields.
                                dirtyCash = UltimateConfig.GetValue<int>("MONEY", "Dirty Cash", 0);
                                BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                                BankDebt = UltimateConfig.GetValue<int>("MONEY", "Bank Debt", 0);

                                // Payment order: dirty cash first, then bank balance, otherwise
                                // the fare is added to debt. Each charge casts the fare to int, so
                                // a fare of 2.60 takes 2.
                                if (dirtyCash >= farePrice)
                                {
                                    DecreaseCash((int)farePrice);
                                    UltimateConfig.Save();
                                    ShowCustomNoti($"You was charged {farePrice} from your bank", Color.Aqua);
                                }
                                else if (BankBalance >= farePrice)
                                {
                                    BankBalance -= (int)farePrice;
                                    ShowCustomNoti($"You was charged {farePrice} from your bank", Color.Aqua);
                                    UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                                    UltimateConfig.Save();
                                }
                                else
                                {
                                    BankDebt += (int)farePrice;
                                    ShowCustomNoti($"You was charged {farePrice} to your debt", Color.Aqua);
                                    UltimateConfig.SetValue("MONEY", "Bank Debt", BankDebt);
                                    UltimateConfig.Save();
                                }
                               

                                // Clears taxiISOut so TaxiTick goes idle and AnsweredDownCab can
                                // call a new cab.
                                taxiISOut = false;
                                taxi.AttachedBlip.Delete();
                            }

                            break;
                        }

                }
            }
        }


        /// <summary>
        /// Phone-contact callback. It starts the taxi state machine at the spawn step unless a taxi
        /// is already out, in which case it only shows a notice. The phone closes in both cases.
        /// </summary>
        void AnsweredDownCab(iFruitContact i)
        {
            if (taxiISOut == false)
            {
                taxiISOut = true;
                taxiLiftStates = TaxiLiftStates.spawnTaxiAndPed;
            }
            else
            {
                ShowCustomNoti2("A driver is already on there way",Color.Red);
            }
            NewPhone.Close(0);
        }

        #endregion

        #region Saving

        /// <summary>
        /// Writes the six theory and practical flags as child elements of a DrivingTest root at
        /// statsSavePath. The folder is created first because XElement.Save does not create missing
        /// directories.
        /// </summary>
        void SaveDrivingTestStats()
        {
            XElement xml = new XElement("DrivingTest",
        new XElement("CarTheoryPassed", HasCarTheory),
        new XElement("BikeTheoryPassed", HasBikeTheory),
        new XElement("TruckTheoryPassed", HasTruckTheory),
        new XElement("CarPracticalPassed", HasCarDrivingLicense),
        new XElement("BikePracticalPassed", HasBikeDrivingLicense),
        new XElement("TruckPracticalPassed", HasTruckDrivingLicense)
    );
            string folderPath = Path.GetDirectoryName(statsSavePath);
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            xml.Save(statsSavePath);
        }

        /// <summary>
        /// Reverses SaveDrivingTestStats using the same element names. If the file is missing, the
        /// current flags are left unchanged.
        /// </summary>
        void LoadDrivingTestStatsFromFile()
        {
            if (!File.Exists(statsSavePath))
                return;

            // XElement.Load throws on malformed XML, and bool.Parse throws on text other than true
            // or false, ignoring case.
            XElement xml = XElement.Load(statsSavePath);

            // A missing element falls back to "false", so older files that lack some entries still
            // load.
            HasCarTheory = bool.Parse(xml.Element("CarTheoryPassed")?.Value ?? "false");
            HasBikeTheory = bool.Parse(xml.Element("BikeTheoryPassed")?.Value ?? "false");
            HasTruckTheory = bool.Parse(xml.Element("TruckTheoryPassed")?.Value ?? "false");
            HasCarDrivingLicense = bool.Parse(xml.Element("CarPracticalPassed")?.Value ?? "false");
            HasBikeDrivingLicense = bool.Parse(xml.Element("BikePracticalPassed")?.Value ?? "false");
            HasTruckDrivingLicense = bool.Parse(xml.Element("TruckPracticalPassed")?.Value ?? "false");
        }

        #endregion
    }

 #region Plastic Surgeon
    public partial class Main
    {
        /// <summary>
        /// Adds the main, appearance and features menus to MenuPool so they are processed and
        /// drawn. It then fills them, places the surgeon map blip, and hooks the opening handler.
        /// </summary>
        void PlasticSurgeonMain()
        {
            MenuPool.Add(PlasticSurgeonMenu);
            MenuPool.Add(AppearanceP);
            MenuPool.Add(FeaturesP);

            LoadMenuPlasticSurgeon();
            CreateBlipIfNotExists("Plastic Surgeon", new Vector3(344.2898f, -1397.777f, 32.50926f), GTA.BlipColor.Yellow, (GTA.BlipSprite)102, true, 0.8f);
            // The first opening sets plasticOpen; nothing in this method sets it back to false.
            PlasticSurgeonMenu.Opening += (sender, e) =>
            {
              if (!plasticOpen)
                {
                    plasticOpen = true;
                }  
            };
        }

        /// <summary>
        /// Builds all list items and adds them to the menus, but only while justLoaded is false;
        /// this method does not change that flag.
        /// </summary>
        void LoadMenuPlasticSurgeon()
        {
            if (!justLoaded)
            {
            FaceMenu.Clear();
            // Preset faces run from 1 to 45; the handler gets the chosen value.
            listfaces = new NativeListItem<int>("Presets", "Choose a preset before changing the rest");
            for (int i = 1; i <= 45; i++)
            {
                listfaces.Add(i);
                listfaces.ItemChanged += ChangeFace;
            }

            listEyeColors = new NativeListItem<int>("Eye Color");
            for (int i = 1; i <= 32; i++)
            {
                listEyeColors.Add(i);
                listEyeColors.ItemChanged += ChangeEyeColor;
            }

            // Several lists, including blemishes, age marks, make-up, blush, complexion and sun
            // damage, start with an extra -1 entry before 1 to N. The handlers receive that value
            // unchanged.
            ListBlemishes = new NativeListItem<int>("Blemishes");
            ListBlemishes.Add(-1);
            for (int i = 1; i <= 24; i++)
            {
                ListBlemishes.Add(i);
                ListBlemishes.ItemChanged += SetPedBlemishes;
            }

            ListAgeing = new NativeListItem<int>("Age Marks");
            ListAgeing.Add(-1);
            for (int i = 1; i <= 15; i++)
            {
                ListAgeing.Add(i);
                ListAgeing.ItemChanged += SetPedAgeing;
            }

            ListMakeUp = new NativeListItem<int>("Make Up");
            ListMakeUp.Add(-1);
            for (int i = 1; i <= 75; i++)
            {
                ListMakeUp.Add(i);
                ListMakeUp.ItemChanged += SetPedMakeUp;
            }

            ListBlush = new NativeListItem<int>("Blush");
            ListBlush.Add(-1);
            for (int i = 1; i <= 7; i++)
            {
                ListBlush.Add(i);
                ListBlush.ItemChanged += SetPedBlush;
            }

            ListBlushColor = new NativeListItem<int>("Blush Color");
            for (int i = 1; i <= 65; i++)
            {
                ListBlushColor.Add(i);
                ListBlushColor.ItemChanged += SetPedBlushColor;
            }

            ListComplexion = new NativeListItem<int>("Complexion");
            ListComplexion.Add(-1);
            for (int i = 1; i <= 12; i++)
            {
                ListComplexion.Add(i);
                ListComplexion.ItemChanged += SetPedComplexion;
            }

            ListSunDamage = new NativeListItem<int>("Sun Damage");
            ListSunDamage.Add(-1);
            for (int i = 1; i <= 11; i++)
            {
                ListSunDamage.Add(i);
                ListSunDamage.ItemChanged += SetPedSunDamage;
            }

            // Lipstick passes -1 to the constructor instead of adding it with Add, then adds 1 to
            // 9.
            ListLipstick = new NativeListItem<int>("Lipstick", -1);
            for (int i = 1; i <= 9; i++)
            {
                ListLipstick.Add(i);
                ListLipstick.ItemChanged += SetPedLipstick;
            }

            ListLipstickColor = new NativeListItem<int>("Lipstick Color");
            for (int i = 1; i <= 65; i++)
            {
                ListLipstickColor.Add(i);
                ListLipstickColor.ItemChanged += SetPedLipstickColor;
            }

            ListMolesFreckel = new NativeListItem<int>("Moles/Freckels");
            for (int i = 1; i <= 18; i++)
            {
                ListMolesFreckel.Add(i);
                ListMolesFreckel.ItemChanged += SetMolesFreckel;
            }

            // Adds the appearance and features submenus to the main menu, which makes them
            // reachable from it. The Add order sets the display order, with SaveAndExit last.
            PlasticSurgeonMenu.Add(listfaces);
            PlasticSurgeonMenu.Add(AppearanceP);
            PlasticSurgeonMenu.Add(FeaturesP);
            PlasticSurgeonMenu.Add(SaveAndExit);

            // Each face slider runs from -1 to 1 in steps of 0.1.
            float[] faceValues = Enumerable.Range(-10, 21).Select(i => i / 10f).ToArray();
            // All twenty feature lists share one faceValues array, so an index means the same
            // value in each list. For example, index 0 is -1.0, index 10 is 0.0 and index 20 is
            // 1.0.
            NoseWitdth = new NativeListItem<float>("Nose Width", "", faceValues);
            NosePeak = new NativeListItem<float>("Nose Peak", "", faceValues);
            NoseLength = new NativeListItem<float>("Nose Length", "", faceValues);
            NoseBone = new NativeListItem<float>("Nose Bone", "", faceValues);
            NoseTip = new NativeListItem<float>("Nose Tip", "", faceValues);
            NoseBoneTwist = new NativeListItem<float>("Nose Twist", "", faceValues);
            EyebrowHeight = new NativeListItem<float>("Eyebrow Height", "", faceValues);
            EyebrowInOut = new NativeListItem<float>("Eyebrow In/Out", "", faceValues);
            CheekUpDown = new NativeListItem<float>("Cheekbone Height", "", faceValues);
            CheekSide = new NativeListItem<float>("Cheekbone Size", "", faceValues);
            CheekWidth = new NativeListItem<float>("Cheek Width", "", faceValues);
            EyeOpening = new NativeListItem<float>("Eye Opening", "", faceValues);
            LipThickness = new NativeListItem<float>("Lip Thickness", "", faceValues);
            JawBoneWidth = new NativeListItem<float>("Jaw Width", "", faceValues);
            JawBoneShape = new NativeListItem<float>("Jaw Shape", "", faceValues);
            ChinBoneHeight = new NativeListItem<float>("Chin Height", "", faceValues);
            ChinBoneLength = new NativeListItem<float>("Chin Length", "", faceValues);
            ChinBoneShape = new NativeListItem<float>("Chin Shape", "", faceValues);
            ChinBoneHole = new NativeListItem<float>("Chin Hole", "", faceValues);
            NeckThickness = new NativeListItem<float>("Neck Thickness", "", faceValues);
            // Features appear in the menu in this Add order, nose items first and neck thickness
            // last.
            FeaturesP.Add(NoseWitdth);
            FeaturesP.Add(NosePeak);
            FeaturesP.Add(NoseLength);
            FeaturesP.Add(NoseBone);
            FeaturesP.Add(NoseTip);
            FeaturesP.Add(NoseBoneTwist);
            FeaturesP.Add(EyebrowHeight);
            FeaturesP.Add(EyebrowInOut);
            FeaturesP.Add(CheekUpDown);
            FeaturesP.Add(CheekSide);
            FeaturesP.Add(CheekWidth);
            FeaturesP.Add(EyeOpening);
            FeaturesP.Add(LipThickness);
            FeaturesP.Add(JawBoneWidth);
            FeaturesP.Add(JawBoneShape);
            FeaturesP.Add(ChinBoneHeight);
            FeaturesP.Add(ChinBoneLength);
            FeaturesP.Add(ChinBoneShape);
            FeaturesP.Add(ChinBoneHole);
            FeaturesP.Add(NeckThickness);

            // Appearance items are added in an order that differs from how they were built:
            // blemishes come after lipstick color here.
            AppearanceP.Add(listEyeColors);
            AppearanceP.Add(ListAgeing);
            AppearanceP.Add(ListMakeUp);
            AppearanceP.Add(ListBlush);
            AppearanceP.Add(ListBlushColor);
            AppearanceP.Add(ListLipstick);
            AppearanceP.Add(ListLipstickColor);
            AppearanceP.Add(ListBlemishes);
            AppearanceP.Add(ListMolesFreckel);
            AppearanceP.Add(ListComplexion);
            AppearanceP.Add(ListSunDamage);

            NoseWitdth.ItemChanged += NoseWidthChanged;
            NosePeak.ItemChanged += NosePeakChanged;
            NoseLength.ItemChanged += NoseLengthChanged;
            NoseBone.ItemChanged += NoseCrookednessChanged;
            NoseTip.ItemChanged += NoseTipChanged;
            NoseBoneTwist.ItemChanged += NoseTwistChanged;
            EyebrowHeight.ItemChanged += EyebrowChangeUpDown;
            EyebrowInOut.ItemChanged += EyebrowChangeInOut;
            CheekUpDown.ItemChanged += CheekBoneUpDownChanged;
            CheekSide.ItemChanged += CheekBoneSizeChanged;
            CheekWidth.ItemChanged += CheekBoneWidthChanged;
            EyeOpening.ItemChanged += EyeOpeningChanged;
            LipThickness.ItemChanged += LipThicknessChanged;
            JawBoneWidth.ItemChanged += JawBoneWidthChanged;
            JawBoneShape.ItemChanged += JawBoneShapeChanged;
            ChinBoneHeight.ItemChanged += ChinBoneHeightChanged;
            ChinBoneLength.ItemChanged += ChinBoneLengthChanged;
            ChinBoneShape.ItemChanged += ChinBoneShapeChanged;
            ChinBoneHole.ItemChanged += ChinBoneHoleChanged;
            NeckThickness.ItemChanged += NeckThicknessChanged;
            }
        }
    }
#endregion
}
