/*
 * Runs the Bolt ride-hailing side job and keeps the list of fuel-exempt vehicles in step between
 * an XML file and memory. TaxiJobMain loads saved job progress and sets the base fare. PhoneMain
 * builds the phone and its contacts. TaxiJobTick draws markers and help text that last only one
 * frame; it first drives the hiring contract at the office, then a fare state machine that runs
 * SetUp, EnterVehicle, WaitForCustomer, GoToDropOff and DroppedOff, or jumps to fired if the
 * passenger dies. Answering the Bolt contact calls BoltJobAnswer, which either starts a fare
 * through FindBoltFair or cancels the current one, and the fare's progress lives in shared fields
 * such as fairActiveBolt, boltJobStates, boltPassenger, boltVehicle and several GameTime timers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using iFruitAddon2;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using Control = GTA.Control;
using Font = GTA.UI.Font;
using Screen = GTA.UI.Screen;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Takes the player's current vehicle off the fuel-exempt list, matching it by DisplayName.
        /// It removes the entry from the XML file at electricSavePath and from nonGassedVehicles,
        /// and notifies the player either way.
        /// </summary>
        private void RemoveCarToNonPetrolList(object sender, EventArgs ea)
        {
            string displayNameVehicle;

            if (!Game.Player.Character.IsInVehicle())
            {
                ShowCustomNoti("You are not in a vehicle!", Color.Yellow);
            }
            else
            {
                Vehicle currentVehicle = Game.Player.Character.CurrentVehicle;
                // Extra guard in case the vehicle reference is null even though IsInVehicle
                // returned true.
                if (currentVehicle == null)
                    return;
                displayNameVehicle = currentVehicle.DisplayName;

                // With no file there is nothing to remove from, so the method stops before
                // touching nonGassedVehicles.
                if (!System.IO.File.Exists(electricSavePath))
                {
                    Screen.ShowSubtitle("No file found!", 3000);
                    return;
                }

                XElement rootElement;
                try
                {
                    // A parse failure is shown with the exception message and aborts before
                    // anything is modified.
                    rootElement = XElement.Load(electricSavePath);
                }
                catch (Exception ex)
                {
                    Screen.ShowSubtitle("Error loading XML: " + ex.Message, 5000);
                    return;
                }

                // Only direct DisplayNames children of the root are searched, and each is compared
                // by exact text of its Name child; an element without Name yields null and never
                // matches. FirstOrDefault removes just the first match, so duplicate entries would
                // leave the others in the file.
                XElement nameToRemove = rootElement.Elements("DisplayNames")
                    .FirstOrDefault(e => e.Element("Name")?.Value == displayNameVehicle);

                if (nameToRemove != null)
                {
                    nameToRemove.Remove();
                    // Save writes the whole tree back, so the file already reflects the removal
                    // before the in-memory list is updated.
                    rootElement.Save(electricSavePath);
                    nonGassedVehicles.Remove(displayNameVehicle);
                    ShowCustomNoti("Your ~y~~h~" + displayNameVehicle + "~h~ ~s~will now use fuel again",
                        Color.Green);
                }
                else
                {
                    ShowCustomNoti("Your vehicle ~y~~h~" + displayNameVehicle + "~h~ ~s~is ~n~not in the excluded list!",
                        Color.Yellow);
                }
            }
        }

        /// <summary>
        /// Fills nonGassedVehicles from the XML file. Unlike the remover, it reads every Name
        /// element at any depth and trims whitespace. Names already present are skipped, so calling
        /// this twice adds no duplicates.
        /// </summary>
        private void LoadCarNonPetrolList()
        {
            if (!System.IO.File.Exists(electricSavePath))
            {
                Screen.ShowSubtitle("No file found!", 3000);
                return;
            }

            XElement rootElement;
            try
            {
                rootElement = XElement.Load(electricSavePath);
            }
            catch (Exception ex)
            {
                Screen.ShowSubtitle("Error loading XML: " + ex.Message, 5000);
                return;
            }

            // The try sits inside the loop, so a failure on one element shows a subtitle and the
            // remaining names still load.
            foreach (XElement storeElement in rootElement.Descendants("Name"))
                try
                {
                    string storeName = storeElement.Value.Trim();
                    if (!nonGassedVehicles.Contains(storeName))
                    {
                        nonGassedVehicles.Add(storeName);
                    }
                }
                catch (Exception ex)
                {
                    Screen.ShowSubtitle("Error loading vehicle: " + ex.Message, 3000);
                }
        }

        /// <summary>
        /// Creates the custom phone, loads settings, hooks the Answered handlers and adds contacts.
        /// Answering the Bolt contact routes to BoltJobAnswer.
        /// </summary>
        private void PhoneMain()
        {
            NewPhone = new iFruitAddon2.CustomiFruit();
            NewPhone.SetWallpaper(iFruitAddon2.Wallpaper.Orange8Bit);
            LoadSettingsFile();

            //╔════════════════════════════════════════════╗
            //║       EVENTS ATTACHMENTS GO HERE          ║
            //╚════════════════════════════════════════════╝
            contactBoltJob.Answered += BoltJobAnswer;
            contactLSGas.Answered += LSGASJobAnswer;
            contactDealer.Answered += DrugDealerAnswered;
            BankContact.Answered += AnsweredBank;
            ArmsDealer.Answered += AnsweredArmsDealer;
            contactDownCab.Answered += AnsweredDownCab;

            //╔════════════════════════════════════════════╗
            //║       ADDING TO CONTACTS GO HERE          ║
            //╚════════════════════════════════════════════╝
            if (worksForTaxiJob)
            {
                // The Bolt contact is added here only if worksForTaxiJob is already true when this
                // runs. Otherwise TaxiJobTick adds it later, when the player accepts the contract.
                NewPhone.Contacts.Add(contactBoltJob);
            }

            if (WorksForLSGAS)
            {
                NewPhone.Contacts.Add(contactLSGas);
            }

            NewPhone.Contacts.Add(contactDealer);
            NewPhone.Contacts.Add(ArmsDealer);
            NewPhone.Contacts.Add(BankContact);
            NewPhone.Contacts.Add(contactDownCab);
        }

        private void PhoneTick()
        {
        }

        /// <summary>
        /// One-time setup for the taxi job. It places the office blip, restores saved progress,
        /// builds the drop-off lookup and sets the starting fare tier from completed fares.
        /// </summary>
        private void TaxiJobMain()
        {
            // Same coordinate as the hiring marker and the 2 m check in TaxiJobTick.
            CreateBlipIfNotExists("Bolt Job", new Vector3(896.239f, -144.1529f, 76.82407f),
                (BlipColor)66, (BlipSprite)354,
                true, 1.1f);

            LoadSettingsFile();

            worksForTaxiJob = UltimateConfig.GetValue("Persistent Settings", "Has bolt job", false);
            boltFaresComplete = UltimateConfig.GetValue("BOLT", "Fares", 0);
            boltMoneyEarned = UltimateConfig.GetValue("BOLT", "MoneyEarned", 0);
            boltRepuation = UltimateConfig.GetValue("BOLT", "Reputation", 0f);

            //Get random dropoffs locs
            AddDropOffs();
            // Keyed by drop-off name, so a later entry with a repeated name overwrites the earlier
            // position.
            foreach (var dropOff in dropLocations)
                locationDictionary[dropOff.Item1] = dropOff.Item2;
            // The contract image spans a full 1920x1080 canvas from the top-left corner and is
            // drawn each frame while ShowingBoltContract is true.
            BoltContract = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "BoltContract");

            //Check how many fairs done
            if (boltFaresComplete <= 9)
            {
                // Base fare by completed fares: 0–19 give 5, 20–39 give 7, 40–59 give 9, 60–79
                // give 11, 80–99 give 13, and 100 or more give 15. For example, 25 fares falls in
                // the third branch and gives 7. A negative count also lands in this first branch.
                fairPriceBolt = 5;
            }
            else if (boltFaresComplete >= 10 && boltFaresComplete <= 19)
            {
                fairPriceBolt = 5;
            }
            else if (boltFaresComplete >= 20 && boltFaresComplete <= 39)
            {
                fairPriceBolt = 7;
            }
            else if (boltFaresComplete >= 40 && boltFaresComplete <= 59)
            {
                fairPriceBolt = 9;
            }
            else if (boltFaresComplete >= 60 && boltFaresComplete <= 79)
            {
                fairPriceBolt = 11;
            }
            else if (boltFaresComplete >= 80 && boltFaresComplete <= 99)
            {
                fairPriceBolt = 13;
            }
            else if (boltFaresComplete >= 100)
            {
                fairPriceBolt = 15;
            }
        }

        /// <summary>
        /// Per-frame driver for the job. While unemployed, it handles the office marker and the
        /// contract screen. While a fare is active, it steps the fare state machine. Between fares,
        /// it cleans up the old passenger, and it also handles the short offer to take another
        /// ride.
        /// </summary>
        private void TaxiJobTick()
        {
            if (!worksForTaxiJob)
            {
                // The office marker and prompt appear only when no other activity is running and
                // the contract is not already open.
                if (!isActivityActive && !ShowingBoltContract)
                {
                    //Get job from Bolt
                    DrawMarker(1, new Vector3(896.239f, -144.1529f, 76.82407f), 1f, 255, 255, 0, 255, false, false);
                    if (Game.Player.Character.Position.DistanceTo(new Vector3(896.239f, -144.1529f, 76.82407f)) <= 2f)
                    {
                        // AllowedToOpenMenu stays false while the player is within 2 m of the
                        // office and is set back to true once they step out of range.
                        if (AllowedToOpenMenu)
                            AllowedToOpenMenu = false;

                        Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to ask for work");
                        if (Game.IsControlJustPressed(Control.Context))
                        {
                            if (MenuPool.AreAnyVisible)
                                MenuPool.HideAll();

                            // Any wanted level refuses the job; the contract opens only at zero.
                            if (Game.Player.WantedLevel >= 1)
                            {
                                Screen.ShowSubtitle("COME BACK WHEN YOU DONT HAVE HEAT", 5000);
                            }
                            else
                            {
                                // Records when the contract opened, for the 1000 ms input lockout
                                // below.
                                ContractCloseTimer = Game.GameTime;
                                ShowingBoltContract = true;
                            }
                        }
                    }
                    else
                    {
                        if (!AllowedToOpenMenu)
                            AllowedToOpenMenu = true;
                    }
                }

                if (ShowingBoltContract)
                {
                    // Each frame the contract is open, it is redrawn, the player is frozen and
                    // ignored by peds, and the main menu ignores input. Accept and decline both
                    // undo all of this.
                    BoltContract.Draw();
                    ContractText.Draw();
                    Game.Player.SetControlState(false);
                    Game.Player.IgnoredByEveryone = true;
                    TheMainMenu.AcceptsInput = false;
                    // For the first second after opening, presses are ignored, so a second Context
                    // press right after the opening one cannot accept at once.
                    if (Game.GameTime >= ContractCloseTimer + 1000)
                    {
                        if (Game.IsControlJustPressed(Control.Context))
                        {
                            Screen.ShowSubtitle("ACCEPTED", 5000);
                            ShowingBoltContract = false;
                            worksForTaxiJob = true;
                            // Saved at once, so TaxiJobMain restores employment on the next load.
                            UltimateConfig.SetValue("Persistent Settings", "Has bolt job", worksForTaxiJob);
                            UltimateConfig.Save();
                            Game.Player.IgnoredByEveryone = false;
                            Game.Player.SetControlState(true);
                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                            notifyAboveMap("JOB OFFER", "BOLT", "Congratulation ~y~" + TheNameOfMpPed + " ~s~you got the job",
                                "ProjectIxtatra", "BoltImage");
                            notifyAboveMap("DETAILS", "BOLT", "I have added my contact in your phone when your ready to take on work.", "ProjectIxtatra", "BoltImage");

                            //Add Contact
                            NewPhone.Contacts.Add(contactBoltJob);
                            TheMainMenu.AcceptsInput = true;
                        }
                        else if (Game.IsControlJustPressed(Control.ContextSecondary))
                        {
                            //Close menu
                            ShowingBoltContract = false;
                            // Declining restores controls and menus like accepting, but saves
                            // nothing. With worksForTaxiJob still false, the office marker returns
                            // on the next frame.
                            Game.Player.IgnoredByEveryone = false;
                            Game.Player.SetControlState(true);
                            TheMainMenu.AcceptsInput = true;
                            AllowedToOpenMenu = true;
                        }
                    }
                }
            }

            // Runs only while fairActiveBolt is true; FindBoltFair sets it together with the SetUp
            // state.
            if (fairActiveBolt)
            {
                switch (boltJobStates)
                {
                    case BoltJobStates.SetUp:
                        // While a fare runs, answering this contact cancels it, because
                        // BoltJobAnswer takes its cancel branch when fairActiveBolt is true.
                        contactBoltJob.Name = "Cancel Bolt Job";
                        if (boltPassenger != null)
                        {
                            boltPassenger.AddBlip();
                            boltPassenger.AttachedBlip.Sprite = (BlipSprite)280;
                            boltPassenger.AttachedBlip.Color = (BlipColor)66;
                            boltPassenger.AttachedBlip.Name = "Target Passenger";
                            boltPassenger.AttachedBlip.ShowRoute = true;
                            // Keeps the passenger on the Pause(-1) task given in FindBoltFair, so
                            // they wait at the pickup point.
                            Function.Call(Hash.SET_PED_KEEP_TASK, boltPassenger, true);
                        }

                        // The pickup street is read from the passenger's position for the
                        // notification.
                        string PLAYERStreet =
                            World.GetStreetName(new Vector3(boltPassenger.Position.X, boltPassenger.Position.Y,
                                boltPassenger.Position.Z));
                        notifyAboveMap("New Fare", "BOLT",
                            "Passenger ready for pickup at " + PLAYERStreet + ", Sent it through your GPS",
                            "ProjectIxtatra", "BoltImage");

                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                        // The vehicle is captured once here. All later distance, speed and seat
                        // checks use boltVehicle, even if the player changes vehicles.
                        boltVehicle = Game.Player.Character.CurrentVehicle;
                        boltRoutetimer = Game.GameTime;
                        // SetUp lasts a single frame and moves straight to EnterVehicle.
                        boltJobStates = BoltJobStates.EnterVehicle;
                        break;
                    case BoltJobStates.EnterVehicle:
                        // Pickup needs three things: boltVehicle within 35 m of the passenger, the
                        // player's current vehicle at or below 5 m/s, and a horn press. If the
                        // player is on foot, the null-conditional gives null, null <= 5f is false,
                        // and no prompt appears.
                        if (boltPassenger != null)
                        {
                            //If close
                            if (boltVehicle.Position.DistanceTo(boltPassenger.Position) <= 35)
                            {
                                //show marker
                                DrawMarker(29, boltPassenger.AbovePosition + new Vector3(0f, 0f, 1.2f), 1f, 0, 255, 255, 255, true, false);

                                //Check if stopped
                                if (Game.Player.Character.CurrentVehicle?.Speed <= 5f)
                                {
                                    Screen.ShowHelpTextThisFrame("Beep your horn to alert the rider");
                                    //If presses horn - E
                                    if (Game.IsControlJustPressed(Control.VehicleHorn))
                                    {
                                        //Check for free seat
                                        if (boltVehicle.IsSeatFree(VehicleSeat.Passenger))
                                        {
                                            // Seats are tried in order: front passenger, then left
                                            // rear, then right rear. The first free one is used,
                                            // and if all three are taken the ride is cancelled. A
                                            // timeout of -1 lets the ped keep trying with no time
                                            // limit.
                                            boltPassenger.Task.EnterVehicle(boltVehicle, VehicleSeat.Passenger, -1,
                                                5f, (EnterVehicleFlags)513);
                                            boltJobStates = BoltJobStates.WaitForCustomer;
                                        }
                                        else if (boltVehicle.IsSeatFree(VehicleSeat.LeftRear))
                                        {
                                            boltPassenger.Task.EnterVehicle(boltVehicle, VehicleSeat.LeftRear, -1,
                                                5f, (EnterVehicleFlags)513);
                                            boltJobStates = BoltJobStates.WaitForCustomer;
                                        }
                                        else if (boltVehicle.IsSeatFree(VehicleSeat.RightRear))
                                        {
                                            boltPassenger.Task.EnterVehicle(boltVehicle, VehicleSeat.RightRear, -1,
                                                5f, (EnterVehicleFlags)513);
                                            boltJobStates = BoltJobStates.WaitForCustomer;
                                        }
                                        else
                                        {
                                            CancelRide();
                                            notifyAboveMap("Canceled", "BOLT", "Ride canceled due to lack of free seats",
                                                "ProjectIxtatra", "BoltImage");
                                            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                                        }
                                    }
                                }
                            }

                            //Update Route Every 2000
                            if (Game.GameTime >= boltRoutetimer + 2000)
                            {
                                // Setting ShowRoute again every 2000 ms refreshes the GPS route to
                                // the passenger.
                                boltPassenger.AttachedBlip.ShowRoute = true;
                                boltRoutetimer = Game.GameTime;
                            }

                            // A dead passenger ends employment in memory and sends the machine to
                            // fired, which does the cleanup.
                            if (boltPassenger.IsDead)
                            {
                                ShowCustomNoti("You cant be doing that why you work for us~n~Consider yourself ~r~~h~FIRED!",
                                    Color.Red);
                                worksForTaxiJob = false;
                                boltJobStates = BoltJobStates.fired;
                            }
                        }

                        break;
                    case BoltJobStates.WaitForCustomer:
                        Screen.ShowHelpTextThisFrame("Wait for the rider");
                        if (boltPassenger != null)
                        {
                            // This branch waits until the passenger is actually seated in
                            // boltVehicle. Issuing the enter task alone is not enough.
                            if (boltPassenger.IsSittingInVehicle(boltVehicle))
                            {
                                // The pickup blip is removed before the drop-off blip is created,
                                // so only one route shows.
                                boltPassenger.AttachedBlip.Delete();
                                Random drop = new Random();
                                // Random.Next(1, Count) returns 1 to Count-1, so the first entry
                                // of dropLocations is never picked. For example, with 6 entries
                                // the index is 1 to 5.
                                int pos = drop.Next(1, dropLocations.Count);

                                boltPos = dropLocations[pos].Item2;
                                boltName = dropLocations[pos].Item1;

                                boltDropOffBlip = World.CreateBlip(boltPos);
                                boltDropOffBlip.Sprite = BlipSprite.Standard;
                                boltDropOffBlip.Color = (BlipColor)66;
                                // An empty string is used if the chosen drop-off has no name.
                                boltDropOffBlip.Name = boltName ?? "";
                                boltDropOffBlip.ShowRoute = true;

                                // At happiness of 50 or below, the player gets a warning
                                // notification that mood affects reputation.
                                if (Happiness <= 50f)
                                {
                                    boltCurrentRep = 4f;
                                    notifyAboveMap("Warning", "Bolt", "The customer does not like your mood, increase your happiness for a better rep", "ProjectIxtatra", "BoltImage");
                                }

                                // Starts the 15 s fare clock that GoToDropOff uses for fare growth
                                // and fine resets.
                                boltInFairTimer = Game.GameTime;
                                boltCurrentRep = 5f;

                                boltPassenger.PlayAmbientSpeech("GENERIC_HI", SpeechModifier.Standard);

                                boltJobStates = BoltJobStates.GoToDropOff;
                            }
                        }

                        if (boltPassenger.IsDead)
                        {
                            ShowCustomNoti("You cant be doing that why you work for us~n~Consider yourself ~r~~h~FIRED!",
                                Color.Red);
                            worksForTaxiJob = false;
                            boltJobStates = BoltJobStates.fired;
                        }

                        break;
                    case BoltJobStates.GoToDropOff:
                        Screen.ShowHelpTextThisFrame("Drop off the rider");
                        // Yellow cylinder drawn one unit below boltPos, with scale 1 by 1 by 0.5.
                        World.DrawMarker(MarkerType.VerticalCylinder, boltPos + new Vector3(0, 0, -1), Vector3.Zero,
                            Vector3.Zero, new Vector3(1, 1, 0.5f), Color.Yellow);

                        //If close
                        if (boltVehicle.Position.DistanceTo(boltPos) <= 10f)
                        {
                            //Check if stopped
                            if (boltVehicle.Speed <= 5f)
                            {
                                // Arrival means within 10 m of boltPos at no more than 5 m/s,
                                // about 11 mph. The passenger then thanks the driver and is told
                                // to leave, and payment waits in DroppedOff.
                                boltPassenger.PlayAmbientSpeech("GENERIC_THANKS", SpeechModifier.Standard);
                                boltPassenger.Task.LeaveVehicle(boltVehicle, true);
                                boltJobStates = BoltJobStates.DroppedOff;
                            }
                        }

                        //FARE TIMER
                        if (Game.GameTime >= boltInFairTimer + 15000)
                        {
                            // Every 15000 ms of riding adds 4 to fairPriceBolt and re-arms both
                            // fines. For example, a base of 7 becomes 11 at 15 s and 15 at 30 s.
                            fairPriceBolt += 4;
                            boltInFairTimer = Game.GameTime;
                            boltDropOffBlip.ShowRoute = true;
                            isFinedForSpeeding = false;
                            isFinedForCrashing = false;
                        }

                        // At most one crash penalty per 15 s window. It takes a random 0 to just
                        // under 2 off boltCurrentRep.
                        if (boltVehicle.HasCollided)
                        {
                            if (!isFinedForCrashing)
                            {
                                Random rem = new Random();
                                double Randomrep = rem.NextDouble();
                                double Resulted = Randomrep * 2;
                                boltCurrentRep -= (float)Resulted;
                                isFinedForCrashing = true;
                                boltPassenger.PlayAmbientSpeech("GENERIC_CURSE", SpeechModifier.ForceShouted);
                            }
                        }

                        // Speed is converted from m/s to mph with 2.2369363. The threshold of 120
                        // mph is about 53.6 m/s, and the penalty applies at most once per 15 s
                        // window.
                        if (boltVehicle.Speed * 2.2369363f >= 120)
                        {
                            if (!isFinedForSpeeding)
                            {
                                Random rem = new Random();
                                double Randomrep = rem.NextDouble();
                                double Resulted = Randomrep * 2;
                                boltCurrentRep -= (float)Resulted;
                                isFinedForSpeeding = true;
                                boltPassenger.PlayAmbientSpeech("GENERIC_FRIGHTENED_HIGH", SpeechModifier.ForceShouted);
                            }
                        }

                        if (boltPassenger.IsDead)
                        {
                            notifyAboveMap("BOLT", "Termination",
                                "You cant be doing that why you work for us~n~Consider yourself ~r~~h~FIRED!",
                                "ProjectIxtatra", "BoltImage");
                            worksForTaxiJob = false;
                            boltJobStates = BoltJobStates.fired;
                        }

                        // If the passenger is out of the vehicle before arrival, the ride ends
                        // without PayForBoltJob, is cancelled, and the quick-accept offer closes.
                        if (!boltPassenger.IsInVehicle(boltVehicle))
                        {
                            fairEndTimerBolt = Game.GameTime;
                            fairActiveBolt = false;
                            isActivityActive = false;
                            contactBoltJob.Name = "Bolt Job";
                            notifyAboveMap("BOLT", "Rider",
                                "The rider no longer wants the ride due to unforeseen circumstances",
                                "ProjectIxtatra", "BoltImage");
                            CancelRide();
                            acceptOrderTime = false;
                        }

                        break;
                    case BoltJobStates.DroppedOff:
                        if (boltPassenger != null)
                        {
                            // Payment happens only once the passenger has fully left boltVehicle;
                            // until then this state repeats every frame.
                            if (!boltPassenger.IsInVehicle(boltVehicle))
                            {
                                fairEndTimerBolt = Game.GameTime;
                                boltPassenger.Task.WanderAround(boltPos, 100f);
                                PayForBoltJob();
                                contactBoltJob.Name = "Bolt Job";
                                fairActiveBolt = false;
                                // The speaker depends on pedHandle: for 0, 1 or 2 the player
                                // character says goodbye; for any other value the
                                // PlayAmbientSpeech helper is called with 0.
                                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                                {
                                    Game.Player.Character.PlayAmbientSpeech("GENERIC_BYE", SpeechModifier.Standard);
                                }
                                else
                                {
                                    PlayAmbientSpeech(0, "GENERIC_BYE", SpeechModifier.ForceNormalClear);
                                }

                                isActivityActive = false;
                            }
                        }
                        else
                        {
                            // With no passenger reference left, the fare is paid and closed at
                            // once.
                            fairEndTimerBolt = Game.GameTime;
                            PayForBoltJob();
                            contactBoltJob.Name = "Bolt Job";
                            fairActiveBolt = false;
                            isActivityActive = false;
                        }

                        // The drop-off blip is hidden and deleted when the fare finishes.
                        if (boltDropOffBlip != null)
                        {
                            boltDropOffBlip.Alpha = 0;
                            boltDropOffBlip.Delete();
                        }

                        if (boltPassenger.IsDead)
                        {
                            ShowCustomNoti("You cant be doing that why you work for us~n~Consider yourself ~r~~h~FIRED!",
                                Color.Red);
                            worksForTaxiJob = false;
                            boltJobStates = BoltJobStates.fired;
                            acceptOrderTime = false;
                        }

                        break;
                    // Cleanup after firing. The drop-off blip is deleted and the passenger
                    // reference is cleared without deleting the ped. The Bolt contact is removed
                    // and the phone updated so it disappears. Because worksForTaxiJob is now
                    // false, the office marker offers the job again.
                    case BoltJobStates.fired:
                        if (boltDropOffBlip != null)
                        {
                            boltDropOffBlip.Alpha = 0;
                            boltDropOffBlip.Delete();
                            boltDropOffBlip = null;
                        }

                        if (boltPassenger != null)
                        {
                            boltPassenger = null;
                        }

                        fairActiveBolt = false;
                        NewPhone.Contacts.Remove(contactBoltJob);
                        NewPhone.Update();
                        isActivityActive = false;
                        acceptOrderTime = false;
                        break;
                }
            }
            else
            {
                // Between fares, a leftover passenger is deleted 120000 ms (2 minutes) after the
                // last fare ended. The timer is then reset.
                if (Game.GameTime >= fairEndTimerBolt + 120000)
                {
                    if (boltPassenger != null)
                    {
                        boltPassenger.MarkAsNoLongerNeeded();
                        boltPassenger.Delete();
                        boltPassenger = null;
                        fairEndTimerBolt = Game.GameTime;
                    }
                }
            }

            // Quick-accept offer. It works only with no wanted level; pressing
            // VehicleDropProjectile deletes any leftover passenger and then looks for a new fare
            // at once.
            if (acceptOrderTime)
            {
                if (Game.Player.WantedLevel <= 0)
                {
                    Screen.ShowHelpTextThisFrame("Press ~INPUT_VEH_DROP_PROJECTILE~ to look for another right straight away", true);
                    if (Game.IsControlJustPressed(Control.VehicleDropProjectile))
                    {
                        if (boltPassenger != null)
                        {
                            boltPassenger.MarkAsNoLongerNeeded();
                            boltPassenger.Delete();
                            boltPassenger = null;
                            fairEndTimerBolt = Game.GameTime;
                        }

                        FindBoltFair();
                        acceptOrderTime = false;
                    }
                }

                // The offer closes once 10 s have passed since timeToAcceptOrder.
                if (Game.GameTime >= timeToAcceptOrder + 10000)
                {
                    acceptOrderTime = false;
                }
            }
        }

        /// <summary>
        /// The Bolt contact works as a toggle. With no fare and no delivery active, it tries to
        /// start a fare; otherwise it cancels the current ride.
        /// </summary>
        private void BoltJobAnswer(iFruitContact contact)
        {
            // An active delivery also blocks starting a fare, and so does an active fare.
            if (fairActiveBolt == false && isDeliveryActive == false)
            {
                if (Game.Player.WantedLevel >= 1)
                {
                    ShowCustomNoti("~r~You cant work while your wanted!", Color.Red);
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                }
                else
                {
                    // The player must be seated in a vehicle, because FindBoltFair reads seats
                    // from the current vehicle.
                    if (!Game.Player.Character.IsSittingInVehicle())
                    {
                        ShowCustomNoti("~r~You need a vehicle", Color.Red);
                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                    }
                    else
                    {
                        FindBoltFair();
                    }
                }
            }
            else
            {
                notifyAboveMap("Cancel", "BOLT", "You have canceled the fare", "ProjectIxtatra", "BoltImage");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                CancelRide();
            }

            // The phone closes after 500 ms in every branch.
            NewPhone.Close(500);
        }

        /// <summary>
        /// Spawns the passengers for a new fare if the player's vehicle has a free seat, then arms
        /// the state machine. Nothing happens if the player is on foot.
        /// </summary>
        private void FindBoltFair()
        {
            if (Game.Player.Character.IsInVehicle())
            {
                Vehicle vehicle = Game.Player.Character.CurrentVehicle;
                int passngerCap = vehicle.PassengerCapacity;
                int seatsCheckedFree = 0;
                // Seat index -1 is the driver's seat in the native, so this counts free seats from
                // -1 up to PassengerCapacity - 1. For example, a driven car with capacity 3 and no
                // passengers counts 3 free.
                for (int seatIndex = -1; seatIndex < passngerCap; seatIndex++)
                {
                    if (Function.Call<bool>(Hash.IS_VEHICLE_SEAT_FREE, vehicle, seatIndex))
                    {
                        seatsCheckedFree++;
                    }
                }

                // The passenger count comes from Random.Next(1, free), which gives 1 to free-1,
                // and Next(1, 1) returns 1. For example, 3 free seats gives 1 or 2, and only 4 or
                // more can give the three-passenger branch. Only boltPassenger is tracked by the
                // state machine.
                if (seatsCheckedFree >= 1)
                {
                    //Random Passenger
                    int passngers = new Random().Next(1, seatsCheckedFree);
                    boltTargetLocation = GetRandomLocation();
                    if (passngers == 1)
                    {
                        // Each spawned ped is paused indefinitely at the random pickup point until
                        // the enter-vehicle task replaces the pause.
                        boltPassenger = World.CreateRandomPed(boltTargetLocation);
                        boltPassenger.Task.Pause(-1);
                    }
                    else if (passngers == 2)
                    {
                        boltPassenger = World.CreateRandomPed(boltTargetLocation);
                        boltPassenger2 = World.CreateRandomPed(boltTargetLocation);
                        boltPassenger.Task.Pause(-1);
                        boltPassenger2.Task.Pause(-1);
                    }
                    else
                    {
                        boltPassenger = World.CreateRandomPed(boltTargetLocation);
                        boltPassenger2 = World.CreateRandomPed(boltTargetLocation);
                        boltPassenger3 = World.CreateRandomPed(boltTargetLocation);
                        boltPassenger.Task.Pause(-1);
                        boltPassenger2.Task.Pause(-1);
                        boltPassenger3.Task.Pause(-1);
                    }

                    // Setting both fields starts the fare; TaxiJobTick runs SetUp on its next
                    // frame.
                    fairActiveBolt = true;
                    boltJobStates = BoltJobStates.SetUp;
                }
                else
                {
                    // This runs only when no seat, including the driver's, is free.
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                    ShowCustomNoti("You need a free seat in your vehicle", Color.Red);
                }
            }
        }
    }
}
