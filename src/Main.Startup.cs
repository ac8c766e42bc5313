using GTA;
using GTA.Chrono;
using GTA.Math;
using GTA.Native;
using UI = GTA.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using LemonUI.TimerBars;
using System.Diagnostics;
using iFruitAddon2;
using System.Xml.Linq;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// The start: loads the settings, runs each part's setup once and hooks the tick and key
        /// handlers.
        /// </summary>
        public Main()
        {
            System.IO.Directory.CreateDirectory("./scripts/ProjectIxtatra/Settings");
            LoadSettingsFile();

            CustomNotiOuter = new ScaledRectangle(new PointF(860f, 970f), new SizeF(380f, 60f));
            CustomNotiinner = new ScaledRectangle(new PointF(860f, 1023f), new SizeF(0f, 7f));
            CustomNotiText = new ScaledText(new PointF(1050f, 995f), "", 0.4f);
            CustomNotiOuter2 = new ScaledRectangle(new PointF(860f, 910f), new SizeF(380f, 60f));
            CustomNotiinner2 = new ScaledRectangle(new PointF(860f, 963f), new SizeF(0f, 7f));
            CustomNotiText2 = new ScaledText(new PointF(1050f, 935f), "", 0.4f);
            ProgressBorderBox = new ScaledRectangle(new PointF(850f, 900f), new SizeF(220f, 35f)) { Color = Color.FromArgb(150, Color.Black) };
            ProgressBorderInner = new ScaledRectangle(new PointF(850f, 900f), new SizeF(0f, 35f));
            ProgressBarText = new ScaledText(new PointF(960f, 903f), "", 0.4f);
            DescriptionText = new GTA.UI.TextElement("", new PointF(20f, 600f), 0.4f);

            contactBoltJob = new iFruitContact("Bolt Job");
            contactLSGas = new iFruitContact("LS GAS");
            contactDealer = new iFruitContact("Dealer");
            BankContact = new iFruitContact("Maze Bank");
            ArmsDealer = new iFruitContact("Arms Dealer");
            contactDownCab = new iFruitContact("Downtown Cab");

            SettingMain();
            CustomPedMain();
            OnStartPlayerMenu();
            UIMain();
            HudMain();
            DrivingFeaturesMain();
            CarMenuMain();
            FuelMain();
            GasDeliveryMain();
            PhoneMain();
            TaxiJobMain();
            DrugJobMain();
            BetterPoliceMain();
            PersistenceMain();
            HuntingMain();
            FishingMain();
            DumpsterMain();
            DirtyCashMain();
            ClothingShopMain();
            BlackMarketMain();
            CustomMain();
            GroceryShopMain();
            SmokeShopMain();
            BankingMain();
            FastFoodMain();
            SmokeMain();
            FoodMain();
            DrinkMain();
            PlasticSurgeonMain();
            DrivingLicenseMain();

            Tick += onTick;
            KeyDown += onKeyDown;
        }

        #region onTick
        private void onTick(object sender, EventArgs e)
        {      
            MenuPool.Process();


            NewPhone.Update();
            DrinkTick();
            FoodTick();
            SmokeTick();
            DepleteHydration();
            DepleteHunger();
            HelperTick();
            GroceryShopTick();
            BankingTick();
            HudTick();
            PlayerOnTick();
            FuelTick();
            TaxiJobTick();
            PhoneTick();
            GasDeliveryTick();
            HuntingTick();
            DrugJobTick();
            BetterPoliceTick();
            DrivingFeaturesOnTick();
            PersistenceTick();
            FishingTick();
            UiTick();
            DumpsterDivingOnTick();
            BlackMarketTick();
            WeaponManagerTick();
            ClothingShopTick();
            CustomTick();
            PlasticSurgeonTick();
            DrivingLicenseTick();
            TaxiTick();



            //      "Checks if our player/ped is close to our grocery shop location and if they have pressed a key to bring up our grocery shop";
            // Check if our player is within 600 units distance of the grocery shop location
            foreach (var shopLocation in ShopLocations)
            {
                // The blip is added within 600 units and removed only beyond 601. The 1-unit gap
                // keeps a blip from being created and deleted on alternate frames when the player
                // sits right at the edge.
                if (Game.Player.Character.Position.DistanceTo(shopLocation) <= 600f)
                {
                    // Draw marker and blip if close
                    World.DrawMarker(MarkerType.VerticalCylinder, shopLocation + new Vector3(0, 0, -1), Vector3.Zero, Vector3.Zero, new Vector3(1, 1, 1), Color.Yellow, false);

                    // Blips are keyed by location, so each shop gets at most one blip no matter
                    // how many ticks pass.
                    if (!shopBlipss.ContainsKey(shopLocation))
                    {
                        Blip blip = World.CreateBlip(shopLocation);
                        blip.Sprite = BlipSprite.Shop;
                        blip.Color = BlipColor.Green;
                        blip.Scale = 0.8f;
                        blip.Name = "Store";
                        blip.IsShortRange = true;
                        shopBlipss[shopLocation] = blip;
                    }

                    // Check if our player is within 1 unit distance of the grocery shop location
                    if (Game.Player.Character.Position.DistanceTo(shopLocation) < 1f)
                    {
                        // Check that our player/ped is not in a vehicle
                        if (!Game.Player.Character.IsInVehicle())
                        {
                            // Our hint to press E
                            UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse stock");

                            // The code that checks when our hint is set and that we have pressed E
                            if (Game.IsControlJustPressed(GTA.Control.Context))
                            {
                                // This opens the menu only when no menu is visible, so a second
                                // menu cannot be stacked on top. Player control is switched off
                                // while the menu is open.
                                if (!MenuPool.AreAnyVisible)
                                {
                                    // Open the grocery shop menu
                                    GroceryShopMenu.Visible = true;

                                    // disable control while grocery shop menu is open
                                    Game.Player.SetControlState(false);
                                }
                            }
                        }
                    }
                }
                else if (Game.Player.Character.Position.DistanceTo(shopLocation) > 601f) // Assuming 601f is a threshold beyond which we consider the player has probably gone too far away
                {
                    // Remove the blip if it exists
                    if (shopBlipss.ContainsKey(shopLocation) && shopBlipss[shopLocation] != null && shopBlipss[shopLocation].Exists())
                    {
                        // The blip is deleted from the game first and then dropped from the
                        // dictionary. An entry whose blip is null or no longer exists is never
                        // removed, so it blocks that location from getting a new blip.
                        shopBlipss[shopLocation].Delete();
                        shopBlipss.Remove(shopLocation);
                    }
                }
            }

            foreach (var gasStationLocation in GasStations)
            {
                // Gas stations use the same scheme as shops, adding within 800 units and removing
                // beyond 801. Their prompt opens GroceryShopMenu.
                if (Game.Player.Character.Position.DistanceTo(gasStationLocation) <= 800f)
                {
                    if (!fuelBlipss.ContainsKey(gasStationLocation))
                    {
                        Blip blip = World.CreateBlip(gasStationLocation);
                        blip.Sprite = BlipSprite.GasStation;
                        blip.Color = BlipColor.Red;
                        blip.Scale = 0.8f;
                        blip.Name = "Gas Station";
                        blip.IsShortRange = true;
                        fuelBlipss[gasStationLocation] = blip;
                    }

                    if (Game.Player.Character.Position.DistanceTo(gasStationLocation) < 1f)
                    {
                        if (!Game.Player.Character.IsInVehicle())
                        {
                            UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse stock");

                            if (Game.IsControlJustPressed(GTA.Control.Context))
                            {
                                if (!MenuPool.AreAnyVisible)
                                {
                                    // Open the grocery shop menu
                                    GroceryShopMenu.Visible = true;

                                    // disable control while grocery shop menu is open
                                    Game.Player.SetControlState(false);
                                }
                            }
                        }
                    }
                }
                else if (Game.Player.Character.Position.DistanceTo(gasStationLocation) > 801f)
                {
                    if (fuelBlipss.ContainsKey(gasStationLocation) && fuelBlipss[gasStationLocation] != null && fuelBlipss[gasStationLocation].Exists())
                    {
                        fuelBlipss[gasStationLocation].Delete();
                        fuelBlipss.Remove(gasStationLocation);
                    }
                }
            }




            // Check for all hotdog stands if the player is near any of them.
            foreach (var hotdogstandLocation  in HotdogStands)
            {
                // Check if our player is within 30 units distance of any hot dog stand location
                if (Game.Player.Character.Position.DistanceTo(hotdogstandLocation) < 30f)
                {
                    // Get the hot dog stand prop
                    var hotdogStandProp = World.GetClosestProp(hotdogstandLocation, 30, "prop_hotdogstand_01");

                    if (hotdogStandProp != null)
                    {
                        // Draw marker above the hot dog stand
                        World.DrawMarker(MarkerType.DollarSign, hotdogStandProp.RearPosition + new Vector3(0f, 0f, 1f), Vector3.Zero, Vector3.Zero, new Vector3(1, 1, 1), Color.Yellow,true ,true);
                    }

                    // Check if our player is within 15 units distance of any hot dog stand location
                    if (Game.Player.Character.Position.DistanceTo(hotdogstandLocation) < 15f)
                    {
                        // Add the blip
                        if (HotDogStandBlip == null)
                        {
                            // Only one blip field is shared across all hot dog stands. The loop
                            // checks every stand, so a stand between 15 and 30 units away clears a
                            // blip that a nearer stand may have just created. This can make it
                            // flicker when two stands are close together.
                            HotDogStandBlip = World.CreateBlip(hotdogstandLocation);
                            HotDogStandBlip.Sprite = BlipSprite.Shop;
                            HotDogStandBlip.Color = BlipColor.Green;
                            HotDogStandBlip.Name = "Shop";
                        }

                        // Check if our player is within 2 units distance of any hot dog stand location
                        if (Game.Player.Character.Position.DistanceTo(hotdogstandLocation) < 2f)
                        {
                            // Check that our player/ped is not in a vehicle
                            if (!Game.Player.Character.IsInVehicle())
                            {
                                // Our hint to press E
                                UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse Weiny Weiners");

                                // The code that checks when our hint is set and that we have pressed E
                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    if (!MenuPool.AreAnyVisible)
                                    {
                                        // Open the HotDogStand menu
                                        HotDogStandMenu.Visible = true;

                                        // disable control while Hot Dog Menu menu is open
                                        Game.Player.SetControlState(false);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Remove blip if no hot dog stand is near
                        if (HotDogStandBlip != null)
                        {
                            // Alpha is set to 0 before Delete so the blip is hidden even if the
                            // delete does not take effect that frame. The field is then nulled so
                            // the next approach creates a new blip.
                            HotDogStandBlip.Alpha = 0;
                            HotDogStandBlip.Delete();
                            HotDogStandBlip = null;
                        }
                    }
                }
            }


            // Check for all burger stands if the player is near any of them.
            foreach (var burgerstandLocation in BurgerStands)
            {
                // Check if our player is within 30 units distance of any burger stand location
                if (Game.Player.Character.Position.DistanceTo(burgerstandLocation) < 30f)
                {
                    // Get the burger stand prop
                    var burgerStandProp = World.GetClosestProp(burgerstandLocation, 30, "prop_burgerstand_01");

                    if (burgerStandProp != null)
                    {
                        // Draw marker above the burger stand
                        World.DrawMarker(MarkerType.DollarSign, burgerStandProp.RearPosition + new Vector3(0f, 0f, 1f), Vector3.Zero, Vector3.Zero, new Vector3(1, 1, 1), Color.Yellow, true, true);
                    }

                    // Check if our player is within 15 units distance of any burger stand location
                    if (Game.Player.Character.Position.DistanceTo(burgerstandLocation) < 15f)
                    {
                        // Add the blip
                        if (BurgerStandBlip == null)
                        {
                            // Burger stands share one blip field in the same way as hot dog
                            // stands, with the same 15 to 30 unit clearing rule.
                            BurgerStandBlip = World.CreateBlip(burgerstandLocation);
                            BurgerStandBlip.Sprite = BlipSprite.Shop;
                            BurgerStandBlip.Color = BlipColor.Green;
                            BurgerStandBlip.Name = "Shop";
                        }

                        // Check if our player is within 2 units distance of any burger stand location
                        if (Game.Player.Character.Position.DistanceTo(burgerstandLocation) < 2f)
                        {
                            // Check that our player/ped is not in a vehicle
                            if (!Game.Player.Character.IsInVehicle())
                            {
                                // Our hint to press E
                                UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse beefy bills");

                                // The code that checks when our hint is set and that we have pressed E
                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    if (!MenuPool.AreAnyVisible)
                                    {
                                        // Open the burger stand menu
                                        BurgerStandMenu.Visible = true;

                                        // disable control while burger stand menu is open
                                        Game.Player.SetControlState(false);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Remove blip if no burger stand is near
                        if (BurgerStandBlip != null)
                        {
                            BurgerStandBlip.Alpha = 0;
                            BurgerStandBlip.Delete();
                            BurgerStandBlip = null;
                        }
                    }
                }
            }



            // Fruit stand shop location function
            foreach (var FruitStandLocation in FruitStandLocations)
            {
                // The marker for a fruit stand is drawn 5 units above the stored point and not on
                // a prop. The prompt appears within 3 units instead of 2.
                if (Game.Player.Character.Position.DistanceTo(FruitStandLocation) < 50f)
                {
                    World.DrawMarker(MarkerType.DollarSign, FruitStandLocation + new Vector3(0f, 0f, 5f), Vector3.Zero, Vector3.Zero, new Vector3(1, 1, 1), Color.Yellow, true, true);

                    if (Game.Player.Character.Position.DistanceTo(FruitStandLocation) < 15f)
                    {
                        if (FruitStandBlip == null)
                        {
                            FruitStandBlip = World.CreateBlip(FruitStandLocation);
                            FruitStandBlip.Sprite = BlipSprite.Shop;
                            FruitStandBlip.Color = BlipColor.Green;
                            FruitStandBlip.Name = "Shop";
                        }
                        if (Game.Player.Character.Position.DistanceTo(FruitStandLocation) < 3f)
                        {
                            if (!Game.Player.Character.IsInVehicle())
                            {
                                UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse the fruit");
                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    if (!MenuPool.AreAnyVisible)
                                    {
                                        FruitShopMenu.Visible = true;
                                        Game.Player.SetControlState(false);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (FruitStandBlip != null)
                        {
                            FruitStandBlip.Alpha = 0;
                            FruitStandBlip.Delete();
                            FruitStandBlip = null;
                        }
                    }
                }
            }




            // Logic to display our marker and implement our code when we are within certain distance of the drug dealer.
            if (GameClock.Hour >= 8 && GameClock.Hour <= 20)
            {
                // The dealer exists only from hour 8 through hour 20 inclusive, so it closes at
                // 21:00. The marker is drawn at every distance while it is open. The distance
                // checks use a point 1.1 units higher than the marker.
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(-1172.102f, -1571.895f, 3.564f), Vector3.Zero, Vector3.Zero, new Vector3(0.8f, 0.8f, 0.8f), Color.Yellow, false);


                // Check if our player is within 20 units distance of the dealer location
                if (Game.Player.Character.Position.DistanceTo(new Vector3(-1172.102f, -1571.895f, 4.664f)) <= 20f)

                {
                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(-1172.102f, -1571.895f, 3.564f), Vector3.Zero, Vector3.Zero, new Vector3(0.8f, 0.8f, 0.8f), Color.Yellow, false);

                    // Check if our player is within 2 units distance of the dealer location
                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-1172.102f, -1571.895f, 4.664f)) < 2f)

                    {
                        // Check that our player/ped is not in a vehicle
                        if (!Game.Player.Character.IsInVehicle())
                        {
                            // Our hint to press E
                            UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse Smoke On The Water", false);

                            // The code that checks when our hint is set and that we have pressed E
                            if (Game.IsControlJustPressed(GTA.Control.Context))
                            {

                                if (!MenuPool.AreAnyVisible)
                                {
                                    // Open the weed shop menu
                                    WeedShopMenu.Visible = true;

                                    // disable control while weed shop menu is open
                                    Game.Player.SetControlState(false);
                                }

                            }


                        }
                    }


                }
            }
            else
            {
                // Outside opening hours, the closed notice shows only within 5 units.
                if (Game.Player.Character.Position.DistanceTo(new Vector3(-1172.102f, -1571.895f, 4.664f)) <= 5f)
                {
                    UI.Screen.ShowHelpTextThisFrame("Smoke on the water is open ~y~8am - 8pm ~s~ Monday to Sunday.", false);
                }
            }




            // Check when our player has melee attacked or shot a ped
            foreach (var ped in World.GetNearbyPeds(Game.Player.Character, 500f))
            {
                // If our player has shot or melee attacked our ped
                if (ped.HasBeenDamagedByAnyWeapon() || ped.HasBeenDamagedByAnyMeleeWeapon())
                {
                    // Check if the ped's right hand was hit last or if our ped has been hit by a stun gun
                    var boneResult = ped.Bones.LastDamaged.Tag;
                    // A hit on either hand or any stun-gun hit disarms the ped.
                    if (boneResult == Bone.SkelRightHand || boneResult == Bone.SkelLeftHand || ped.HasBeenDamagedBy(WeaponHash.StunGun))
                    {
                        // This makes them drop their equipped gun and clears all the last damaged and weapon types out
                        ped.Weapons.Drop();
                        // The damage records are cleared right after the drop. Without this, the
                        // same ped would match again on every later tick and drop weapons
                        // repeatedly.
                        ped.ClearLastWeaponDamage();
                        ped.Bones.ClearLastDamaged();
                    }
                }
            }




            // Check if our menu button combination is pressed
            if (Game.IsControlPressed(GTA.Control.ScriptRB))
            {

                // The main menu opens only while ScriptRB is held and the second control is newly
                // pressed. It is also blocked until the first-run flow has cleared
                // IsFirstEverTime.
                if (Game.IsControlJustPressed(GTA.Control.SniperZoomOutSecondary))
                {
                    if (!MenuPool.AreAnyVisible)
                    {
                        if (!IsFirstEverTime)
                        {
                            // Open the menu
                            TheMainMenu.Visible = true;
                        }
                    }
                }



            }





            if (Game.Player.Character != null)
            {
                // This handles our current character, getting their model found and changing a a custom name back
                if (Game.GameTime >= timeToCheckPedHandle + 10000)
                {
                    timeToCheckPedHandle = Game.GameTime;

                    if (Game.Player.Character.Model.Hash == new Model("player_one").Hash)
                    {
                        pedHandle = 0; // Franklin
                    }
                    else if (Game.Player.Character.Model.Hash == new Model("player_zero").Hash)
                    {
                        pedHandle = 1; // Michael
                    }
                    else if (Game.Player.Character.Model.Hash == new Model("player_two").Hash)
                    {
                        pedHandle = 2; // Trevor
                    }
                    else if (Game.Player.Character.Model.Hash == new Model("mp_m_freemode_01").Hash)
                    {
                        pedHandle = 3; // Custom male 
                    }
                    else if (Game.Player.Character.Model.Hash == new Model("mp_f_freemode_01").Hash)
                    {
                        pedHandle = 4; // Custom female
                    }





                    // This records our current position and saves it to our custom config which will be user the next time our ped spawns in after using fade outs and cutscenes
                    playerLastLocation = Game.Player.Character.Position;

                    // The saved position is written and flushed to disk on every 10-second cycle.
                    UltimateConfig.SetValue<Vector3>("Persistent Settings", "Last Location", playerLastLocation);
                    UltimateConfig.Save();

                }



                // This runs every frame for handles 3 and 4 because termination does not last if
                // the game starts the script again.
                if (pedHandle == 3 || pedHandle == 4)
                {
                    // Keeps the atm_trigger script terminated every frame while playing a custom character
                    Function.Call(Hash.TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME, "atm_trigger");
                }



                // justDied latches on the first tick the player is dead. It stays set until the
                // recovery block below runs and clears it.
                if (Game.Player.IsDead && !justDied)
                {
                    justDied = true;
                }


            }

            if (justDied == true)
            {
                // timeForEMS is never updated in this file. While justDied is set, the recovery
                // block runs on the first tick where GameTime is at least timeForEMS plus 1000 ms,
                // and justDied is cleared at its end.
                if (Game.GameTime >= timeForEMS + 1000)
                {

                    // Custom characters (handles 3 and 4) get their chosen walk style back after
                    // death. Every other model is reset to the default clipset.
                    if (pedHandle == 3 || pedHandle == 4)
                    {

                        if (movementStyleNumber == 0)
                        {
                            Function.Call(Hash.RESET_PED_MOVEMENT_CLIPSET, Game.Player.Character);
                        }
                        else if (movementStyleNumber == 1)
                        {
                            Function.Call(Hash.REQUEST_ANIM_SET, "move_f@generic");
                            // This loop blocks onTick until the animation set has loaded, polling
                            // every 10 ms.
                            while (!Function.Call<bool>(Hash.HAS_ANIM_SET_LOADED, "move_f@generic"))
                                Script.Wait(10);
                            Function.Call(Hash.SET_PED_MOVEMENT_CLIPSET, Game.Player.Character, "move_f@generic", 1.0f);
                        }
                    }
                    else
                    {
                        Function.Call(Hash.RESET_PED_MOVEMENT_CLIPSET, Game.Player.Character);
                    }



                    // This releases any position freeze left on the player, so the respawned
                    // character can move.
                    Function.Call(Hash.FREEZE_ENTITY_POSITION, Game.Player.Character, 0);

                    // After death, hunger and thirst restart at 60 and the stoned and drunk levels
                    // drop to 0.
                    FoodAmount = 60;
                    DrinkAmount = 60;
                    StonedAmount = 0;
                    DrunkAmount = 0;

                    UltimateConfig.Save();
                    // The custom ped config is reloaded before the appearance is reapplied, so
                    // customization is rebuilt from the file and not from state held in memory.
                    CustomPedConfig = ScriptSettings.Load("./scripts/ProjectIxtatra/Settings/CustomPedConfig.ini");
                    ApplyCharacterCustomization2();

                    justDied = false;
                }
            }




            // Distance removal of car lock logic
            foreach (var CarLockLocation in CustomDoorLocation)
            {
                // Check if our character is within 10 units distance of the car lock location
                if (Game.Player.Character.Position.DistanceTo(CarLockLocation) <= 10f)
                {
                    // Get the prop
                    var PropaMarkerLocationA = World.GetNearbyProps(Game.Player.Character.Position, 10f, new Model[] { "prop_com_ls_door_01" })
                                                    .FirstOrDefault(p => p.Model.Hash == -550347177);
                    // Each door prop is found by its model name and then filtered again by a fixed
                    // hash. Door D is searched over 15 units instead of 10.
                    var PropaMarkerLocationB = World.GetNearbyProps(Game.Player.Character.Position, 10f, new Model[] { "prop_id2_11_gdoor" })
                                                        .FirstOrDefault(p => p.Model.Hash == 270330101);
                    var PropaMarkerLocationC = World.GetNearbyProps(Game.Player.Character.Position, 10f, new Model[] { "v_ilev_carmod3door" })
                                                        .FirstOrDefault(p => p.Model.Hash == -822900180);
                    var PropaMarkerLocationD = World.GetNearbyProps(Game.Player.Character.Position, 15f, new Model[] { "lr_prop_supermod_door_01" })
                                                        .FirstOrDefault(p => p.Model.Hash == -427498890);



                    if (PropaMarkerLocationA != null)
                    {
                        // Unfreeze the door and stop its movement
                        Function.Call(Hash.FREEZE_ENTITY_POSITION, PropaMarkerLocationA, false);
                        // Unfreezing a door lets it swing. Its velocity is zeroed right away so it
                        // does not keep moving after being released.
                        Function.Call(Hash.SET_ENTITY_VELOCITY, PropaMarkerLocationA, 0f, 0f, 0f);
                    }
                    if (PropaMarkerLocationB != null)
                    {
                        // Unfreeze the door and stop its movement
                        Function.Call(Hash.FREEZE_ENTITY_POSITION, PropaMarkerLocationB, false);
                        Function.Call(Hash.SET_ENTITY_VELOCITY, PropaMarkerLocationB, 0f, 0f, 0f);
                    }
                    if (PropaMarkerLocationC != null)
                    {
                        // Unfreeze the door and stop its movement
                        Function.Call(Hash.FREEZE_ENTITY_POSITION, PropaMarkerLocationC, false);
                        Function.Call(Hash.SET_ENTITY_VELOCITY, PropaMarkerLocationC, 0f, 0f, 0f);
                    }
                    if (PropaMarkerLocationD != null)
                    {
                        // Unfreeze the door
                        Function.Call(Hash.FREEZE_ENTITY_POSITION, PropaMarkerLocationD, false);
                    }

                }
            }
        }
        #endregion





        #region Key Presses
        /// <summary>
        /// Vehicle toggles use raw Windows key codes and not game controls. Seatbelt is N on AZERTY
        /// and Z otherwise, engine is X, and cruise is B. While the LS Customs menu is open, G
        /// toggles the doors instead.
        /// </summary>
        private void onKeyDown(object sender, KeyEventArgs e)
        {

            // Check our key we want to use to bring up our menu
            if (e.KeyCode == OpenMenuKey)
            {
                if (!MenuPool.AreAnyVisible)
                {
                    if (!IsFirstEverTime)
                    {
                        // Open the menu
                        TheMainMenu.Visible = true;

                    }
                }
            }

            if (e.KeyCode == OpenInventoryKey)
            {
                if (!MenuPool.AreAnyVisible)
                {
                    // Open the menu
                    TheInventoryMenu.Visible = true;
                }
            }



            if (Game.Player.Character.IsInVehicle())
            {
                if (!LsCustomsMenuOpen)
                {
                    if (usingAzerty)
                    {
                        // Checks which key is being pressed
                        if (e.KeyCode == Keys.N)
                        {
                            // Wearing the seatbelt blocks flying through the windscreen and being
                            // dragged out. The HUD image and the menu state label are kept in step
                            // with the flag.
                            wearingSeatbelt = !wearingSeatbelt;
                            if (wearingSeatbelt)
                            {
                                Game.Player.Character.CanFlyThroughWindscreen = false;
                                SeatbeltImage.Color = Color.LimeGreen;
                                ShowCustomNoti("Seatbelt Put On", Color.Green);
                                Game.Player.Character.CanBeDraggedOutOfVehicle = false;

                                CarSeatbeltState.AltTitle = "~g~ON";
                            }
                            else
                            {
                                Game.Player.Character.CanFlyThroughWindscreen = true;
                                SeatbeltImage.Color = Color.FromArgb(200, Color.Black);
                                ShowCustomNoti("Seatbelt Taken Off", Color.Red);
                                Game.Player.Character.CanBeDraggedOutOfVehicle = true;
                                
                                CarSeatbeltState.AltTitle = "~r~OFF";
                            }
                        }
                    }
                    else// Azerty is off so we use Qwerty (uk) keyboard settings by default
                    {
                        // Checks which key is being pressed
                        if (e.KeyCode == Keys.Z)
                        {
                            wearingSeatbelt = !wearingSeatbelt;
                            if (wearingSeatbelt)
                            {
                                Game.Player.Character.CanFlyThroughWindscreen = false;
                                SeatbeltImage.Color = Color.LimeGreen;
                                ShowCustomNoti("Seatbelt Put On", Color.Green);
                                Game.Player.Character.CanBeDraggedOutOfVehicle = false;

                                CarSeatbeltState.AltTitle = "~g~ON";
                            }
                            else
                            {
                                Game.Player.Character.CanFlyThroughWindscreen = true;
                                SeatbeltImage.Color = Color.FromArgb(200, Color.Black);
                                ShowCustomNoti("Seatbelt Taken Off", Color.Red);
                                Game.Player.Character.CanBeDraggedOutOfVehicle = true;
                                
                                CarSeatbeltState.AltTitle = "~r~OFF";
                            }
                        }
                    }
                    



                    // Checks which key is being pressed
                    if (e.KeyCode == Keys.X)
                    {
                        // Turning the engine off also cancels cruise control. The native is called
                        // as well as setting the property, and its last argument disables
                        // auto-start so the engine stays off.
                        if (Game.Player.Character.CurrentVehicle.IsEngineRunning)
                        {
                            isCruiseOn = false;
                            Game.Player.Character.CurrentVehicle.IsEngineRunning = false;
                            Function.Call(Hash.SET_VEHICLE_ENGINE_ON, Game.Player.Character.CurrentVehicle, false, false, true);
                            
                            CarEngineState.AltTitle = "~r~OFF";
                        }
                        else if (!Game.Player.Character.CurrentVehicle.IsEngineRunning)
                        {
                            Game.Player.Character.CurrentVehicle.IsEngineRunning = true;
                            Function.Call(Hash.SET_VEHICLE_ENGINE_ON, Game.Player.Character.CurrentVehicle, true, false, true);
                            
                            CarEngineState.AltTitle = "~g~ON";
                        }
                    }



                    // Checks which key is being pressed
                    if (e.KeyCode == Keys.B)
                    {
                        if (!MenuPool.AreAnyVisible)
                        {
                            // Cruise can only be toggled between speed 7 and 150, in the game's
                            // speed units. The speed is captured even when cruise turns off.
                            if (Game.Player.Character.CurrentVehicle.Speed <= 150 && Game.Player.Character.CurrentVehicle.Speed >= 7)
                            {
                                isCruiseOn = !isCruiseOn;

                                ActiveCruiseSpeed = Game.Player.Character.CurrentVehicle.Speed;
                                if (isCruiseOn)
                                {
                                    ShowCustomNoti("Cruise Control Enabled", Color.Green);
                                    
                                    CarCruiseState.AltTitle = "~g~ON";
                                }
                                else
                                {
                                    ShowCustomNoti("Cruise Control Disabled", Color.Red);
                                    
                                    CarCruiseState.AltTitle = "~r~OFF";
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Checks which key is being pressed
                    if (e.KeyCode == Keys.G)
                    {
                        // Toggle all doors open or closed while inside LS customs
                        foreach (var door in Game.Player.Character.CurrentVehicle.Doors)
                        {
                            if (door.IsOpen)
                            {
                                door.Close(false);
                            }
                            else
                            {
                                door.Open(false, false);
                            }
                        }
                        
                    }
                }

            }


            // Resets seatbelt and cruise control when we're out of a vehicle
            else
            {
                // On any key press outside a vehicle, the seatbelt and cruise state are reset.
                // This only happens on a key press, so the HUD can show stale state until a key is
                // pressed.
                if (wearingSeatbelt)
                {
                    wearingSeatbelt = false;



                    Game.Player.Character.CanFlyThroughWindscreen = true;
                    SeatbeltImage.Color = Color.FromArgb(200, Color.Black);
                    Game.Player.Character.CanBeDraggedOutOfVehicle = true;

                    isCruiseOn = false;
                    
                    CarSeatbeltState.AltTitle = "~r~OFF";
                }
                if (isCruiseOn)
                {
                    isCruiseOn = false;
                    
                    CarCruiseState.AltTitle = "~r~OFF";
                }
            }
        }
        #endregion





        unsafe public bool GetPositionOnRoadside(Vector3 position, Direction direction, out Vector3 output)
        {
            Vector3 roadsidePosition = default(Vector3);
            // The native writes its result straight into roadsidePosition through the pointer,
            // which is why this method is unsafe. The output is only meaningful when found is
            // true.
            bool found = Function.Call<bool>(Hash.GET_POSITION_BY_SIDE_OF_ROAD, position.X, position.Y, position.Z, (int)direction, (void*)&roadsidePosition);
            output = roadsidePosition;
            return found;
        }



        private void SetRespawnStat(bool toggle)
        {
            if (!toggle)
            {
                // Disabling the built-in respawn: global 5 is set to 1, respawn_controller is
                // terminated, hospital restart is turned off for each index from 1 to 6, and the
                // screen fades out after death. Some other code must then bring the player back,
                // and the justDied block in onTick is where that handling happens here.
                GlobalVariable.Get(5).Write<int>(1);
                Function.Call(Hash.TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME, "respawn_controller");
                Function.Call(Hash.DISABLE_HOSPITAL_RESTART, 1, true);
                Function.Call(Hash.DISABLE_HOSPITAL_RESTART, 2, true);
                Function.Call(Hash.DISABLE_HOSPITAL_RESTART, 3, true);
                Function.Call(Hash.DISABLE_HOSPITAL_RESTART, 4, true);
                Function.Call(Hash.DISABLE_HOSPITAL_RESTART, 5, true);
                Function.Call(Hash.DISABLE_HOSPITAL_RESTART, 6, true);
                Function.Call(Hash.SET_FADE_OUT_AFTER_DEATH, true);
            }
            else
            {
                // Re-enabling the built-in respawn reverses the disabled branch. Global 5 goes
                // back to 0, and respawn_controller is loaded, started, then released. This branch
                // clears police restarts 0 to 6 and pauses death-arrest restart, rather than
                // undoing the hospital flags set in the other branch.
                GlobalVariable.Get(5).Write<int>(0);
                Function.Call(Hash.REQUEST_SCRIPT, "respawn_controller");
                // This loop waits one frame at a time until the script has loaded.
                // START_NEW_SCRIPT is only valid after that point. The loop never gives up, so it
                // blocks this script's tick if the load never finishes.
                while (!Function.Call<bool>(Hash.HAS_SCRIPT_LOADED, "respawn_controller"))
                {
                    Script.Wait(0);
                }
                // 128 is the stack size passed to the started script.
                Function.Call(Hash.START_NEW_SCRIPT, "respawn_controller", 128);
                Function.Call(Hash.SET_SCRIPT_AS_NO_LONGER_NEEDED, "respawn_controller");
                Function.Call(Hash.DISABLE_POLICE_RESTART, 0, false);
                Function.Call(Hash.DISABLE_POLICE_RESTART, 1, false);
                Function.Call(Hash.DISABLE_POLICE_RESTART, 2, false);
                Function.Call(Hash.DISABLE_POLICE_RESTART, 3, false);
                Function.Call(Hash.DISABLE_POLICE_RESTART, 4, false);
                Function.Call(Hash.DISABLE_POLICE_RESTART, 5, false);
                Function.Call(Hash.DISABLE_POLICE_RESTART, 6, false);
                Function.Call(Hash.PAUSE_DEATH_ARREST_RESTART, false);
            }
        }

    }
}
