/*
 * Builds the player side of the mod: menu setup, a per-call update of happiness and first-run
 * setup, a proximity-driven armor shop, and handlers that buy and equip armor plates.
 * OnStartPlayerMenu must run first, because it nests the menus, loads the stored name and armor
 * counts into fields, and subscribes the buy, use and apply-ped handlers. Every buy and use
 * handler rereads its count and the bank balance from UltimateConfig, changes them, saves them
 * back, and refreshes the matching item's AltTitle, so the config file is the store of record and
 * the fields are working copies. Use handlers set timerForArmorEquip and isPlayingEquipAnim and
 * disable inventory selection; PlayerOnTick later clears that state and re-enables selection.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using System.Xml.Linq;
using GTA.Native;
using LemonUI;
using LemonUI.Menus;
using Control = GTA.Control;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Wires up the whole player menu tree and loads the persisted player state. Handlers are
        /// attached with +=, so each further call adds another subscription and one activation
        /// would then run a handler more than once.
        /// </summary>
        public void OnStartPlayerMenu()
        {
            // Registering a menu with the pool lets the pool process it and lets
            // MenuPool.AreAnyVisible, which PlayerOnTick checks before drawing shop markers or
            // opening menus, see it.
            MenuPool.Add(TheMainMenu);
            MenuPool.Add(PlayerInfoMenu);
            MenuPool.Add(TheInventoryMenu);
            MenuPool.Add(TheHealingMenu);
            MenuPool.Add(TheWorkMenu);
            MenuPool.Add(TheLicenseMenu);
            MenuPool.Add(SettingsMenu);
            MenuPool.Add(SettingUiMenu);
            MenuPool.Add(SpeedoUiMenu);
            MenuPool.Add(TheArmorMenuShop);
            MenuPool.Add(PedOptions);

            // Adding a menu to another menu, as with TheLicenseMenu and TheWorkMenu here, creates
            // an entry that opens it as a submenu.
            PlayerInfoMenu.Add(PlayerName);
            PlayerInfoMenu.Add(PlayerWanted);
            PlayerInfoMenu.Add(PlayerHappiness);
            PlayerInfoMenu.Add(TheLicenseMenu);
            PlayerInfoMenu.Add(TheWorkMenu);
            TheHealingMenu.Add(ArmorSeperator);
            TheHealingMenu.Add(propArmorSmall);
            TheHealingMenu.Add(propArmorMedium);
            TheHealingMenu.Add(propArmorLarge);

            TheArmorMenuShop.Add(BuyArmorPlatesSmall);
            TheArmorMenuShop.Add(BuyArmorPlatesMedium);
            TheArmorMenuShop.Add(BuyArmorPlatesLarge);


            TheMainMenu.Add(PlayerInfoMenu);
            TheMainMenu.Add(CarMenu);
            TheMainMenu.Add(SettingsMenu);

            SettingsMenu.Add(SettingUiMenu);
            SettingUiMenu.Add(SpeedoUiMenu);
            SettingsMenu.Add(GameplaySettings);
            SettingsMenu.Add(PedOptions);
            PedOptions.Add(LoadCustomPed);
            PedOptions.Add(MovementStyles);


            // A missing key yields an empty name. The ~g~ prefix colours the name green in the
            // item's right-hand label.
            TheNameOfMpPed = UltimateConfig.GetValue("Persistent Settings", "Player Name", "");
            PlayerName.AltTitle = "~g~" + TheNameOfMpPed;

            DescriptionText.Alignment = GTA.UI.Alignment.Left;

            // Missing keys default to 0 plates. These fields are only a cache; the buy and use
            // handlers reread them from the config before changing them.
            amountOfArmorSmall = UltimateConfig.GetValue<int>("INVENTORY", "Armor Small In Inventory", 0);
            amountOfArmorMedium = UltimateConfig.GetValue<int>("INVENTORY", "Armor Medium In Inventory", 0);
            amountOfArmorLarge = UltimateConfig.GetValue<int>("INVENTORY", "Armor Large In Inventory", 0);

            propArmorSmall.AltTitle = $"{amountOfArmorSmall}";
            propArmorMedium.AltTitle = $"{amountOfArmorMedium}";
            propArmorLarge.AltTitle = $"{amountOfArmorLarge}";

            // First-run reset: moves the player to a fixed spot, fills drink and food, removes all
            // weapons and sets health to 300. PlayerOnTick then runs the first-run state machine
            // while IsFirstEverTime stays true.
            if(IsFirstEverTime == true)
            {
                Game.Player.Character.Position = new Vector3(-1037.404f, -2738.647f, 20.16929f);
                Game.Player.Character.Heading = 341.1643f;
                DrinkAmount = 100;
                FoodAmount = 100;
                Game.Player.Character.Weapons.RemoveAll();
                Game.Player.Character.Health = 300;
            }

            // PlayerOnTick loops over this list, so each point added here becomes another shop
            // with its own marker and prompt.
            armorBuySpots.Add(new Vector3(16.19316f, -1125.222f, 28.7045f)); // Ammu Nation
            // Each buy item charges the bank and adds a plate. Each healing-menu plate item
            // consumes one and adds armor.
            BuyArmorPlatesSmall.Activated+=BuyArmorSmall;
            BuyArmorPlatesMedium.Activated += BuyArmorMedium;
            BuyArmorPlatesLarge.Activated += BuyArmorLarge;
            propArmorSmall.Activated += UseArmorSmall;
            propArmorMedium.Activated += UseArmorMedium;
            propArmorLarge.Activated += UseArmorLarge;
            LoadCustomPed.Activated += ApplyPed;

        }
        /// <summary>
        /// This is the "apply ped" event activated Method
        /// </summary>
        private void ApplyPed(object sender, EventArgs e)
        {
            // Reloading first makes pedHandle and the later steps read values currently on disk,
            // not ones cached at startup.
            LoadSettingsFile(); // Update the configuration values.
            pedHandle = CustomPedConfig.GetValue<int>("DATA", "Handle", 0);

            ApplyCharacterCustomization();
            // An empty lastOutfitName means no outfit is recorded, so the outfit load is skipped.
            if (lastOutfitName != "")
            {
                LoadOutFitFromXml(lastOutfitName);
            }

            LoadAllWeapons();
            Game.Player.Character.IsCollisionEnabled = true;
            // Passes the player ped, playerLastLocation and fixed flag values to a native called
            // by raw hash. The returned vector is not used.
            Function.Call<Vector3>(unchecked((Hash)(-5974604942569500706L)), Game.Player.Character, playerLastLocation.X, playerLastLocation.Y, playerLastLocation.Z, 0f, false, true, true);
            // The Contains check stops the outfits menu from being added a second time when a ped
            // is applied again.
            if (!PedOptions.Contains(playerOutfits))
            {
                PedOptions.Add(playerOutfits);
            }



        }


        private void PlayerOnTick()
        {
            // Health is an integer, so the division truncates. For example, health 200 gives 100
            // and 201 also gives 100.
            float HealthCurrent = Game.Player.Character.Health / 2;
            // Happiness is 100 times the cube root of the product of the three fractions, which is
            // their geometric mean. For example, drink 100, food 50 and health 200 give 1 × 0.5 ×
            // 1 = 0.5, its cube root is about 0.794, and the result is 79.4, shown as 79%.
            Happiness = 100 * (float)Math.Pow(DrinkAmount / (float)100 * (FoodAmount / (float)100) * (HealthCurrent / (float)100), (double)1 / 3);

            PlayerHappiness.AltTitle = $"~y~{Math.Round((double)Happiness)}%";

            if (IsFirstEverTime == true)
            {
                SetPedName();

                // Two-state first-run flow. Entry runs once and moves to Welcome. Welcome repeats
                // on each call.
                switch (firstTimeSetupStates)
                {
                    // Places the player at a fixed interior spot, grants a 5000 starting bank
                    // balance and saves it immediately, removes weapons, and starts rendering a
                    // scripted camera. The state changes before the break, so this setup is not
                    // repeated on the next call.
                    case FirstTimeSetupStates.Entry:
                        Game.Player.IgnoredByEveryone = true;
                        Game.DisableAllControlsThisFrame();
                        Game.Player.Character.Position = new Vector3(402.8263f, -996.3948f, -98.80028f);
                        Game.Player.Character.Heading = 186.7535f;
                        DrinkAmount = 100;
                        FoodAmount = 100;
                        BankBalance = 5000;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        Game.Player.Character.Weapons.RemoveAll();
                        cam2 = Camera.Create("DEFAULT_SCRIPTED_CAMERA", true);
                        ScriptCameraDirector.StartRendering();
                        cam2.Position = new Vector3(403.0438f, -999.5755f, -99.00397f);
                        Game.Player.Character.Task.LookAt(cam2.Position);

                        // Adds 30 degrees to the X (pitch) component of the camera's current
                        // rotation.
                        cam2.Rotation = cam2.Rotation + new Vector3(30, 0, 0);

                        firstTimeSetupStates = FirstTimeSetupStates.Welcome;
                        // The animation duration is -1 and it is flagged not interruptable, so it
                        // holds while the skin menu is open.
                        Game.Player.Character.Task.PlayAnimation("anim@amb@casino@valet_scenario@pose_d@", "base_a_m_y_vinewood_01", 1, -1, AnimationFlags.NotInterruptable);
                        break;
                    // Controls stay disabled on every call in this state. The skin menu is only
                    // forced open while no pooled menu is visible, so the player can still move
                    // between other open menus.
                    case FirstTimeSetupStates.Welcome:
                        Game.DisableAllControlsThisFrame();
                        if (MenuPool.AreAnyVisible)
                        {
                            //Do not open another menu if one is already active
                        }
                        else
                        {
                            if (!SwapSkinMenu.Visible)
                            {
                                SwapSkinMenu.Visible = true;
                            }
                        }
                        break;
                }

            }

            // Shop and door checks only happen on foot.
            if (Game.Player.Character.IsInVehicle() == false)
            {
                // The armor shop is only offered with no wanted level.
                if (Game.Player.WantedLevel <= 0)
                {
                    foreach (var location in armorBuySpots)
                    {
                        // Within 15 units the marker is drawn, within 1 unit the prompt is also
                        // shown, so the marker becomes visible before the player can interact.
                        if (Game.Player.Character.Position.DistanceTo(location) <= 15f)
                        {
                            // Hiding the marker and prompt while any menu is open stops the shop
                            // from being reopened over itself or over another menu.
                            if (MenuPool.AreAnyVisible == false && TheArmorMenuShop.Visible == false)
                            {
                                DrawMarker(29, location + new Vector3(0, 0, 1), 1, 255, 255, 255, 255, false, true);

                                if (Game.Player.Character.Position.DistanceTo(location) <= 1f)
                                {
                                    GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to purchase armor", false);
                                    if (Game.IsControlJustPressed(Control.Context))
                                    {
                                        TheArmorMenuShop.Visible = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs on every call while the player is within 5 units of any listed door, not
                // just once per approach.
                foreach (var location in ShopsDoorsLocation)
                {
                    if (Game.Player.Character.Position.DistanceTo(location) <= 5f)
                    {
                        UnlockDoors();
                    }
                }
            }

            // Ends the equip animation 4000 ms after a use handler stamped timerForArmorEquip. For
            // example, a stamp at 10000 is cleared on the first call where GameTime is at least
            // 14000. The held prop is deleted, inventory selection is re-enabled, and the flag is
            // reset so this runs once per equip.
            if (isPlayingEquipAnim == true)
            {
                if (Game.GameTime >= timerForArmorEquip + 4000)
                {
                    isPlayingEquipAnim = false;
                    Game.Player.Character.Task.ClearAll();
                    heldProp?.Delete();
                    heldProp = null;
                    EnableInventorySelection();
                }
            }
        }

        #region BUY SHOP 

        /// <summary>
        /// Buys one small plate for 400 with a cap of 5. Both the count and the balance are read
        /// fresh from the config, so values edited elsewhere are respected. For example, 3 plates
        /// and a balance of 1000 become 4 plates and 600.
        /// </summary>
        private void BuyArmorSmall(Object sender, EventArgs e)
        {
            LoadSettingsFile();
            amountOfArmorSmall = UltimateConfig.GetValue<int>("INVENTORY", "Armor Small In Inventory", 0);


            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

            if (amountOfArmorSmall < 5)
            {
                if (BankBalance >= 400)
                {
                    amountOfArmorSmall += 1;
                    // The count is saved before the balance is changed, with a separate Save for
                    // each.
                    UltimateConfig.SetValue<int>("INVENTORY", "Armor Small In Inventory", amountOfArmorSmall);
                    UltimateConfig.Save();

                    BankBalance -= 400;
                    UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();
                    ShowCustomNoti($"1 ~y~Small Armor Plate ~s~added~n~You have ~y~{amountOfArmorSmall} ~s~out of ~y~5 in inventory", Color.Green);
                    // Refreshes the healing-menu label so the new count shows without reopening
                    // the menu.
                    propArmorSmall.AltTitle = $"{amountOfArmorSmall}";
                }
                else
                {
                    ShowCustomNoti("~r~Not enough funds in bank account", Color.Red);
                }
            }
            else
            {
                ShowCustomNoti("~r~Max amount in inventory", Color.Red);
            }


        }

        /// <summary>
        /// Same flow as BuyArmorSmall, at a price of 1000. For example, a balance of 1500 with 2
        /// plates becomes 500 with 3 plates.
        /// </summary>
        private void BuyArmorMedium(Object sender, EventArgs e)
        {
            LoadSettingsFile();
            amountOfArmorMedium = UltimateConfig.GetValue<int>("INVENTORY", "Armor Medium In Inventory", 0);


            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

            if (amountOfArmorMedium < 5)
            {
                if (BankBalance >= 1000)
                {
                    amountOfArmorMedium += 1;
                    UltimateConfig.SetValue<int>("INVENTORY", "Armor Medium In Inventory", amountOfArmorMedium);
                    UltimateConfig.Save();

                    BankBalance -= 1000;
                    UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();
                    ShowCustomNoti($"1 ~y~Medium Armor Plate ~s~added~n~You have ~y~{amountOfArmorMedium} ~s~out of ~y~5 in inventory", Color.Green);
                    propArmorMedium.AltTitle = $"{amountOfArmorMedium}";
                }
                else
                {
                    ShowCustomNoti("~r~Not enough funds in bank account", Color.Red);
                }
            }
            else
            {
                ShowCustomNoti("~r~Max amount in inventory", Color.Red);
            }


        }

        /// <summary>
        /// Same flow again, at a price of 1800. A balance of exactly 1800 is enough and leaves 0.
        /// </summary>
        private void BuyArmorLarge(Object sender, EventArgs e)
        {
            LoadSettingsFile();
            amountOfArmorLarge = UltimateConfig.GetValue<int>("INVENTORY", "Armor Large In Inventory", 0);


            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

            if (amountOfArmorLarge < 5)
            {
                if (BankBalance >= 1800)
                {
                    amountOfArmorLarge += 1;
                    UltimateConfig.SetValue<int>("INVENTORY", "Armor Large In Inventory", amountOfArmorLarge);
                    UltimateConfig.Save();

                    BankBalance -= 1800;
                    UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();
                    ShowCustomNoti($"1 ~y~Large Armor Plate ~s~added~n~You have ~y~{amountOfArmorLarge} ~s~out of ~y~5 in inventory", Color.Green);
                    propArmorLarge.AltTitle = $"{amountOfArmorLarge}";
                }
                else
                {
                    ShowCustomNoti("~r~Not enough funds in bank account", Color.Red);
                }
            }
            else
            {
                ShowCustomNoti("~r~Max amount in inventory", Color.Red);
            }

        }
        #endregion

        #region USE ARMORS
        /// <summary>
        /// Consumes one small plate and adds 20 armor, but only when at least one plate is stored
        /// and current armor is 99 or less. It also starts the 4000 ms equip window that
        /// PlayerOnTick closes.
        /// </summary>
        private void UseArmorSmall(Object sender, EventArgs e)
        {
            LoadSettingsFile();
            amountOfArmorSmall = UltimateConfig.GetValue<int>("INVENTORY", "Armor Small In Inventory", 0);

            if (amountOfArmorSmall >= 1)
            {
                // The test is at most 99, so armor 99 still takes a plate and requests 119.
                if (Game.Player.Character.Armor <= 99)
                {
                    PlayPedAnimationUpperBody(Game.Player.Character, "clothingshirt", "try_shirt_positive_d");
                    Game.Player.Character.Armor += 20;
                    // Starts the timer that PlayerOnTick compares against GameTime to finish the
                    // animation.
                    timerForArmorEquip = Game.GameTime;
                    isPlayingEquipAnim = true;

                    amountOfArmorSmall -= 1;
                    UltimateConfig.SetValue<int>("INVENTORY", "Armor Small In Inventory", amountOfArmorSmall);
                    UltimateConfig.Save();
                    ShowCustomNoti("Small armor put on", Color.Purple);
                    // Selection stays disabled until PlayerOnTick calls EnableInventorySelection
                    // at the end of the equip window, which blocks a second plate during the
                    // animation.
                    DisableInventorySelection();
                    propArmorSmall.AltTitle = $"{amountOfArmorSmall}";
                }
                else
                {
                    ShowCustomNoti2("Max armor already equipped", Color.Blue);
                }
            }
            else
            {
                ShowCustomNoti2("You have no small armor left", Color.Red);
            }

        }

        /// <summary>
        /// Same flow as UseArmorSmall, adding 40 armor per plate. For example, armor 50 requests
        /// 90.
        /// </summary>
        private void UseArmorMedium(Object sender, EventArgs e)
        {
            LoadSettingsFile();
            amountOfArmorMedium = UltimateConfig.GetValue<int>("INVENTORY", "Armor Medium In Inventory", 0);

            if (amountOfArmorMedium >= 1)
            {
                if (Game.Player.Character.Armor <= 99)
                {
                    PlayPedAnimationUpperBody(Game.Player.Character, "clothingshirt", "try_shirt_positive_d");
                    Game.Player.Character.Armor += 40;
                    timerForArmorEquip = Game.GameTime;
                    isPlayingEquipAnim = true;

                    amountOfArmorMedium -= 1;
                    UltimateConfig.SetValue<int>("INVENTORY", "Armor Medium In Inventory", amountOfArmorMedium);
                    UltimateConfig.Save();
                    ShowCustomNoti("Medium armor put on", Color.Purple);
                    DisableInventorySelection();
                    propArmorMedium.AltTitle = $"{amountOfArmorMedium}";
                }
                else
                {
                    ShowCustomNoti2("Max armor already equipped", Color.Blue);
                }
            }
            else
            {
                ShowCustomNoti2("You have no medium armor left", Color.Red);
            }

        }

        /// <summary>
        /// Same flow, adding 100 armor per plate. For example, armor 0 requests 100.
        /// </summary>
        private void UseArmorLarge(Object sender, EventArgs e)
        {
            LoadSettingsFile();
            amountOfArmorLarge = UltimateConfig.GetValue<int>("INVENTORY", "Armor Large In Inventory", 0);

            if (amountOfArmorLarge >= 1)
            {
                if (Game.Player.Character.Armor <= 99)
                {
                    PlayPedAnimationUpperBody(Game.Player.Character, "clothingshirt", "try_shirt_positive_d");
                    Game.Player.Character.Armor += 100;
                    timerForArmorEquip = Game.GameTime;
                    isPlayingEquipAnim = true;

                    amountOfArmorLarge -= 1;
                    UltimateConfig.SetValue<int>("INVENTORY", "Armor Large In Inventory", amountOfArmorLarge);
                    UltimateConfig.Save();
                    ShowCustomNoti("Large armor put on", Color.Purple);
                    DisableInventorySelection();
                    propArmorLarge.AltTitle = $"{amountOfArmorLarge}";
                }
            }
            else
            {
                ShowCustomNoti2("You have no large armor left", Color.Red);
            }

        }
        #endregion
    }
}
