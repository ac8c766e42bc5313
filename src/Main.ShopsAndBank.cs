/*
 * Keeps a vehicle save file in step with live vehicles, restores saved fuel, builds the smoke
 * shop, grocery, fruit stand and bank menus, and runs ATM use and weekly interest. Vehicle records
 * are matched by model hash and plate; each updater loads the whole XML file, overwrites child
 * elements that already exist, and writes the file back. Purchase handlers read balances from
 * UltimateConfig and spend dirty cash first, then the bank balance, saving before any item is
 * handed over. The *Main setup methods add menus to MenuPool and subscribe handlers, so calling
 * one twice would register every handler twice. BankingTick is polled each tick and shares
 * HasGainedInterest, BankBalance and dirtyCash with the menu handlers.
 */
using GTA;
using GTA.Chrono;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;


namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        #region VEHICLE_VOID

        /// <summary>
        /// Copies the state of every spawned saved vehicle into its XML record, then saves once.
        /// Only elements already present in a record are written, because each write uses ?. and a
        /// missing element is skipped. Each record scans every world vehicle, so the cost grows
        /// with records times vehicles.
        /// </summary>
        private void UpdateAllSavedVehicles()
        {
            // Without a save file there is nothing to update, so it returns before any load.
            if (!File.Exists(carSavePath)) return;

            XElement root;
            // A file that can't be read or parsed ends the call silently and leaves the file as it
            // was.
            try
            {
                root = XElement.Load(carSavePath);
            }
            catch (Exception)
            {
                return;
            }

            foreach (var vehicleElement in root.Elements("Vehicle"))
            {
                // Any exception inside a record skips only the rest of that record. Fields set
                // before the failure stay in the tree and are still saved by the final Save.
                try
                {
                    // A missing Registration becomes "UNKNOWN" and a missing Model becomes hash 0.
                    // Such a record only matches a world vehicle with that literal plate and hash.
                    string plate = vehicleElement.Element("Registration")?.Value.Trim() ?? "UNKNOWN";
                    int modelHash = int.Parse(vehicleElement.Element("Model")?.Value ?? "0");

                    // If two world vehicles share the model and plate, the first one enumerated is
                    // the one recorded.
                    Vehicle savedVeh = World.GetAllVehicles(Array.Empty<Model>()).FirstOrDefault(v =>
                        v.Model.Hash == modelHash && v.Mods.LicensePlate == plate);

                    // A saved vehicle that isn't in the world keeps its old values in the file.
                    if (savedVeh == null || !savedVeh.Exists()) continue;

                    // SetValue turns floats into culture-independent XML text, which is what
                    // LoadFuel parses back with InvariantCulture.
                    vehicleElement.Element("FuelLevel")?.SetValue(savedVeh.FuelLevel);
                    vehicleElement.Element("OilLevel")?.SetValue(savedVeh.OilLevel);
                    vehicleElement.Element("DirtLevel")?.SetValue(savedVeh.DirtLevel);
                    vehicleElement.Element("EngineHealth")?.SetValue(savedVeh.EngineHealth);
                    vehicleElement.Element("BodyHealth")?.SetValue(savedVeh.BodyHealth);
                    // Enums are cast to int, so the file stores the number and not the member
                    // name.
                    vehicleElement.Element("LockStatus")?.SetValue((int)savedVeh.LockStatus);

                    // A record without a Position element makes pos null and throws on the next
                    // line. The per-record catch then drops the rest of that record.
                    var pos = vehicleElement.Element("Position");
                    pos.Element("X")?.SetValue(savedVeh.Position.X);
                    pos.Element("Y")?.SetValue(savedVeh.Position.Y);
                    pos.Element("Z")?.SetValue(savedVeh.Position.Z);

                    vehicleElement.Element("Heading")?.SetValue(savedVeh.Heading);
                    vehicleElement.Element("PrimaryColor")?.SetValue((int)savedVeh.Mods.PrimaryColor);
                    vehicleElement.Element("SecondaryColor")?.SetValue((int)savedVeh.Mods.SecondaryColor);
                    vehicleElement.Element("PearlescentColor")?.SetValue((int)savedVeh.Mods.PearlescentColor);
                    vehicleElement.Element("WheelColor")?.SetValue((int)savedVeh.Mods.RimColor);
                    vehicleElement.Element("Livery")?.SetValue(savedVeh.Mods.Livery);
                    vehicleElement.Element("WheelType")?.SetValue((int)savedVeh.Mods.WheelType);

                    var modsElement = vehicleElement.Element("Mods");
                    if (modsElement != null)
                    {
                        // Child elements of Mods are looked up by each VehicleModType member name,
                        // and each receives the installed mod index. Names absent from the file
                        // are skipped.
                        foreach (VehicleModType modType in Enum.GetValues(typeof(VehicleModType)).Cast<VehicleModType>())
                        {
                            modsElement.Element(modType.ToString())?.SetValue(savedVeh.Mods[modType].Index);
                        }
                    }

                    var extrasElement = vehicleElement.Element("Extras");
                    if (extrasElement != null)
                    {
                        foreach (var extraElement in extrasElement.Elements("Extra"))
                        {
                            // A missing Index attribute gives -1 and the extra is skipped. A
                            // non-numeric Index throws and ends this record.
                            int extraIndex = int.Parse(extraElement.Attribute("Index")?.Value ?? "-1");
                            if (extraIndex >= 0)
                            {
                                extraElement.Attribute("Enabled")?.SetValue(savedVeh.IsExtraOn(extraIndex));
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // The whole document is rewritten once, after all records have been processed.
            root.Save(carSavePath);

        }


        /// <summary>
        /// Updates only the record of the vehicle the player sits in, with the same fields as
        /// UpdateAllSavedVehicles plus WindowTint. The lookup starts from the vehicle, so there is
        /// no scan of world vehicles here. It returns without writing when the player is not
        /// seated, the file is absent or unreadable, or no record matches.
        /// </summary>
        private void UpdateCurrentVehicle()
        {
            if (!Game.Player.Character.IsSittingInVehicle()) return;

            Vehicle vehicle = Game.Player.Character.CurrentVehicle;
            if (vehicle == null || !vehicle.Exists()) return;

            if (!File.Exists(carSavePath)) return;

            XElement root;
            try
            {
                root = XElement.Load(carSavePath);
            }
            catch (Exception)
            {
                return;
            }

            string plate = vehicle.Mods.LicensePlate;
            int modelHash = vehicle.Model.Hash;

            // Model is compared as text against modelHash.ToString(). A stored "-1234" matches
            // hash -1234, but the same number padded with spaces would not.
            XElement vehicleElement = root.Elements("Vehicle")
                .FirstOrDefault(v => v.Element("Model")?.Value == modelHash.ToString() &&
                                     v.Element("Registration")?.Value.Trim() == plate);

            if (vehicleElement == null) return;

            // The Save sits inside this try, so if any field write throws, the file keeps its
            // previous contents.
            try
            {
                vehicleElement.Element("FuelLevel")?.SetValue(vehicle.FuelLevel);
                vehicleElement.Element("OilLevel")?.SetValue(vehicle.OilLevel);
                vehicleElement.Element("DirtLevel")?.SetValue(vehicle.DirtLevel);
                vehicleElement.Element("EngineHealth")?.SetValue(vehicle.EngineHealth);
                vehicleElement.Element("BodyHealth")?.SetValue(vehicle.BodyHealth);
                vehicleElement.Element("LockStatus")?.SetValue((int)vehicle.LockStatus);

                var pos = vehicleElement.Element("Position");
                pos.Element("X")?.SetValue(vehicle.Position.X);
                pos.Element("Y")?.SetValue(vehicle.Position.Y);
                pos.Element("Z")?.SetValue(vehicle.Position.Z);

                vehicleElement.Element("Heading")?.SetValue(vehicle.Heading);
                vehicleElement.Element("PrimaryColor")?.SetValue((int)vehicle.Mods.PrimaryColor);
                vehicleElement.Element("SecondaryColor")?.SetValue((int)vehicle.Mods.SecondaryColor);
                vehicleElement.Element("PearlescentColor")?.SetValue((int)vehicle.Mods.PearlescentColor);
                vehicleElement.Element("WheelColor")?.SetValue((int)vehicle.Mods.RimColor);
                vehicleElement.Element("Livery")?.SetValue(vehicle.Mods.Livery);
                vehicleElement.Element("WheelType")?.SetValue((int)vehicle.Mods.WheelType);
                vehicleElement.Element("WindowTint")?.SetValue((int)vehicle.Mods.WindowTint);

                var modsElement = vehicleElement.Element("Mods");
                if (modsElement != null)
                {
                    foreach (VehicleModType modType in Enum.GetValues(typeof(VehicleModType)).Cast<VehicleModType>())
                    {
                        modsElement.Element(modType.ToString())?.SetValue(vehicle.Mods[modType].Index);
                    }
                }

                var extrasElement = vehicleElement.Element("Extras");
                if (extrasElement != null)
                {
                    foreach (var extraElement in extrasElement.Elements("Extra"))
                    {
                        int extraIndex = int.Parse(extraElement.Attribute("Index")?.Value ?? "-1");
                        if (extraIndex >= 0)
                        {
                            extraElement.Attribute("Enabled")?.SetValue(vehicle.IsExtraOn(extraIndex));
                        }
                    }
                }

                root.Save(carSavePath);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region FuelSystem



        /// <summary>
        /// Restores FuelLevel from the save file, or gives a fresh random level when no saved value
        /// exists. Load and int.Parse are outside any try, so a malformed file or a non-numeric
        /// Model throws to the caller.
        /// </summary>
        private void LoadFuel(Vehicle vehicle)
        {
            if (!File.Exists(carSavePath)) return;

            XElement root = XElement.Load(carSavePath);
            // A null plate becomes "", which only matches a record whose Registration text is
            // empty.
            string plate = vehicle.Mods.LicensePlate?.Trim() ?? "";
            int modelHash = vehicle.Model.Hash;
            // The && short-circuits, so Model is parsed only for records whose Registration
            // already equals the plate.
            XElement vehEntry = root.Elements("Vehicle")
                .FirstOrDefault(v => (v.Element("Registration")?.Value ?? "") == plate &&
                                     int.Parse(v.Element("Model")?.Value ?? "0") == modelHash);
            if (vehEntry != null && vehEntry.Element("FuelLevel") != null)
            {
                // Parsing with InvariantCulture reads the decimal point the same way whatever the
                // game's culture is.
                vehicle.FuelLevel = float.Parse(vehEntry.Element("FuelLevel").Value, CultureInfo.InvariantCulture);
            }
            // A vehicle with no saved fuel that differs from lastEnteredVehicle gets a random
            // level between 90 and 199, since Next's upper bound is exclusive. The field is then
            // updated so this only happens once per newly entered vehicle.
            else if (Game.Player.Character.LastVehicle != null && Game.Player.Character.CurrentVehicle != lastEnteredVehicle)
            {
                lastEnteredVehicle = Game.Player.Character.CurrentVehicle;
                int randomFuel = new Random().Next(90, 200);
                vehicle.FuelLevel = randomFuel;
            }
        }
        #endregion

        #region SmokeShop
        /// <summary>
        /// Registers the smoke shop menu with its seven items, links each item to its handler, and
        /// shares the closing handler used by the grocery menus. Items show in Add order, so
        /// Kyklopes sits sixth and the JMC Reaper seventh, though their handlers are subscribed the
        /// other way round.
        /// </summary>
        private void SmokeShopMain()
        {
            MenuPool.Add(WeedShopMenu);
            WeedShopMenu.Add(BuySpliffHC);
            WeedShopMenu.Add(BuySpliffCCK);
            WeedShopMenu.Add(BuySpliffEF);
            WeedShopMenu.Add(BuySpliffLTG);
            WeedShopMenu.Add(BuySpliffZoZo);
            WeedShopMenu.Add(BuyspliffKyklopes);
            WeedShopMenu.Add(BuySpliffJmcReaper);
            BuySpliffHC.Activated += BuySpliffHCH;
            BuySpliffCCK.Activated += BuySpliffCC;
            BuySpliffEF.Activated += BuySpliffEFS;
            BuySpliffLTG.Activated += BuySpliffLTGC;
            BuySpliffZoZo.Activated += BuySpliffZoZos;
            BuySpliffJmcReaper.Activated += BuySpliffJMC;
            BuyspliffKyklopes.Activated += BuySpliffKyklopes;
            WeedShopMenu.Closed += OnClosedShoppingMenu;
            CreateBlipIfNotExists("Smoke Shop", new Vector3(-1172.102f, -1571.895f, 4.664f), BlipColor.Green, BlipSprite.Cannabis, true, 0.8f);

        }
        /// <summary>
        /// Each smoke handler forwards one call to IncreaseInventoryAmountShopSmokes. The calls
        /// differ only in the prop, the third number, the count field and the key string. The
        /// second argument is 1 for every item.
        /// </summary>
        private void BuySpliffHCH(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopSmokes(propSpliffHeadcrusherHaze, 1, 7, AmountOfSpliffHeadcrusher, "SPLIFFHC");
        }

        private void BuySpliffCC(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopSmokes(propSpliffCandyCaneKush, 1, 8, AmountOfSpliffCandyCane, "SPLIFFCCK");
        }

        private void BuySpliffEFS(object sender, EventArgs e)
        {
            // The price for this item is 10.
            IncreaseInventoryAmountShopSmokes(propSpliffExocticFruits, 1, 10, AmountOfSpliffExocticFruits, "SPLIFFEF");
        }

        private void BuySpliffLTGC(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopSmokes(propSpliffLTGChronic, 1, 12, AmountOfSpliffLTGChronic, "SPLIFFLTG");

        }
        private void BuySpliffZoZos(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopSmokes(propSpliffZoZoKush, 1, 15, AmountOfSpliffZoZo, "SPLIFFZOZO");
        }

        private void BuySpliffJMC(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopSmokes(propSpliffJMCReaper, 1, 18, AmountOfSpliffReaper, "SPLIFFJMC");

        }

        private void BuySpliffKyklopes(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopSmokes(propSpliffKyklopes, 1, 16, AmountOfSpliffKyklopes, "SPLIFFKYKLOPES");

        }


        #endregion

        #region Grocery_Store

        /// <summary>
        /// Builds the grocery menu tree, the scratchcard textures and the fruit stand list, then
        /// fills the shop list through LoadGroceryShop. The scratchcard count is read from the
        /// config first, so the AltTitle set below shows the saved count.
        /// </summary>
        private void GroceryShopMain()
        {
            amountOfScratchcards = UltimateConfig.GetValue("INVENTORY", "Scratchcards", 0);
            MenuPool.Add(GroceryShopMenu);
            MenuPool.Add(ShopMenuDrinks);
            MenuPool.Add(ShopMenuFood);
            MenuPool.Add(ShopMenuSmokes);
            MenuPool.Add(ShopMenuMisc);
            MenuPool.Add(FruitShopMenu);
            propScratchCard.AltTitle = $"{amountOfScratchcards}";
            // propScratchCard.Activated also gets UseScratchcard further down. Both run on each
            // activation, ToggleScratch first, in subscription order.
            propScratchCard.Activated += ToggleScratch;
            // The card covers x 760 to 1160 and y 290 to 790. The six slot icons form two rows of
            // three inside it: x 790, 910 and 1030 (120 apart), y 420 and 560.
            ScratchcardPNG = new ScaledTexture(new PointF(760f, 290f), new SizeF(400f, 500f), "ProjectIxtatra", "Scratchcard");
            Slot1Icon = new ScaledTexture(new PointF(790f, 420f), new SizeF(100f, 100f), "ProjectIxtatra", "ErrorLogo");
            Slot2Icon = new ScaledTexture(new PointF(910f, 420f), new SizeF(100f, 100f), "ProjectIxtatra", "ErrorLogo");
            Slot3Icon = new ScaledTexture(new PointF(1030f, 420f), new SizeF(100f, 100f), "ProjectIxtatra", "ErrorLogo");
            Slot4Icon = new ScaledTexture(new PointF(790f, 560f), new SizeF(100f, 100f), "ProjectIxtatra", "ErrorLogo");
            Slot5Icon = new ScaledTexture(new PointF(910f, 560f), new SizeF(100f, 100f), "ProjectIxtatra", "ErrorLogo");
            Slot6Icon = new ScaledTexture(new PointF(1030f, 560f), new SizeF(100f, 100f), "ProjectIxtatra", "ErrorLogo");
            // Apple, Lime and Orange are the same item objects later added to ShopMenuFood. One
            // Activated subscription therefore serves both menus, and a change to an item shows in
            // both.
            FruitShopMenu.Add(BuyApple);
            FruitShopMenu.Add(BuyLime);
            FruitShopMenu.Add(BuyOrange);
            // The four submenus are added as entries of GroceryShopMenu, which makes it the root
            // of the grocery tree.
            GroceryShopMenu.Add(ShopMenuDrinks);
            GroceryShopMenu.Add(ShopMenuFood);
            GroceryShopMenu.Add(ShopMenuSmokes);
            GroceryShopMenu.Add(ShopMenuMisc);
            ShopMenuDrinks.Add(DrinkSepartorNon);
            ShopMenuDrinks.Add(BuyWaterBottle);
            ShopMenuDrinks.Add(BuyCoffeeCup);
            ShopMenuDrinks.Add(BuyMilkCarton);
            ShopMenuDrinks.Add(BuyJunkEC);
            ShopMenuDrinks.Add(DrinkSepartorAlcholic);
            ShopMenuDrinks.Add(BuyBeerBottle);
            ShopMenuDrinks.Add(BuyWineBottle);
            ShopMenuDrinks.Add(BuyWhiskeyBottle);
            ShopMenuDrinks.Add(BuyRumBottle);
            ShopMenuDrinks.Add(BuyTequilaBottle);
            ShopMenuDrinks.Add(BuyVodkaBottle);
            ShopMenuFood.Add(BuyHamSandwich);
            ShopMenuFood.Add(BuyDonut);
            ShopMenuFood.Add(BuyBagel);
            ShopMenuFood.Add(BuyChocoBar);
            // Same fruit items as in FruitShopMenu, but listed here as Apple, Orange, Lime.
            ShopMenuFood.Add(BuyApple);
            ShopMenuFood.Add(BuyOrange);
            ShopMenuFood.Add(BuyLime);
            ShopMenuMisc.Add(BuyFishingRod);
            ShopMenuMisc.Add(BuyFishingBait);
            ShopMenuMisc.Add(BuyJerryCan);
            ShopMenuMisc.Add(BuyScratchcard);
            ShopMenuSmokes.Add(BuyCigerattes);
            BuyWaterBottle.Activated += BuyWater;
            BuyCoffeeCup.Activated += BuyCoffee;
            BuyColaCup.Activated += BuyCola;
            BuyWineBottle.Activated += BuyWine;
            BuyBeerBottle.Activated += BuyBeer;
            BuyWhiskeyBottle.Activated += BuyWhiskey;
            BuyMilkCarton.Activated += BuyMilk;
            BuyJunkEC.Activated += BuyJunkECD;
            BuyRumBottle.Activated += BuyRum;
            BuyVodkaBottle.Activated += BuyVodka;
            BuyTequilaBottle.Activated += BuyTequila;
            BuyHamSandwich.Activated += BuyHamSand;
            BuyChocoBar.Activated += BuyChocolate;
            BuyDonut.Activated += BuyDonuts;
            BuyApple.Activated += BuyApples;
            BuyOrange.Activated += BuyOranges;
            BuyLime.Activated += BuyLimes;
            BuyBagel.Activated += BuyBagels;
            BuyCigerattes.Activated += BuyCigs;
            // Only the two top-level menus get the closing handler, so backing out of a submenu
            // into GroceryShopMenu doesn't restore the camera.
            GroceryShopMenu.Closed += OnClosedShoppingMenu;
            FruitShopMenu.Closed += OnClosedShoppingMenu;
            BuyJerryCan.Activated += BuyingJerryCan;
            BuyScratchcard.Activated += BuyScratchCard;
            propScratchCard.Activated += UseScratchcard;
            // Vector3 is a struct, so the list stores the value at Add time. This position has to
            // be set before it is added, and later changes to the fields won't reach
            // FruitStandLocations.
            vendingmachine1 = new Vector3(-472.4251f, -10.16435f, 45.31074f); // Fruit Machine
            // Each call appends again, so a repeated GroceryShopMain would hold duplicate stand
            // positions.
            FruitStandLocations.Add(vendingmachine1);
            FruitStandLocations.Add(vendingmachine2);
            FruitStandLocations.Add(vendingmachine3);
            FruitStandLocations.Add(vendingmachine4);
            FruitStandLocations.Add(vendingmachine5);
            FruitStandLocations.Add(vendingmachine6);
            FruitStandLocations.Add(vendingmachine7);
            FruitStandLocations.Add(vendingmachine8);
            FruitStandLocations.Add(vendingmachine9);
            FruitStandLocations.Add(vendingmachine10);
            FruitStandLocations.Add(vendingmachine11);
            FruitStandLocations.Add(vendingmachine12);
            FruitStandLocations.Add(vendingmachine13);
            LoadGroceryShop();
        }

        private void GroceryShopTick()
        {

        }
        /// <summary>
        /// Appends twenty shop positions to ShopLocations and copies them into ShopsDoorsLocation.
        /// shop1 is assigned here first because the list keeps a copy of each Vector3 value.
        /// </summary>
        private void LoadGroceryShop()
        {
            shop1 = new Vector3(29.93695f, -1356.641f, 29.20197f); // Strawberry 24/7
            ShopLocations.Add(shop1);
            ShopLocations.Add(shop2);
            ShopLocations.Add(shop3);
            ShopLocations.Add(shop4);
            ShopLocations.Add(shop5);
            ShopLocations.Add(shop6);
            ShopLocations.Add(shop7);
            ShopLocations.Add(shop8);
            ShopLocations.Add(shop9);
            ShopLocations.Add(shop10);
            ShopLocations.Add(shop11);
            ShopLocations.Add(shop12);
            ShopLocations.Add(shop13);
            ShopLocations.Add(shop14);
            ShopLocations.Add(shop15);
            ShopLocations.Add(shop16);
            ShopLocations.Add(shop17);
            ShopLocations.Add(shop18);
            ShopLocations.Add(shop19);
            ShopLocations.Add(shop20);
            // AddRange copies the entries present now. Positions added to ShopLocations later are
            // not mirrored in ShopsDoorsLocation.
            ShopsDoorsLocation.AddRange(ShopLocations);
        }

        /// <summary>
        /// Drink handlers pass their key strings as written, so mixed casing such as "WATER" and
        /// "Tequila" reaches IncreaseInventoryAmountShopDrinks unchanged.
        /// </summary>
        private void BuyWater(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propWaterBottle, 1, 4, amountOfWater, "WATER");
        }

        private void BuyCoffee(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propCoffeeCup, 1, 3, amountOfCoffee, "COFFEE");
        }
        private void BuyCola(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propBurgerShotCola, 1, 3, AmountOfCola, "COLA");
        }
        private void BuyWine(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propWineBottle, 1, 12, AmountOfWine, "WINE");
        }
        private void BuyBeer(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propBeerBottle, 1, 4, AmountOfBeer, "BEER");
        }
        private void BuyWhiskey(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propWhiskeyBottle, 1, 15, AmountOfWhiskey, "WHISKEY");
        }
        private void BuyTequila(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propTequilaBottle, 1, 13, AmountOfTequila, "Tequila");
        }
        private void BuyRum(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propRumBottle, 1, 13, AmountOfRum, "Rum");

        }
        private void BuyVodka(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propVodkaBottle, 1, 13, AmountOfVodka, "Vodka");

        }
        private void BuyMilk(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propMilkCarton, 1, 4, AmountOfMilk, "Milk");
        }

        private void BuyJunkECD(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopDrinks(propJunkEnergyCan, 1, 3, AmountOfJunkEnergyDrinks, "JUNKEC");

        }
        /// <summary>
        /// Food handlers follow the drink pattern through IncreaseInventoryAmountShopFood, with 1
        /// as the second argument.
        /// </summary>
        private void BuyHamSand(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(propSandwich, 1, 4, AmountOfSandwich, "SANDWICH");
        }

        private void BuyBagels(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(propBagel, 1, 2, AmountOfBagel, "Bagel");
        }

        private void BuyChocolate(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(propChocoBar, 1, 2, AmountOfChocoBar, "CHOCOBAR");
        }
        private void BuyDonuts(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(propDonut, 1, 2, AmountOfDonut, "DONUT");
        }

        private void BuyApples(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(propApple, 1, 1, AmountOfApple, "Apple");
        }

        private void BuyOranges(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(propOrange, 1, 1, AmountOfOrange, "Orange");
        }

        private void BuyLimes(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(proplime, 1, 1, AmountOfLime, "Lime");
        }

        /// <summary>
        /// Cigarettes are listed in the grocery smokes menu but go through the smoke-shop helper.
        /// </summary>
        private void BuyCigs(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopSmokes(propCigarette, 1, 13, AmountOfCigs, "Cigs");

        }
        /// <summary>
        /// Reloads the settings and reads balances fresh, then pays 45 from dirty cash or, failing
        /// that, entirely from the bank. The cost is never split. With 30 cash and 100 in the bank,
        /// the bank drops to 55 and the cash stays at 30.
        /// </summary>
        private void BuyingJerryCan(object sender, EventArgs e)
        {
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
            BankDebt = UltimateConfig.GetValue("MONEY", "Bank Debt", 0);
            dirtyCash = UltimateConfig.GetValue("MONEY", "Dirty Cash", 0);
            if (dirtyCash >= 45)
            {
                dirtyCash -= 45;
                // The balance is saved before the can is given, so the charge is on disk even if
                // giving the weapon fails.
                UltimateConfig.SetValue("MONEY", "Dirty Cash", dirtyCash);
                UltimateConfig.Save();
                // An existing can is removed first, so the player ends up with a fresh can holding
                // the 4500 given rather than an added amount.
                if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.PetrolCan))
                {
                    Game.Player.Character.Weapons.Remove(WeaponHash.PetrolCan);
                    Game.Player.Character.Weapons.Give(WeaponHash.PetrolCan, 4500, true, true);
                    ShowCustomNoti("Purchased for ~g~$45", Color.Green);
                }
                else
                {
                    Game.Player.Character.Weapons.Give(WeaponHash.PetrolCan, 4500, true, true);
                    ShowCustomNoti("Purchased for ~g~$45", Color.Green);
                }
            }
            else if (BankBalance >= 45)
            {
                BankBalance -= 45;
                UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();
                if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.PetrolCan))
                {
                    Game.Player.Character.Weapons.Remove(WeaponHash.PetrolCan);
                    Game.Player.Character.Weapons.Give(WeaponHash.PetrolCan, 4500, true, true);
                    ShowCustomNoti("Purchased for ~g~$45", Color.Green);
                }
                else
                {
                    Game.Player.Character.Weapons.Give(WeaponHash.PetrolCan, 4500, true, true);
                    ShowCustomNoti("Purchased for ~g~$45", Color.Green);
                }
            }
            else
            {
                ShowCustomNoti("~r~Not enough cash or money in bank", Color.Red);
            }

        }
        /// <summary>
        /// Charges 5 for one scratchcard, using the cash-then-bank order of the jerry can. Unlike
        /// that handler, it reads the config without calling LoadSettingsFile first. With 3 cash
        /// and 10 in the bank, the bank becomes 5 and the card count rises by one.
        /// </summary>
        private void BuyScratchCard(object sender, EventArgs e)
        {
            dirtyCash = UltimateConfig.GetValue("MONEY", "Dirty Cash", 0);
            BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
            BankDebt = UltimateConfig.GetValue("MONEY", "Bank Debt", 0);
            amountOfScratchcards = UltimateConfig.GetValue("INVENTORY", "Scratchcards", 0);
            if (dirtyCash >= 5)
            {
                dirtyCash -= 5;
                UltimateConfig.SetValue("MONEY", "Dirty Cash", dirtyCash);
                amountOfScratchcards += 1;
                UltimateConfig.SetValue("INVENTORY", "Scratchcards", amountOfScratchcards);
                UltimateConfig.Save();
                ShowCustomNoti($"Purchased a Scratchcard for $5~n~You have ~b~{amountOfScratchcards} ~s~in inventory", Color.Green);
                // AltTitle is refreshed so the inventory item shows the new count at once.
                propScratchCard.AltTitle = $"{amountOfScratchcards}";
            }
            else if (BankBalance >= 5)
            {
                BankBalance -= 5;
                UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                // This branch saves twice: after the bank change and after the count change. The
                // cash branch saves once, after both.
                UltimateConfig.Save();
                amountOfScratchcards += 1;
                UltimateConfig.SetValue("INVENTORY", "Scratchcards", amountOfScratchcards);
                UltimateConfig.Save();
                ShowCustomNoti($"Purchased a Scratchcard for $5~n~You have ~b~{amountOfScratchcards} ~s~in inventory", Color.Green);
                propScratchCard.AltTitle = $"{amountOfScratchcards}";
            }
            else
            {
                ShowCustomNoti("Not enough cash or in bank account", Color.Red);
            }
        }
        private void UseScratchcard(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by the smoke, grocery and fruit menus. It blends the script camera back to
        /// gameplay over 1000 ms, returns control to the player, and lets menus open again.
        /// </summary>
        private void OnClosedShoppingMenu(object sender, EventArgs e)
        {
            ScriptCameraDirector.StopRenderingWithInterp(1000);
            Game.Player.SetControlState(true, SetPlayerControlFlags.None);
            if (!AllowedToOpenMenu)
            {
                AllowedToOpenMenu = true;
            }
        }
        #endregion
        #region Banking

        /// <summary>
        /// LoadCash runs first so that BankBalance and dirtyCash hold loaded values when they are
        /// copied into the lists. Assigning Items[6] requires each list to have at least seven
        /// entries. LoadBankInventory then fills in the balance texts.
        /// </summary>
        private void BankingMain()
        {
            LoadCash();
            MenuPool.Add(BankingMenu);
            MenuPool.Add(DepositMoney);
            MenuPool.Add(WithdrawMoney);
            BankingMenu.Add(CheckBalance);
            BankingMenu.Add(DepositMoney);
            BankingMenu.Add(WithdrawMoney);
            BankingMenu.Add(PayDebt);
            WithdrawMoney.Add(WithdrawList);
            DepositMoney.Add(DepositList);
            WithdrawList.Activated += WithdrawBank;
            DepositList.Activated += DepositBank;
            PayDebt.Activated += PayBankDebt;
            WithdrawList.Items[6] = BankBalance;
            DepositList.Items[6] = dirtyCash;
            LoadBankInventory();
            MazeBank = new GTA.Graphics.TextureAsset("CHAR_BANK_MAZE", "CHAR_BANK_MAZE");

        }
        /// <summary>
        /// Polled each tick. It pays interest once per in-game Monday and lets the player open the
        /// bank menu at any nearby ATM.
        /// </summary>
        private void BankingTick()
        {
            // HasGainedInterest latches on the first Monday tick and is cleared on any other day,
            // so interest is paid once per Monday.
            if (GameClock.DayOfWeek == DayOfWeek.Monday)
            {
                if (!HasGainedInterest)
                {
                    HasGainedInterest = true;
                    LoadSettingsFile();
                    BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
                    if (BankBalance >= 1)
                    {
                        // Integer division drops everything below a whole hundred before the rate
                        // is applied. For a balance of 12,345: 123 * 3 = 369, then 369 * 0.3 =
                        // 110.7, and the cast adds 110.
                        int percentageAddition = (BankBalance / 100) * 3;
                        float amountToText = percentageAddition * (0.3f);
                        BankBalance += (int)amountToText;
                        UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                        UltimateConfig.Save();
                        // The text formats the float, which rounds, so the 110.7 case reads $111.
                        // A balance under 100 gives 0 interest but still posts a $0 message.
                        string formattedAmoutText = amountToText.ToString("#,##0");

                        Notification.PostMessageText($"You gained a weekly interest amount of: ~g~${formattedAmoutText} ~s~in your account.", MazeBank, true, FeedTextIcon.ChatBox, "MAZE BANK", "TRANSACTION");
                        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                    }
                }
            }
            if (GameClock.DayOfWeek != DayOfWeek.Monday)
            {
                if (HasGainedInterest)
                {
                    HasGainedInterest = false;
                }
            }




            // Scans the four ATM models within 10 m of the player, but only offers the prompt
            // within 1 m and while no menu is visible.
            foreach (Prop bankAtm in World.GetNearbyProps(Game.Player.Character.Position, 10f, (Model)"prop_atm_03", (Model)"prop_atm_02", (Model)"prop_fleeca_atm", (Model)"prop_atm_01"))
            {
                if (!MenuPool.AreAnyVisible)
                {
                    if (Game.Player.Character.Position.DistanceTo(bankAtm.Position) <= 1f)
                    {
                        Vector3 frontPosition = bankAtm.FrontPosition;

                        Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT_SECONDARY~ to open the bank app", false);

                        if (Game.IsControlJustPressed(Control.ContextSecondary))
                        {
                            // The menu is shown before the walk, so AreAnyVisible blocks prompts
                            // from other ATMs for the rest of this loop.
                            BankingMenu.Visible = true;
                            TaskSequence atmApproach = new TaskSequence();
                            atmApproach.AddTask.GoStraightTo(frontPosition, -1, bankAtm.Heading, 5f);
                            Game.Player.Character.Task.PerformSequence(atmApproach);
                            // Script.Wait pauses this whole script, so the walk and enter
                            // animation stall every other tick task here for about three seconds.
                            // ClearAll then stops the walk sequence.
                            Script.Wait(1000);
                            PlayPedAnimationUpperBody(Game.Player.Character, "anim@mp_atm@enter", "enter");
                            Script.Wait(2000);
                            Game.Player.Character.Task.ClearAll();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reloads cash and settings, then writes the bank balance into CheckBalance and both list
        /// descriptions. The "#,##0" format uses the current culture, so 1234567 shows as
        /// "1,234,567" under English settings.
        /// </summary>
        private void LoadBankInventory()
        {
            LoadCash();
            LoadSettingsFile();
            string formattedAmount = BankBalance.ToString("#,##0");
            CheckBalance.AltTitle = $"~g~${formattedAmount}";
            string bankBalanceChecks = BankBalance.ToString("#,##0");
            int checkCash = dirtyCash;
            string formattedCashChecks = checkCash.ToString("#,##0");
            WithdrawList.Description = $"How much would you like to withdraw?, ~n~Current Bank Balance: ~g~${bankBalanceChecks} ~n~~s~Current Cash: ~g~${formattedCashChecks}";
            DepositList.Description = $"How much would you like to deposit?, ~n~Current Bank Balance: ~g~${bankBalanceChecks} ~n~~s~Current Cash: ~g~${formattedCashChecks}";
        }
        #endregion

        #region Drug_Dealing

        #endregion
    }
}
