/*
 * Runs the player-profile side of the script: a plastic-surgeon spot in the world, a weapon
 * loadout saved and restored through an XML file, an INI file of persistent stats and inventory
 * counts, and the setup of the character-creator menus. PlasticSurgeonTick and WeaponManagerTick
 * are meant to be called once per frame, and they share the plasticOpen flag, weaponSaveTimer and
 * MenuPool with the rest of Main. CustomPedMain calls LoadSettingsFile first, so UltimateConfig
 * exists before it is read again for the player name and first-time flag. The facePresetData value
 * loaded there is the one PlasticSurgeonTick later applies to the player's head blend.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using LemonUI;
using LemonUI.Menus;
using System;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ProjectIxtatra
{
    public partial class Main : GTA.Script
    {
        /// <summary>
        /// Per-frame handler for the surgeon spot. It measures the player's distance to one fixed
        /// point and reacts in three stages: a marker within 30 units, a prompt and menu launch
        /// within 1 unit, and a teardown whenever plasticOpen is set but no menu is left open.
        /// </summary>
        private void PlasticSurgeonTick()
        {
            // The same world point is written out again below for the marker and the teleport, so
            // moving the spot means changing all three vectors together.
            float distance = Game.Player.Character.Position.DistanceTo(new Vector3(344.5263f, -1397.935f, 32.50928f));


            // Within 30 units the marker is drawn. It is not drawn once the surgeon session is
            // flagged open, so it does not float in front of the close-up camera.
            if (distance <= 30f)
            {
                if (!plasticOpen)
                {
                    // The marker sits 0.7 units above the distance check point, at z 33.20928
                    // against 32.50928, so it floats over the spot instead of clipping into the
                    // floor. Marker type 29 is drawn cyan with full alpha.
                    DrawMarker(29, new Vector3(344.5263f, -1397.935f, 33.20928f),
               1.0f, // Scale
               0, 255, 255, // Color
               255, // Alpha
               false, true);
                }




            }

            // The 1-unit radius means the player must stand almost on the spot before the prompt
            // appears. At 0.8 units the prompt shows, and at 1.2 units only the marker does.
            if (distance <= 1f)
            {
                // The menu is offered only while the player has no wanted level, so it cannot be
                // opened during a police chase.
                if (Game.Player.WantedLevel <= 0)
                {
                    if (!plasticOpen)
                    {
                        // Help text drawn with ShowHelpTextThisFrame only lasts one frame, so it
                        // has to be issued on every tick while the conditions hold.
                        GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to open the plastic surgeon menu");
                        // IsControlJustPressed is true only on the frame the key goes down, so
                        // holding the key does not reopen the menu on every tick.
                        if (Game.IsControlJustPressed(GTA.Control.Context))
                        {
                            // If any menu in the pool is already showing, the press is ignored,
                            // which keeps the surgeon menu from stacking on top of another LemonUI
                            // menu.
                            if (MenuPool.AreAnyVisible)
                            {

                            }
                            else
                            {
                                // Resets the head blend so that both shape parents and both skin
                                // parents use facePresetData, with the third IDs and all three mix
                                // values at zero. The face therefore comes entirely from that
                                // single stored preset before the menu opens.
                                Function.Call(Hash.SET_PED_HEAD_BLEND_DATA, Game.Player.Character,
                                    facePresetData,
                                    facePresetData,
                                    0,
                                    facePresetData,
                                    facePresetData,
                                    0,
                                    0.0f,
                                    0.0f,
                                    0.0f, false);
                                // The menu is made visible before the player is moved and frozen.
                                // The following steps only stage the scene around it.
                                PlasticSurgeonMenu.Visible = true;
                                // Keeps other peds from reacting to the player while they are
                                // frozen in the surgeon pose.
                                Game.Player.IgnoredByEveryone = true;
                                // Snaps the player onto a spot just beside the marker point and
                                // turns them to a fixed heading, so the camera offset below frames
                                // the face in a known direction.
                                Game.Player.Character.Position = new Vector3(344.2898f, -1397.777f, 32.50926f);
                                Game.Player.Character.Heading = 44.81705f;
                                // Player control is disabled here. It is turned back on only in
                                // the teardown branch, once no menu is visible any more.
                                Game.Player.SetControlState(false);
                                // Script.Wait pauses this script for 2000 ms inside the tick, so
                                // nothing else in this script runs during that time. The camera is
                                // only created after the player has settled at the new position.
                                Script.Wait(2000);
                                // Creates a scripted camera, attaches it at an offset from the
                                // player and aims it at the current world position of the head
                                // bone.
                                Camera myCamera = Function.Call<Camera>(Hash.CREATE_CAM, "DEFAULT_SCRIPTED_CAMERA", true);

                                // Attach it to the player's head or face
                                myCamera.AttachTo(Game.Player.Character, new Vector3(0.0f, 0.6f, 0.6f)); // Adjust the y and z as needed
                                // PointAt receives a position sampled once, not the bone itself,
                                // so the camera aims at where the head was at this moment.
                                myCamera.PointAt(Game.Player.Character.Bones[Bone.SKEL_Head].Position); // Face toward the head
                                                                                                        // Activate the camera

                                Function.Call(Hash.RENDER_SCRIPT_CAMS, true, true, 2000, false, true);


                            }
                        }
                    }



                }

            }
            // Teardown runs on any tick where plasticOpen is true and every pooled menu is closed,
            // whether the player closed it or it was hidden in code. It does not depend on the
            // player's distance, so walking away does not skip it.
            if (plasticOpen)
            {
                if (!MenuPool.AreAnyVisible)
                {
                    // Calls the same handler the Save & Exit item is wired to, passing this script
                    // as the sender, so closing the surgeon menu saves the character exactly as
                    // that menu item does.
                    SaveAndExitEvent(this, EventArgs.Empty);
                    // The flag is cleared right after saving so the teardown runs only once per
                    // session instead of on every following tick.
                    plasticOpen = false;
                    Game.Player.SetControlState(true);
                    Game.Player.IgnoredByEveryone = false;
                    // Switches rendering back from the scripted camera to gameplay, which undoes
                    // the RENDER_SCRIPT_CAMS call made when the menu opened.
                    ScriptCameraDirector.StopRendering();
                }
            }
        }

        /// <summary>
        /// Autosaves the player's weapons about once a minute of game time. Game.GameTime and
        /// weaponSaveTimer are both in milliseconds.
        /// </summary>
        private void WeaponManagerTick()
        {

            // Example: with weaponSaveTimer at 10000, the save happens on the first tick where
            // GameTime exceeds 70000. The timer is then reset to that tick's GameTime, so the next
            // save is about 60 s after the actual save and not on a fixed grid.
            if (Game.GameTime > weaponSaveTimer + 60000)
            {
                SaveAllWeapons();
                weaponSaveTimer = Game.GameTime;
            }

        }

        /// <summary>
        /// Rebuilds Weapons.xml from the player's current loadout. LoadAllWeapons reads the same
        /// file back, using each weapon's Hash and Ammo and each Component's Hash.
        /// </summary>
        private void SaveAllWeapons()
        {


            // Relative path, resolved against the process working directory. LoadAllWeapons spells
            // the same location with './' and forward slashes.
            string xmlPath = @"scripts\ProjectIxtatra\Settings\Weapons.xml";

            // Ensure directory exists
            string folderPath = System.IO.Path.GetDirectoryName(xmlPath);
            // Creates the Settings folder on first use. Without it, the Save call at the end would
            // fail because the target directory would not exist.
            if (!System.IO.Directory.Exists(folderPath))
                System.IO.Directory.CreateDirectory(folderPath);

            if (!System.IO.File.Exists(xmlPath))
                new XElement("Weapons").Save(xmlPath);

            // A fresh root is built on every call, so the saved file always holds the full current
            // loadout and never merges with older entries.
            XElement root = new XElement("Weapons");

            Ped ped = Game.Player.Character;
            var weapons = ped.Weapons;

            // Only weapons that are in hand and loaded make it into the file. Unarmed is skipped,
            // and any weapon with zero ammo is skipped as well.
            foreach (var w in weapons)
            {
                if (w.Hash == WeaponHash.Unarmed) // Skip unarmed
                    continue;

                if (w.Ammo == 0) // Skip empty
                    continue;

                // Name is written for readability only. The loader ignores it and relies on the
                // numeric Hash, written as an unsigned decimal so that the cast in LoadAllWeapons
                // parses it back exactly.
                XElement weaponTag = new XElement("Weapon",
                    new XAttribute("Name", w.Hash.ToString()),
                    new XAttribute("Hash", ((uint)w.Hash).ToString()),
                    new XAttribute("Ammo", w.Ammo));

                // Only components marked Active are stored, and each one is saved as its unsigned
                // hash. Inactive attachments are left out.
                foreach (var component in w.Components)
                {
                    if (component.Active)
                    {
                        weaponTag.Add(new XElement("Component",
                            new XAttribute("Hash", ((uint)component.ComponentHash).ToString())));
                    }
                }

                root.Add(weaponTag);
            }

            // The new root overwrites the whole file, including the placeholder written above for
            // a missing file.
            root.Save(xmlPath);

        }

        /// <summary>
        /// Gives the player every weapon listed in Weapons.xml and reattaches its stored
        /// components. If the file is missing, the loadout is left unchanged.
        /// </summary>
        private void LoadAllWeapons()
        {


            string xmlPath = "./scripts/ProjectIxtatra/Settings/Weapons.xml";

            // With no saved file the method returns quietly, leaving the current loadout as it is.
            if (!System.IO.File.Exists(xmlPath)) return;

            Ped ped = Game.Player.Character;
            // XElement.Load throws if the file exists but is not well-formed XML. Nothing here
            // catches that, so the caller sees the exception.
            XElement root = XElement.Load(xmlPath);

            // Only direct Weapon children of the root are read, which matches the shape
            // SaveAllWeapons writes.
            foreach (XElement weaponTag in root.Elements("Weapon"))
            {
                string hashStr = weaponTag.Attribute("Hash")?.Value;
                string ammoStr = weaponTag.Attribute("Ammo")?.Value;

                // An entry is skipped if either attribute is missing or not numeric. A missing
                // attribute gives null, and TryParse returns false on null, so a partial entry is
                // dropped rather than given with bad values.
                if (!uint.TryParse(hashStr, out uint weaponHashValue) || !int.TryParse(ammoStr, out int ammoCount))
                    continue;

                WeaponHash weaponHash = (WeaponHash)weaponHashValue;
                // The parsed uint is cast straight to the enum, so a hash with no named WeaponHash
                // member is still passed to Give unchanged.
                Weapon weapon = ped.Weapons.Give(weaponHash, ammoCount, false, false);

                // Component hashes that fail to parse are skipped one by one, and the weapon
                // itself is still kept.
                foreach (XElement component in weaponTag.Elements("Component"))
                {
                    string compHashStr = component.Attribute("Hash")?.Value;
                    if (uint.TryParse(compHashStr, out uint compHashValue))
                    {
                        WeaponComponentHash compHash = (WeaponComponentHash)compHashValue;
                        // Components are looked up on the weapon that Give returned, so each one
                        // is switched on for that specific weapon.
                        weapon.Components[compHash].Active = true;

                    }
                }
            }


        }


        /// <summary>
        /// Creates the Auto Repair checkbox and appends it to CarMenu. The field autoRepair is what
        /// other code reads to see whether it is ticked.
        /// </summary>
        private void SettingMain()
        {
            autoRepair = new NativeCheckboxItem("Auto Repair", "~b~Repair your vehicle every few seconds");
            CarMenu.Add(autoRepair);
        }

        /// <summary>
        /// Loads PS.ini into UltimateConfig and copies every persistent value into fields. Each
        /// GetValue returns the third argument when the section or key is absent, so a missing or
        /// fresh file gives these defaults instead of errors.
        /// </summary>
        private void LoadSettingsFile()
        {
            // UltimateConfig is kept as a field, and CustomPedMain reads Player Name and Is First
            // Time from it afterwards. This load must therefore happen first.
            UltimateConfig = ScriptSettings.Load("./scripts/ProjectIxtatra/Settings/PS.ini");
            OpenMenuKey = UltimateConfig.GetValue<Keys>("Persistent Settings", "Open Menu Key", Keys.F11);
            OpenInventoryKey = UltimateConfig.GetValue<Keys>("Persistent Settings", "Open Inventory Key", Keys.I);
            playingLSPDFRINI = UltimateConfig.GetValue<bool>("Persistent Settings", "Playing LSPDFR", false);
            UsingAzertyINI = UltimateConfig.GetValue<bool>("Persistent Settings", "Using Azerty", false);
            HideReticleINI = UltimateConfig.GetValue<bool>("Persistent Settings", "Hide Reticle", false);
            ShowRadarOnFootIni = UltimateConfig.GetValue<bool>("Persistent Settings", "Show Radar On Foot", false);
            ToggleSpeedoVisualINI = UltimateConfig.GetValue<bool>("Persistent Settings", "Hide Speedo Visual", false);
            ToggleFuelBarVisualINI = UltimateConfig.GetValue<bool>("Persistent Settings", "Hide Fuel Visual", false);
            ToggleCarInstructionINI = UltimateConfig.GetValue<bool>("Persistent Settings", "Hide Car Instruction Visual", false);
            UseSpeedoKPHINI = UltimateConfig.GetValue<bool>("Persistent Settings", "Use Speedo KPH", false);
            AllowVehicleAirControlINI = UltimateConfig.GetValue<bool>("Persistent Settings", "Allowed Air Control", false);
            changeFuelToLiters = UltimateConfig.GetValue<bool>("Persistent Settings", "Change Fuel To Liters", false);
            // Auto Indicators is one of the few flags that defaults to true, so indicators are on
            // for a player with no saved setting.
            usingAutoIndicators = UltimateConfig.GetValue<bool>("Persistent Settings", "Auto Indicators", true);
            worksForTaxiJob = UltimateConfig.GetValue<bool>("Persistent Settings", "Has bolt job", false);
            // The BOLT section holds taxi-job progress: completed fares and money as integers, and
            // reputation as a float.
            boltFaresComplete = UltimateConfig.GetValue<int>("BOLT", "Fares", 0);
            boltMoneyEarned = UltimateConfig.GetValue<int>("BOLT", "MoneyEarned", 0);
            boltRepuation = UltimateConfig.GetValue<float>("BOLT", "Reputation", 0f);


            // The INVENTORY section stores item counts as plain integers. Each key name is the
            // exact text looked up in the file, so renaming one orphans any value already saved
            // under the old name.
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

            // Dirty cash, bank balance and bank debt are separate integers in the MONEY section,
            // each defaulting to 0.
            dirtyCash = UltimateConfig.GetValue<int>("MONEY", "Dirty Cash", 0);

            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            BankDebt = UltimateConfig.GetValue<int>("MONEY", "Bank Debt", 0);

            // License suspension and the count of driving violations live under Persistent
            // Settings, not in a section of their own.
            isLicenseSuspended = UltimateConfig.GetValue<bool>("Persistent Settings", "LicenseSuspended", false);
            violationsOnRecord = UltimateConfig.GetValue<int>("Persistent Settings", "DrivingViolations", 0);

            // The DRUGS section keeps carried amounts apart from stashed amounts, and the stashed
            // cash sits in the same section.
            amountOfWeedGramsInventory = UltimateConfig.GetValue<int>("DRUGS", "WeedGrams", 0);
            amountOfCokeGramsInventory = UltimateConfig.GetValue<int>("DRUGS", "CokeGrams", 0);
            amountOfPillsIventory = UltimateConfig.GetValue<int>("DRUGS", "Pills", 0);
            weedInStash = UltimateConfig.GetValue<int>("DRUGS", "WeedStashed", 0);
            cokeInStash = UltimateConfig.GetValue<int>("DRUGS", "CokeStashed", 0);
            pillsInStash = UltimateConfig.GetValue<int>("DRUGS", "PillStashed", 0);
            cashInStash = UltimateConfig.GetValue<int>("DRUGS", "CashStashed", 0);
            dealingReputation = UltimateConfig.GetValue<int>("DRUGS", "Reputation", 0);

            AmountOfCigs = UltimateConfig.GetValue<int>("INVENTORY", "Cigs", 0);

            amountOfTinCans = UltimateConfig.GetValue<int>("INVENTORY", "Tin Cans", 0);
            amountOfGlassBottles = UltimateConfig.GetValue<int>("INVENTORY", "Glass Bottles", 0);
            amountOfElectricalWire = UltimateConfig.GetValue<int>("INVENTORY", "Electrical Wires", 0);
            amountOfScrapMetal = UltimateConfig.GetValue<int>("INVENTORY", "Scrap Metal", 0);
            amountOfCpuChips = UltimateConfig.GetValue<int>("INVENTORY", "Cpu Chips", 0);
            amountOfRubberPipe = UltimateConfig.GetValue<int>("INVENTORY", "Rubber Pipe", 0);
            amountOfCopperPipe = UltimateConfig.GetValue<int>("INVENTORY", "Copper Pipe", 0);
            amountOfRadio = UltimateConfig.GetValue<int>("INVENTORY", "Radio", 0);
            amountOfOldPhone = UltimateConfig.GetValue<int>("INVENTORY", "Old Phone", 0);

            // Unlike the other counters, Rod Durability and Rods In Inventory both default to 100,
            // so a new profile starts with those values.
            rodWearAmount = UltimateConfig.GetValue<int>("FISHING", "Rod Durability", 100);
            rodsInInventory = UltimateConfig.GetValue<int>("FISHING", "Rods In Inventory", 100);
            fishingBaitInventory = UltimateConfig.GetValue<int>("FISHING", "Bait In Inventory", 0);
            fishInStorageIni = UltimateConfig.GetValue<int>("FISHING", "Fish In Storage", 0);
            fishCaughtLifetime = UltimateConfig.GetValue<int>("FISHING", "Fish Caught Lifetime", 0);


            // The FISHING section holds one integer per catch type. The shark entries are split
            // into separate meat and teeth counts.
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
            amountOfStingrayMeat = UltimateConfig.GetValue<int>("FISHING", "Stingray", 0);
            amountOfTigerSharkMeat = UltimateConfig.GetValue<int>("FISHING", "Tiger Shark Meat", 0);
            amountOfTigerSharkTeeth = UltimateConfig.GetValue<int>("FISHING", "Tiger Shark Teeth", 0);
            amountOfHammerheadMeat = UltimateConfig.GetValue<int>("FISHING", "Hammerhead Meat", 0);
            amountOfHammerheadTeeth = UltimateConfig.GetValue<int>("FISHING", "Hammerhead Teeth", 0);

            AmountOfBurger = UltimateConfig.GetValue<int>("INVENTORY", "Burger", 0);
            AmountOfSandwich = UltimateConfig.GetValue<int>("INVENTORY", "Sandwich", 0);
            AmountOfTaco = UltimateConfig.GetValue<int>("INVENTORY", "Taco", 0);
            AmountOfChocoBar = UltimateConfig.GetValue<int>("INVENTORY", "ChocoBar", 0);
            AmountOfFries = UltimateConfig.GetValue<int>("INVENTORY", "Fries", 0);
            AmountOfDonut = UltimateConfig.GetValue<int>("INVENTORY", "Donut", 0);
            AmountOfHotdog = UltimateConfig.GetValue<int>("INVENTORY", "Hotdog", 0);
            AmountOfLime = UltimateConfig.GetValue<int>("INVENTORY", "Lime", 0);
            AmountOfApple = UltimateConfig.GetValue<int>("INVENTORY", "Apple", 0);
            AmountOfOrange = UltimateConfig.GetValue<int>("INVENTORY", "Orange", 0);
            AmountOfChickenLeg = UltimateConfig.GetValue<int>("INVENTORY", "ChickenLeg", 0);
            AmountOfBagel = UltimateConfig.GetValue<int>("INVENTORY", "Bagel", 0);

            // Gas-company job status is a Persistent Settings flag, while its progress counters
            // sit in their own LSGAS section.
            WorksForLSGAS = UltimateConfig.GetValue<bool>("Persistent Settings", "WorksForLSGAS", false);
            gasJobsComplete = UltimateConfig.GetValue<int>("LSGAS", "JobsComplete", 0);
            gasMoneyEarned = UltimateConfig.GetValue<int>("LSGAS", "MoneyEarned", 0);

            amountOfScratchcards = UltimateConfig.GetValue<int>("INVENTORY", "Scratchcards", 0);


            // Each hunting section uses the same three pelt grades, Poor, Good and Perfect, plus
            // Meat. The bird sections replace or add a Feathers count.
            amountOfCoyotePeltsPoor = UltimateConfig.GetValue<int>("COYOTE", "Pelts Poor", 0);
            amountOfCoyotePeltsGood = UltimateConfig.GetValue<int>("COYOTE", "Pelts Good", 0);
            amountOfCoyotePeltsPerfect = UltimateConfig.GetValue<int>("COYOTE", "Pelts Perfect", 0);
            amountOfCoyoteMeat = UltimateConfig.GetValue<int>("COYOTE", "Meat", 0);

            amountOfBoarPeltsPoor = UltimateConfig.GetValue<int>("BOAR", "Pelts Poor", 0);
            amountOfBoarPeltsGood = UltimateConfig.GetValue<int>("BOAR", "Pelts Good", 0);
            amountOfBoarPeltsPerfect = UltimateConfig.GetValue<int>("BOAR", "Pelts Perfect", 0);
            amountOfBoarMeat = UltimateConfig.GetValue<int>("BOAR", "Meat", 0);

            amountOfchickenHawkPeltsPoor = UltimateConfig.GetValue<int>("CHICKENHAWK", "Pelts Poor", 0);
            amountOfchickenHawkPeltsGood = UltimateConfig.GetValue<int>("CHICKENHAWK", "Pelts Good", 0);
            amountOfchickenHawkPeltsPerfect = UltimateConfig.GetValue<int>("CHICKENHAWK", "Pelts Perfect", 0);
            amountOfChickenHawkMeat = UltimateConfig.GetValue<int>("CHICKENHAWK", "Meat", 0);
            amountOfChickenHawkFeathers = UltimateConfig.GetValue<int>("CHICKENHAWK", "Feathers", 0);

            amountOfcormorantPeltsPoor = UltimateConfig.GetValue<int>("CORMORANT", "Pelts Poor", 0);
            amountOfcormorantPeltsGood = UltimateConfig.GetValue<int>("CORMORANT", "Pelts Good", 0);
            amountOfcormorantPeltsPerfect = UltimateConfig.GetValue<int>("CORMORANT", "Pelts Perfect", 0);
            amountOfCormorantMeat = UltimateConfig.GetValue<int>("CORMORANT", "Meat", 0);
            amountOfCormorantHawkFeathers = UltimateConfig.GetValue<int>("CORMORANT", "Feathers", 0);

            amountOfcowPeltsPoor = UltimateConfig.GetValue<int>("COW", "Pelts Poor", 0);
            amountOfcowPeltsGood = UltimateConfig.GetValue<int>("COW", "Pelts Good", 0);
            amountOfcowPeltsPerfect = UltimateConfig.GetValue<int>("COW", "Pelts Perfect", 0);
            amountOfCowMeat = UltimateConfig.GetValue<int>("COW", "Meat", 0);

            amountOfcrowPeltsPoor = UltimateConfig.GetValue<int>("CROW", "Pelts Poor", 0);
            amountOfcrowPeltsGood = UltimateConfig.GetValue<int>("CROW", "Pelts Good", 0);
            amountOfcrowPeltsPerfect = UltimateConfig.GetValue<int>("CROW", "Pelts Perfect", 0);
            amountOfCrowFeathers = UltimateConfig.GetValue<int>("CROW", "Feathers", 0);

            amountOfdeerPeltsPoor = UltimateConfig.GetValue<int>("DEER", "Pelts Poor", 0);
            amountOfdeerPeltsGood = UltimateConfig.GetValue<int>("DEER", "Pelts Good", 0);
            amountOfdeerPeltsPerfect = UltimateConfig.GetValue<int>("DEER", "Pelts Perfect", 0);
            amountOfDeerMeat = UltimateConfig.GetValue<int>("DEER", "Meat", 0);

            amountOfhenPeltsPoor = UltimateConfig.GetValue<int>("HEN", "Pelts Poor", 0);
            amountOfhenPeltsGood = UltimateConfig.GetValue<int>("HEN", "Pelts Good", 0);
            amountOfhenPeltsPerfect = UltimateConfig.GetValue<int>("HEN", "Pelts Perfect", 0);
            amountOfHenFeathers = UltimateConfig.GetValue<int>("HEN", "Feathers", 0);

            amountOfLionPeltsPoor = UltimateConfig.GetValue<int>("MTLION", "Pelts Poor", 0);
            amountOfLionPeltsGood = UltimateConfig.GetValue<int>("MTLION", "Pelts Good", 0);
            amountOfLionPeltsPerfect = UltimateConfig.GetValue<int>("MTLION", "Pelts Perfect", 0);
            amountOfLionMeat = UltimateConfig.GetValue<int>("MTLION", "Meat", 0);

            amountOfPigPeltsPoor = UltimateConfig.GetValue<int>("PIG", "Pelts Poor", 0);
            amountOfPigPeltsGood = UltimateConfig.GetValue<int>("PIG", "Pelts Good", 0);
            amountOfPigPeltsPerfect = UltimateConfig.GetValue<int>("PIG", "Pelts Perfect", 0);
            amountOfPigMeat = UltimateConfig.GetValue<int>("PIG", "Meat", 0);

            amountOfRabbitPeltsPoor = UltimateConfig.GetValue<int>("RABBIT", "Pelts Poor", 0);
            amountOfRabbitPeltsGood = UltimateConfig.GetValue<int>("RABBIT", "Pelts Good", 0);
            amountOfRabbitPeltsPerfect = UltimateConfig.GetValue<int>("RABBIT", "Pelts Perfect", 0);
            amountOfRabbitMeat = UltimateConfig.GetValue<int>("RABBIT", "Meat", 0);

            // The spliff counts use short key suffixes such as HC, EF or JMC. The keys are matched
            // literally, so they must stay exactly as written.
            AmountOfSpliffHeadcrusher = UltimateConfig.GetValue<int>("INVENTORY", "SpliffHC", 0);
            AmountOfSpliffExocticFruits = UltimateConfig.GetValue<int>("INVENTORY", "SpliffEF", 0);
            AmountOfSpliffCandyCane = UltimateConfig.GetValue<int>("INVENTORY", "SpliffCCK", 0);
            AmountOfSpliffLTGChronic = UltimateConfig.GetValue<int>("INVENTORY", "SpliffLTG", 0);
            AmountOfSpliffZoZo = UltimateConfig.GetValue<int>("INVENTORY", "SpliffZoZo", 0);
            AmountOfSpliffKyklopes = UltimateConfig.GetValue<int>("INVENTORY", "SpliffKyklopes", 0);
            AmountOfSpliffReaper = UltimateConfig.GetValue<int>("INVENTORY", "SpliffJMC", 0);



            AmountOfCigs = UltimateConfig.GetValue<int>("INVENTORY", "Cigs", 0);

            // The three armor sizes are stored as separate inventory counts.
            amountOfArmorSmall = UltimateConfig.GetValue<int>("INVENTORY", "Armor Small In Inventory", 0);
            amountOfArmorMedium = UltimateConfig.GetValue<int>("INVENTORY", "Armor Medium In Inventory", 0);
            amountOfArmorLarge = UltimateConfig.GetValue<int>("INVENTORY", "Armor Large In Inventory", 0);



            // The text settings default to empty strings when absent. The outfit and voice names
            // are kept exactly as saved.
            lastOutfitName = UltimateConfig.GetValue<string>("Persistent Settings", "Last Outfit Name", "");

            voiceName = UltimateConfig.GetValue<string>("Persistent Settings", "Voice Name", "");
            // Last Location is read as a Vector3 and defaults to the world origin when the key is
            // missing.
            playerLastLocation = UltimateConfig.GetValue<Vector3>("Persistent Settings", "Last Location", new Vector3(0f,0f,0f));

        }

        /// <summary>
        /// Sets up the character-creator menus. It loads the main settings, registers every creator
        /// menu in MenuPool, builds and nests the items, wires their events, reads the face and
        /// appearance data from CustomPedConfig.ini, and fills the barber menu.
        /// </summary>
        private void CustomPedMain()
        {
            // Must run first. TheNameOfMpPed and IsFirstEverTime below are read from
            // UltimateConfig, which only exists after this call.
            LoadSettingsFile();

            // Each menu has to be in MenuPool for the pool's per-frame processing and for
            // AreAnyVisible to account for it, which the surgeon teardown relies on.
            MenuPool.Add(SculptingMenu);
            MenuPool.Add(CustomMenu);
            MenuPool.Add(Features);
            MenuPool.Add(Appearance);
            MenuPool.Add(Heritage);
            MenuPool.Add(Head);
            MenuPool.Add(Torso);
            MenuPool.Add(Legs);
            MenuPool.Add(Shoes);
            MenuPool.Add(BarbersMenu);
            MenuPool.Add(Clothing);
            MenuPool.Add(Accessories);
            MenuPool.Add(SwapSkinMenu);
            MenuPool.Add(FaceMenu);

            // The character list offers the three story characters plus the generic Male and
            // Female options. Selecting one and activating it fires SwapSkin.
            listitem = new NativeListItem<string>("Character", "", "Franklin", "Michael", "Trevor", "Male", "Female");
            // Each entry is a voice name string passed on to PreviewPedVoice when this item is
            // activated.
            speechVoiceNames = new NativeListItem<string>("Voice", "", "A_M_M_SOUCENT_01_BLACK_FULL_01", "A_M_M_EASTSA_01_LATINO_FULL_01", "A_M_Y_BEACHVESP_01_WHITE_FULL_01", "A_M_M_BEVHILLS_01_WHITE_FULL_01", "A_M_M_SALTON_01_WHITE_FULL_01", "A_M_M_KTOWN_01_KOREAN_FULL_01", "A_M_M_SKATER_01_WHITE_FULL_01", "A_M_O_GENSTREET_01_WHITE_FULL_01", "A_M_M_SOUCENT_02_BLACK_FULL_01", "A_M_M_BEACH_01_WHITE_FULL_01", "A_F_M_SOUCENT_01_BLACK_FULL_01", "A_F_M_EASTSA_01_LATINO_FULL_01", "A_F_M_BEVHILLS_01_WHITE_FULL_01", "A_F_M_BEVHILLS_02_WHITE_FULL_01", "A_F_M_KTOWN_01_KOREAN_FULL_01", "A_F_Y_FITNESS_02_BLACK_FULL_01", "A_F_M_FATWHITE_01_WHITE_FULL_01", "A_F_Y_HIPSTER_03_WHITE_FULL_01", "A_F_M_TRAMP_01_WHITE_FULL_01", "A_F_Y_TOURIST_01_LATINO_FULL_01");
            PedPlayerName = new NativeItem("Name", "Type your character's name");
            SaveAndExit = new NativeItem("Save & Exit", "Save your character");
            // Adding CustomMenu to SwapSkinMenu makes it a submenu, and Heritage, Features and
            // Appearance become submenus of CustomMenu. This gives a two-level tree below the skin
            // swapper.
            SwapSkinMenu.Add(listitem);
            SwapSkinMenu.Add(CustomMenu);
            CustomMenu.Add(Heritage);
            CustomMenu.Add(Features);
            CustomMenu.Add(Appearance);

            // Only two walk styles are offered. SetWalkStyle runs whenever the selection changes,
            // not only on activation.
            MovementStyles = new NativeListItem<string>("Movement Style", "", new[]
           {
                    "Male", "Female"
                });
            MovementStyles.ItemChanged += SetWalkStyle;
            CustomMenu.Add(MovementStyles);
            CustomMenu.Add(speechVoiceNames);
            CustomMenu.Add(PedPlayerName);
            // Save & Exit is added last so it appears at the bottom of the skin-swap menu, after
            // the submenu entry.
            SwapSkinMenu.Add(SaveAndExit);

            listitem.Activated += SwapSkin;
            PedPlayerName.Activated += SetNameEvent;
            SaveAndExit.Activated += SaveAndExitEvent;
            // The face data comes from a second INI file, separate from PS.ini. Every value
            // defaults to 0 when the file or key is missing.
            CustomPedConfig = ScriptSettings.Load("./scripts/ProjectIxtatra/Settings/CustomPedConfig.ini");

            // The face-shape sliders are stored as floats, so any value in the file is used as
            // written.
            noseWidthData = CustomPedConfig.GetValue<float>("DATA", "Nose Width", 0.0f);
            nosePeakData = CustomPedConfig.GetValue<float>("DATA", "Nose Peak", 0.0f);
            noseLengthData = CustomPedConfig.GetValue<float>("DATA", "Nose Length", 0.0f);
            noseCrookData = CustomPedConfig.GetValue<float>("DATA", "Nose Crookedness", 0.0f);
            noseTipData = CustomPedConfig.GetValue<float>("DATA", "Nose Tip", 0.0f);
            noseTwistData = CustomPedConfig.GetValue<float>("DATA", "Nose Twist", 0.0f);
            eyebrowUpData = CustomPedConfig.GetValue<float>("DATA", "Eyebrow UpDown", 0.0f);
            eyebrowOutData = CustomPedConfig.GetValue<float>("DATA", "Eyebrow InOut", 0.0f);
            cheekUpData = CustomPedConfig.GetValue<float>("DATA", "Cheekbone UpDown", 0.0f);
            cheekSizeData = CustomPedConfig.GetValue<float>("DATA", "Cheekbone Size", 0.0f);
            cheekWidthData = CustomPedConfig.GetValue<float>("DATA", "Cheekbone Width", 0.0f);
            eyeSpaceData = CustomPedConfig.GetValue<float>("DATA", "Eye Opening", 0.0f);
            LipThickData = CustomPedConfig.GetValue<float>("DATA", "Lip Thickness", 0.0f);
            jawWidthData = CustomPedConfig.GetValue<float>("DATA", "Jaw Width", 0.0f);
            jawShapeData = CustomPedConfig.GetValue<float>("DATA", "Jaw Shape", 0.0f);
            chinHeightData = CustomPedConfig.GetValue<float>("DATA", "Chin Height", 0.0f);
            chinLengthData = CustomPedConfig.GetValue<float>("DATA", "Chin Length", 0.0f);
            chinShapeData = CustomPedConfig.GetValue<float>("DATA", "Chin Shape", 0.0f);
            chinHoleData = CustomPedConfig.GetValue<float>("DATA", "Chin Hole", 0.0f);
            neckThickData = CustomPedConfig.GetValue<float>("DATA", "Neck Thickness", 0.0f);

            // facePresetData is the value PlasticSurgeonTick feeds into all four head-blend parent
            // slots.
            facePresetData = CustomPedConfig.GetValue<int>("DATA", "Face Preset", 0);
            hairNumberData = CustomPedConfig.GetValue<int>("DATA", "Hair Number", 0);
            hairColorData = CustomPedConfig.GetValue<int>("DATA", "Hair Color", 0);
            eyebrowNumberData = CustomPedConfig.GetValue<int>("DATA", "Eyebrow Number", 0);
            eyebrowColorData = CustomPedConfig.GetValue<int>("DATA", "Eyebrow Color", 0);
            // The key spelled 'Facial Hair Number' is the one read here. Only the field name
            // differs, so the saved file keeps that key.
            facialHairNummberData = CustomPedConfig.GetValue<int>("DATA", "Facial Hair Number", 0);
            facialHairColorData = CustomPedConfig.GetValue<int>("DATA", "Facial Hair Color", 0);
            eyeColorData = CustomPedConfig.GetValue<int>("DATA", "Eye Color", 0);
            lipstickNumberData = CustomPedConfig.GetValue<int>("DATA", "Lipstick Number", 0);
            lipstickColorData = CustomPedConfig.GetValue<int>("DATA", "Lipstick Color", 0);
            sunDamageData = CustomPedConfig.GetValue<int>("DATA", "Sun Damage", 0);
            ageingData = CustomPedConfig.GetValue<int>("DATA", "Ageing", 0);
            blemishData = CustomPedConfig.GetValue<int>("DATA", "Blemish", 0);
            blushNumberData = CustomPedConfig.GetValue<int>("DATA", "Blush Number", 0);
            blushColorData = CustomPedConfig.GetValue<int>("DATA", "Blush Color", 0);
            makeUpNumberData = CustomPedConfig.GetValue<int>("DATA", "Makeup Number", 0);
            molesFrecklesNumberData = CustomPedConfig.GetValue<int>("DATA", "Moles Freckles Number", 0);
            complexionNumberData = CustomPedConfig.GetValue<int>("DATA", "Complexion Number", 0);

            // Movement Style is the saved index into the two-entry MovementStyles list.
            movementStyleNumber = CustomPedConfig.GetValue<int>("DATA", "Movement Style", 0);
            // Player Name and Is First Time come from PS.ini through UltimateConfig, not from
            // CustomPedConfig, even though they sit among the face reads. Is First Time defaults
            // to true.
            TheNameOfMpPed = UltimateConfig.GetValue<string>("Persistent Settings", "Player Name", "");

            IsFirstEverTime = UltimateConfig.GetValue<bool>("Persistent Settings", "Is First Time", true);

            // A stored integer handle is read from the DATA section and defaults to 0.
            pedHandle = CustomPedConfig.GetValue<int>("DATA", "Handle", 0);



            // OpenedCustomMenu runs once the custom menu is shown. The barber menu gets a handler
            // as it opens and another when it closes.
            CustomMenu.Shown += OpenedCustomMenu;
            BarbersMenu.Opening += OpenedBarberMenu;
            BarbersMenu.Closed += OnClosedShoppingMenu;
            // The barber list items start with a single value each. The facial hair and eyebrow
            // lists start at -1, while the others start at 0.
            listBarberCuts = new NativeListItem<int>("Hair", "", 0);
            listBarberFacialHair = new NativeListItem<int>("Facial Hair", "", -1);
            listBarberFacialHairColor = new NativeListItem<int>("Facial Hair Color", "", 0);
            ListBarberEyebrows = new NativeListItem<int>("Eyebrows", "", -1);
            listtBarberEyebrowsHairColor = new NativeListItem<int>("Eyebrow Color", "", 0);
            BarbersMenu.Add(listBarberCuts);

            // initialize and add NativeListItem instance into BarberMenu
            HairTintList = new NativeListItem<int>("Hair Tint", "", new int[] { });
            // Fills the tint list with the values 0 through 62, which is 63 entries, so the
            // selected item equals the tint index passed to ChangeHairTint.
            for (int i = 0; i < 63; i++)
            {
                HairTintList.Add(i);
            }
            HairTintList.ItemChanged += ChangeHairTint;
            BarbersMenu.Add(HairTintList);


            // The voice list is wired here, after the barber setup. Activating it plays a preview
            // through PreviewPedVoice instead of saving the choice.
            speechVoiceNames.Activated += PreviewPedVoice;
        }
    }
}
