/*
 * Builds LemonUI colour submenus for a mod shop and applies the picked paint or light colour to
 * the player's vehicle through native calls. Each Get method runs a native check on the vehicle
 * and, if it passes, creates a submenu, registers it in MenuPool and attaches it to PrimaryMenu or
 * SecondaryMenu. It adds one item per entry of a colour dictionary, and each item's Selected
 * handler calls a matching Set method. The Set methods rewrite one paint slot while carrying the
 * other slot's current colour through, including a custom RGB colour. GetWheelColors and
 * GetAllNeonColors add list and checkbox items for wheel colour and neon lights, and the neon
 * checkboxes charge $300 against the bank balance stored in UltimateConfig.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GTA;
using GTA.Native;
using GTA.Math;
using GTA.UI;
using LemonUI;
using LemonUI.Menus;
using LemonUI.Scaleform;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Sets the primary paint to ColorIndex, using 1 as the mod colour type argument, and keeps
        /// the current secondary colour. The custom branch and the plain branch differ only in how
        /// the secondary is carried over.
        /// </summary>
        void SetPrimaryUtilColor(Vehicle vehicle, int ColorIndex)
        {
            // Mod kit 0 is set before any mod colour native so those calls have a kit to work on;
            // every Set method in this file starts the same way.
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            // A custom secondary has no palette index to pass back, so its RGB is read first and
            // written back after SET_VEHICLE_COLOURS has replaced both slots.
            if (vehicle.Mods.IsSecondaryColorCustom)
            {
                var sc = vehicle.Mods.CustomSecondaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 1, ColorIndex, 0);
                // The secondary slot receives 134 as a placeholder index, and the saved RGB is
                // then reapplied on top of it by the next call.
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, ColorIndex, 134);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, vehicle, sc.R, sc.G, sc.B);
                return;
            }
            // In the plain case the current secondary index is passed straight back, so only the
            // primary changes.
            var secondaryColor = vehicle.Mods.SecondaryColor;
            Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, 1, ColorIndex, 0);
            Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, ColorIndex, secondaryColor);
        }
        /// <summary>
        /// Builds the "Worn" submenu under PrimaryMenu. It creates nothing when the native check on
        /// the vehicle returns false, and the WornColorMenu field then keeps whatever it held
        /// before.
        /// </summary>
        void GetWornColors(Vehicle car)
        {
            // Every Get method in this file is gated by this same native check on the passed
            // vehicle.
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
              
                WornColorMenu = new NativeMenu("", "Worn");
                MenuPool.Add(WornColorMenu);
                PrimaryMenu.Add(WornColorMenu);
                // Items appear in the order in which WornColors enumerates them; the key is the
                // palette index and the value is the label shown.
                foreach (KeyValuePair<int, string> entry in WornColors)
                {
                    NativeItem colorItem = new NativeItem(entry.Value);
                    WornColorMenu.Add(colorItem);
                    
                    // Copies the key into a local so each handler captures its own index. For a
                    // dictionary holding {21, "Black"}, the "Black" item always passes 21.
                    int colorIndex = entry.Key;
                    
                    // The handler recolours whatever vehicle the player sits in when LemonUI
                    // raises Selected, not the car passed to the builder. That car is used only
                    // for the gate check.
                    colorItem.Selected += (sender, args) =>
                    {
                        SetPrimaryWornColor(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Same flow as SetPrimaryUtilColor, but it passes -1 as the mod colour type argument to
        /// SET_VEHICLE_MOD_COLOR_1.
        /// </summary>
        void SetPrimaryWornColor(Vehicle vehicle, int ColorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            if (vehicle.Mods.IsSecondaryColorCustom)
            {
                var sc = vehicle.Mods.CustomSecondaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, -1, ColorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, ColorIndex, 134);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, vehicle, sc.R, sc.G, sc.B);
                return;
            }
            var secondaryColor = vehicle.Mods.SecondaryColor;
            Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, -1, ColorIndex, 0);
            Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, ColorIndex, secondaryColor);
        }

        /// <summary>
        /// Builds the "Classic Secondary" submenu under SecondaryMenu from ClassicColors. Each item
        /// recolours only the secondary slot of the current vehicle.
        /// </summary>
        void GetClassicColors2(Vehicle car)
        {
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
                ClassicColorMenu2 = new NativeMenu("", "Classic Secondary");
                MenuPool.Add(ClassicColorMenu2);

                // Registering the menu in MenuPool comes first, and adding it to SecondaryMenu
                // then exposes it as a submenu entry there.
                SecondaryMenu.Add(ClassicColorMenu2);
               
                foreach (KeyValuePair<int, string> entry in ClassicColors)
                {
                    NativeItem colorItem = new NativeItem(entry.Value);
                    ClassicColorMenu2.Add(colorItem);

                    int colorIndex = entry.Key;

                    colorItem.Selected += (sender, args) =>
                    {
                        SetSecondaryClassicColor2(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Sets the secondary paint to ColorIndex with mod colour type 0 and preserves the primary,
        /// mirroring the primary setters with the slots swapped.
        /// </summary>
        void SetSecondaryClassicColor2(Vehicle vehicle, int ColorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            {
                // A custom primary is saved as RGB, 134 is passed as the primary index, and the
                // RGB is then restored so the custom primary survives the recolour.
                if (vehicle.Mods.IsPrimaryColorCustom)
                {
                    var c = vehicle.Mods.CustomPrimaryColor;
                    Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 0, ColorIndex, 0);
                    Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, 134, ColorIndex);
                    Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, vehicle, c.R, c.G, c.B);
                    return;
                }
                // In the plain case the current primary index is passed back unchanged. The
                // pearlescent value read here does not reach any call.
                var primaryColor = vehicle.Mods.PrimaryColor;
                var pearlColor = vehicle.Mods.PearlescentColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 0, ColorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, primaryColor, ColorIndex);
            }
        }

        /// <summary>
        /// Builds the "Metallic Secondary" submenu from MetallicColors. Its items route to
        /// SetPrimaryMetallicColor2, which writes the secondary slot.
        /// </summary>
        void GetMetallicColors2(Vehicle car)
        {
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
                MetallicMenu = new NativeMenu("", "Metallic Secondary");
                MenuPool.Add(MetallicMenu);

                SecondaryMenu.Add(MetallicMenu);
              
                foreach (KeyValuePair<int, string> entry in MetallicColors)
                {
                    NativeItem colorItem = new NativeItem(entry.Value);
                    MetallicMenu.Add(colorItem);

                    int colorIndex = entry.Key;

                    colorItem.Selected += (sender, args) =>
                    {
                        SetPrimaryMetallicColor2(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Despite the name, this writes the secondary slot through SET_VEHICLE_MOD_COLOR_2 with
        /// type 1 and keeps the primary, custom or not.
        /// </summary>
        void SetPrimaryMetallicColor2(Vehicle vehicle, int ColorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            if (vehicle.Mods.IsPrimaryColorCustom)
            {
                var c = vehicle.Mods.CustomPrimaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 1, ColorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, 134, ColorIndex);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, vehicle, c.R, c.G, c.B);
                return;
            }
            var primaryColor = vehicle.Mods.PrimaryColor;
            Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 1, ColorIndex, 0);
            Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, primaryColor, ColorIndex);
        }

        /// <summary>
        /// Builds the "Matte Secondary" submenu from MatteColors, and its items call
        /// SetPrimaryMatteColor2.
        /// </summary>
        void GetMatteColors2(Vehicle car)
        {
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
                MatteColorMenu = new NativeMenu("", "Matte Secondary");
                MenuPool.Add(MatteColorMenu);

                SecondaryMenu.Add(MatteColorMenu);
               
                foreach (KeyValuePair<int, string> entry in MatteColors)
                {
                    NativeItem colorItem = new NativeItem(entry.Value);
                    MatteColorMenu.Add(colorItem);

                    int colorIndex = entry.Key;

                    colorItem.Selected += (sender, args) =>
                    {
                        SetPrimaryMatteColor2(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Writes the secondary slot with mod colour type 3 and preserves the primary in the same
        /// two ways as the other secondary setters.
        /// </summary>
        void SetPrimaryMatteColor2(Vehicle vehicle, int ColorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            if (vehicle.Mods.IsPrimaryColorCustom)
            {
                var c = vehicle.Mods.CustomPrimaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 3, ColorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, 134, ColorIndex);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, vehicle, c.R, c.G, c.B);
                return;
            }
            var primaryColor = vehicle.Mods.PrimaryColor;
            Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 3, ColorIndex, 0);
            Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, primaryColor, ColorIndex);
        }

        /// <summary>
        /// Builds the "Metals Secondary" submenu from MetalsColors, and its items call
        /// SetPrimaryMetalColor2.
        /// </summary>
        void GetMetalColors2(Vehicle car)
        {
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
                MetalColorMenu = new NativeMenu("", "Metals Secondary");
                MenuPool.Add(MetalColorMenu);

                SecondaryMenu.Add(MetalColorMenu);
               
                foreach (KeyValuePair<int, string> entry in MetalsColors)
                {
                    NativeItem colorItem = new NativeItem(entry.Value);
                    MetalColorMenu.Add(colorItem);

                    int colorIndex = entry.Key;

                    colorItem.Selected += (sender, args) =>
                    {
                        SetPrimaryMetalColor2(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Writes the secondary slot with mod colour type 4 and otherwise follows the same
        /// primary-preserving pattern.
        /// </summary>
        void SetPrimaryMetalColor2(Vehicle vehicle, int ColorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            if (vehicle.Mods.IsPrimaryColorCustom)
            {
                var c = vehicle.Mods.CustomPrimaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 4, ColorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, 134, ColorIndex);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, vehicle, c.R, c.G, c.B);
                return;
            }
            var primaryColor = vehicle.Mods.PrimaryColor;
            Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 4, ColorIndex, 0);
            Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, primaryColor, ColorIndex);
        }

        /// <summary>
        /// Builds the "Utility Secondary" submenu from UtilColors, and its items call
        /// SetPrimaryUtilColor2.
        /// </summary>
        void GetUtilColors2(Vehicle car)
        {
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
                UtilColorMenu = new NativeMenu("", "Utility Secondary");
                MenuPool.Add(UtilColorMenu);

                SecondaryMenu.Add(UtilColorMenu);
               
                foreach (KeyValuePair<int, string> entry in UtilColors)
                {
                    NativeItem colorItem = new NativeItem(entry.Value);
                    UtilColorMenu.Add(colorItem);

                    int colorIndex = entry.Key;

                    colorItem.Selected += (sender, args) =>
                    {
                        SetPrimaryUtilColor2(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Writes the secondary slot with type 1, the same type argument the metallic secondary
        /// setter uses, so the two produce identical calls for the same index.
        /// </summary>
        void SetPrimaryUtilColor2(Vehicle vehicle, int ColorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            if (vehicle.Mods.IsPrimaryColorCustom)
            {
                var c = vehicle.Mods.CustomPrimaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 1, ColorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, 134, ColorIndex);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, vehicle, c.R, c.G, c.B);
                return;
            }
            var primaryColor = vehicle.Mods.PrimaryColor;
            Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, 1, ColorIndex, 0);
            Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, primaryColor, ColorIndex);
        }

        /// <summary>
        /// Builds the "Worn Secondary" submenu. It stores the new menu in the same WornColorMenu
        /// field that GetWornColors uses, so after both have run the field holds whichever was
        /// built last.
        /// </summary>
        void GetWornColors2(Vehicle car)
        {
            if (Function.Call<bool>((Hash)0x8D474C8FAEFF6CDE, car))
            {
                WornColorMenu = new NativeMenu("", "Worn Secondary");
                MenuPool.Add(WornColorMenu);

                SecondaryMenu.Add(WornColorMenu);
              
                foreach (KeyValuePair<int, string> entry in WornColors)
                {
                    NativeItem colorItem = new NativeItem(entry.Value);
                    WornColorMenu.Add(colorItem);

                    int colorIndex = entry.Key;

                    colorItem.Selected += (sender, args) =>
                    {
                        SetPrimaryWornColor2(Game.Player.Character.CurrentVehicle, colorIndex);
                    };
                }
            }
        }
        /// <summary>
        /// Writes the secondary slot with type -1, pairing with SetPrimaryWornColor for the primary
        /// slot.
        /// </summary>
        void SetPrimaryWornColor2(Vehicle vehicle, int ColorIndex)
        {
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
            if (vehicle.Mods.IsPrimaryColorCustom)
            {
                var c = vehicle.Mods.CustomPrimaryColor;
                Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, -1, ColorIndex, 0);
                Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, 134, ColorIndex);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, vehicle, c.R, c.G, c.B);
                return;
            }
            var primaryColor = vehicle.Mods.PrimaryColor;
            Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, -1, ColorIndex, 0);
            Function.Call(Hash.SET_VEHICLE_COLOURS, vehicle, primaryColor, ColorIndex);
        }

        /// <summary>
        /// Adds a "Wheel Color" list to ModSlotMenu23, with no gate check. Each change of the list
        /// writes the chosen wheel colour while keeping the pearlescent colour.
        /// </summary>
        void GetWheelColors(Vehicle car)
        {
            // The list starts empty and is filled from wheelColorNames, so position i in the list
            // must match position i in wheelColorIDs.
            NativeListItem<string> wheelColorList = new NativeListItem<string>("Wheel Color", Array.Empty<string>());

            foreach (string wheelColorName in wheelColorNames)
            {
                wheelColorList.Add(wheelColorName);
            }

            // ItemChanged fires on each move through the list, so the wheel colour updates live as
            // the player scrolls.
            wheelColorList.ItemChanged += (sender, e) =>
            {
                // This handler captures the car passed in, not the current vehicle, so it does
                // nothing once that car is null or no longer exists.
                if (car != null && car.Exists())
                {
                    // Maps the list position to an ID. For example, selecting the third name uses
                    // wheelColorIDs[2].
                    int selectedColorID = wheelColorIDs[wheelColorList.SelectedIndex];
                    // SET_VEHICLE_EXTRA_COLOURS sets pearlescent and wheel together, so the car's
                    // current pearlescent is passed back to leave it unchanged.
                    Function.Call(Hash.SET_VEHICLE_EXTRA_COLOURS, car, (int)car.Mods.PearlescentColor, selectedColorID);
                }
            };
            // The list is only added to the menu after its handler is wired.
            ModSlotMenu23.Add(wheelColorList);
        }



        /// <summary>
        /// Builds the "Neon Lights" submenu under LightsMenu, with four paid on/off checkboxes and
        /// a colour list. Bikes and bicycles get no neon menu at all.
        /// </summary>
        void GetAllNeonColors(Vehicle car)
        {
            if (!car.IsBike && !car.IsBicycle)
            {
                NeonLightColorMenu = new NativeMenu("", "Neon Lights");
                MenuPool.Add(NeonLightColorMenu);

                LightsMenu.Add(NeonLightColorMenu);
               

                NativeCheckboxItem neonFront = new NativeCheckboxItem("Neon Front", "Cost ~r~$300 ~s~to fit/remove");
                NativeCheckboxItem neonLeft = new NativeCheckboxItem("Neon Left", "Cost ~r~$300 ~s~to fit/remove");
                NativeCheckboxItem neonRight = new NativeCheckboxItem("Neon Right", "Cost ~r~$300 ~s~to fit/remove");
                NativeCheckboxItem neonBack = new NativeCheckboxItem("Neon Back", "Cost ~r~$300 ~s~to fit/remove");

                // The display order is left, right, front, back, which differs from the order in
                // which the checkboxes were created.
                NeonLightColorMenu.Add(neonLeft);
                NeonLightColorMenu.Add(neonRight);
                NeonLightColorMenu.Add(neonFront);
                NeonLightColorMenu.Add(neonBack);

                // Each checkbox is preset from the car's current neon state before any handler is
                // attached, so presetting them here charges nothing.
                if (car.Mods.IsNeonLightsOn(VehicleNeonLight.Left))
                {
                    neonLeft.Checked = true;
                }
                if (car.Mods.IsNeonLightsOn(VehicleNeonLight.Right))
                {
                    neonRight.Checked = true;
                }
                if (car.Mods.IsNeonLightsOn(VehicleNeonLight.Front))
                {
                    neonFront.Checked = true;
                }
                if (car.Mods.IsNeonLightsOn(VehicleNeonLight.Back))
                {
                    neonBack.Checked = true;
                }

                // Every toggle costs $300, whether it fits or removes a light. If the balance is
                // below 300, nothing is charged and the vehicle is left as is, but the checkbox
                // keeps its new state.
                neonLeft.CheckboxChanged += (sender, e) =>
                {
                    // Only this handler reloads the balance from the MONEY section before
                    // checking. The other three use the BankBalance field as it currently stands.
                    BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                    if (BankBalance >= 300)
                    {
                        BankBalance -= 300;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        // The new checked state decides the light state, so the checkbox and the
                        // vehicle agree after a paid toggle.
                        if (neonLeft.Checked)
                        {
                            Game.Player.Character.CurrentVehicle.Mods.SetNeonLightsOn(VehicleNeonLight.Left, true);
                        }
                        else
                        {
                            Game.Player.Character.CurrentVehicle.Mods.SetNeonLightsOn(VehicleNeonLight.Left, false);
                        }
                    }
                };

                // This handler, and the two after it, deduct from the in-memory BankBalance and
                // then save it to the config file, charging $300 per toggle.
                neonRight.CheckboxChanged += (sender, e) =>
                {
                    // With BankBalance at 350, one toggle leaves 50, and the next toggle then does
                    // nothing because 50 is below 300.
                    if (BankBalance >= 300)
                    {
                        BankBalance -= 300;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        if (neonRight.Checked)
                        {
                            Game.Player.Character.CurrentVehicle.Mods.SetNeonLightsOn(VehicleNeonLight.Right, true);
                        }
                        else
                        {
                            Game.Player.Character.CurrentVehicle.Mods.SetNeonLightsOn(VehicleNeonLight.Right, false);
                        }
                    }
                };

                neonFront.CheckboxChanged += (sender, e) =>
                {
                    if (BankBalance >= 300)
                    {
                        BankBalance -= 300;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        if (neonFront.Checked)
                        {
                            Game.Player.Character.CurrentVehicle.Mods.SetNeonLightsOn(VehicleNeonLight.Front, true);
                        }
                        else
                        {
                            Game.Player.Character.CurrentVehicle.Mods.SetNeonLightsOn(VehicleNeonLight.Front, false);
                        }
                    }
                };

                neonBack.CheckboxChanged += (sender, e) =>
                {
                    if (BankBalance >= 300)
                    {
                        BankBalance -= 300;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        if (neonBack.Checked)
                        {
                            Game.Player.Character.CurrentVehicle.Mods.SetNeonLightsOn(VehicleNeonLight.Back, true);
                        }
                        else
                        {
                            Game.Player.Character.CurrentVehicle.Mods.SetNeonLightsOn(VehicleNeonLight.Back, false);
                        }
                    }
                };

                // The neon colour list is free of charge and applies a colour on each change, like
                // the wheel colour list.
                NativeListItem<string> NeonLightColorList = new NativeListItem<string>("Color List", Array.Empty<string>());
                NeonLightColorMenu.Add(NeonLightColorList);

                // Each entry adds one name to the list and one ItemChanged handler, so a list of n
                // colours ends up with n handlers that all run on every change.
                foreach (var colorEntry in CustomColorsList)
                {
                    string colorName = colorEntry.Key;
                    int r = colorEntry.Value.R;
                    int g = colorEntry.Value.G;
                    int b = colorEntry.Value.B;

                    NeonLightColorList.Add(colorName);

                    // The local copies give each handler its own RGB values to use when its name
                    // matches.
                    int localR = r;
                    int localG = g;
                    int localB = b;

                    NeonLightColorList.ItemChanged += (sender, e) =>
                    {
                        // Only the handler whose captured name equals the selected item applies
                        // its colour. It targets the car passed in, not CurrentVehicle.
                        if (NeonLightColorList.SelectedItem == colorName)
                        {
                            Function.Call(Hash.SET_VEHICLE_NEON_COLOUR, car, localR, localG, localB);
                        }
                    };
                }
            }


        }
    }
}
