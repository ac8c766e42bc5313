/*
 * Sets up and runs hunting and selling. HuntingMain builds the LemonUI menu tree for licences,
 * animal inventory, the butcher and the pawn shop, wires the sell handlers and places the shop
 * blips, while HuntingTick does the per-frame proximity work. Near a licence counter, the butcher
 * or the pawn shop, HuntingTick shows a prompt, opens that root menu and switches off player
 * control. A dead animal near the player can be skinned with a knife once a hunting licence is
 * owned: the tick records the corpse and start time, then hands the corpse to GivePelt after eight
 * seconds. The shark sell handlers reload stock and bank balance through LoadFishInventory,
 * LoadSettingsFile and UltimateConfig before each sale, then save both back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using iFruitAddon2;
using LemonUI;
using LemonUI.Menus;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System.Drawing;
using GTA.NaturalMotion;
using System.Windows.Forms.VisualStyles;
using System.Data;
using System.Media;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Corpse picked when the skinning prompt is accepted; HuntingTick holds it until the
        /// eight-second timer runs out, then passes its model and cause of death to GivePelt,
        /// deletes it and sets this back to null.
        /// </summary>
        private Ped skinTargetPed;

        #region HuntingMain
        /// <summary>
        /// One-time setup: every menu is added to MenuPool so the pool can draw and process it,
        /// then menus are nested, items attached, the saved licence applied and handlers wired.
        /// Both the pool list and the nesting below are kept by hand, so a new animal or shop menu
        /// needs an entry in each.
        /// </summary>
        private void HuntingMain()
        {
            // Both loads run before any UltimateConfig read in this method, the same order the
            // sell handlers keep.
            LoadSettingsFile();
            LoadAnimalInventory();

            // Initialize MenuPool and add menus
            MenuPool.Add(WeaponLicenseMenu);
            MenuPool.Add(GunLicenseMenu);

            // Per-animal inventory menus, each nested under AnimalsMenu further down.
            MenuPool.Add(AnimalsMenu);
            MenuPool.Add(CoyoteMenu);
            MenuPool.Add(RabbitMenu);
            MenuPool.Add(HenMenu);
            MenuPool.Add(DeerMenu);
            MenuPool.Add(CowMenu);
            MenuPool.Add(CrowMenu);
            MenuPool.Add(MtLionMenu);
            MenuPool.Add(PigMenu);
            MenuPool.Add(CormorantMenu);
            MenuPool.Add(ChickenHawkMenu);
            MenuPool.Add(BoarMenu);

            //----------------------- Shop System

            MenuPool.Add(ButcherMenu);

            // Pawn shop tree: PawnShopMenu holds buy and sell, sell leads to SellAnimalPartsMenus,
            // which splits into pelts, feathers and teeth, and pelts split again into one menu per
            // animal.
            MenuPool.Add(PawnShopMenu);
            MenuPool.Add(PawnBuyMenu);
            MenuPool.Add(PawnSellMenu);
            MenuPool.Add(SellPeltsMenu);
            MenuPool.Add(SellFeathersMenu);
            MenuPool.Add(SellTeethMenu);
            MenuPool.Add(SellAnimalPartsMenus);
            MenuPool.Add(SellPeltsForBoarMenu);
            MenuPool.Add(SellPeltsForChickenHawkMenu);
            MenuPool.Add(SellPeltsForCormorantMenu);
            MenuPool.Add(SellPeltsForCowMenu);
            MenuPool.Add(SellPeltsForCoyoteMenu);
            MenuPool.Add(SellPeltsForCrowMenu);
            MenuPool.Add(SellPeltsForDeerMenu);
            MenuPool.Add(SellPeltsForHenMenu);
            MenuPool.Add(SellPeltsForMtLionMenu);
            MenuPool.Add(SellPeltsForPigMenu);
            MenuPool.Add(SellPeltsForRabbitMenu);

            // Its Activated handler is BuyHuntingLicense, wired below.
            WeaponLicenseMenu.Add(buyHuntingLicense);


            // GunLicenseMenu sits under TheLicenseMenu and reports ownership through the AltTitle
            // of ownsHuntingLicense.
            TheLicenseMenu.Add(GunLicenseMenu);
            GunLicenseMenu.Add(ownsHuntingLicense);

            // Defaults to false when the key is missing; the flag gates skinning in HuntingTick
            // and the licence item state set below.
            hasHuntingLicence = UltimateConfig.GetValue<bool>("Persistent Settings", "HasHuntingLicence", false);

            // Butcher stock is land animals, then shark meat after a separator. Crow and hen have
            // no meat item here, matching their inventory menus, which list feathers instead of
            // meat.
            ButcherMenu.Add(sellBoarMeat);
            ButcherMenu.Add(sellCoyoteMeat);
            ButcherMenu.Add(sellCowMeat);
            ButcherMenu.Add(sellChickenHawkMeat);
            ButcherMenu.Add(sellCormorantMeat);
            ButcherMenu.Add(sellDeerMeat);
            ButcherMenu.Add(sellMtLionMeat);
            ButcherMenu.Add(sellPigMeat);
            ButcherMenu.Add(sellRabbitMeat);
            ButcherMenu.Add(sharkMenuSeperator);
            ButcherMenu.Add(sellTigerSharkMeat);
            ButcherMenu.Add(sellHammerheadMeat);
            ButcherMenu.Add(fishMenuSeperator);

            PawnShopMenu.Add(PawnBuyMenu);
            PawnShopMenu.Add(PawnSellMenu);

            PawnSellMenu.Add(SellAnimalPartsMenus);
            SellAnimalPartsMenus.Add(SellPeltsMenu);
            SellAnimalPartsMenus.Add(SellFeathersMenu);
            SellAnimalPartsMenus.Add(SellTeethMenu);

            SellTeethMenu.Add(sellTigerSharkTeeth);
            SellTeethMenu.Add(sellHammerheadTeeth);

            // Eleven per-animal pelt menus, each holding three grades in the order Poor, Good,
            // Perfect.
            SellPeltsMenu.Add(SellPeltsForBoarMenu);
            SellPeltsMenu.Add(SellPeltsForChickenHawkMenu);
            SellPeltsMenu.Add(SellPeltsForCormorantMenu);
            SellPeltsMenu.Add(SellPeltsForCowMenu);
            SellPeltsMenu.Add(SellPeltsForCoyoteMenu);
            SellPeltsMenu.Add(SellPeltsForCrowMenu);
            SellPeltsMenu.Add(SellPeltsForDeerMenu);
            SellPeltsMenu.Add(SellPeltsForHenMenu);
            SellPeltsMenu.Add(SellPeltsForMtLionMenu);
            SellPeltsMenu.Add(SellPeltsForPigMenu);
            SellPeltsMenu.Add(SellPeltsForRabbitMenu);

            SellPeltsForBoarMenu.Add(sellPeltBoarPoor);
            SellPeltsForBoarMenu.Add(sellPeltBoarGood);
            SellPeltsForBoarMenu.Add((sellPeltBoarPerfect));

            SellPeltsForChickenHawkMenu.Add(sellPeltChickenHawkPoor);
            SellPeltsForChickenHawkMenu.Add(sellPeltChickenHawkGood);
            SellPeltsForChickenHawkMenu.Add(sellPeltChickenHawkPerfect);

            SellPeltsForCormorantMenu.Add(sellPeltCormorantPoor);
            SellPeltsForCormorantMenu.Add(sellPeltCormorantGood);
            SellPeltsForCormorantMenu.Add(sellPeltCormorantPerfect);

            SellPeltsForCowMenu.Add(sellPeltCowPoor);
            SellPeltsForCowMenu.Add(sellPeltCowGood);
            SellPeltsForCowMenu.Add(sellPeltCowPerfect);

            SellPeltsForCoyoteMenu.Add(sellPeltCoyotePoor);
            SellPeltsForCoyoteMenu.Add(sellPeltCoyoteGood);
            SellPeltsForCoyoteMenu.Add(sellPeltCoyotePerfect);

            SellPeltsForCrowMenu.Add(sellPeltCrowPoor);
            SellPeltsForCrowMenu.Add(sellPeltCrowGood);
            SellPeltsForCrowMenu.Add(sellPeltCrowPerfect);

            SellPeltsForDeerMenu.Add(sellPeltDeerPoor);
            SellPeltsForDeerMenu.Add(sellPeltDeerGood);
            SellPeltsForDeerMenu.Add(sellPeltDeerPerfect);

            SellPeltsForHenMenu.Add(sellPeltHenPoor);
            SellPeltsForHenMenu.Add(sellPeltHenGood);
            SellPeltsForHenMenu.Add(sellPeltHenPerfect);

            SellPeltsForMtLionMenu.Add(sellPeltMtLionPoor);
            SellPeltsForMtLionMenu.Add(sellPeltMtLionGood);
            SellPeltsForMtLionMenu.Add(sellPeltMtLionPerfect);

            SellPeltsForPigMenu.Add(sellPeltPigPoor);
            SellPeltsForPigMenu.Add(sellPeltPigGood);
            SellPeltsForPigMenu.Add(sellPeltPigPerfect);

            SellPeltsForRabbitMenu.Add(sellPeltRabbitPoor);
            SellPeltsForRabbitMenu.Add(sellPeltRabbitGood);
            SellPeltsForRabbitMenu.Add(sellPeltRabbitPerfect);

            // Only the four birds have feather items.
            SellFeathersMenu.Add(sellCrowFeathers);
            SellFeathersMenu.Add(sellChickenHawkFeathers);
            SellFeathersMenu.Add(sellCormorantFeathers);
            SellFeathersMenu.Add(sellHenFeathers);

            // Each animal menu lists Perfect, Good and Poor items, then meat or feathers;
            // cormorant and chicken hawk carry both, crow and hen only feathers.
            AnimalsMenu.Add(ChickenHawkMenu);
            AnimalsMenu.Add(CormorantMenu);
            AnimalsMenu.Add(CowMenu);
            AnimalsMenu.Add(CoyoteMenu);
            AnimalsMenu.Add(CrowMenu);
            AnimalsMenu.Add(DeerMenu);
            AnimalsMenu.Add(HenMenu);
            AnimalsMenu.Add(MtLionMenu);
            AnimalsMenu.Add(BoarMenu);
            AnimalsMenu.Add(PigMenu);
            AnimalsMenu.Add(RabbitMenu);

            CoyoteMenu.Add(propCoyotePerfect);
            CoyoteMenu.Add(propCoyoteGood);
            CoyoteMenu.Add(propCoyotePoor);
            CoyoteMenu.Add(propCoyoteMeat);

            BoarMenu.Add(propBoarPerfect);
            BoarMenu.Add(propBoarGood);
            BoarMenu.Add(propBoarPoor);
            BoarMenu.Add(propBoarMeat);

            PigMenu.Add(propPigPerfect);
            PigMenu.Add(propPigGood);
            PigMenu.Add(propPigPoor);
            PigMenu.Add(propPigMeat);

            RabbitMenu.Add(propRabbitPerfect);
            RabbitMenu.Add(propRabbitGood);
            RabbitMenu.Add(propRabbitPoor);
            RabbitMenu.Add(propRabbitMeat);

            CormorantMenu.Add(propCormorantPerfect);
            CormorantMenu.Add(propCormorantGood);
            CormorantMenu.Add(propCormorantPoor);
            CormorantMenu.Add(propCormorantMeat);
            CormorantMenu.Add(propCormorantFeathers);

            ChickenHawkMenu.Add(propChickenHawkPerfect);
            ChickenHawkMenu.Add(propChickenHawkGood);
            ChickenHawkMenu.Add(propChickenHawkPoor);
            ChickenHawkMenu.Add(propChickenHawkMeat);
            ChickenHawkMenu.Add(propChickenHawkFeathers);

            MtLionMenu.Add(propMtLionPerfect);
            MtLionMenu.Add(propMtLionGood);
            MtLionMenu.Add(propMtLionPoor);
            MtLionMenu.Add(propMtLionMeat);

            DeerMenu.Add(propDeerPerfect);
            DeerMenu.Add(propDeerGood);
            DeerMenu.Add(propDeerPoor);
            DeerMenu.Add(propDeerMeat);

            CrowMenu.Add(propCrowPerfect);
            CrowMenu.Add(propCrowGood);
            CrowMenu.Add(propCrowPoor);
            CrowMenu.Add(propCrowFeathers);

            CowMenu.Add(propCowPerfect);
            CowMenu.Add(propCowGood);
            CowMenu.Add(propCowPoor);
            CowMenu.Add(propCowMeat);

            HenMenu.Add(propHenPerfect);
            HenMenu.Add(propHenGood);
            HenMenu.Add(propHenPoor);
            HenMenu.Add(propHenFeathers);

            // Only the owned case changes anything here; with no saved licence both items keep the
            // state they were created with.
            if (hasHuntingLicence == true)
            {
                ownsHuntingLicense.AltTitle = "~g~True";
                buyHuntingLicense.Enabled = false;
                buyHuntingLicense.AltTitle = "OWNED";
            }

            // Closing any of the three root shop menus runs OnClosedShoppingMenu; these are the
            // same menus HuntingTick opens with player control switched off.
            WeaponLicenseMenu.Closed += OnClosedShoppingMenu;
            buyHuntingLicense.Activated += BuyHuntingLicense;

            ButcherMenu.Closed += OnClosedShoppingMenu;
            sellBoarMeat.Activated += this.SellMeatBoar;
            sellPigMeat.Activated += this.SellMeatPig;
            sellCowMeat.Activated += this.SellMeatCow;
            sellChickenHawkMeat.Activated += this.SellMeatChickenHawk;
            sellCoyoteMeat.Activated += this.SellMeatCoyote;
            sellDeerMeat.Activated += this.SellMeatDeer;
            sellRabbitMeat.Activated += this.SellMeatRabbit;

            sellMtLionMeat.Activated += this.SellMeatMtLion;
            sellCormorantMeat.Activated += this.SellMeatCormorant;
            PawnShopMenu.Closed += OnClosedShoppingMenu;

            // These two positions are written out again as literals in HuntingTick, so moving a
            // shop means changing both places.
            CreateBlipIfNotExists("Butchers", new Vector3(-42.20312f, -1474.347f, 31.84388f), BlipColor.Green, (BlipSprite)108, true, 0.8f);
            CreateBlipIfNotExists("Pawn Shop", new Vector3(182.9824f, -1319.625f, 29.31757f), BlipColor.Blue, (BlipSprite)617, true, 0.8f);
            // The two counters whose prompt HuntingTick checks.
            WeaponLicenseBuySpots.Add(new Vector3(819.6061f, -2155.598f, 29.61902f));
            WeaponLicenseBuySpots.Add(new Vector3(12.73841f, -1105.66f, 29.797f));

            // Pelt items by grade, one handler per animal and grade, 33 in all.
            sellPeltBoarPoor.Activated += this.SellPeltPoorBoar;
            sellPeltChickenHawkPoor.Activated += this.SellPeltPoorChickenHawk;
            sellPeltCormorantPoor.Activated += this.SellPeltPoorCormorant;
            sellPeltCowPoor.Activated += this.SellPeltPoorCow;
            sellPeltPigPoor.Activated += this.SellPeltPoorPig;
            sellPeltCrowPoor.Activated += this.SellPeltPoorCrow;
            sellPeltDeerPoor.Activated += this.SellPeltPoorDeer;
            sellPeltHenPoor.Activated += this.SellPeltPoorHen;
            sellPeltMtLionPoor.Activated += this.SellPeltPoorMtLion;
            sellPeltRabbitPoor.Activated += this.SellPeltPoorRabbit;
            sellPeltCoyotePoor.Activated += this.SellPeltPoorCoyote;

            sellPeltBoarGood.Activated += this.SellPeltGoodBoar;
            sellPeltChickenHawkGood.Activated += this.SellPeltGoodChickenHawk;
            sellPeltCormorantGood.Activated += this.SellPeltGoodCormorant;
            sellPeltCowGood.Activated += this.SellPeltGoodCow;
            sellPeltPigGood.Activated += this.SellPeltGoodPig;
            sellPeltCrowGood.Activated += this.SellPeltGoodCrow;
            sellPeltDeerGood.Activated += this.SellPeltGoodDeer;
            sellPeltHenGood.Activated += this.SellPeltGoodHen;
            sellPeltMtLionGood.Activated += this.SellPeltGoodMtLion;
            sellPeltRabbitGood.Activated += this.SellPeltGoodRabbit;
            sellPeltCoyoteGood.Activated += this.SellPeltGoodCoyote;

            sellPeltBoarPerfect.Activated += this.SellPeltPerfectBoar;
            sellPeltChickenHawkPerfect.Activated += this.SellPeltPerfectChickenHawk;
            sellPeltCormorantPerfect.Activated += this.SellPeltPerfectCormorant;
            sellPeltCowPerfect.Activated += this.SellPeltPerfectCow;
            sellPeltPigPerfect.Activated += this.SellPeltPerfectPig;
            sellPeltCrowPerfect.Activated += this.SellPeltPerfectCrow;
            sellPeltDeerPerfect.Activated += this.SellPeltPerfectDeer;
            sellPeltHenPerfect.Activated += this.SellPeltPerfectHen;
            sellPeltMtLionPerfect.Activated += this.SellPeltPerfectMtLion;
            sellPeltRabbitPerfect.Activated += this.SellPeltPerfectRabbit;
            sellPeltCoyotePerfect.Activated += this.SellPeltPerfectCoyote;


            sellChickenHawkFeathers.Activated += this.SellCHFeathers;
            sellCormorantFeathers.Activated += this.SellCormFeathers;
            sellHenFeathers.Activated += this.SellHenFeathers;
            sellCrowFeathers.Activated += this.SellCrowFeathers;

            // Shark meat is sold from ButcherMenu and teeth from SellTeethMenu; the four handlers
            // are defined below.
            sellTigerSharkMeat.Activated += this.SellTigerMeat;
            sellTigerSharkTeeth.Activated += this.SellTigerTeeth;
            sellHammerheadMeat.Activated += this.SellHammerheadMeat;
            sellHammerheadTeeth.Activated += this.SellHammerheadTeeth;

            // Refreshes every fish count from the FISHING section each time the pawn shop opens,
            // so counts saved since the last opening are picked up; a missing key reads as 0.
            PawnShopMenu.Opening += (sender, e) =>
            {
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
            };
        }
            #endregion
            #region HuntingTick
            /// <summary>
            /// Per-frame work: licence counters, the skinning prompt and its completion, then the
            /// butcher and pawn shop counters. ShowHelpTextThisFrame lasts a single frame, so each
            /// prompt stays up only while this runs every tick and its conditions hold.
            /// </summary>
            private void HuntingTick()
        {
            // Both spots share the one HuntLicenseBlip field. Within 20 m the null check stops a
            // new blip being made each frame; beyond 20 m of the spot being checked, the blip is
            // hidden, deleted and nulled so a later approach makes it again.
            foreach (var sellSpot in WeaponLicenseBuySpots)
            {
                // Drawn at both spots every frame, whatever the player's distance.
                DrawMarker(1, sellSpot, 1f, 255, 255, 255, 255, false, false);

                if (Game.Player.Character.Position.DistanceTo(sellSpot) <= 20f)
                {
                    if (HuntLicenseBlip == null)
                    {
                        HuntLicenseBlip = World.CreateBlip(sellSpot);
                        HuntLicenseBlip.Sprite = (BlipSprite)498;
                        HuntLicenseBlip.Color = BlipColor.Green;
                        HuntLicenseBlip.Name = "Weapon Licenses";
                    }

                    // The 2 m test uses the two counter coordinates written out again rather than
                    // sellSpot, so it passes at either counter whichever spot the loop is on; keep
                    // them in step with WeaponLicenseBuySpots.
                    if (Game.Player.Character.Position.DistanceTo(new Vector3(819.6061f, -2155.598f, 29.61902f)) <= 2f ||
                        Game.Player.Character.Position.DistanceTo(new Vector3(12.73841f, -1105.66f, 29.797f)) <= 2f)
                    {
                        if (AllowedToOpenMenu == true)
                        {
                            AllowedToOpenMenu = false;
                        }

                        // The outer check hides the prompt while any menu is open; the inner one
                        // repeats it at the moment of the key press.
                        if (MenuPool.AreAnyVisible == false)
                        {
                            GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse");
                            if (Game.IsControlJustPressed(GTA.Control.Context))
                            {
                                if (MenuPool.AreAnyVisible == false)
                                {
                                    WeaponLicenseMenu.Visible = true;
                                    // Player control stays off while the licence menu is open.
                                    GTA.Game.Player.SetControlState(false, GTA.SetPlayerControlFlags.None);
                                }
                            }
                        }
                    }


                }
                else
                {
                    if (HuntLicenseBlip != null)
                    {
                        HuntLicenseBlip.Alpha = 0;
                        HuntLicenseBlip.Delete();
                        HuntLicenseBlip = null;
                    }
                }


            }

            // Searches 5 m around the player for the listed land animals and the two sharks, but
            // skinning itself needs the player within 2 m, so a corpse between 2 m and 5 m shows
            // no skinning prompt.
            foreach (Ped ped in GTA.World.GetNearbyPeds(Game.Player.Character, 5f, new Model[] { "a_c_coyote", "a_c_boar", "a_c_chickenhawk", "a_c_cormorant", "a_c_cow", "a_c_crow", "a_c_deer", "a_c_hen", "a_c_mtlion", "a_c_pig", "a_c_rabbit_01", "A_C_SharkTiger", "A_C_SharkHammer" }))
            {
                if (ped.IsDead)
                {

                    // Without a licence the warning shows for any dead listed animal within 5 m,
                    // before the 2 m, vehicle and knife checks.
                    if (hasHuntingLicence)
                    {
                        if (Game.Player.Character.Position.DistanceTo(ped.Position) <= 2f)
                        {
                            if (!Game.Player.Character.IsInVehicle())
                            {
                                if (Game.Player.Character.Weapons.Current.Hash == WeaponHash.Knife)
                                {
                                    GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to skin the animal");
                                    // Starts skinning: the corpse is frozen so it stays put under
                                    // the player, the progress bar and animation both run 10000
                                    // ms, and the start is stored in game time. A second press
                                    // while isSkinning is already true replaces skinTargetPed and
                                    // restarts the timer; the earlier corpse stays frozen and is
                                    // never skinned.
                                    if (Game.IsControlJustPressed(GTA.Control.Context))
                                    {
                                        Game.Player.Character.Task.SlideTo(ped.Position, ped.Heading);
                                        StartProgressBar(10000, "SKINNING", Color.Orange);
                                        GTA.Native.Function.Call(Hash.FREEZE_ENTITY_POSITION, ped, true);
                                        Game.Player.Character.Task.PlayAnimation("missarmenian3_gardener", "idle_a", 8.0f, 10000, (AnimationFlags)8);
                                        isSkinning = true;
                                        skinTargetPed = ped;
                                        startSkinTimer = Game.GameTime;
                                    }
                                }
                                else
                                {
                                    GTA.UI.Screen.ShowHelpTextThisFrame("~r~You need a knife out to skin the animal");
                                }

                            }

                        }
                    }
                    else
                    {
                        GTA.UI.Screen.ShowHelpTextThisFrame("~r~You need a hunting license to skin this animal");
                    }

                }
            }

            // Completion is checked outside the ped loop, so it fires even if the player walks off
            // or the corpse leaves the 5 m search. The threshold is 8 * 1000 = 8000 ms: started at
            // GameTime 120000, the pelt comes once GameTime reaches 128000, about 2 s before the
            // bar and animation end.
            if (isSkinning == true)
            {
                if (Game.GameTime >= startSkinTimer + 8 * 1000)
                {

                    // The corpse is deleted right after GivePelt reads its model and cause of
                    // death, so the same body cannot be skinned twice.
                    GivePelt(skinTargetPed.Model.Hash, skinTargetPed.CauseOfDeath);
                    skinTargetPed.Delete();
                    isSkinning = false;
                    skinTargetPed = null;

                }
            }

            // Butcher counter: marker from 30 m, prompt and key press within 3 m. Unlike the
            // licence counter, this prompt still shows while a menu is open; only the open itself
            // checks MenuPool.AreAnyVisible.
            if (Game.Player.Character.Position.DistanceTo(new Vector3(-42.20312f, -1474.347f, 31.84388f)) <= 30f)
            {
                World.DrawMarker((MarkerType)29, new Vector3(-42.20312f, -1474.347f, 31.84388f), Vector3.Zero, Vector3.Zero, new Vector3(1f, 1f, 1f), Color.Yellow, true, true, false);
                if (Game.Player.Character.Position.DistanceTo(new Vector3(-42.20312f, -1474.347f, 31.84388f)) <= 3f)
                {
                    GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to open the butchers");
                    if (AllowedToOpenMenu == true)
                    {
                        AllowedToOpenMenu = false;
                    }
                    if (Game.IsControlJustPressed(GTA.Control.Context))
                    {
                        if (MenuPool.AreAnyVisible == false)
                        {
                            ButcherMenu.Visible = true;
                            GTA.Game.Player.SetControlState(false, GTA.SetPlayerControlFlags.None);
                        }
                    }
                }
            }

            // Pawn shop counter, with the same radii and flow as the butcher above.
            if (Game.Player.Character.Position.DistanceTo(new Vector3(182.9824f, -1319.625f, 29.31757f)) <= 30f)
            {
                World.DrawMarker((MarkerType)29, new Vector3(182.9824f, -1319.625f, 29.31757f), Vector3.Zero, Vector3.Zero, new Vector3(1f, 1f, 1f), Color.Yellow, true, true, false);
                if (Game.Player.Character.Position.DistanceTo(new Vector3(182.9824f, -1319.625f, 29.31757f)) <= 3f)
                {
                    GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to open the pawn shop");
                    if (AllowedToOpenMenu == true)
                    {
                        AllowedToOpenMenu = false;
                    }
                    if (Game.IsControlJustPressed(GTA.Control.Context))
                    {
                        if (MenuPool.AreAnyVisible == false)
                        {
                            PawnShopMenu.Visible = true;
                            GTA.Game.Player.SetControlState(false, GTA.SetPlayerControlFlags.None);
                        }
                    }
                }
            }
        }


        #endregion
       

    #region Custom Stuff
        /// <summary>
        /// Sells one Tiger Shark meat for $20. Stock and balance are reloaded first, so the sale
        /// works on saved values, and with none in stock it returns before changing anything.
        /// Example: 3 in stock and a saved balance of 100 leave 2 and 120.
        /// </summary>
        private void SellTigerMeat(object sender, EventArgs e)
        {
            LoadFishInventory();

            LoadSettingsFile();
            // Read fresh for every sale; a missing key reads as 0.
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfTigerSharkMeat < 1) return;
            amountOfTigerSharkMeat--;
            BankBalance += 20;
            // The balance is saved before the stock count, in two separate saves.
            UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
            UltimateConfig.Save();
            ShowCustomNoti("Removed 1 Tiger Shark meat from inventory,", Color.Blue);
            notifyAboveMap("TRANSACTION", "MAZE BANK", $"You got ~g~$20 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

            // Only this item's description is refreshed; the count is then saved under the same
            // FISHING key the pawn shop Opening handler reads.
            sellTigerSharkMeat.Description = $"You have: {amountOfTigerSharkMeat} in inventory";
            UltimateConfig.SetValue<int>("FISHING", "Tiger Shark Meat", amountOfTigerSharkMeat);
            UltimateConfig.Save();
        }

        /// <summary>
        /// Same flow as SellTigerMeat, paying $8 per tooth; the notice names the pawn shop, where
        /// SellTeethMenu holds this item.
        /// </summary>
        private void SellTigerTeeth(object sender, EventArgs e)
        {
            LoadFishInventory();

            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfTigerSharkTeeth < 1) return;
            amountOfTigerSharkTeeth--;
            BankBalance += 8;
            UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
            UltimateConfig.Save();
            ShowCustomNoti("Removed 1 Tiger Shark tooth from inventory,", Color.Blue);
            notifyAboveMap("TRANSACTION", "MAZE BANK", $"You got ~g~$8 ~s~from the pawn shop", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

            sellTigerSharkTeeth.Description = $"You have: {amountOfTigerSharkTeeth} in inventory";
            UltimateConfig.SetValue<int>("FISHING", "Tiger Shark Teeth", amountOfTigerSharkTeeth);
            UltimateConfig.Save();
        }

        /// <summary>
        /// Same flow, paying $18 per Hammerhead meat; the item sits in ButcherMenu after the shark
        /// separator.
        /// </summary>
        private void SellHammerheadMeat(object sender, EventArgs e)
        {
            LoadFishInventory();

            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfHammerheadMeat < 1) return;
            amountOfHammerheadMeat--;
            BankBalance += 18;
            UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
            UltimateConfig.Save();
            ShowCustomNoti("Removed 1 Hammerhead meat from inventory,", Color.Blue);
            notifyAboveMap("TRANSACTION", "MAZE BANK", $"You got ~g~$18 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

            sellHammerheadMeat.Description = $"You have: {amountOfHammerheadMeat} in inventory";
            UltimateConfig.SetValue<int>("FISHING", "Hammerhead Meat", amountOfHammerheadMeat);
            UltimateConfig.Save();
        }
        /// <summary>
        /// Same flow, paying $7 per Hammerhead tooth; with 0 in stock it returns with no save and
        /// no notice.
        /// </summary>
        private void SellHammerheadTeeth(object sender, EventArgs e)
        {
            LoadFishInventory();

            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfHammerheadTeeth < 1) return;
            amountOfHammerheadTeeth--;
            BankBalance += 7;
            UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
            UltimateConfig.Save();
            ShowCustomNoti("Removed 1 Hammerhead tooth from inventory,", Color.Blue);
            notifyAboveMap("TRANSACTION", "MAZE BANK", $"You got ~g~$7 ~s~from the pawn shop", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

            sellHammerheadTeeth.Description = $"You have: {amountOfHammerheadTeeth} in inventory";
            UltimateConfig.SetValue<int>("FISHING", "Hammerhead Teeth", amountOfHammerheadTeeth);
            UltimateConfig.Save();
        }


        #endregion
    }
}
