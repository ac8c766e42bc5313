/*
 * Builds the vehicle-customisation submenus of a LemonUI mod shop for one car and wires each entry
 * to a native call that changes that car. Each method either creates a NativeMenu, registers it
 * with MenuPool and nests it under a parent menu, or adds items to a parent menu that must already
 * be assigned: CustomiseMenu, ModSlotMenu23, LightsMenu, PlateMenu or PaintMenu. GetPaintMenu
 * assigns PaintMenu, so it has to run before the interior, dashboard and pearlescent builders.
 * Paid entries re-read the bank balance from UltimateConfig on every use, and save the reduced
 * balance before changing the car.
 */
namespace ProjectIxtatra
{
    using System;
    using System.Drawing;
    using GTA;
    using GTA.Native;
    using LemonUI;
    using LemonUI.Menus;

    public partial class Main : Script
    {
        /// <summary>
        /// Adds a tyre smoke submenu under ModSlotMenu23 with three RGB sliders and a list of named
        /// presets. The sliders and the presets both end in SET_VEHICLE_TYRE_SMOKE_COLOR on the
        /// same car, so the two controls stay in step.
        /// </summary>
        private void GetTireSmokeColors(Vehicle car)
        {
            // Switches mod slot 20 on for the car before any colour can be picked from the menu.
            Function.Call(Hash.TOGGLE_VEHICLE_MOD, car, 20, true);
            this.TireSmokeColorMenu = new NativeMenu(string.Empty, "Tyre Smoke");
            // Starts empty and is filled from CustomColorsList below.
            var TyreSmokeColor = new NativeListItem<string>("Tyre Smoke Color", Array.Empty<string>());
            // The menu is registered with MenuPool so the pool processes and draws it. Adding it
            // to ModSlotMenu23 creates the entry that opens it from that parent.
            MenuPool.Add(this.TireSmokeColorMenu);
            this.ModSlotMenu23.Add(this.TireSmokeColorMenu);
            this.TireSmokeColorMenu.Add(this.redValue);
            this.TireSmokeColorMenu.Add(this.greenValue);
            this.TireSmokeColorMenu.Add(this.blueValue);
            this.TireSmokeColorMenu.Add(TyreSmokeColor);

            // Fills each slider with 0 to 255, so a slider's SelectedIndex equals the colour
            // channel value it shows. For example, index 128 sends 128 to the native.
            for (int i = 0; i < 256; i++)
            {
                this.redValue.Add(i);
                this.greenValue.Add(i);
                this.blueValue.Add(i);

                // This attaches the event handlers for the RGB sliders, so they can directly control the tyre smoke color.
                this.redValue.ItemChanged += (sender, e) => { Function.Call(Hash.SET_VEHICLE_TYRE_SMOKE_COLOR, car, this.redValue.SelectedIndex, this.greenValue.SelectedIndex, this.blueValue.SelectedIndex); };
                // Every slider handler sends all three current indices, so moving one channel
                // keeps the other two as they are.
                this.greenValue.ItemChanged += (sender, e) => { Function.Call(Hash.SET_VEHICLE_TYRE_SMOKE_COLOR, car, this.redValue.SelectedIndex, this.greenValue.SelectedIndex, this.blueValue.SelectedIndex); };
                this.blueValue.ItemChanged += (sender, e) => { Function.Call(Hash.SET_VEHICLE_TYRE_SMOKE_COLOR, car, this.redValue.SelectedIndex, this.greenValue.SelectedIndex, this.blueValue.SelectedIndex); };
            }

            // Each preset gets its own name entry and its own handler on the shared list item.
            // When the selection changes, only the handler whose captured name equals the newly
            // selected item acts.
            foreach (var p in this.CustomColorsList)
            {
                // The Color channels are widened to int, so they can be passed to the native and
                // used directly as slider indices in 0 to 255.
                var name = p.Key; int red = p.Value.R; int green = p.Value.G; int blue = p.Value.B;
                TyreSmokeColor.Add(name);
                int localR = red; int localG = green; int localB = blue;
                // A preset applies its colour to the car and then moves the three sliders to the
                // same values. The slider display then matches the preset, and a later slider
                // change starts from the preset colour rather than the earlier one.
                TyreSmokeColor.ItemChanged += (sender, e) => { if (TyreSmokeColor.SelectedItem == name) { Function.Call(Hash.SET_VEHICLE_TYRE_SMOKE_COLOR, car, localR, localG, localB); this.redValue.SelectedIndex = localR; this.greenValue.SelectedIndex = localG; this.blueValue.SelectedIndex = localB; } };
            }
        }

