/*
 * Runs a vehicle mod shop. Each tick, CustomTick reads shop locations from an XML file. When the
 * player sits in a vehicle within 5 units of one and has no wanted level, a key press opens the
 * shop through PopulateCustomsMenu. That method clears and refills the shared LsMenu and
 * CustomiseMenu: repairs are priced first, then part, paint, light and plate menus are built from
 * the vehicle's current state. While the shop is open, the car's burnout and damage flags and the
 * player's ignored flag stay set, and CustomTick clears them once no MenuPool menu is visible.
 * Paint swatches apply as soon as they are highlighted, and SwapCamPositionLSCustom places a
 * camera around the car.
 */
using GTA; using GTA.Math; using GTA.UI; using GTA.Native; using System; using System.Collections.Generic; using System.Drawing; using System.Windows.Forms; using LemonUI; using LemonUI.Elements; using LemonUI.Menus; using System.IO; using System.Xml.Linq;
using LemonUI.Scaleform;
using iFruitAddon2;
using System.Runtime;
using Control = GTA.Control;
using Screen = GTA.UI.Screen;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        #region Main
        /// <summary>
        /// Needs to be called once per tick. The help text lasts a single frame, and the open,
        /// close and control steps are all checked again on each call. LsCustomsMenuOpen is the
        /// flag shared by the open step, the close step and the second location pass.
        /// </summary>
        void CustomTick()
        {
            // Each location pass has its own set of these, and each receives one location's X, Y
            // and Z after integer parsing.
            int positionX;
            int positionY;
            int positionZ;
            int positionXX;
            int positionYY;
            int positionZZ;

            #region Variables

            if (Game.Player.Character.IsInVehicle())
            {
                var veh = Game.Player.Character.CurrentVehicle;
                if (veh != null)
                {
                    if (!(veh.Type == VehicleType.Bicycle && veh.Type == VehicleType.Boat && veh.Type == VehicleType.Blimp && veh.Type == VehicleType.Plane && veh.Type == VehicleType.Heli && veh.Type == VehicleType.Submarine && veh.Type == VehicleType.Train) || veh.Type != VehicleType.Trailer)
                    {

                        // The location file is read again on every tick the player spends in a
                        // vehicle, so edits to it take effect at once. Without the file nothing is
                        // offered.
                        if (File.Exists(tuningShopPath))
                        {
                            XElement locationsXml = XElement.Load(tuningShopPath);
                            // Each Location element needs integer X, Y and Z attributes. A missing
                            // attribute gives null, so TryParse fails and the entry is skipped. A
                            // decimal value such as "12.5" is also rejected by int.TryParse and
                            // skipped.
                            var locations = locationsXml.Elements("Location");
                            foreach (var location in locations)
                            {
                                if (int.TryParse(location.Attribute("X")?.Value, out positionX) &&
                                    int.TryParse(location.Attribute("Y")?.Value, out positionY) &&
                                    int.TryParse(location.Attribute("Z")?.Value, out positionZ))
                                {
                                    // Shop points always sit on whole-number coordinates.
                                    // DistanceTo measures in three dimensions, so height counts: a
                                    // point at (100, 200, 30) is out of reach from (100, 200, 36).
                                    Vector3 position = new Vector3(positionX, positionY, positionZ);
                                    if (Game.Player.Character.Position.DistanceTo(position) <= 5f) // Check if player is near the location
                                    {
                                        // The prompt and key check run only while the shop is
                                        // closed, so pressing Context inside the shop does nothing
                                        // here.
                                        if (!LsCustomsMenuOpen)
                                        {
                                            // Check if the player has wanted level
                                            if (!(Game.Player.WantedLevel > 0))
                                            {
                                                Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse the mod shop");
                                                // IsControlJustPressed is true only on the tick the
                                                // key goes down, so holding the key opens the shop
                                                // once.
                                                if (Game.IsControlJustPressed(Control.Context))
                                                {
                                                    // The flag is set before the menus are built and
                                                    // shown, so the rest of this tick treats the shop as
                                                    // open.
                                                    LsCustomsMenuOpen = true;
                                                    // Menus are filled before LsMenu becomes visible, so
                                                    // the first visible frame already lists either the
                                                    // repair item or the customise entry.
                                                    PopulateCustomsMenu(Game.Player.Character.CurrentVehicle);
                                                    
                                                    LsMenu.Visible = true;
                                                    // These three settings last for the whole visit. The
                                                    // close step below clears the player flag and
                                                    // restores the two vehicle flags.
                                                    Game.Player.Character.CurrentVehicle.IsBurnoutForced = true;
                                                    Game.Player.Character.CurrentVehicle.CanBeVisiblyDamaged = false;
                                                    Game.Player.IgnoredByEveryone = true;
                                                }
                                            }
                                            else // Player has wanted level
                                            {
                                                // Shown on every tick the player is within range
                                                // while wanted, and the key is not checked at all in
                                                // that case.
                                                Screen.ShowHelpTextThisFrame("Lose the heat first");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs on every tick while the shop counts as open, including the tick it was opened.
            if (LsCustomsMenuOpen)
            {
                LightsMenu.Opening += (sender, e) =>
                {
                    Game.Player.Character.CurrentVehicle.SetScriptedLightSetting((ScriptedVehicleLightSetting)2);
                };

                // The shop counts as closed once no menu in MenuPool is visible. That covers
                // backing out of LsMenu and any other way all the shop menus get hidden.
                if (!MenuPool.AreAnyVisible)
                {
                    LsCustomsMenuOpen = false;
                    Game.Player.IgnoredByEveryone = false;
                    // This reads the player's last vehicle at close time, so the car is restored
                    // even after the player has left it.
                    Vehicle shopVehicle = Game.Player.Character.LastVehicle;
                    if (shopVehicle != null)
                    {
                        shopVehicle.CanBeVisiblyDamaged = true;
                        shopVehicle.IsBurnoutForced = false;
                    }
                }
                // These are written again on every open tick. The player keeps vehicle controls
                // while the menus are shown, and the phone stays blocked until the shop closes.
                LsMenu.DisableControls = false;
                CustomiseMenu.DisableControls = false;
                Game.DisableControlThisFrame(Control.Phone);
            }

            // This second pass repeats the proximity and open logic above, in a vehicle only. If
            // both passes see the same key press in one tick, the first has already set
            // LsCustomsMenuOpen, so the second does not open the menu again.
            if (File.Exists(tuningShopPath) && Game.Player.Character.IsInVehicle())
            {
                // A malformed file makes XElement.Load throw. In this pass the exception is
                // swallowed and the pass is skipped for that tick.
                try
                {
                    XElement locationsXml = XElement.Load(tuningShopPath);
                    var locations = locationsXml.Elements("Location");
                    foreach (var location in locations)
                    {
                        if (int.TryParse(location.Attribute("X")?.Value, out positionXX) &&
                            int.TryParse(location.Attribute("Y")?.Value, out positionYY) &&
                            int.TryParse(location.Attribute("Z")?.Value, out positionZZ))
                        {
                            Vector3 position = new Vector3(positionXX, positionYY, positionZZ);
                            if (Game.Player.Character.Position.DistanceTo(position) <= 5f) // Check if player is near the location
                            {
                                if (!LsCustomsMenuOpen)
                                {
                                    // Check if the player has wanted level
                                    if (!(Game.Player.WantedLevel > 0))
                                    {
                                        Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse the mod shop");
                                        if (Game.IsControlJustPressed(Control.Context))
                                        {
                                            LsCustomsMenuOpen = true;
                                            PopulateCustomsMenu(Game.Player.Character.CurrentVehicle);

                                            LsMenu.Visible = true;
                                            Game.Player.Character.CurrentVehicle.IsBurnoutForced = true;
                                            Game.Player.Character.CurrentVehicle.CanBeVisiblyDamaged = false;
                                            Game.Player.IgnoredByEveryone = true;
                                        }
                                    }
                                    else // Player has wanted level
                                    {
                                        Screen.ShowHelpTextThisFrame("Lose the heat first");
                                    }
                                }
                            }
                        }
                        
                    }
                }
                catch (Exception)
                {
                    
                }
            }
            #endregion
        }

        #endregion

        #region NavigationHeader
        /// <summary>
        /// The index picks a camera spot around the current vehicle. Every spot is 1 unit above the
        /// car's position, uses a 65 degree field of view and aims at the car. Index 0 is 4 units
        /// ahead, 1 is 4 behind, 2 is 4 to the left, and 3 is 6 ahead and 6 left, about 8.5 units
        /// away across the ground. Any other index leaves the rendering camera unchanged. Each
        /// valid index creates a new camera.
        /// </summary>
        private void SwapCamPositionLSCustom(int index)
        {
            if (index == 0)
            {
                Vehicle vehicle = Game.Player.Character.CurrentVehicle;

                Vector3 position = vehicle.Position + vehicle.ForwardVector * 4f;
                position.Z += 1f;
                // The zero rotation is only a starting value; PointAt turns the camera toward the
                // car right after.
                World.RenderingCamera = World.CreateCamera(position, Vector3.Zero, 65f);
                World.RenderingCamera.PointAt(vehicle);
            }
            if (index == 1)
            {
                Vehicle vehicle = Game.Player.Character.CurrentVehicle;

                Vector3 position = vehicle.Position - vehicle.ForwardVector * 4f;
                position.Z += 1f;
                World.RenderingCamera = World.CreateCamera(position, Vector3.Zero, 65f);
                World.RenderingCamera.PointAt(vehicle);
            }
            if (index == 2)
            {
                Vehicle vehicle = Game.Player.Character.CurrentVehicle;

                Vector3 position = vehicle.Position;
                // Subtracting the right vector moves the spot to the car's left side.
                position -= vehicle.RightVector * 4f;
                position.Z += 1f;
                World.RenderingCamera = World.CreateCamera(position, Vector3.Zero, 65f);
                World.RenderingCamera.PointAt(vehicle);
            }
            if (index == 3)
            {
                Vehicle vehicle = Game.Player.Character.CurrentVehicle;

                // Adding the forward offset and subtracting the right offset gives the front-left
                // diagonal. With 6 on each axis, the horizontal distance is 6 times the square
                // root of 2, about 8.49.
                Vector3 position = vehicle.Position;
                position += vehicle.ForwardVector * 6f;
                position -= vehicle.RightVector * 6f;
                position.Z += 1f;
                World.RenderingCamera = World.CreateCamera(position, Vector3.Zero, 65f);
                World.RenderingCamera.PointAt(vehicle);
            }
        }
        #endregion

        #region NavigationHeader
        /// <summary>
        /// Totals a repair price from the vehicle's damage. If anything is owed, it adds a priced
        /// item to LsMenu; if nothing is owed, it adds the CustomiseMenu entry instead. So
        /// customising is reached only after a repair is paid. The price is fixed when the shop
        /// opens and is not recounted while it stays open.
        /// </summary>
        private void GetRepairCost(Vehicle car)
        {
            // All damage states are read once, up front. Both the total and the purchase handler
            // use these values from the moment the shop opened.
            var frontleft = car.IsLeftHeadLightBroken;
            var frontright = car.IsRightHeadLightBroken;
            var frontbumper = car.IsFrontBumperBrokenOff;
            var rearbumper = car.IsRearBumperBrokenOff;
            var window = car.Windows.AllWindowsIntact;
            var body = car.BodyHealth;
            // These two calls use the same hash and differ only in their bool argument. Each true
            // result adds 75 further down.
            var lefttaillight = Function.Call<bool>((Hash)0x27B926779DEB502D, true);
            var righttaillight = Function.Call<bool>((Hash)0x27B926779DEB502D, false);
            var destoryedLight = Function.Call<bool>((Hash)0x5DB8010EE71FDEF2, car);

            int cost = 0;

            //Wheel Check
            foreach (var tire in car.Wheels)
            {
                if (tire.IsPunctured || tire.IsBursted)
                {
                    cost += 50;
                }
            }

            //Door Check
            foreach (var door in car.Doors)
            {
                if (door.IsBroken)
                {
                    cost += 100;
                }
            }

            //Headlight Check
            if (frontleft)
            {
                cost += 100;
            }
            if (frontright)
            {
                cost += 100;
            }

            //Bumper Check
            if (frontbumper)
            {
                cost += 115;
            }
            if (rearbumper)
            {
                cost += 115;
            }
            //Window Check
            if (!window)
            {
                cost += 200;
            }

            //Body Damage Check
            if (body >= 900 && body <= 1500)
            {
                cost += 200;
            }
            else if (body <= 899 && body >= 450)
            {
                cost += 400;
            }
            else if (body <= 449)
            {
                cost += 1500;
            }
            if (lefttaillight)
            {

                cost += 75;
            }
            if (righttaillight)
            {

                cost += 75;
            }
            if (destoryedLight)
            {
                cost += 75;
            }
            // Worked example: one burst tyre (50), a broken left headlight (100) and body health
            // 700 (400) total 550. That shows as a red $550 titled Repair Vehicle.
            if (cost >= 1)
            {


                // The price goes in the alt title, with red and bold text codes. The main title is
                // set just below from the total.
                var repair = new NativeItem("", "", $"~r~~h~${cost}");
                // A total of exactly 200 is titled Service Charge. For example, a car with body
                // health 950 and no other damage totals exactly 200.
                if (cost == 200)
                {
                    repair.Title = "Service Charge";
                }
                else
                {
                    repair.Title = "Repair Vehicle";
                }
                if (!LsMenu.Contains(repair))
                {
                    LsMenu.Add(repair);
                }
                else
                {
                    repair.AltTitle = $"{cost}";
                }
                // The handler captures cost and car from this call. Damage taken while the shop is
                // open does not change what is charged or which car is repaired.
                repair.Activated += (sender, e) =>
                {
                    // The balance is read again from the config when the item is pressed. After
                    // the deduction it is written back and saved at once, so the checked balance
                    // and the stored one match.
                    BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                    if (BankBalance >= cost)
                    {
                        BankBalance -= cost;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        // Uses the same test for exactly 200 as the title, to choose the
                        // notification wording.
                        if (cost == 200)
                        {
                            ShowCustomNoti2($"Spent ~g~${cost}~s~ on service charge", Color.Aqua);
                        }
                        else
                        {
                            ShowCustomNoti2($"Spent ~g~${cost}~s~ on repairs", Color.Aqua);
                        }
                        // The fuel level is saved before Repair and written back after it, so the
                        // repair leaves the tank as it was.
                        float fuel = car.FuelLevel;
                        car.Repair();
                        car.FuelLevel = fuel;
                        // Swaps the paid repair entry for the customise entry without closing the
                        // shop.
                        if (LsMenu.Contains(repair))
                        {
                            LsMenu.Remove(repair);
                        }
                        LsMenu.Add(CustomiseMenu);
                    }
                    else
                    {
                        // When the balance is short, nothing is charged or repaired and the item
                        // stays for another try.
                        ShowCustomNoti2("Insufficient bank funds", Color.Red);

                    }
                };
            }
            else
                LsMenu.Add(CustomiseMenu);
        }
        /// <summary>
        /// Rebuilds the whole shop for one vehicle each time it opens, and the order matters. Both
        /// menus are cleared first. The repair step then adds its item or the customise entry to
        /// LsMenu. Next the slot fields are filled with the parts now fitted, the builders add
        /// their submenus, and the Performance, Lights and Plate menus are added to CustomiseMenu
        /// last.
        /// </summary>
        private void PopulateCustomsMenu(Vehicle car)
        {
            LsMenu.Clear();
            CustomiseMenu.Clear();

            // Requested before any part menu is built from the vehicle's mods.
            Game.Player.Character.CurrentVehicle.Mods.RequestAdditionTextFile();

            // Runs before any builder, so the repair item or the customise entry is the first
            // thing added to the freshly cleared LsMenu.
            GetRepairCost(Game.Player.Character.CurrentVehicle);
           
            // These three menus are created fresh on every visit and registered with MenuPool.
            // That makes their visibility count toward the close check in CustomTick.
            PerformanceMenu = new NativeMenu("", "Performance Upgrades");
            LightsMenu = new NativeMenu("", "Lights");
            PlateMenu = new NativeMenu("", "Plate");
            MenuPool.Add(PerformanceMenu);
            MenuPool.Add(LightsMenu);
            MenuPool.Add(PlateMenu);
            // Each slot starts at the part the car has now, which closing a part menu without
            // buying puts back.
            slot0 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 0);
            slot1 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 1);
            slot2 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 2);
            slot3 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 3);
            slot4 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 4);
            slot5 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 5);
            slot6 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 6);
            slot7 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 7);
            slot8 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 8);
            slot9 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 9);
            slot10 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 10);
            slot11 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 11);
            slot12 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 12);
            slot13 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 13);
            slot14 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 14);
            slot15 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 15);
            slot16 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 16);
            slot17 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 17);
            slot19 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 19);
            slot20 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 20);
            slot25 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 25);
            slot26 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 26);
            slot27 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 27);
            slot28 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 28);
            slot29 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 29);
            slot30 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 30);
            slot31 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 31);
            slot32 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 32);
            slot33 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 33);
            slot34 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 34);
            slot35 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 35);
            slot36 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 36);
            slot37 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 37);
            slot38 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 38);
            slot39 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 39);
            slot40 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 40);
            slot41 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 41);
            slot42 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 42);
            slot43 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 43);
            slot44 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 44);
            slot45 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 45);
            slot48 = Function.Call<int>(Hash.GET_VEHICLE_MOD, car, 48);
            // The builders run only after every slot field above is filled. Each one takes the
            // vehicle again from the player rather than using car.
            GetSlot0(Game.Player.Character.CurrentVehicle);
            GetSlot1(Game.Player.Character.CurrentVehicle);
            GetSlot2(Game.Player.Character.CurrentVehicle);
            GetSlot3(Game.Player.Character.CurrentVehicle);
            GetSlot4(Game.Player.Character.CurrentVehicle);
            GetSlot5(Game.Player.Character.CurrentVehicle);
            GetSlot6(Game.Player.Character.CurrentVehicle);
            GetSlot7(Game.Player.Character.CurrentVehicle);
            GetSlot8(Game.Player.Character.CurrentVehicle);
            GetSlot9(Game.Player.Character.CurrentVehicle);
            GetSlot10(Game.Player.Character.CurrentVehicle);
            GetSlot11(Game.Player.Character.CurrentVehicle);
            GetSlot12(Game.Player.Character.CurrentVehicle);
            GetSlot13(Game.Player.Character.CurrentVehicle);
            GetSlot14(Game.Player.Character.CurrentVehicle);
            GetSlot15(Game.Player.Character.CurrentVehicle);
            GetSlot16(Game.Player.Character.CurrentVehicle);
            GetSlot17(Game.Player.Character.CurrentVehicle);
            GetSlot18(Game.Player.Character.CurrentVehicle);
            GetSlot19(Game.Player.Character.CurrentVehicle);
            GetSlot20(Game.Player.Character.CurrentVehicle);
            GetXenonColors(Game.Player.Character.CurrentVehicle);
            GetSlot22(Game.Player.Character.CurrentVehicle);
            GetSlot23(Game.Player.Character.CurrentVehicle);
            GetSlot24(Game.Player.Character.CurrentVehicle);
            GetSlot25(Game.Player.Character.CurrentVehicle);
            GetSlot26(Game.Player.Character.CurrentVehicle);
            GetSlot27(Game.Player.Character.CurrentVehicle);
            GetSlot28(Game.Player.Character.CurrentVehicle);
            GetSlot29(Game.Player.Character.CurrentVehicle);
            GetSlot30(Game.Player.Character.CurrentVehicle);
            GetSlot31(Game.Player.Character.CurrentVehicle);
            GetSlot32(Game.Player.Character.CurrentVehicle);
            GetSlot33(Game.Player.Character.CurrentVehicle);
            GetSlot34(Game.Player.Character.CurrentVehicle);
            GetSlot35(Game.Player.Character.CurrentVehicle);
            GetSlot36(Game.Player.Character.CurrentVehicle);
            GetSlot37(Game.Player.Character.CurrentVehicle);
            GetSlot38(Game.Player.Character.CurrentVehicle);
            GetSlot39(Game.Player.Character.CurrentVehicle);
            GetSlot40(Game.Player.Character.CurrentVehicle);
            GetSlot41(Game.Player.Character.CurrentVehicle);
            GetSlot42(Game.Player.Character.CurrentVehicle);
            GetSlot43(Game.Player.Character.CurrentVehicle);
            GetSlot44(Game.Player.Character.CurrentVehicle);
            GetSlot45(Game.Player.Character.CurrentVehicle);
            GetSlot46(Game.Player.Character.CurrentVehicle);
            GetSlot47(Game.Player.Character.CurrentVehicle);
            GetSlot48(Game.Player.Character.CurrentVehicle);
            GetAllExtras(Game.Player.Character.CurrentVehicle);
            // GetPaintMenu runs before the primary colour builders that add their submenus to
            // PrimaryMenu.
            GetPaintMenu(Game.Player.Character.CurrentVehicle);
            GetClassicColors(Game.Player.Character.CurrentVehicle);
            GetMatteColors(Game.Player.Character.CurrentVehicle);
            GetMetalColors(Game.Player.Character.CurrentVehicle);
            GetMetallicColors(Game.Player.Character.CurrentVehicle);
            GetUtilColors(Game.Player.Character.CurrentVehicle);
            GetWornColors(Game.Player.Character.CurrentVehicle);
            GetClassicColors2(Game.Player.Character.CurrentVehicle);
            GetMetallicColors2(Game.Player.Character.CurrentVehicle);
            GetMatteColors2(Game.Player.Character.CurrentVehicle);
            GetMetalColors2(Game.Player.Character.CurrentVehicle);
            GetUtilColors2(Game.Player.Character.CurrentVehicle);
            GetWornColors2(Game.Player.Character.CurrentVehicle);
            GetWheelColors(Game.Player.Character.CurrentVehicle);
            GetAllNeonColors(Game.Player.Character.CurrentVehicle);
            GetTireSmokeColors(Game.Player.Character.CurrentVehicle);
            GetAllLicencePlateStyles(Game.Player.Character.CurrentVehicle);
            GetInteriorColors(Game.Player.Character.CurrentVehicle);
            GetDashboardColors(Game.Player.Character.CurrentVehicle);
            GetPearlesentColors(Game.Player.Character.CurrentVehicle);
            GetPlateText(Game.Player.Character.CurrentVehicle);
            GetBulletProofTires(Game.Player.Character.CurrentVehicle);
            GetDriftfTires(Game.Player.Character.CurrentVehicle);
            // Added after every builder, so these three entries come last in CustomiseMenu.
            CustomiseMenu.Add(PerformanceMenu);
            CustomiseMenu.Add(LightsMenu);
            CustomiseMenu.Add(PlateMenu);
        }
        /// <summary>
        /// Builds the Classic submenu under PrimaryMenu, with one item per entry in ClassicColors.
        /// It is built only when the native check by hash on the car returns true. Highlighting an
        /// item paints the car at once, so colours preview as the player scrolls.
        /// </summary>
        private void GetClassicColors(Vehicle car)
        {
            // Stores the current primary colour in a shared field before any swatch here can
            // change it.
            primaryColor = car.Mods.PrimaryColor;
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
                ClassicColorMenu = new NativeMenu("", "Classic");
                MenuPool.Add(ClassicColorMenu);
                PrimaryMenu.Add(ClassicColorMenu);
                foreach (KeyValuePair<int, string> colorSetting in ClassicColors)
                {
                    NativeItem classicColorSwatch = new NativeItem(colorSetting.Value, "");
                    ClassicColorMenu.Add(classicColorSwatch);
                    // The key is copied to a local so each handler keeps its own colour index.
                    int colorIndex = colorSetting.Key;
                    // In LemonUI, Selected fires when an item becomes highlighted; Activated would
                    // need a press. So paint applies while browsing, with no charge here.
                    classicColorSwatch.Selected += (sender, args) =>
                    {
                        // The vehicle is looked up when the event fires, not taken from the car
                        // argument.
                        SetPrimaryClassicColor(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Sets the primary paint as paint type 0 and the given colour, keeping the secondary
        /// colour. SET_VEHICLE_COLOURS writes both colours, so the secondary has to be supplied
        /// again. A custom RGB secondary is read first and reapplied after the call; a stock
        /// secondary is passed back as it is.
        /// </summary>
        private void SetPrimaryClassicColor(Vehicle vehicle, int colorIndex)
        {
            // Mod kit 0 is applied before the mod colour native changes the paint.
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            if (vehicle.Mods.IsSecondaryColorCustom)
            {
                Color customSecondaryColor = vehicle.Mods.CustomSecondaryColor;
                // Arguments are paint type 0, the chosen colour and 0 for the last value.
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 0, colorIndex, 0);
                // The secondary slot is written as 134 here. The saved RGB is applied straight
                // after, so the custom secondary survives the change.
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, colorIndex, 134);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, vehicle, customSecondaryColor.R, customSecondaryColor.G, customSecondaryColor.B);

            }
            else
            {
                // The stock secondary is read before the write and passed back unchanged.
                VehicleColor vehicleColor = vehicle.Mods.SecondaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 0, colorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, colorIndex, vehicleColor);
              
            }

        }

        /// <summary>
        /// Works like GetClassicColors, using MetallicColors and the Metallic submenu. It does not
        /// store the primary colour first.
        /// </summary>
        private void GetMetallicColors(Vehicle car)
        {
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {

                MetallicMenu = new NativeMenu("", "Metallic");
                MenuPool.Add(MetallicMenu);
                PrimaryMenu.Add(MetallicMenu);
                foreach (KeyValuePair<int, string> colorSetting in MetallicColors)
                {
                    NativeItem metallicColorSwatch = new NativeItem(colorSetting.Value);
                    MetallicMenu.Add(metallicColorSwatch);
                    int colorIndex = colorSetting.Key;
                    metallicColorSwatch.Selected += (sender, args) =>
                    {
                        SetPrimaryMetallicColor(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Same steps as SetPrimaryClassicColor, but with paint type 1.
        /// </summary>
        private void SetPrimaryMetallicColor(Vehicle vehicle, int colorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);

            if (vehicle.Mods.IsSecondaryColorCustom)
            {
                Color customSecondaryColor = vehicle.Mods.CustomSecondaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 1, colorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, colorIndex, 134);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, vehicle, customSecondaryColor.R, customSecondaryColor.G, customSecondaryColor.B);

            }
            else
            {
                VehicleColor vehicleColor = vehicle.Mods.SecondaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 1, colorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, colorIndex, vehicleColor);

            }
        }

        /// <summary>
        /// Works like GetClassicColors, using MatteColors and the Matte submenu under PrimaryMenu.
        /// </summary>
        private void GetMatteColors(Vehicle car)
        {
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
                MatteColorMenu = new NativeMenu("", "Matte");
                MenuPool.Add(MatteColorMenu);
                PrimaryMenu.Add(MatteColorMenu);
                foreach (KeyValuePair<int, string> colorSetting in MatteColors)
                {
                    NativeItem matteColorSwatch = new NativeItem(colorSetting.Value);
                    MatteColorMenu.Add(matteColorSwatch);
                    int colorIndex = colorSetting.Key;
                    matteColorSwatch.Selected += (sender, args) =>
                    {
                        SetPrimaryMatteColor(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Same steps as SetPrimaryClassicColor, but with paint type 3, keeping a custom or stock
        /// secondary.
        /// </summary>
        private void SetPrimaryMatteColor(Vehicle vehicle, int colorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            if (vehicle.Mods.IsSecondaryColorCustom)
            {
                Color customSecondaryColor = vehicle.Mods.CustomSecondaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 3, colorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, colorIndex, 134);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, vehicle, customSecondaryColor.R, customSecondaryColor.G, customSecondaryColor.B);

            }
            else
            {
                VehicleColor vehicleColor = vehicle.Mods.SecondaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 3, colorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, colorIndex, vehicleColor);

            }
        }
        /// <summary>
        /// Works like GetClassicColors, using MetalsColors and the Metals submenu, under the same
        /// native check.
        /// </summary>
        private void GetMetalColors(Vehicle car)
        {

            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {

                MetalColorMenu = new NativeMenu("", "Metals");
                MenuPool.Add(MetalColorMenu);
                PrimaryMenu.Add(MetalColorMenu);
                foreach (KeyValuePair<int, string> colorSetting in MetalsColors)
                {
                    NativeItem metalColorSwatch = new NativeItem(colorSetting.Value);
                    MetalColorMenu.Add(metalColorSwatch);
                    int colorIndex = colorSetting.Key;
                    metalColorSwatch.Selected += (sender, args) =>
                    {
                        SetPrimaryMetalColor(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Same steps as SetPrimaryClassicColor, but with paint type 4, keeping a custom or stock
        /// secondary.
        /// </summary>
        private void SetPrimaryMetalColor(Vehicle vehicle, int colorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            if (vehicle.Mods.IsSecondaryColorCustom)
            {
                Color customSecondaryColor = vehicle.Mods.CustomSecondaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 4, colorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, colorIndex, 134);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, vehicle, customSecondaryColor.R, customSecondaryColor.G, customSecondaryColor.B);

            }
            else
            {
                VehicleColor vehicleColor = vehicle.Mods.SecondaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 4, colorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, colorIndex, vehicleColor);

            }
        }
        /// <summary>
        /// Works like GetClassicColors, using UtilColors and the Utility submenu. Highlighting an
        /// item calls SetPrimaryUtilColor with that entry's key.
        /// </summary>
        private void GetUtilColors(Vehicle car)
        {
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
                UtilColorMenu = new NativeMenu("", "Utility");
                MenuPool.Add(UtilColorMenu);
                PrimaryMenu.Add(UtilColorMenu);
                foreach (KeyValuePair<int, string> colorSetting in UtilColors)
                {
                    NativeItem utilColorSwatch = new NativeItem(colorSetting.Value);
                    UtilColorMenu.Add(utilColorSwatch);
                    int colorIndex = colorSetting.Key;
                    utilColorSwatch.Selected += (sender, args) =>
                    {
                        SetPrimaryUtilColor(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        #endregion
    }
}
