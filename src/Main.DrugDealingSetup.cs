/*
 * Sets up the drug-dealing activity. It builds an on-screen panel showing weed, coke and pills
 * amounts with reputation and heat bars. It registers the dealer, purchase and stash-house menus
 * with the menu pool and connects each menu item to its handler. Pickup spots are copied from the
 * taxi dropLocations list, so the Bolt destinations must already be loaded. Finally it places the
 * stash-house map blip according to whether the player owns the house, and starts the reputation
 * and heat timers.
 */
using System.Drawing;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.UI;
using iFruitAddon2;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using Graphics = GTA.UI.Screen;
using Control = GTA.Control;
using Font = GTA.UI.Font;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Intended to run once. A second call attaches every Activated handler again, so each menu
        /// item would then fire its handler twice.
        /// </summary>
        private void DrugJobMain()
        {
            // The panel uses fixed scaled-screen positions. Labels sit at x 1710 and amounts at x
            // 1850, with each drug row 30 units below the previous one.
            DrugsBackbar = new ScaledRectangle(new PointF(1700f, 300f), new SizeF(200f, 150f));
            WeedLabel = new ScaledText(new PointF(1710f, 305f), "Weed", 0.4f);
            CokeLabel = new ScaledText(new PointF(1710f, 335f), "Coke", 0.4f);
            PillsLabel = new ScaledText(new PointF(1710f, 365f), "Pills", 0.4f);
            WeedAmountVisual = new ScaledText(new PointF(1850f, 305f), "", 0.4f);
            CokeAmountVisual = new ScaledText(new PointF(1850f, 335f), "", 0.4f);
            PillsAmountVisual = new ScaledText(new PointF(1850f, 365f), "", 0.4f);
            DrugRepBarBack = new ScaledRectangle(new PointF(1710f, 400f), new SizeF(180f, 10f));
            // The fill bars start at zero width on top of 180-wide back bars at the same position,
            // so the reputation and heat bars first show as empty.
            DrugRepBar = new ScaledRectangle(new PointF(1710f, 400f), new SizeF(0f, 10f));
            RepAmountText = new ScaledText(new PointF(1800f, 385f), "", 0.3f);
            HeatLevelBack = new ScaledRectangle(new PointF(1710f, 430f), new SizeF(180f, 10f));
            HeatLevelBar = new ScaledRectangle(new PointF(1710f, 430f), new SizeF(0f, 10f));
            HeatAmountText = new ScaledText(new PointF(1800f, 415f), "", 0.3f);
            drugDeal = new CrClipAsset("mp_common", "givetake1_b");
            foreach (var dropOff in dropLocations)
                DrugPickupLocations.Add(new System.Tuple<Vector3, float>(dropOff.Item2, 0f));
            MenuPool.Add(DealerMenu);
            MenuPool.Add(BuyDrugsMenu);
            MenuPool.Add(StashMenuHouse);
            MenuPool.Add(StashMenuHouseGive);
            MenuPool.Add(StashMenuHouseTake);
            // Adding one menu to another links it as a submenu, which is how the stash and buy
            // menus are reached from their parent menus.
            StashMenuHouse.Add(StashMenuHouseGive);
            StashMenuHouse.Add(StashMenuHouseTake);
            StashMenuHouseGive.Add(stashWeedAmountHouse);
            StashMenuHouseGive.Add(stashCokeAmountHouse);
            StashMenuHouseGive.Add(stashPillsAmountHouse);
            StashMenuHouseGive.Add(stashMoneyAmountHouse);
            StashMenuHouseTake.Add(takeWeedAmountHouse);
            StashMenuHouseTake.Add(takeCokeAmountHouse);
            StashMenuHouseTake.Add(takePillsAmountHouse);
            StashMenuHouseTake.Add(takeMoneyAmountHouse);
            DealerMenu.Add(BuyDrugsMenu);
            DealerMenu.Add(sellToggle);
            BuyDrugsMenu.Add(BuyWeedOz);
            BuyDrugsMenu.Add(BuyCokeOz);
            BuyDrugsMenu.Add(BuyPills);
            BuyDrugsMenu.Add(DrugOrderConfirm);
            BuyDrugsMenu.Add(DrugOrderCancel);
            // The order counters are zeroed before the confirm item's description and price title
            // are built, so the item starts as an empty $0 order.
            amountOrderedWeed = 0;
            amountOrderedCoke = 0;
            amountOrderedPills = 0;
            amountOfMoneyDrugsOrder = 0;
            DrugOrderConfirm.Description = $"~g~ORDER~n~~y~Weed: ~b~{amountOrderedWeed} ~s~oz~n~~y~Coke: ~b~{amountOrderedCoke} ~s~oz~n~~y~Pills: ~b~{amountOrderedPills}";
            DrugOrderConfirm.AltTitle = $"~g~${amountOfMoneyDrugsOrder}";

            LoadDrugInventory();

            PillsAmountVisual.Alignment = GTA.UI.Alignment.Center;
            WeedAmountVisual.Alignment = GTA.UI.Alignment.Center;
            CokeAmountVisual.Alignment = GTA.UI.Alignment.Center;
            RepAmountText.Alignment = GTA.UI.Alignment.Center;
            HeatAmountText.Alignment = GTA.UI.Alignment.Center;

            DrugsBackbar.Color = Color.FromArgb(150, Color.Black);

            DrugRepBarBack.Color = Color.FromArgb(150, Color.Black);
            DrugRepBar.Color = Color.FromArgb(150, Color.Gold);

            HeatLevelBack.Color = Color.FromArgb(150, Color.Black);
            HeatLevelBar.Color = Color.FromArgb(150, Color.Red);

            BuyWeedOz.Activated += OrderWeed;
            BuyCokeOz.Activated += OrderCoke;
            BuyPills.Activated += OrderPills;
            DrugOrderConfirm.Activated += ConfirmOrderDrugs;
            DrugOrderCancel.Activated += CancelOrderDrugs;
            sellToggle.Activated += ToggleSellingDrugs;

            LoadDrugInventory();

            stashWeedAmountHouse.Activated += StashWeedHouse;
            stashCokeAmountHouse.Activated += StashCokeHouse;
            stashPillsAmountHouse.Activated += StashPillsHouse;
            stashMoneyAmountHouse.Activated += StashCashHouse;
            takeWeedAmountHouse.Activated += TakeWeedHouse;
            takeCokeAmountHouse.Activated += TakeCokeHouse;
            takePillsAmountHouse.Activated += TakePillsHouse;
            takeMoneyAmountHouse.Activated += TakeCashHouse;
            StashMenuHouseTake.Opening += OpenedTakeMenu;
            // Both stash submenus run the same OpenedTakeMenu handler when they open.
            StashMenuHouseGive.Opening += OpenedTakeMenu;

            // An owner gets the safehouse blip through CreateBlipIfNotExists, and the for-sale
            // blip held in stashhouseblip is removed. A non-owner gets a yellow house blip at the
            // door whose name includes the price.
            if (ownsStashHouse)
            {
                CreateBlipIfNotExists("Stash House", stashHouseDoor, GTA.BlipColor.Green, GTA.BlipSprite.Safehouse, true, 1f);
                if (stashhouseblip != null)
                {
                    if (stashhouseblip.Exists())
                    {
                        stashhouseblip.Alpha = 0;
                        stashhouseblip.Delete();
                    }
                }
            }
            else if (!ownsStashHouse)
            {
                stashhouseblip = World.CreateBlip(stashHouseDoor);
                stashhouseblip.Sprite = GTA.BlipSprite.House;
                stashhouseblip.Color = GTA.BlipColor.Yellow;
                stashhouseblip.Name = "Stash House $100000";
            }
            
            CalculateRepTimer();
            // Heat reduction is timed from the game clock as it stands at setup.
            timeToLowerHeat = Game.GameTime;

        }
    }
    
}