        /// <summary>
        /// Creates an "Extras" submenu under CustomiseMenu and, for each extra slot from 0 to 15
        /// that DOES_EXTRA_EXIST reports for this car, adds a checkbox that toggles it. Slots the
        /// model lacks get no item, so the menu can be empty.
        /// </summary>
        private void GetAllExtras(Vehicle car)
        {
            // A new menu object is assigned to ModSlotMenu53 on each call.
            this.ModSlotMenu53 = new NativeMenu(string.Empty, "Extras");
            MenuPool.Add(this.ModSlotMenu53);
            CustomiseMenu.Add(this.ModSlotMenu53);

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 0))
            {
                var extra0 = new NativeCheckboxItem("Extra 0");
                this.ModSlotMenu53.Add(extra0);

                // The pattern in this handler is repeated for slots 1 to 15 below, with only the
                // slot number changing.
                extra0.CheckboxChanged += (sender, e) =>
                {
                    // The fuel level is read before the extra is toggled and written back after
                    // it. The car therefore keeps the fuel it had before the toggle.
                    float fuelLevel = car.FuelLevel;
                    // SET_VEHICLE_EXTRA takes a disable flag as its last argument. A checked box
                    // passes 0 to show the extra, and an unchecked box passes 1 to hide it.
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 0, extra0.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 1))
            {
                var extra1 = new NativeCheckboxItem("Extra 1");
                ModSlotMenu53.Add(extra1);
                extra1.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 1, extra1.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 2))
            {
                var extra2 = new NativeCheckboxItem("Extra 2");
                ModSlotMenu53.Add(extra2);
                extra2.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 2, extra2.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 3))
            {
                var extra3 = new NativeCheckboxItem("Extra 3");
                ModSlotMenu53.Add(extra3);
                extra3.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 3, extra3.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 4))
            {
                var extra4 = new NativeCheckboxItem("Extra 4");
                ModSlotMenu53.Add(extra4);
                extra4.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 4, extra4.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 5))
            {
                var extra5 = new NativeCheckboxItem("Extra 5");
                ModSlotMenu53.Add(extra5);
                extra5.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 5, extra5.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 6))
            {
                var extra6 = new NativeCheckboxItem("Extra 6");
                ModSlotMenu53.Add(extra6);
                extra6.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 6, extra6.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 7))
            {
                var extra7 = new NativeCheckboxItem("Extra 7");
                ModSlotMenu53.Add(extra7);
                extra7.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 7, extra7.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 8))
            {
                var extra8 = new NativeCheckboxItem("Extra 8");
                ModSlotMenu53.Add(extra8);
                extra8.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 8, extra8.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 9))
            {
                var extra9 = new NativeCheckboxItem("Extra 9");
                ModSlotMenu53.Add(extra9);
                extra9.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 9, extra9.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 10))
            {
                var extra10 = new NativeCheckboxItem("Extra 10");
                ModSlotMenu53.Add(extra10);
                extra10.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 10, extra10.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 11))
            {
                var extra11 = new NativeCheckboxItem("Extra 11");
                ModSlotMenu53.Add(extra11);
                extra11.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 11, extra11.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 12))
            {
                var extra12 = new NativeCheckboxItem("Extra 12");
                ModSlotMenu53.Add(extra12);
                extra12.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 12, extra12.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 13))
            {
                var extra13 = new NativeCheckboxItem("Extra 13");
                ModSlotMenu53.Add(extra13);
                extra13.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 13, extra13.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 14))
            {
                var extra14 = new NativeCheckboxItem("Extra 14");
                ModSlotMenu53.Add(extra14);
                extra14.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 14, extra14.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }

            if (Function.Call<bool>(Hash.DOES_EXTRA_EXIST, car, 15))
            {
                var extra15 = new NativeCheckboxItem("Extra 15");
                ModSlotMenu53.Add(extra15);
                extra15.CheckboxChanged += (sender, e) =>
                {
                    float fuelLevel = car.FuelLevel;
                    Function.Call(Hash.SET_VEHICLE_EXTRA, car, 15, extra15.Checked == true ? 0 : 1);
                    car.FuelLevel = fuelLevel;
                };
            }
        }

        /// <summary>
        /// Adds a xenon colour list to LightsMenu, which must already be assigned.
        /// </summary>
        private void GetXenonColors(Vehicle car)
        {
            var LightColorList = new NativeListItem<string>("Zenon Color", Array.Empty<string>());

            // Builds 13 entries, so the list position runs from 0 to 12. GetXenonNames(i) must
            // return the label for native index i, because the list index is sent unchanged.
            for (int i = 0; i < 13; i++)
            {
                string lightName = this.GetXenonNames(i);
                LightColorList.Add(lightName);
            }

            LightColorList.ItemChanged += (sender, e) =>
            {
                int lightIndex = LightColorList.SelectedIndex;
                // The car is checked again when the handler runs, because the list can outlive the
                // vehicle. If the vehicle no longer exists, changing the selection does nothing.
                if (car != null && car.Exists())
                {
                    Function.Call(Hash.SET_VEHICLE_XENON_LIGHT_COLOR_INDEX, car, lightIndex);
                }
            };

            this.LightsMenu.Add(LightColorList);
        }

        /// <summary>
        /// Adds a plate style list to PlateMenu, where the selected position from 0 to 12 is passed
        /// directly as the plate text index.
        /// </summary>
        private void GetAllLicencePlateStyles(Vehicle car)
        {
            var licensePlateList = new NativeListItem<string>("License Plate Type", Array.Empty<string>());

            // The label at position i comes from GetLicencePlateNames(i). Label order must
            // therefore follow the native's index order.
            for (int i = 0; i < 13; i++)
            {
                string lPlateName = this.GetLicencePlateNames(i);
                licensePlateList.Add(lPlateName);
            }

            licensePlateList.ItemChanged += (sender, e) =>
            {
                if (car != null && car.Exists())
                {
                    int lPlateIndex = licensePlateList.SelectedIndex;
                    Function.Call(Hash.SET_VEHICLE_NUMBER_PLATE_TEXT_INDEX, car, lPlateIndex);
                }
            };

            this.PlateMenu.Add(licensePlateList);
        }

        /// <summary>
        /// Adds an interior colour submenu under PaintMenu, so GetPaintMenu must have run first.
        /// interiorColorList maps a native colour index (Key) to its display label (Value).
        /// </summary>
        private void GetInteriorColors(Vehicle car)
        {
            this.interiorColorMenu = new NativeMenu(string.Empty, "Interior Color");
            MenuPool.Add(this.interiorColorMenu);
            this.PaintMenu.Add(this.interiorColorMenu);

            foreach (var item in this.interiorColorList)
            {
                var TempItem = new NativeItem(item.Value);
                this.interiorColorMenu.Add(TempItem);
                // The key is copied into a local so each item's handler holds its own index.
                var colorIndex = item.Key;
                // Applies on Selected, which LemonUI raises when the item becomes the current one.
                // Moving through the list therefore recolours the interior without pressing the
                // item.
                TempItem.Selected += (sender, args) => Function.Call(Hash.SET_VEHICLE_EXTRA_COLOUR_5, car, colorIndex);
            }
        }

        /// <summary>
        /// Mirrors GetInteriorColors for the dashboard, reading DashboardColorList and applying
        /// through SET_VEHICLE_EXTRA_COLOUR_6 on selection.
        /// </summary>
        private void GetDashboardColors(Vehicle car)
        {
            this.dashboardColorMenu = new NativeMenu(string.Empty, "Dashboard Color");
            MenuPool.Add(this.dashboardColorMenu);
            this.PaintMenu.Add(this.dashboardColorMenu);

            foreach (var item in this.DashboardColorList)
            {
                var TempItem = new NativeItem(item.Value);
                this.dashboardColorMenu.Add(TempItem);
                var colorIndex = item.Key;
                TempItem.Selected += (sender, args) => Function.Call(Hash.SET_VEHICLE_EXTRA_COLOUR_6, car, colorIndex);
            }
        }

        /// <summary>
        /// Adds a pearlescent colour submenu under PaintMenu, with one item per entry of
        /// pearlescentColors (Key is the colour index, Value the label).
        /// </summary>
        private void GetPearlesentColors(Vehicle car)
        {
            this.pearlesentColorMenu = new NativeMenu(string.Empty, "Pearlescent Color");
            MenuPool.Add(this.pearlesentColorMenu);
            this.PaintMenu.Add(this.pearlesentColorMenu);

            foreach (var item in this.pearlescentColors)
            {
                var TempItem = new NativeItem(item.Value);
                this.pearlesentColorMenu.Add(TempItem);
                var colorIndex = item.Key;

                TempItem.Selected += (sender, args) =>
                {
                    // SET_VEHICLE_EXTRA_COLOURS sets the pearlescent and wheel colours together.
                    // Passing the car's current RimColor changes only the pearlescent colour and
                    // leaves the wheels as they are.
                    Function.Call(Hash.SET_VEHICLE_EXTRA_COLOURS, car, colorIndex, (int)(car.Mods.RimColor));
                };
            }
        }

        /// <summary>
        /// Adds a "$50" plate text entry to PlateMenu. Activating it charges the bank balance and
        /// then asks for new plate text.
        /// </summary>
        private void GetPlateText(Vehicle car)
        {
            var plateMenu = new NativeItem("Plate Text", string.Empty, "$50");
            this.PlateMenu.Add(plateMenu);
            plateMenu.Activated += (sender, args) =>
            {
                // The balance is reloaded from the config on each press, so a balance saved
                // elsewhere since the last press is the one checked. For example, a balance of 120
                // passes the check and is saved as 70.
                this.BankBalance = this.UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                if (this.BankBalance >= 50)
                {
                    this.BankBalance -= 50;
                    this.UltimateConfig.SetValue("MONEY", "Bank Balance", this.BankBalance);
                    this.UltimateConfig.Save();
                    ShowCustomNoti("Purchased for ~g~$50", Color.Aqua);
                    // Input is limited to 8 characters. An empty result leaves the current plate
                    // unchanged, and any text of 1 to 8 characters replaces it.
                    string carPlateText = Game.GetUserInput(WindowTitle.FMMC_KEY_TIP8, string.Empty, 8);
                    if (carPlateText.Length > 0)
                    {
                        if (carPlateText.Length <= 8)
                        {
                            car.Mods.LicensePlate = carPlateText;
                        }
                    }
                }
                else
                {
                    ShowCustomNoti("Insufficient funds in bank account", Color.Red);
                }
            };

        }

        /// <summary>
        /// Creates the "Colors" menu under CustomiseMenu and the primary and secondary colour
        /// submenus inside it. This assigns PaintMenu, which the interior, dashboard and
        /// pearlescent builders add their submenus to.
        /// </summary>
        private void GetPaintMenu(Vehicle car)
        {
            this.PaintMenu = new NativeMenu("Color Shop", "Colors");
            MenuPool.Add(this.PaintMenu);
            CustomiseMenu.Add(this.PaintMenu);

            this.PrimaryMenu = new NativeMenu("Primary Color", "Primary Color");
            this.SecondaryMenu = new NativeMenu("Secondary Color", "Secondary Color");

            MenuPool.Add(this.PrimaryMenu);
            MenuPool.Add(this.SecondaryMenu);

            this.PaintMenu.Add(this.PrimaryMenu);
            this.PaintMenu.Add(this.SecondaryMenu);
        }

        /// <summary>
        /// Adds the shared bulletProofTires checkbox to ModSlotMenu23 and sets its initial state
        /// from the car before attaching the purchase handler.
        /// </summary>
        private void GetBulletProofTires(Vehicle car)
        {
            this.ModSlotMenu23.Add(this.bulletProofTires);
            // The box is ticked here when the car's tyres cannot burst. This happens before the
            // handler is subscribed, so the initial sync cannot reach the handler and charge the
            // player.
            if (car.CanTiresBurst == false)
            {
                this.bulletProofTires.Checked = true;
            }

            // Ticking or unticking the box both cost $200. With a balance below 200 the car is not
            // changed and only the failure notice is shown.
            this.bulletProofTires.CheckboxChanged += (sender, args) =>
            {
                this.BankBalance = this.UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                if (this.BankBalance >= 200)
                {
                    this.BankBalance -= 200;
                    this.UltimateConfig.SetValue("MONEY", "Bank Balance", this.BankBalance);
                    this.UltimateConfig.Save();
                    ShowCustomNoti("Purchased for $200", Color.Aqua);
                    // The box state decides the native argument: checked turns tyre bursting off,
                    // and unchecked turns it back on.
                    if (this.bulletProofTires.Checked)
                    {
                        Function.Call(Hash.SET_VEHICLE_TYRES_CAN_BURST, car, false);
                    }
                    else if (!this.bulletProofTires.Checked)
                    {
                        Function.Call(Hash.SET_VEHICLE_TYRES_CAN_BURST, car, true);
                    }
                }
                else
                {
                    ShowCustomNoti("Insufficient money in bank", Color.Red);
                }
            };
        }

        /// <summary>
        /// Works like GetBulletProofTires for the driftTires checkbox. It reads the current state
        /// with GET_DRIFT_TYRES_SET and charges $200 per toggle.
        /// </summary>
        private void GetDriftfTires(Vehicle car)
        {
            this.ModSlotMenu23.Add(this.driftTires);

            // The box is ticked before the handler is attached, so reflecting drift tyres the car
            // already has does not trigger a purchase.
            if (Function.Call<bool>(Hash.GET_DRIFT_TYRES_SET, car))
            {
                this.driftTires.Checked = true;
            }

            this.driftTires.CheckboxChanged += (sender, args) =>
            {
                this.BankBalance = this.UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                if (this.BankBalance >= 200)
                {
                    this.BankBalance -= 200;
                    this.UltimateConfig.SetValue("MONEY", "Bank Balance", this.BankBalance);
                    this.UltimateConfig.Save();
                    ShowCustomNoti("Purchased for $200", Color.Aqua);
                    if (this.driftTires.Checked)
                    {
                        // A checked box enables drift tyres on the car and an unchecked box
                        // disables them. The change is made only after the balance check has
                        // passed and the new balance has been saved.
                        Function.Call(Hash.SET_DRIFT_TYRES, car, true);
                    }
                    else if (!this.driftTires.Checked)
                    {
                        Function.Call(Hash.SET_DRIFT_TYRES, car, false);
                    }
                }
                else
                {
                    ShowCustomNoti("Insufficient money in bank", Color.Red);
                }
            };
        }
    }
}
