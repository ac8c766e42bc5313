/*
 * Runs the drug-dealing side of the script: building a supplier order from menu picks and handing
 * it to a pickup run, making random buyer requests and answering them, and moving weed, coke,
 * pills and dirty cash between the player's inventory and a house stash. Inventory and stash
 * counts live in fields but are saved in UltimateConfig under the DRUGS section, and the stash and
 * take handlers reread those keys before each change and save straight after it. Menu handlers add
 * to basket fields that ConfirmOrderDrugs copies into the to-collect fields and then zeroes.
 * GenerateDrugOrder sets location, which AcceptedOrder later uses as the buyer's spawn point, so
 * it must run first. CalculateRepTimer turns the saved reputation into the per-drug caps that
 * GenerateDrugOrder draws from.
 */
#pragma warning disable IDE1006
#pragma warning disable IDE0060
#pragma warning disable CA1416
#pragma warning disable CA1416
#pragma warning disable IDE0051
using LemonUI;
using LemonUI.Menus;
using iFruitAddon2;

using GTA;

using GTA.Native;
using GTA.UI;
using Screen = GTA.UI.Screen;
using GTA.Math;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;



namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Spawns the buyer for an accepted request at the location GenerateDrugOrder stored,
        /// facing the player's current heading, marks it on the map and routes a waypoint to it.
        /// Setting NearSale and doingDrugSale passes the sale on to whatever code watches those
        /// fields.
        /// </summary>
        private void AcceptedOrder()
        {
            Random newrnd = new Random();
            // The upper bound given to Next is exclusive, so the index always stays below
            // pedHashes.Count.
            int rndpedmodel = newrnd.Next(1, pedHashes.Count);

            salePed = World.CreatePed((Model)pedHashes[rndpedmodel], location, Game.Player.Character.Heading);
            salePed.AddBlip();
            // Sprite and colour are numeric game ids cast to the enum types.
            salePed.AttachedBlip.Sprite = (BlipSprite)514;
            salePed.AttachedBlip.Color = (BlipColor)27;
            salePed.AttachedBlip.Name = "DRUG SALE";
            World.WaypointPosition = salePed.Position;

            drugSaleStates = DrugSaleStates.NearSale;
            doingDrugSale = true;

            notifyAboveMap("Dealing", "Sale", "Alright i will see you there soon!", "CHAR_DEFAULT", "CHAR_DEFAULT");
        }

        /// <summary>
        /// Answers a declined buyer with one of several random replies. Every branch also takes 2
        /// from dealingReputation, which only changes the field here; this method does not write it
        /// to config.
        /// </summary>
        private void RejectedOrder()
        {
            Random rndresponse = new Random();
            int response = rndresponse.Next(1, 5);
            if (response == 1)
            {
                notifyAboveMap("Dealing", "Sale", "Alright i will let the word out that your a time waster!", "CHAR_DEFAULT", "CHAR_DEFAULT");
                dealingReputation -= 2;
            }
            if (response == 2)
            {
                notifyAboveMap("Dealing", "Sale", "I guess i will start going elsewhere...", "CHAR_DEFAULT", "CHAR_DEFAULT");
                dealingReputation -= 2;
            }

            if (response == 3)
            {
                notifyAboveMap("Dealing", "Sale", "I will go to someone reliable then!", "CHAR_DEFAULT", "CHAR_DEFAULT");
                dealingReputation -= 2;
            }
            if (response == 4)
            {
                notifyAboveMap("Dealing", "Sale", "Cya! ,Your prices are a joke anyway!", "CHAR_DEFAULT", "CHAR_DEFAULT");
                dealingReputation -= 2;
            }
            if (response == 5)
            {
                notifyAboveMap("Dealing", "Sale", "What a waste of time you are!", "CHAR_DEFAULT", "CHAR_DEFAULT");
                dealingReputation -= 2;
            }
        }

        /// <summary>
        /// Restores inventory, stash, stash-house ownership and reputation from config and pushes
        /// the values into the menus. LoadSettingsFile comes first so the reads below see the
        /// file's current contents, and LoadCash has to run before dirtyCash is read at the end.
        /// Any missing key falls back to the default passed to GetValue, which is 0 or false.
        /// </summary>
        private void LoadDrugInventory()
        {
            LoadSettingsFile();
            LoadCash();
            amountOfWeedGramsInventory = UltimateConfig.GetValue("DRUGS", "WeedGrams", 0);
            amountOfCokeGramsInventory = UltimateConfig.GetValue("DRUGS", "CokeGrams", 0);
            amountOfPillsIventory = UltimateConfig.GetValue("DRUGS", "Pills", 0);


            // ~g~ and ~s~ are game text colour codes: the count shows in green and the colour
            // resets before the unit.
            WeedAmountVisual.Text = string.Format("~g~{0}~s~ G", amountOfWeedGramsInventory);
            CokeAmountVisual.Text = string.Format("~g~{0}~s~ G", amountOfCokeGramsInventory);
            PillsAmountVisual.Text = string.Format("~g~{0}~s~ ", amountOfPillsIventory);

            ownsStashHouse = UltimateConfig.GetValue("Persistent Settings", "Purchased", false);


            weedInStash = UltimateConfig.GetValue("DRUGS", "WeedStashed", 0);
            cokeInStash = UltimateConfig.GetValue("DRUGS", "CokeStashed", 0);
            pillsInStash = UltimateConfig.GetValue("DRUGS", "PillStashed", 0);
            cashInStash = UltimateConfig.GetValue("DRUGS", "CashStashed", 0);

            dealingReputation = UltimateConfig.GetValue("DRUGS", "Reputation", 0);

            // Writing into slot 2 of each stash amount list puts the player's current holding at
            // that position, so the list follows what could be stashed.
            stashWeedAmountHouse.Items[2] = amountOfWeedGramsInventory;
            stashCokeAmountHouse.Items[2] = amountOfCokeGramsInventory;
            stashPillsAmountHouse.Items[2] = amountOfPillsIventory;
            stashMoneyAmountHouse.Items[2] = dirtyCash;


        }



        /// <summary>
        /// Phone callback for the dealer contact. Any open menus are hidden first so the dealer
        /// menu is the only one showing, and both branches leave DealerMenu visible. The phone is
        /// then closed so it does not sit over the menu.
        /// </summary>
        private void DrugDealerAnswered(iFruitContact contact)
        {
#pragma warning disable CA1416
            if (MenuPool.AreAnyVisible)
            {
                MenuPool.HideAll();
                DealerMenu.Visible = true;
            }
            else
            {
                DealerMenu.Visible = true;
            }

            NewPhone.Close(0);
        }

