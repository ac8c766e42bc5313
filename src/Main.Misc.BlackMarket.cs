/*
 * Runs the scrap-selling handlers and a black-market arms dealer that the player calls out, meets
 * at a van and buys from through LemonUI menus. OrderGuns spawns the van and two peds at the
 * stored spot nearest the player and sets isBmOut. BlackMarketTick runs every frame and handles
 * the approach, opens BlackMarketMenu at the rear of the van, and despawns everything once the
 * player is 200 units away, which clears the flags so a new order can be placed. BlackMarketMain
 * must run before the menus are used, because it fills weaponPrices and ammoPrices, builds one
 * submenu per weapon category and wires every purchase handler. The sell handlers and
 * GiveWeaponToPlayer move money through UltimateConfig, dirtyCash or Game.Player.Money.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using iFruitAddon2;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using Color = System.Drawing.Color;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        #region Black Market and Gun Ordering



        /// <summary>
        /// Sells the number of copper pipes chosen in sellCopperPipe at $12 each and saves both the
        /// lower inventory and the higher bank balance to UltimateConfig. For example, choosing 5
        /// with 8 in stock leaves 3 pipes and adds $60. Choosing 9 with 8 in stock changes nothing
        /// and shows the red notice.
        /// </summary>
        private void SellCopperPipeToShop(object sender, EventArgs e)
        {
            // Runs before amountOfCopperPipe is read, so the stock check below uses whatever
            // LoadScrapConfig has just loaded.
            LoadScrapConfig();

            int amountToSell = sellCopperPipe.SelectedItem;
            // The total is computed before the lower-bound check, but it is only used once that
            // check and the stock check both pass.
            int totalEarnings = amountToSell * 12;

            // Check if reasonable amount to sell
            if (amountToSell < 1)
                return;

            // Logic to deduct items and give money
            if (amountOfCopperPipe >= amountToSell)
            {
                // The in-memory count is lowered first and then written under INVENTORY, so the
                // notification below reports the stock that is left.
                amountOfCopperPipe -= amountToSell;

                UltimateConfig.SetValue("INVENTORY", "Copper Pipe", amountOfCopperPipe);
                UltimateConfig.Save();

                // The inventory is saved before LoadSettingsFile runs. The balance is read back
                // from UltimateConfig only after that call, so the addition starts from the stored
                // value and not from what BankBalance held before this method ran. A missing
                // stored balance counts as 0.
                LoadSettingsFile();

                BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);

                BankBalance += totalEarnings;

                UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti($"You sold ~y~{amountToSell} ~b~Copper Pipes ~s~for ~g~${totalEarnings}~n~~s~You now have ~y~{amountOfCopperPipe} ~s~in inventory", Color.Green);

                // Reached only on a successful sale, after both the inventory and the balance are
                // saved.
                UpdateTitles();
            }
            else
            {
                ShowCustomNoti("You don't enough Copper Pipes to sell.", Color.Red);
            }

            return;
        }

        /// <summary>
        /// Same flow as the copper-pipe sale, for old phones at $30 each. Selling 3 phones earns
        /// $90, and a selection below 1 returns without any notice.
        /// </summary>
        private void SellOldPhoneToShop(object sender, EventArgs e)
        {
            LoadScrapConfig();

            int amountToSell = sellOldPhone.SelectedItem;
            int totalEarnings = amountToSell * 30;

            // Check if reasonable amount to sell
            if (amountToSell < 1)
                return;

            // Logic to deduct items and give money
            if (amountOfOldPhone >= amountToSell)
            {
                amountOfOldPhone -= amountToSell;

                UltimateConfig.SetValue("INVENTORY", "Old Phone", amountOfOldPhone);
                UltimateConfig.Save();

                LoadSettingsFile();

                BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);

                BankBalance += totalEarnings;

                UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti($"You sold ~y~{amountToSell} ~b~Old Phones ~s~for ~g~${totalEarnings}~n~~s~You now have ~y~{amountOfOldPhone} ~s~in inventory", Color.Green);

                UpdateTitles();
            }
            else
            {
                ShowCustomNoti("You don't enough Old Phones to sell.", Color.Red);
            }

            return;
        }

        /// <summary>
        /// Same flow for radios at $15 each. Selling 4 earns $60, and the sale is refused with a
        /// red notice if fewer than 4 are held.
        /// </summary>
        private void SellRadioToShop(object sender, EventArgs e)
        {
            LoadScrapConfig();

            int amountToSell = sellRadio.SelectedItem;
            int totalEarnings = amountToSell * 15;

            // Check if reasonable amount to sell
            if (amountToSell < 1)
                return;

            // Logic to deduct items and give money
            if (amountOfRadio >= amountToSell)
            {
                amountOfRadio -= amountToSell;

                UltimateConfig.SetValue("INVENTORY", "Radio", amountOfRadio);
                UltimateConfig.Save();

                LoadSettingsFile();


                BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);

                BankBalance += totalEarnings;

                UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti($"You sold ~y~{amountToSell} ~b~Radios ~s~for ~g~${totalEarnings}~n~~s~You now have ~y~{amountOfRadio} ~s~in inventory", Color.Green);

                UpdateTitles();
            }
            else
            {
                ShowCustomNoti("You don't enough Radios to sell.", Color.Red);
            }

            return;
        }


        #region Black Market Misc
        private void BlackMarketMain()
        {
            // The price tables and the category lookup are recreated on each call, so prices and
            // category menus are built from scratch and not added to old ones.
            weaponPrices = new Dictionary<WeaponHash, int>();
            ammoPrices = new Dictionary<WeaponHash, int>();
            categorizedMenus = new Dictionary<string, NativeMenu>();
            // The magazine items carry their price only in the AltTitle text, and the buy handlers
            // below show the same figures in their notices.
            DrumMagAR = new NativeItem("Drum Mag", "", "$300");
            ExtendedMagAR = new NativeItem("Extended Mag", "", "$200");
            RegularMagAR = new NativeItem("Regular Mag", "", "$100");
            ExtendedMagARMK2 = new NativeItem("Extended Mag", "", "$200");
            RegularMagARMK2 = new NativeItem("Regular Mag", "", "$100");
            // The Mk2 scope and grip items are created with a title only, with no price label, and
            // get their handlers further down.
            SmallSiteARMK2 = new NativeItem("Small Scope");
            HoloSiteARMK2 = new NativeItem("Holographic Sight");
            ScopedSiteARMK2 = new NativeItem("Medium Scope");
            Grip1ARMk2 = new NativeItem("Grip");
            Grip2ARMk2 = new NativeItem("Heavy Barrel");
            // Every fixed menu is registered with MenuPool. BlackMarketTick checks MenuPool
            // through AreAnyVisible before it offers to open the market.
            MenuPool.Add(BlackMarketMenu);
            MenuPool.Add(BMWeaponsMenu);
            MenuPool.Add(AmmunationMenu);
            MenuPool.Add(AssaultRifle);
            MenuPool.Add(Rifles);
            MenuPool.Add(Shotguns);
            MenuPool.Add(Sniper);
            MenuPool.Add(SMG);
            MenuPool.Add(Pistol);
            MenuPool.Add(HeavyMachineGuns);
            MenuPool.Add(Melee);
            MenuPool.Add(Misc);

            // Only the weapons and ammunition menus hang off the top menu. The assault-rifle
            // magazine items go into AssaultRifle, which sits under AmmunationMenu with the other
            // fixed categories.
            BlackMarketMenu.Add(BMWeaponsMenu);
            BlackMarketMenu.Add(AmmunationMenu);
            AssaultRifle.Add(RegularMagAR);
            AssaultRifle.Add(ExtendedMagAR);
            AssaultRifle.Add(DrumMagAR);
            AmmunationMenu.Add(AssaultRifle);
            AmmunationMenu.Add(Rifles);
            AmmunationMenu.Add(Shotguns);
            AmmunationMenu.Add(Sniper);
            AmmunationMenu.Add(SMG);
            AmmunationMenu.Add(Pistol);
            AmmunationMenu.Add(HeavyMachineGuns);
            AmmunationMenu.Add(Melee);
            AmmunationMenu.Add(Misc);


            // Categories are walked in sorted name order, so the weapon submenus appear
            // alphabetically under BMWeaponsMenu and not in the dictionary's insertion order.
            var categorizedWeapons = CategorizeAllWeapons();
            foreach (var category in categorizedWeapons.Keys.OrderBy(k => k))
            {
                // Each weapon on sale is priced at the fallbacks the code names: $2500 a weapon
                // and $250 an ammo box.
                foreach (var weapon in categorizedWeapons[category])
                {
                    weaponPrices[weapon] = GetWeaponPrice(weapon);
                    ammoPrices[weapon] = 250;
                }
                // CreateCategoryMenu runs after this category's prices are stored, so each item it
                // builds finds its ammo price and gets the per-box description.
                // categorizedMenus.Add throws if a category name repeats, which the fixed keys of
                // CategorizeAllWeapons rule out.
                var categoryMenu = CreateCategoryMenu(category, categorizedWeapons[category]);
                MenuPool.Add(categoryMenu);
                categorizedMenus.Add(category, categoryMenu);
                BMWeaponsMenu.AddSubMenu(categoryMenu);
            }

            // Opening the menu in BlackMarketTick turns off player control, and closing
            // BlackMarketMenu is routed to OnClosedShoppingMenu.
            BlackMarketMenu.Closed += OnClosedShoppingMenu;
            DrumMagAR.Activated += BuyDrumMagAR;
            ExtendedMagAR.Activated += BuyExtendedMagAR;
            RegularMagAR.Activated += BuyRegularMagAR;

            // Showing the AssaultRifle menu runs LoadAssaultRifle, which selects the rifle so the
            // magazine handlers change the rifle, since they act on the current weapon.
            AssaultRifle.Shown += LoadAssaultRifle;
            ExtendedMagARMK2.Activated += BuyExtendedMagARMk2;
            RegularMagARMK2.Activated += BuyRegularMagARMk2;
            SmallSiteARMK2.Activated += BuyScope1ARMk2;
            ScopedSiteARMK2.Activated += BuyScope2ARMk2;
            HoloSiteARMK2.Activated += BuyScope3ARMk2;
            Grip1ARMk2.Activated += BuyGrip1ARMk2;
            Grip2ARMk2.Activated += BuyGrip2ARMk2;
            AssaultrifleMk2.Shown += LoadAssaultRifleMk2;
        }


        /// <summary>
        /// Called every frame. While isBmOut is set, it runs the meeting: a one-time setup when the
        /// player first comes within 15 units of the van, then the marker, prompt and menu opening
        /// at the van's rear. Once closeToBm is set, it also deletes the van and each ped when that
        /// one is 200 or more units from the player, and it clears both flags when all three are
        /// gone.
        /// </summary>
        private void BlackMarketTick()
        {
            if (isBmOut)
            {
                if (bmVan != null)
                {
                    // The outer range check measures to the van's centre, and all the setup and
                    // prompt logic sits inside it.
                    if (Game.Player.Character.Position.DistanceTo(bmVan.Position) <= 15)
                    {
                        // closeToBm gates this block, so the route change, doors, weapons and task
                        // sequence are applied once per meeting and not on every frame the player
                        // stays in range.
                        if (!closeToBm)
                        {
                            bmVan.AttachedBlip.ShowRoute = false;
                            // The sequence makes its performer leave the van and then walk to the
                            // player, stopping at a small offset. Only bmHomie is given this
                            // sequence.
                            TaskSequence driverSequence = new TaskSequence();
                            driverSequence.AddTask.LeaveVehicle();
                            driverSequence.AddTask.GoTo(Game.Player.Character, new Vector3(1.0f, 1.0f, 0), -1);
                            bmVan.Doors[VehicleDoorIndex.BackLeftDoor].Open(false, true);
                            bmVan.Doors[VehicleDoorIndex.BackRightDoor].Open(false, true);
                            if (bmPed != null)
                            {
                                // The dealer gets 100 rounds, and the native call makes the rifle
                                // the ped's current weapon.
                                bmPed.Weapons.Give(WeaponHash.AssaultRifle, 100, true, true);
                                Function.Call(Hash.SET_CURRENT_PED_WEAPON, bmPed, WeaponHash.AssaultRifle, true);
                            }

                            if (bmHomie != null)
                            {
                                bmHomie.Task.PerformSequence(driverSequence);
                                bmHomie.Weapons.Give(WeaponHash.CarbineRifle, 100, true, true);
                                Function.Call(Hash.SET_CURRENT_PED_WEAPON, bmPed, WeaponHash.AssaultRifle, true);
                            }

                            closeToBm = true;
                        }

                        // The inner checks use RearPosition, so the marker and the prompt sit
                        // behind the van while the outer check uses its centre.
                        if (Game.Player.Character.Position.DistanceTo(bmVan.RearPosition) <= 15)
                        {
                            // The marker is redrawn on every frame the player is within 15 units
                            // of the rear, one unit above it.
                            DrawMarker(29, bmVan.RearPosition + new Vector3(0f, 0f, 1f), 0.7f, 0, 255, 255, 255, true, true);


                            if (Game.Player.Character.Position.DistanceTo(bmVan.RearPosition) <= 3)
                            {
                                // The prompt is left out while any pooled menu is open, so it is
                                // not drawn on top of the market menu.
                                if (!MenuPool.AreAnyVisible)
                                {
                                    if (Game.Player.Character.IsOnFoot == true)
                                    {
                                        // Any wanted level of 1 or more blocks trading, and the
                                        // refusal text is shown in place of the prompt.
                                        if (Game.Player.WantedLevel >= 1)
                                        {
                                            Screen.ShowHelpTextThisFrame(
                                                $"Your in the news right now and wanted ~h~{TheNameOfMpPed}~h~, i am not doing business with you now", false);
                                        }
                                        else
                                        {
                                            Screen.ShowHelpTextThisFrame(
                                                "Press ~INPUT_CONTEXT~ to Browse the arms dealer", false);
                                            if (Game.IsControlJustPressed(GTA.Control.Context))
                                            {
                                                if (!MenuPool.AreAnyVisible)
                                                {
                                                    BlackMarketMenu.Visible = true;
                                                    // Player control is turned off while the menu is
                                                    // open, so menu input does not also move the
                                                    // character.
                                                    Game.Player.SetControlState(false);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Screen.ShowHelpTextThisFrame("Approach the rear of the van on foot", false);
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Cleanup runs only after the meeting has started. Before the player first reaches the
            // van, nothing is despawned, however far away it is.
            if (closeToBm)
            {
                if (bmVan != null)
                {
                    // Each entity is checked separately, so the van can be removed while a ped
                    // that walked toward the player stays.
                    if (Game.Player.Character.Position.DistanceTo(bmVan.Position) >= 200)
                    {
                        bmVan.Delete();
                        bmVan = null;
                    }
                }

                if (bmPed != null)
                {
                    if (Game.Player.Character.Position.DistanceTo(bmPed.Position) >= 200)
                    {
                        bmPed.Delete();
                        bmPed = null;
                    }
                }

                if (bmHomie != null)
                {
                    if (Game.Player.Character.Position.DistanceTo(bmHomie.Position) >= 200)
                    {
                        bmHomie.Delete();
                        bmHomie = null;
                    }
                }

                // The flags reset only when all three entities are gone, and that lets OrderGuns
                // spawn a new dealer. If any one of them stays within 200 units, isBmOut stays
                // set.
                if (bmVan == null && bmPed == null && bmHomie == null)
                {
                    closeToBm = false;
                    isBmOut = false;
                }
            }
        }

        private void OrderGuns()
        {
            // Only one dealer can be out at a time. While isBmOut is set, the call only shows the
            // red notice.
            if (!isBmOut)
            {
                Vector3 playerPos = Game.Player.Character.Position;
                var closest = float.MaxValue;
                var answer = Vector3.Zero;
                float answerRot = 0.0f;
                // Picks the BMLocation entry nearest the player. The key is the spawn position and
                // the value is the heading used for the van and both peds. If BMLocation is empty,
                // the van spawns at Vector3.Zero with heading 0.
                foreach (KeyValuePair<Vector3, float> spot in BMLocation)
                {
                    var d = Vector3.Distance(playerPos, spot.Key);
                    if (d < closest)
                    {
                        closest = d;
                        answer = spot.Key;
                        answerRot = spot.Value;
                    }
                }


                // The van gets black paint, limo tint, an invincible body and a black arms blip
                // that draws a route. BlackMarketTick turns the route off when the player arrives.
                if (bmVan == null)
                {
                    bmVan = World.CreateVehicle(VehicleHash.Speedo, answer, answerRot);
                    bmVan.Mods.PrimaryColor = VehicleColor.MetallicBlack;
                    bmVan.Mods.SecondaryColor = VehicleColor.MetallicBlack;
                    bmVan.Mods.RimColor = VehicleColor.MetallicBlack;
                    bmVan.Mods.WindowTint = VehicleWindowTint.Limo;
                    bmVan.Mods.WindowTint = VehicleWindowTint.Limo;
                    bmVan.Mods.LicensePlate = "BoomBox";
                    bmVan.AddBlip();
                    bmVan.AttachedBlip.Sprite = BlipSprite.Arms;
                    bmVan.AttachedBlip.Color = BlipColor.Black;
                    bmVan.AttachedBlip.Name = "Black Market Van";
                    bmVan.AttachedBlip.ShowRoute = true;
                    bmVan.IsInvincible = true;
                    notifyAboveMap("Meeting", "Unknown", "Come meet me here then and dont bring no heat",
                        "ProjectIxtatra", "BlackMarket");
                }
                else
                {
                    // A leftover van is deleted and a new one is created at the same spot, so
                    // bmVan only ever tracks one van.
                    bmVan.Delete();
                    bmVan = null;
                    if (bmVan == null)
                    {
                        bmVan = World.CreateVehicle(VehicleHash.Speedo, answer, answerRot);
                        bmVan.Mods.PrimaryColor = VehicleColor.MetallicBlack;
                        bmVan.Mods.SecondaryColor = VehicleColor.MetallicBlack;
                        bmVan.Mods.RimColor = VehicleColor.MetallicBlack;
                        bmVan.Mods.WindowTint = VehicleWindowTint.Limo;
                        bmVan.Mods.WindowTint = VehicleWindowTint.Limo;
                        bmVan.Mods.LicensePlate = "BoomBox";
                        bmVan.AddBlip();
                        bmVan.AttachedBlip.Sprite = BlipSprite.Arms;
                        bmVan.AttachedBlip.Color = BlipColor.Black;
                        bmVan.AttachedBlip.Name = "Black Market Van";
                        bmVan.AttachedBlip.ShowRoute = true;
                        notifyAboveMap("Meeting", "Unknown", "Come meet me here then and dont bring no heat",
                            "ProjectIxtatra", "BlackMarket");
                    }
                }


                // Each ped spawns within 3 units of the spot and is then put into the van, bmPed
                // as driver and bmHomie as passenger. Both join the player's relationship group,
                // cannot be targeted and are invincible.
                if (bmPed == null)
                {
                    bmPed = World.CreatePed(new Model(-1660909656), answer.Around(3f), answerRot);
                    bmPed.RelationshipGroup = Game.Player.Character.RelationshipGroup;
                    bmPed.CanBeTargetted = false;
                    bmPed.IsInvincible = true;
                    if (bmVan != null)
                    {
                        bmPed.SetIntoVehicle(bmVan, VehicleSeat.Driver);
                    }
                }
                else
                {
                    // If a ped from an earlier order still exists, it is deleted and left null, so
                    // this call spawns no replacement for it.
                    bmPed.Delete();
                    bmPed = null;
                }

                if (bmHomie == null)
                {
                    bmHomie = World.CreatePed(new Model(1309468115), answer.Around(3f), answerRot);
                    bmHomie.RelationshipGroup = Game.Player.Character.RelationshipGroup;
                    bmHomie.CanBeTargetted = false;
                    bmHomie.IsInvincible = true;
                    if (bmVan != null)
                    {
                        bmHomie.SetIntoVehicle(bmVan, VehicleSeat.Passenger);
                    }
                }
                else
                {
                    bmHomie.Delete();
                    bmHomie = null;
                }


                // Set even when a ped slot was cleared above rather than filled. From here on,
                // BlackMarketTick drives the meeting.
                isBmOut = true;
            }
            else
            {
                ShowCustomNoti("Arms dealer is already out on the map", Color.Red);
            }
        }

        // --- Create weapon category menu ---
        private NativeMenu CreateCategoryMenu(string title, List<WeaponHash> weapons)
        {
            // Builds one submenu for a category. Blacklisted weapons are left out, each item's
            // text is the WeaponHash enum name, and its AltTitle shows the weapon price. The
            // default description is replaced by the ammo-box price whenever one is stored.
            var menu = new NativeMenu(title, $"Select a {title.ToLower()}");

            foreach (var weapon in weapons)
            {
                if (BlacklistedWeapons.Contains(weapon))
                    continue;

                int price = GetWeaponPrice(weapon);
                string name = weapon.ToString();

                var weaponItem = new NativeItem(name, "Purchase weapon, Purchase again to buy ammo");

                if (ammoPrices.ContainsKey(weapon))
                {
                    weaponItem.Description = $"Price per ammo box: ~y~${ammoPrices[weapon]}";
                }


                // The lambda captures the foreach variable, which C# makes fresh on each pass, so
                // each item buys its own weapon.
                weaponItem.Activated += (sender, args) =>
                {
                    GiveWeaponToPlayer(weapon);
                };
                weaponItem.AltTitle = $"~g~${price}";
                menu.Add(weaponItem);
            }

            return menu;
        }

        // --- Categorize all weapons into categories ---
        private Dictionary<string, List<WeaponHash>> CategorizeAllWeapons()
        {
            // Returns a fixed mapping of ten category names to weapon lists. A weapon listed under
            // more than one category gets an item in each of those menus.
            var categories = new Dictionary<string, List<WeaponHash>>
            {
                { "Melee", new List<WeaponHash>() },
                { "Handguns", new List<WeaponHash>() },
                { "SMG", new List<WeaponHash>() },
                { "Shotguns", new List<WeaponHash>() },
                { "Assault Rifles", new List<WeaponHash>() },
                { "Machine Guns", new List<WeaponHash>() },
                { "Sniper Rifles", new List<WeaponHash>() },
                { "Heavy Weapons", new List<WeaponHash>() },
                { "Throwables", new List<WeaponHash>() },
                { "Misc", new List<WeaponHash>() }
            };

            // Melee Weapons
            categories["Melee"].Add(WeaponHash.Knife);
            categories["Melee"].Add(WeaponHash.Bat);
            categories["Melee"].Add(WeaponHash.Bottle);
            categories["Melee"].Add(WeaponHash.Crowbar);
            categories["Melee"].Add(WeaponHash.GolfClub);
            categories["Melee"].Add(WeaponHash.Hammer);
            categories["Melee"].Add(WeaponHash.Hatchet);
            categories["Melee"].Add(WeaponHash.KnuckleDuster);
            categories["Melee"].Add(WeaponHash.Machete);
            categories["Melee"].Add(WeaponHash.SwitchBlade);
            categories["Melee"].Add(WeaponHash.Nightstick);
            categories["Melee"].Add(WeaponHash.Wrench);
            categories["Melee"].Add(WeaponHash.BattleAxe);
            categories["Melee"].Add(WeaponHash.PoolCue);
            categories["Melee"].Add(WeaponHash.StoneHatchet);
            categories["Melee"].Add(WeaponHash.CandyCane);

            // Handgun Weapons
            categories["Handguns"].Add(WeaponHash.Pistol);
            categories["Handguns"].Add(WeaponHash.PistolMk2);
            categories["Handguns"].Add(WeaponHash.CombatPistol);
            categories["Handguns"].Add(WeaponHash.APPistol);
            categories["Handguns"].Add(WeaponHash.StunGun);
            categories["Handguns"].Add(WeaponHash.Pistol50);
            categories["Handguns"].Add(WeaponHash.SNSPistol);
            categories["Handguns"].Add(WeaponHash.SNSPistolMk2);
            categories["Handguns"].Add(WeaponHash.HeavyPistol);
            categories["Handguns"].Add(WeaponHash.VintagePistol);
            categories["Handguns"].Add(WeaponHash.FlareGun);
            categories["Handguns"].Add(WeaponHash.MarksmanPistol);
            categories["Handguns"].Add(WeaponHash.Revolver);
            categories["Handguns"].Add(WeaponHash.RevolverMk2);
            categories["Handguns"].Add(WeaponHash.DoubleActionRevolver);
            categories["Handguns"].Add(WeaponHash.PericoPistol);
            categories["Handguns"].Add(WeaponHash.PistolXM3);
            categories["Handguns"].Add(WeaponHash.CeramicPistol);
            categories["Handguns"].Add(WeaponHash.NavyRevolver);

            // SMG Weapons
            categories["SMG"].Add(WeaponHash.MicroSMG);
            categories["SMG"].Add(WeaponHash.SMG);
            categories["SMG"].Add(WeaponHash.SMGMk2);
            categories["SMG"].Add(WeaponHash.AssaultSMG);
            categories["SMG"].Add(WeaponHash.CombatPDW);
            categories["SMG"].Add(WeaponHash.MachinePistol);
            categories["SMG"].Add(WeaponHash.MiniSMG);

            // Shotgun Weapons
            categories["Shotguns"].Add(WeaponHash.PumpShotgun);
            categories["Shotguns"].Add(WeaponHash.PumpShotgunMk2);
            categories["Shotguns"].Add(WeaponHash.SawnOffShotgun);
            categories["Shotguns"].Add(WeaponHash.AssaultShotgun);
            categories["Shotguns"].Add(WeaponHash.BullpupShotgun);
            categories["Shotguns"].Add(WeaponHash.HeavyShotgun);
            categories["Shotguns"].Add(WeaponHash.CombatShotgun);
            categories["Shotguns"].Add(WeaponHash.DoubleBarrelShotgun);
            categories["Shotguns"].Add(WeaponHash.SweeperShotgun);

            // Assault Rifle Weapons
            categories["Assault Rifles"].Add(WeaponHash.AssaultRifle);
            categories["Assault Rifles"].Add(WeaponHash.AssaultRifleMk2);
            categories["Assault Rifles"].Add(WeaponHash.CarbineRifle);
            categories["Assault Rifles"].Add(WeaponHash.CarbineRifleMk2);
            categories["Assault Rifles"].Add(WeaponHash.AdvancedRifle);
            categories["Assault Rifles"].Add(WeaponHash.SpecialCarbine);
            categories["Assault Rifles"].Add(WeaponHash.SpecialCarbineMk2);
            categories["Assault Rifles"].Add(WeaponHash.BullpupRifle);
            categories["Assault Rifles"].Add(WeaponHash.BullpupRifleMk2);
            categories["Assault Rifles"].Add(WeaponHash.CompactRifle);
            categories["Assault Rifles"].Add(WeaponHash.BattleRifle);
            categories["Assault Rifles"].Add(WeaponHash.CompactRifle);

            // Machine Guns
            categories["Machine Guns"].Add(WeaponHash.MG);
            categories["Machine Guns"].Add(WeaponHash.CombatMG);
            categories["Machine Guns"].Add(WeaponHash.CombatMGMk2);
            categories["Machine Guns"].Add(WeaponHash.Gusenberg);

            // Sniper Rifles
            categories["Sniper Rifles"].Add(WeaponHash.SniperRifle);
            categories["Sniper Rifles"].Add(WeaponHash.HeavySniper);
            categories["Sniper Rifles"].Add(WeaponHash.HeavySniperMk2);
            categories["Sniper Rifles"].Add(WeaponHash.MarksmanRifle);
            categories["Sniper Rifles"].Add(WeaponHash.MarksmanRifleMk2);
            categories["Sniper Rifles"].Add(WeaponHash.Musket);

            // Heavy Weapons
            categories["Heavy Weapons"].Add(WeaponHash.RPG);
            categories["Heavy Weapons"].Add(WeaponHash.GrenadeLauncher);
            categories["Heavy Weapons"].Add(WeaponHash.GrenadeLauncherSmoke);
            categories["Heavy Weapons"].Add(WeaponHash.Minigun);
            categories["Heavy Weapons"].Add(WeaponHash.Firework);
            categories["Heavy Weapons"].Add(WeaponHash.Railgun);
            categories["Heavy Weapons"].Add(WeaponHash.HomingLauncher);
            categories["Heavy Weapons"].Add(WeaponHash.CompactGrenadeLauncher);
            categories["Heavy Weapons"].Add(WeaponHash.RailgunXM3);
            //Throwables
            categories["Throwables"].Add(WeaponHash.Grenade);
            categories["Throwables"].Add(WeaponHash.BZGas);
            categories["Throwables"].Add(WeaponHash.SmokeGrenade);
            categories["Throwables"].Add(WeaponHash.Flare);
            categories["Throwables"].Add(WeaponHash.Molotov);
            categories["Throwables"].Add(WeaponHash.StickyBomb);
            categories["Throwables"].Add(WeaponHash.ProximityMine);
            categories["Throwables"].Add(WeaponHash.PipeBomb);
            categories["Throwables"].Add(WeaponHash.CandyCane);
            categories["Throwables"].Add(WeaponHash.Ball);
            categories["Throwables"].Add(WeaponHash.AcidPackage);
            //Misc
            categories["Misc"].Add(WeaponHash.FireExtinguisher);
            categories["Misc"].Add(WeaponHash.Parachute);


            return categories;
        }

        // --- Give weapon to player ---
        private void GiveWeaponToPlayer(WeaponHash weapon)
        {
            // Buys a weapon, or a top-up of ammo if the player already holds it. LoadCash runs
            // before any dirtyCash check. When pedHandle is 3 or 4, payment comes from dirtyCash
            // through DecreaseCash. For any other value, it comes from Game.Player.Money.
            LoadCash();
            // A weapon with no ammo price was not priced by BlackMarketMain, so the purchase stops
            // here before any money moves and before SaveAllWeapons runs.
            if (!ammoPrices.ContainsKey(weapon))
            {
                ShowCustomNoti("Weapon price not found", Color.Red);
                return;
            }

            int price = GetWeaponPrice(weapon);

            // Weapons found in weapons get 1 unit per ammo purchase, and all others get 50.
            if (weapons.Contains(weapon))
            {
                ammoAmount = 1;
            }
            else
            {
                ammoAmount = 50;
            }

            // Example: the player holds a Pistol that is not in weapons, ammoPrices holds 250,
            // pedHandle is 3 and dirtyCash is 300. DecreaseCash(250) is called and 50 rounds are
            // added. With dirtyCash at 200, only the red notice appears.
            if (Game.Player.Character.Weapons.HasWeapon(weapon))
            {
                int ammoCost = ammoPrices.ContainsKey(weapon) ? ammoPrices[weapon] : 250; // Default ammo cost if not found

                if (pedHandle == 3 || pedHandle == 4)
                {
                    if (dirtyCash >= ammoCost)
                    {
                        // Deduct ammo cost and give ammo
                        DecreaseCash(ammoCost);

                        Game.Player.Character.Weapons[weapon].Ammo += ammoAmount;
                        ShowCustomNoti($"Bought ~b~{ammoAmount}~s~ rounds for ~g~${ammoCost}", Color.Green);
                    }
                    else
                    {
                        // Not enough money for ammo
                        ShowCustomNoti("Not enough dirty cash for ammo", Color.Red);
                    }
                }
                else
                {
                    if (Game.Player.Money >= ammoCost)
                    {
                        // Deduct ammo cost and give ammo
                        Game.Player.Money -= ammoCost;
                        Game.Player.Character.Weapons[weapon].Ammo += ammoAmount;
                        ShowCustomNoti($"Bought ~b~{ammoAmount}~s~ rounds for ~g~${ammoCost}", Color.Green);
                    }
                    else
                    {
                        // Not enough money for ammo
                        ShowCustomNoti("Not enough dirty cash for ammo", Color.Red);
                    }
                }
            }
            else
            {
                // Weapon does not exist in player's inventory
                if (pedHandle == 3 || pedHandle == 4)
                {
                    // Buying a new weapon on the dirty-cash path gives it 1 round, while the
                    // wallet path below gives 0.
                    if (dirtyCash >= price)
                    {
                        DecreaseCash(price);
                        Game.Player.Character.Weapons.Give(weapon, 1, true, true);
                        ShowCustomNoti($"Purchased weapon for ~g~${price}", Color.Green);
                    }
                    else
                    {
                        ShowCustomNoti("Not enough cash in wallet", Color.Red);
                    }
                }
                else
                {
                    if (Game.Player.Money >= price)
                    {
                        Game.Player.Money -= price;
                        Game.Player.Character.Weapons.Give(weapon, 0, true, true);
                        ShowCustomNoti($"Purchased weapon for ~g~${price}", Color.Green);
                    }
                    else
                    {
                        ShowCustomNoti("Not enough cash in wallet", Color.Red);
                    }
                }
            }

            // Saves after every outcome that passes the price check, including refused purchases.
            SaveAllWeapons();
        }

        // --- Get weapon price ---
        private int GetWeaponPrice(WeaponHash weapon)
        {
            // The menu label and the charge in GiveWeaponToPlayer both come from this lookup, so
            // they agree for any weapon.
            return weaponPrices.ContainsKey(weapon) ? weaponPrices[weapon] : 2500; // Default price if not found
        }

        #region Muzzles for AK47
        /// <summary>
        /// The magazine handlers act on whatever weapon is current, and LoadAssaultRifle selects
        /// the assault rifle when its menu is shown. Each handler turns on its component and shows
        /// a notice only if that component is not already active, so choosing a fitted magazine
        /// does nothing.
        /// </summary>
        private void BuyDrumMagAR(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AssaultRifleClip03]
                    .Active)
            {
                Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AssaultRifleClip03]
                    .Active = true;
                ShowCustomNoti("Purchased Drum Mag for $300", Color.Aqua);
            }
        }

        /// <summary>
        /// Same check and activation for the standard magazine component.
        /// </summary>
        private void BuyRegularMagAR(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AssaultRifleClip01]
                    .Active)
            {
                Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AssaultRifleClip01]
                    .Active = true;
                ShowCustomNoti("Purchased Regular Mag for $100", Color.Aqua);
            }
        }

        /// <summary>
        /// Same check and activation for the extended magazine component.
        /// </summary>
        private void BuyExtendedMagAR(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AssaultRifleClip02]
                    .Active)
            {
                Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AssaultRifleClip02]
                    .Active = true;
                ShowCustomNoti("Purchased Extended Mag for $200", Color.Aqua);
            }
        }

        /// <summary>
        /// If the player lacks the rifle, the menu refuses input, so the magazine items cannot be
        /// chosen. Otherwise the rifle is selected, so Weapons.Current is the rifle when a handler
        /// runs.
        /// </summary>
        private void LoadAssaultRifle(object sender, EventArgs e)
        {
            if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AssaultRifle))
            {
                Game.Player.Character.Weapons.Select(WeaponHash.AssaultRifle);
                AssaultRifle.AcceptsInput = true;
            }
            else
            {
                AssaultRifle.AcceptsInput = false;
            }
        }
        #endregion

        #region Muzzles for AKMK2

        /// <summary>
        /// The Mk2 magazine handlers follow the same pattern, using the Mk2 clip components of the
        /// current weapon. Choosing a clip that is already active does nothing.
        /// </summary>
        private void BuyRegularMagARMk2(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current
                    .Components[WeaponComponentHash.AssaultRifleMk2Clip01].Active)
            {
                Game.Player.Character.Weapons.Current
                    .Components[WeaponComponentHash.AssaultRifleMk2Clip01].Active = true;
                ShowCustomNoti("Purchased Regular Mag for $100", Color.Aqua);
            }
        }

        /// <summary>
        /// Same pattern for the Mk2 extended clip.
        /// </summary>
        private void BuyExtendedMagARMk2(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current
                    .Components[WeaponComponentHash.AssaultRifleMk2Clip02].Active)
            {
                Game.Player.Character.Weapons.Current
                    .Components[WeaponComponentHash.AssaultRifleMk2Clip02].Active = true;
                ShowCustomNoti("Purchased Extended Mag for $200", Color.Aqua);
            }
        }

        #endregion
        #endregion

        #endregion
    }
}