#pragma warning restore CA1416
        /// <summary>
        /// Adds the selected ounces of weed to the pending order at 180 per ounce, so 3 oz adds 540
        /// to amountOfMoneyDrugsOrder. Nothing is charged here. The basket only grows until
        /// ConfirmOrderDrugs or CancelOrderDrugs clears it.
        /// </summary>
        private void OrderWeed(object sender, System.EventArgs e)
        {
            int weedtobuy = BuyWeedOz.SelectedItem;
            amountOrderedWeed += weedtobuy;
            int weedprice = weedtobuy * 180;
            amountOfMoneyDrugsOrder += weedprice;
            ShowCustomNoti(string.Format("Added {0} weed oz to your order", weedtobuy), Color.Purple);
            UpdateOrder();
        }

        /// <summary>
        /// Works like OrderWeed, but for coke at 1200 per ounce, so 2 oz adds 2400 to the order
        /// total.
        /// </summary>
        private void OrderCoke(object sender, System.EventArgs e)
        {
            int cokebuy = BuyCokeOz.SelectedItem;
            amountOrderedCoke += cokebuy;
            int cokeprice = cokebuy * 1200;
            amountOfMoneyDrugsOrder += cokeprice;
            ShowCustomNoti(string.Format("Added {0} coke oz to your order", cokebuy), Color.Purple);
            UpdateOrder();
        }

        /// <summary>
        /// Pills are priced per pill at 50, so 10 pills add 500. Unlike weed and coke, they are not
        /// turned into grams when the order is confirmed.
        /// </summary>
        private void OrderPills(object sender, System.EventArgs e)
        {
            int pillsbuy = BuyPills.SelectedItem;
            amountOrderedPills += pillsbuy;
            int pillsprice = pillsbuy * 50;
            amountOfMoneyDrugsOrder += pillsprice;
            ShowCustomNoti(string.Format("Added {0} pills to your order", pillsbuy), Color.Purple);
            UpdateOrder();
        }

        /// <summary>
        /// Rebuilds the confirm item's text from the basket fields: the description lists the three
        /// quantities and the alt title shows the running total. Each order handler calls it after
        /// changing the basket. ConfirmOrderDrugs calls it after zeroing, so the item then shows an
        /// empty order.
        /// </summary>
        private void UpdateOrder()
        {
            DrugOrderConfirm.Description = string.Format("~g~ORDER~n~~y~Weed: ~b~{0} ~s~oz~n~~y~Coke: ~b~{1} ~s~oz~n~~y~Pills: ~b~{2}", amountOrderedWeed, amountOrderedCoke, amountOrderedPills);
            DrugOrderConfirm.AltTitle = string.Format("~g~${0}", amountOfMoneyDrugsOrder);

        }

        /// <summary>
        /// Turns the basket into a pickup run, and needs at least one unit of some drug; an empty
        /// basket only plays the failure message. Any earlier run's ped and vehicle are deleted
        /// first, so they are gone before the new run is set up. Quantities move into the
        /// to-collect fields, with ounces turned into grams at 28 each, and the basket is zeroed.
        /// Example: 2 oz weed and 1 oz coke give WeedToCollect 56, CokeToCollect 28 and
        /// drugsMoneyToCollect 2 × 180 + 1200 = 1560.
        /// </summary>
        private void ConfirmOrderDrugs(object sender, System.EventArgs e)
        {
            if (amountOrderedPills >= 1 || amountOrderedWeed >= 1 || amountOrderedCoke >=1)
            {
                if (pickUpDrugPed != null)
                {
                    pickUpDrugPed.Delete();
                    pickUpDrugPed = null;
                }

                if (pickUpDrugVechile != null)
                {
                    pickUpDrugVechile.Delete();
                    pickUpDrugVechile = null;
                    // This flag is cleared only when a vehicle existed, and it is set true again
                    // further down in every case.
                    isPickingUpDrugs = false;
                }

                PillsToCollect = 0;
                WeedToCollect = 0;
                CokeToCollect = 0;
                drugsMoneyToCollect = 0;
                PillsToCollect = amountOrderedPills;
                WeedToCollect = amountOrderedWeed*28;
                CokeToCollect = amountOrderedCoke*28;
                drugsMoneyToCollect = amountOfMoneyDrugsOrder;
                amountOrderedWeed = 0;
                amountOrderedCoke = 0;
                amountOrderedPills = 0;
                amountOfMoneyDrugsOrder = 0;
                Random rndPosition = new Random();
                // With one argument, Next gives 0 to Count minus 1, a valid index. Each tuple
                // holds a van position and its heading.
                int randomindex = rndPosition.Next(DrugPickupLocations.Count);
                Tuple<Vector3, float> getRandomLocation = DrugPickupLocations[randomindex];


                pickUpLocationDrugs = getRandomLocation.Item1;
                pickUpVanDrugsHeading = getRandomLocation.Item2;


                notifyAboveMap("LD ORGANICS", "ORDER SUCCESS", "Alright homie, I will send one the boys out to meet you.~n~Go meet them.", "ProjectIxtatra", "char_drugjob");
                UpdateOrder();
                // The flag and the SetUp state are set after the location fields are filled, so
                // anything reading them sees a complete location.
                isPickingUpDrugs = true;

                drugPickUpNormalStates = DrugPickUpNormal.SetUp;

                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
            else
            {
                notifyAboveMap("LD ORGANICS", "ORDER FAIL", "Orders looking kinda empty dawg.", "ProjectIxtatra", "char_drugjob");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }

        /// <summary>
        /// Empties the basket without starting a run. It then rewrites the confirm item in the same
        /// format UpdateOrder uses, so the item shows zero quantities and $0.
        /// </summary>
        private void CancelOrderDrugs(object sender, System.EventArgs e)
        {
            amountOrderedWeed = 0;
            amountOrderedCoke = 0;
            amountOrderedPills = 0;
            amountOfMoneyDrugsOrder = 0;


            DrugOrderConfirm.Description = string.Format("~g~ORDER~n~~y~Weed: ~b~{0} ~s~oz~n~~y~Coke: ~b~{1} ~s~oz~n~~y~Pills: ~b~{2}", amountOrderedWeed, amountOrderedCoke, amountOrderedPills);
            DrugOrderConfirm.AltTitle = string.Format("~g~${0}", amountOfMoneyDrugsOrder);
            notifyAboveMap("LD ORGANICS", "ADDED", "You going to waste my time like that fool", "ProjectIxtatra", "char_drugjob");
            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
        }

        /// <summary>
        /// Moves the selected grams of weed from inventory into the stash. Both counts are reread
        /// from config first, so the check runs against the saved values rather than the fields. On
        /// success both keys are written and saved together; with too little weed nothing changes.
        /// Example: with 20 g held, choosing 15 leaves 5 g and adds 15 to the stash, while choosing
        /// 25 is refused.
        /// </summary>
        private void StashWeedHouse(object sender, System.EventArgs e)
        {
            weedInStash = UltimateConfig.GetValue("DRUGS", "WeedStashed", 0);
            amountOfWeedGramsInventory = UltimateConfig.GetValue("DRUGS", "WeedGrams", 0);
            int stashamount = stashWeedAmountHouse.SelectedItem;

            if (amountOfWeedGramsInventory >= stashamount)
            {
                weedInStash += stashamount;
                amountOfWeedGramsInventory -= stashamount;
                WeedAmountVisual.Text = string.Format("~g~{0}~s~ G", amountOfWeedGramsInventory);
                UltimateConfig.SetValue("DRUGS", "WeedGrams", amountOfWeedGramsInventory);
                UltimateConfig.SetValue("DRUGS", "WeedStashed", weedInStash);
                UltimateConfig.Save();
                ShowCustomNoti(string.Format("You stashed away ~g~~h~{0}~h~ ~s~grams of weed", stashamount), Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                // Keeps slot 2 of the stash list at the new inventory figure.
                stashWeedAmountHouse.Items[2] = amountOfWeedGramsInventory;
            }
            else
            {
                ShowCustomNoti("You don't have that much weed in inventory to stash", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }

        /// <summary>
        /// Coke version of StashWeedHouse: the same reread, check, write and save order on the
        /// CokeGrams and CokeStashed keys.
        /// </summary>
        private void StashCokeHouse(object sender, System.EventArgs e)
        {
            cokeInStash = UltimateConfig.GetValue("DRUGS", "CokeStashed", 0);
            amountOfCokeGramsInventory = UltimateConfig.GetValue("DRUGS", "CokeGrams", 0);
            int stashamount = stashCokeAmountHouse.SelectedItem;

            if (amountOfCokeGramsInventory >= stashamount)
            {
                cokeInStash += stashamount;
                amountOfCokeGramsInventory -= stashamount;
                CokeAmountVisual.Text = string.Format("~g~{0}~s~ G", amountOfCokeGramsInventory);
                UltimateConfig.SetValue("DRUGS", "CokeGrams", amountOfCokeGramsInventory);
                UltimateConfig.SetValue("DRUGS", "CokeStashed", cokeInStash);
                UltimateConfig.Save();
                ShowCustomNoti(string.Format("You stashed away ~g~~h~{0}~h~ ~s~grams of coke", stashamount), Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                stashCokeAmountHouse.Items[2] = amountOfCokeGramsInventory;
            }
            else
            {
                ShowCustomNoti("You don't have that much coke in inventory to stash", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }

        /// <summary>
        /// Pill version of StashWeedHouse, using the Pills and PillStashed keys.
        /// </summary>
        private void StashPillsHouse(object sender, System.EventArgs e)
        {
            pillsInStash = UltimateConfig.GetValue("DRUGS", "PillStashed", 0);
            amountOfPillsIventory = UltimateConfig.GetValue("DRUGS", "Pills", 0);
            int stashamount = stashPillsAmountHouse.SelectedItem;

            if (amountOfPillsIventory >= stashamount)
            {
                pillsInStash += stashamount;
                amountOfPillsIventory -= stashamount;
                PillsAmountVisual.Text = string.Format("~g~{0}~s~ G", amountOfPillsIventory);
                UltimateConfig.SetValue("DRUGS", "Pills", amountOfPillsIventory);
                UltimateConfig.SetValue("DRUGS", "PillStashed", pillsInStash);
                UltimateConfig.Save();
                ShowCustomNoti(string.Format("You stashed away ~g~~h~{0}~h~ ~s~pills", stashamount), Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                stashPillsAmountHouse.Items[2] = amountOfPillsIventory;
                // The label ends up in this unitless format, the same one LoadDrugInventory uses
                // for pills.
                PillsAmountVisual.Text = string.Format("~g~{0}~s~ ", amountOfPillsIventory);
            }
            else
            {
                ShowCustomNoti("You don't have that many pills in inventory", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }

        /// <summary>
        /// Moves dirty cash into the stash. LoadCash runs first so dirtyCash holds the saved amount
        /// before the comparison. The inventory side is lowered through DecreaseCash, and only
        /// CashStashed is written and saved in this method. Slot 2 of the list is reset from
        /// dirtyCash after the decrease.
        /// </summary>
        private void StashCashHouse(object sender, System.EventArgs e)
        {
            LoadCash();
            cashInStash = UltimateConfig.GetValue("DRUGS", "CashStashed", 0);
            amountOfCashInventory = dirtyCash;
            int stashamount = stashMoneyAmountHouse.SelectedItem;

            if (amountOfCashInventory >= stashamount)
            {
                cashInStash += stashamount;
                DecreaseCash(stashamount);

                UltimateConfig.SetValue("DRUGS", "CashStashed", cashInStash);
                UltimateConfig.Save();
                ShowCustomNoti(string.Format("You stashed away ~g~~h~${0}~h~ ~s~of cash", stashamount), Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                stashMoneyAmountHouse.Items[2] = dirtyCash;
            }
            else
            {
                ShowCustomNoti("You don't have that much cash in inventory", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }
        /// <summary>
        /// Reverse of StashWeedHouse: rereads both counts, checks that the stash holds enough,
        /// moves the grams back to inventory and saves both keys. It updates both the stash list
        /// and the take list. The take item's description shows the remaining stash, so the new
        /// figure appears without reopening the menu.
        /// </summary>
        private void TakeWeedHouse(object sender, System.EventArgs e)
        {
            weedInStash = UltimateConfig.GetValue("DRUGS", "WeedStashed", 0);
            amountOfWeedGramsInventory = UltimateConfig.GetValue("DRUGS", "WeedGrams", 0);

            int stashamount = takeWeedAmountHouse.SelectedItem;

            if (weedInStash >= stashamount)
            {
                weedInStash -= stashamount;
                amountOfWeedGramsInventory += stashamount;
                WeedAmountVisual.Text = string.Format("~g~{0}~s~ G", amountOfWeedGramsInventory);
                UltimateConfig.SetValue("DRUGS", "WeedGrams", amountOfWeedGramsInventory);
                UltimateConfig.SetValue("DRUGS", "WeedStashed", weedInStash);
                UltimateConfig.Save();
                ShowCustomNoti(string.Format("You took out ~g~~h~{0}~h~ ~s~grams of weed", stashamount), Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                stashWeedAmountHouse.Items[2] = amountOfWeedGramsInventory;
                takeWeedAmountHouse.Items[2] = weedInStash;
                takeWeedAmountHouse.Description = string.Format("Weed In Stash: ~b~{0} grams", weedInStash);

            }
            else
            {
                ShowCustomNoti("You don't have that much weed in stash to take out", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }

        /// <summary>
        /// Coke version of TakeWeedHouse, on the CokeStashed and CokeGrams keys.
        /// </summary>
        private void TakeCokeHouse(object sender, System.EventArgs e)
        {
            cokeInStash = UltimateConfig.GetValue("DRUGS", "CokeStashed", 0);
            amountOfCokeGramsInventory = UltimateConfig.GetValue("DRUGS", "CokeGrams", 0);

            int stashamount = takeCokeAmountHouse.SelectedItem;

            if (cokeInStash >= stashamount)
            {
                cokeInStash -= stashamount;
                amountOfCokeGramsInventory += stashamount;
                CokeAmountVisual.Text = string.Format("~g~{0}~s~ G", amountOfCokeGramsInventory);
                UltimateConfig.SetValue("DRUGS", "CokeGrams", amountOfCokeGramsInventory);
                UltimateConfig.SetValue("DRUGS", "CokeStashed", cokeInStash);
                UltimateConfig.Save();
                ShowCustomNoti(string.Format("You took out ~g~~h~{0}~h~ ~s~grams of coke", stashamount), Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                stashCokeAmountHouse.Items[2] = amountOfCokeGramsInventory;
                takeCokeAmountHouse.Items[2] = cokeInStash;
                takeCokeAmountHouse.Description = string.Format("Coke In Stash: ~b~{0} grams", cokeInStash);

            }
            else
            {
                ShowCustomNoti("You don't have that much coke in stash to take out", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }

        /// <summary>
        /// Pill version of TakeWeedHouse, on the PillStashed and Pills keys.
        /// </summary>
        private void TakePillsHouse(object sender, System.EventArgs e)
        {
            pillsInStash = UltimateConfig.GetValue("DRUGS", "PillStashed", 0);
            amountOfPillsIventory = UltimateConfig.GetValue("DRUGS", "Pills", 0);

            int stashamount = takePillsAmountHouse.SelectedItem;

            if (pillsInStash >= stashamount)
            {
                pillsInStash -= stashamount;
                amountOfPillsIventory += stashamount;
                PillsAmountVisual.Text = string.Format("~g~{0}~s~ G", amountOfPillsIventory);
                UltimateConfig.SetValue("DRUGS", "Pills", amountOfPillsIventory);
                UltimateConfig.SetValue("DRUGS", "PillStashed", pillsInStash);
                UltimateConfig.Save();
                ShowCustomNoti(string.Format("You took out ~g~~h~{0}~h~ ~s~pills", stashamount), Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                stashPillsAmountHouse.Items[2] = amountOfPillsIventory;
                takePillsAmountHouse.Items[2] = pillsInStash;
                takePillsAmountHouse.Description = string.Format("Pills In Stash: ~b~{0}", pillsInStash);

            }
            else
            {
                ShowCustomNoti("You don't have that many pills in stash to take out", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }

        /// <summary>
        /// Takes cash out of the stash and adds it to the player through IncreaseCash. Unlike
        /// StashCashHouse, it does not call LoadCash first; only the stash amount is reread from
        /// config, and only CashStashed is saved here.
        /// </summary>
        private void TakeCashHouse(object sender, System.EventArgs e)
        {
            cashInStash = UltimateConfig.GetValue("DRUGS", "CashStashed", 0);
            amountOfCashInventory = dirtyCash;

            int stashamount = takeMoneyAmountHouse.SelectedItem;

            if (cashInStash >= stashamount)
            {
                cashInStash -= stashamount;
                IncreaseCash(stashamount);
                UltimateConfig.SetValue("DRUGS", "CashStashed", cashInStash);
                UltimateConfig.Save();
                ShowCustomNoti(string.Format("You took out ~g~~h~${0}~h~ ~s~in cash", stashamount), Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                stashMoneyAmountHouse.Items[2] = dirtyCash;

            }
            else
            {
                ShowCustomNoti("You don't have that much cash in stash", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }

            
        }

        /// <summary>
        /// Fills the take menu when it opens. It reads the cached stash fields rather than config,
        /// so it depends on LoadDrugInventory or the stash and take handlers having set them.
        /// </summary>
        private void OpenedTakeMenu(object sender, System.EventArgs e)
        {
            takeWeedAmountHouse.Description = string.Format("Weed In Stash: ~b~{0} grams", weedInStash);
            takeCokeAmountHouse.Description = string.Format("Coke In Stash: ~b~{0} grams", cokeInStash);
            takePillsAmountHouse.Description = string.Format("Pills In Stash: ~b~{0} pills", pillsInStash);
            takeMoneyAmountHouse.Description = string.Format("Cash In Stash: ~b~${0}", cashInStash);
            

            takeWeedAmountHouse.Items[2] = weedInStash;
            takeCokeAmountHouse.Items[2] = cokeInStash;
            takePillsAmountHouse.Items[2] = pillsInStash;
            takeMoneyAmountHouse.Items[2] = cashInStash;
        }
        /// <summary>
        /// Makes a random buyer request. It picks a drop point and restarts the order timer. Each
        /// drug then has its own 40% chance of a quantity from 1 up to its cap, both ends included.
        /// A drug that misses its roll keeps whatever value its field already held, because this
        /// method does not zero it. If no count reaches 1, no message is sent and the request is
        /// not marked as waiting for an answer.
        /// </summary>
        private void GenerateDrugOrder()
        {
            Random locationRnd = new Random();
            int randomLocationIndex = locationRnd.Next(0, dropLocations.Count);

            locationName = dropLocations[randomLocationIndex].Item1;
            location = dropLocations[randomLocationIndex].Item2;

            timeBeforeDrugOrder = Game.GameTime;

            hasProductToSell = false;

            // The caps are read when this runs, so a change made by CalculateRepTimer affects the
            // next request.
            Dictionary<string, (int Min, int Max)> drugSaleTypes = new Dictionary<string, (int, int)>
            {
                {"Weed", (1, maxWeedOrder)},
                {"Coke", (1, maxCokeOrder)},
                {"Pills", (1, MaxPillsOrder)}
            };

            foreach (var drug in drugSaleTypes)
            {
                // NextDouble returns values from 0 up to but not including 1, so this passes about
                // 40% of the time. All three rolls miss about 0.6 × 0.6 × 0.6 ≈ 21.6% of the time.
                if (rnd.NextDouble() < 0.4)
                {
                    if (drug.Key == "Weed")
                        weedToSell = rnd.Next(drug.Value.Min, drug.Value.Max + 1); // +1 because Next's max is exclusive
                    else if (drug.Key == "Coke")
                        cokeToSell = rnd.Next(drug.Value.Min, drug.Value.Max + 1);
                    else if(drug.Key == "Pills")
                        pillsToSell = rnd.Next(drug.Value.Min, drug.Value.Max + 1);
                }
            }
            if (weedToSell >= 1 || cokeToSell >= 1 || pillsToSell >=1)
            {
                notifyAboveMap("Dealing", "Sale", String.Format("Can you meet me at ~b~~h~{0}~h~ ~s~for:~n~~b~{1} ~s~grams of weed.~n~~b~{2} ~s~grams of coke~n~~b~{3} ~s~pills.",locationName, weedToSell, cokeToSell, pillsToSell), "CHAR_DEFAULT", "CHAR_DEFAULT");
                // Only requests that reach this message are flagged as waiting for the player's
                // answer.
                isDrugSaleWaitingForAnswer = true;
            }
           
        }
        /// <summary>
        /// Switches selling on or off and restarts the order timer either way, so the next request
        /// is timed from the toggle. Starting hides the dealer menu and shows the drug HUD.
        /// Stopping clears any pending answer, hides the HUD and moves the sale state to delete.
        /// The same native is called with false when starting and with true when stopping.
        /// </summary>
        private void ToggleSellingDrugs(object sender, System.EventArgs e)
        {
            timeBeforeDrugOrder = Game.GameTime;
            isSellingDrugs = !isSellingDrugs;


            if (isSellingDrugs == true)
            {
                sellToggle.Title = "Stop Selling";
                sellToggle.AltTitle = "~r~~h~STOP";
                DealerMenu.Visible = false;
                isShowingDrugUI = true;
                Screen.ShowHelpText("~g~SELLING STARTED", 5000);
                Function.Call((Hash)0x43286D561B72B8BF, false);
            }
            else if (isSellingDrugs == false)
            {
                sellToggle.Title = "Start Selling";
                sellToggle.AltTitle = "~g~~h~START";
                isDrugSaleWaitingForAnswer = false;
                isShowingDrugUI = false;
                Screen.ShowHelpText("~r~SELLING STOPPED", 5000);
                Function.Call((Hash)0x43286D561B72B8BF, true);
                drugSaleStates = DrugSaleStates.delete;

            }
        }
        /// <summary>
        /// Derives the sale timer, heat and order caps from the saved reputation. The loop walks
        /// bands of width DrugDealingRepIncreaseLevel up to 100, and that width must be positive
        /// for the loop to advance. It stops at the first band holding the reputation, and the band
        /// number scales both outputs. With a width of 10 and a reputation of 27, the loop stops at
        /// i = 20, giving a timer of 2000 + 2 × 1500 = 5000 and adding 6 to HeatReputation.
        /// HeatReputation is added to, not set, so each call raises it again.
        /// </summary>
        private void CalculateRepTimer()
        {
            dealingReputation = UltimateConfig.GetValue("DRUGS", "Reputation", 0);

            // Loop through the increase level intervals
            for (int i = 0; i <= 100; i += DrugDealingRepIncreaseLevel)
            {
                // Both band edges are inclusive, so a value on a boundary, such as 20 with a width
                // of 10, matches the lower band at i = 10 first and breaks there. A negative
                // reputation matches no band and leaves the timer and heat as they were.
                if (dealingReputation >= i && dealingReputation <= i + DrugDealingRepIncreaseLevel)
                {
                    // Calculate the reputation timer for the current level
                    reputationTimerDecrease = 2000 + ((i / DrugDealingRepIncreaseLevel) * 1500);

                    // Increase HeatReputation based on the reputation increase level
                    HeatReputation += (i / DrugDealingRepIncreaseLevel) * 3; // 3 per level

                    break;
                }
            }
            // Only this first tier's upper bound follows DrugDealingRepIncreaseLevel; the later
            // tiers use fixed numbers. A negative reputation also lands here. Example: a
            // reputation of 30 gives caps of 17 weed, 7 coke and 11 pills.
            if (dealingReputation <= DrugDealingRepIncreaseLevel)
            {
                maxWeedOrder = 7;
                maxCokeOrder = 3;
                MaxPillsOrder = 7;
            }
            else if (dealingReputation >= 11 && dealingReputation <= 25)
            {
                maxWeedOrder = 12;
                maxCokeOrder = 5;
                MaxPillsOrder = 9;
            }
            else if (dealingReputation >= 26 && dealingReputation <= 50)
            {
                maxWeedOrder = 17;
                maxCokeOrder = 7;
                MaxPillsOrder = 11;
            }
            else if (dealingReputation >= 51 && dealingReputation <= 75)
            {
                maxWeedOrder = 21;
                maxCokeOrder = 9;
                MaxPillsOrder = 13;
            }
            else if (dealingReputation >= 76)
            {
                maxWeedOrder = 28;
                maxCokeOrder = 12;
                MaxPillsOrder = 15;
            }
        }
        /// <summary>
        /// Prepares the traffic-policing state. It requests the police texture dictionary, restores
        /// whether the licence is suspended (false if the key is missing), allows chases, clears
        /// recorded violations, fills the speed limits and places the impound blip through
        /// CreateBlipIfNotExists.
        /// </summary>
        private void BetterPoliceMain()
        {
            string zone = "WEB_LOSSANTOSPOLICEDEPT";
            // This call only asks the game to start loading the dictionary, so it may not be ready
            // on the same frame.
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, zone);
            isLicenseSuspended = UltimateConfig.GetValue("Persistent Settings", "LicenseSuspended", false);
            canBeChased = true;
            violations.Clear();
            // Speed limits in mph by the street names the game gives.
            StreetNames["Strawberry Ave"] = 35;
            StreetNames["Grove St"] = 25;
            StreetNames["Forum Dr"] = 25;
            StreetNames["Davis Ave"] = 35;
            StreetNames["Innocence Blvd"] = 40;
            StreetNames["Vespucci Blvd"] = 40;
            StreetNames["Olympic Fwy"] = 70;
            StreetNames["Del Perro Fwy"] = 70;
            CreateBlipIfNotExists("LSPD IMPOUND", new Vector3(410.1611f, -1645.83f, 28.67853f), (BlipColor)53, BlipSprite.PoliceStation, true, 0.8f);
        }
    }
}
