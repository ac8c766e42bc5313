/*
 * Runs a GTA V script's phone banking, fast-food stand menus and smoking items with their timed
 * animation and "stoned" effect, as one part of the Main script class. The bank handlers reload
 * the settings file and cash, move money between cash and BankBalance, save the balance and
 * refresh the list texts through UpdateBankDescriptions. Each smoking handler reloads the saved
 * counts, spends one item, changes drink, food, armor and StonedAmount, and sets SmokingAnimTimer
 * and SmokingAnimBool. SmokeTick, called each frame, reads those fields to release the smoke, end
 * the animation and wear the stoned state down.
 */
using System;
using System.Drawing;
using LemonUI;
using LemonUI.Menus;
using GTA;
using GTA.UI;
using GTA.Math;
using GTA.Native;
using LemonUI.Extensions;
using iFruitAddon2;

namespace ProjectIxtatra
{

    public partial class Main : Script
    {
        /// <summary>
        /// Menu handler for the deposit list. It reads the selected amount, checks it against the
        /// ped's cash and on success moves it into BankBalance and saves that value to the config.
        /// </summary>
        private void DepositBank(object sender, EventArgs e)
        {
            // The settings file is loaded first so BankBalance starts from the saved value, and
            // LoadCash then refreshes the cash figures compared below.
            LoadSettingsFile();
            LoadCash();
            int amount = DepositList.SelectedItem;
            string amountText = amount.ToString("#,##0");
            int cash;
            // Handles 0, 1 and 2 take their cash from the game's own player money, and any other
            // handle uses dirtyCash, so a deposit can only spend the cash source that matches the
            // active ped.
            if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
            {
                cash = Game.Player.Money;
            }
            else
            {
                cash = dirtyCash;
            }

            // The check is inclusive, so depositing exactly all cash works: with 500 cash, 500
            // passes and 501 fails with the red notice.
            if (amount <= cash)
            {
                DecreaseCash(amount);
                BankBalance += amount;
                // The new balance is written and saved at once, so a later LoadSettingsFile in
                // another handler reads it back rather than an older value.
                UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();
                ShowCustomNoti("You deposited an amount of ~g~" + amountText + " ~s~in ~n~to your bank account", Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default", true);
            }
            else
            {
                ShowCustomNoti("Insufficient Funds to deposit that ~n~amount.", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default", true);
            }
            // Runs on both branches so the list texts and the balance title always show the
            // figures after this attempt.
            UpdateBankDescriptions();
        }

        /// <summary>
        /// Menu handler for the withdraw list. The selected amount must not exceed BankBalance; on
        /// success it goes to cash through IncreaseCash and the reduced balance is saved.
        /// </summary>
        private void WithdrawBank(object sender, EventArgs e)
        {
            LoadCash();
            LoadSettingsFile();
            int amount = WithdrawList.SelectedItem;
            string amountText = amount.ToString("#,##0");

            // With a balance of 1,000, selecting 1,000 passes and leaves 0, while 1,200 shows the
            // red message and changes nothing.
            if (amount <= BankBalance)
            {
                IncreaseCash(amount);
                BankBalance -= amount;
                UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();
                ShowCustomNoti("You withdrew ~g~$" + amountText + " ~s~from ~n~your bank account.", Color.Green);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default", true);
            }
            else
            {
                ShowCustomNoti("~r~Insufficient funds in bank to withdraw that ~n~amount.", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default", true);
            }
            UpdateBankDescriptions();
        }

        /// <summary>
        /// Item 6 of each list is overwritten with the current total, so picking that entry
        /// withdraws the whole balance or deposits all of dirtyCash. Both lists need at least seven
        /// items for these writes.
        /// </summary>
        private void UpdateBankDescriptions()
        {
            WithdrawList.Items[6] = BankBalance;
            string balanceText = BankBalance.ToString("#,##0");
            DepositList.Items[6] = dirtyCash;
            string cashText = dirtyCash.ToString("#,##0");
            // Both descriptions share the same two formatted figures, so the withdraw and deposit
            // menus always agree on balance and cash.
            WithdrawList.Description = "How much would you like to withdraw?, ~n~Current Bank Balance: ~g~$" + balanceText + " ~n~~s~Current Cash: ~g~$" + cashText;
            DepositList.Description = "How much would you like to deposit?, ~n~Current Bank Balance: ~g~$" + balanceText + " ~n~~s~Current Cash: ~g~$" + cashText;
            CheckBalance.AltTitle = "~g~$" + balanceText;
        }

        /// <summary>
        /// Shortens a money value for display by whole units, dropping any remainder by integer
        /// division. Example: 2,450 gives "2K", and 999 is returned as "999".
        /// </summary>
        private string FormatMoney(int value)
        {
            // For one million or more, millions holds the whole millions and thousands the
            // leftover thousands, and that leftover picks which of the two formats is returned;
            // 3,000,000 gives "3M".
            if (value >= 1000000)
            {
                int millions = value / 1000000;
                int thousands = value % 1000000 / 1000;
                if (thousands > 0)
                    return String.Format("{0}m ", millions);
                else
                    return String.Format("{0}M", millions);
            }
            else if (value >= 1000)
            {
                int thousands = value / 1000;
                return String.Format("{0}K", thousands);
            }
            else
            {
                return String.Format("{0}", value);
            }
        }

        /// <summary>
        /// Pays the whole debt from the bank balance in one step, or leaves both untouched when the
        /// balance is too low.
        /// </summary>
        private void PayBankDebt(object sender, EventArgs e)
        {
            LoadSettingsFile();
            // With BankDebt at 0 and a balance that is not negative this branch runs and pays
            // nothing.
            if (BankBalance >= BankDebt)
            {
                // The notice is built before the subtraction, so it shows the amount being paid
                // and not the 0 stored afterwards.
                notifyAboveMap("Maze Bank", "Debt", String.Format("~b~{0} ~s~your debt is now cleared~n~You paid ~r~{1}", TheNameOfMpPed, BankDebt), "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                BankBalance -= BankDebt;
                BankDebt = 0;
                // Balance and debt are set before one Save, so the file holds both new values
                // together.
                UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.SetValue("MONEY", "Bank Debt", BankDebt);
                UltimateConfig.Save();
                PayDebt.AltTitle = "~r~$0";
            }
            else
            {
                notifyAboveMap("Maze Bank", "Debt", String.Format("~b~{0} ~s~You don't have enough in your account to clear your debt of ~r~{1}", TheNameOfMpPed, BankDebt), "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
            }
        }

        /// <summary>
        /// Runs when the bank contact is called on the phone. Every branch ends with the banking
        /// menu visible, and other open menus are hidden first so only it is shown.
        /// </summary>
        private void AnsweredBank(iFruitContact contact)
        {
            if (MenuPool.AreAnyVisible)
            {
                MenuPool.HideAll();
                BankingMenu.Visible = true;
            }
            else
            {
                BankingMenu.Visible = true;
            }
            // The phone is closed and the settings reloaded so the debt title below shows the
            // saved BankDebt.
            NewPhone.Close(0);
            LoadSettingsFile();
            PayDebt.AltTitle = String.Format("~r~${0}", BankDebt);
        }

        /// <summary>
        /// Builds both food stand menus and wires their purchase handlers, then fills the stand
        /// position lists.
        /// </summary>
        private void FastFoodMain()
        {
            MenuPool.Add(HotDogStandMenu);
            MenuPool.Add(BurgerStandMenu);

            // BuyFries, BuyWaterBottle and BuyJunkEC are the same item objects in both menus, so
            // one Activated handler covers a purchase from either stand.
            HotDogStandMenu.Add(BuyHotdog);
            HotDogStandMenu.Add(BuyFries);
            HotDogStandMenu.Add(BuyWaterBottle);
            HotDogStandMenu.Add(BuyJunkEC);

            BurgerStandMenu.Add(BuyBurger);
            BurgerStandMenu.Add(BuyFries);
            BurgerStandMenu.Add(BuyWaterBottle);
            BurgerStandMenu.Add(BuyJunkEC);

            BuyBurger.Activated += BuyBurgerBeef;
            BuyFries.Activated += BuyFriesFF;
            BuyHotdog.Activated += BuyHotDog;

            // Both menus share OnClosedShoppingMenu, so closing either one runs the same code.
            HotDogStandMenu.Closed += OnClosedShoppingMenu;
            BurgerStandMenu.Closed += OnClosedShoppingMenu;

            LoadStands();
        }

        private void FastFoodTick()
        {
        }

        /// <summary>
        /// Appends the stand positions to BurgerStands (nine entries) and HotdogStands (fourteen
        /// entries). Only stand 1 of each kind gets a position here; the other entries are added
        /// with whatever values their fields hold at this moment.
        /// </summary>
        private void LoadStands()
        {
            burgerstand_1 = new Vector3(-1586.12f, -1193.07f, 1.81f); // Vespucci Beach
            // The lists are appended to and not cleared, so calling this method twice puts every
            // stand in twice.
            BurgerStands.Add(burgerstand_1);
            BurgerStands.Add(burgerstand_2);
            BurgerStands.Add(burgerstand_3);
            BurgerStands.Add(burgerstand_4);
            BurgerStands.Add(burgerstand_5);
            BurgerStands.Add(burgerstand_6);
            BurgerStands.Add(burgerstand_7);
            BurgerStands.Add(burgerstand_8);
            BurgerStands.Add(burgerstand_9);

            hotdogstand_1 = new Vector3(-1613.505f, -959.5275f, 12.92637f); // Del Perro Pier
            HotdogStands.Add(hotdogstand_1);
            HotdogStands.Add(hotdogstand_2);
            HotdogStands.Add(hotdogstand_3);
            HotdogStands.Add(hotdogstand_4);
            HotdogStands.Add(hotdogstand_5);
            HotdogStands.Add(hotdogstand_6);
            HotdogStands.Add(hotdogstand_7);
            HotdogStands.Add(hotdogstand_8);
            HotdogStands.Add(hotdogstand_9);
            HotdogStands.Add(hotdogstand_10);
            HotdogStands.Add(hotdogstand_11);
            HotdogStands.Add(hotdogstand_12);
            HotdogStands.Add(hotdogstand_13);
            HotdogStands.Add(hotdogstand_14);
        }

        /// <summary>
        /// Each food handler passes its item, a count of 1, its own number (5 for hotdog, 7 for
        /// burger, 3 for fries), its current count and the config key to one shared inventory
        /// routine.
        /// </summary>
        private void BuyHotDog(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(propHotdog, 1, 5, AmountOfHotdog, "HOTDOG");
        }

        private void BuyBurgerBeef(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(propBurger, 1, 7, AmountOfBurger, "BURGER");
        }

        private void BuyFriesFF(object sender, EventArgs e)
        {
            IncreaseInventoryAmountShopFood(propFries, 1, 3, AmountOfFries, "FRIES");
        }

        /// <summary>
        /// Adds the smokes category to the menu pool and inventory menu, fills it with the eight
        /// items, loads their counts and then hooks each item to its handler.
        /// </summary>
        private void SmokeMain()
        {
            MenuPool.Add(SmokesCategory);
            TheInventoryMenu.Add(SmokesCategory);

            //WEED
            SmokesCategory.Add(propCigarette);
            SmokesCategory.Add(propSpliffHeadcrusherHaze);
            SmokesCategory.Add(propSpliffCandyCaneKush);
            SmokesCategory.Add(propSpliffExocticFruits);
            SmokesCategory.Add(propSpliffLTGChronic);
            SmokesCategory.Add(propSpliffZoZoKush);
            SmokesCategory.Add(propSpliffKyklopes);
            SmokesCategory.Add(propSpliffJMCReaper);

            // LOAD INVENTORY
            LoadSmokeInventory();

            // HC
            propSpliffHeadcrusherHaze.Activated += SmokeSpliffHeadCrusher;
            // CCK
            propSpliffCandyCaneKush.Activated += SmokeSpliffCandyCane;
            //EF
            propSpliffExocticFruits.Activated += SmokeSpliffExocticFruits;
            //LTG
            propSpliffLTGChronic.Activated += SmokeSpliffLTGChronic;
            //Z0Z0
            propSpliffZoZoKush.Activated += SmokeSpliffZoZoKush;
            // KYKLOPES
            propSpliffKyklopes.Activated += SmokeSpliffKyklopes;
            // JMC
            propSpliffJMCReaper.Activated += SmokeSpliffJMCReaper;
            // CIG
            propCigarette.Activated += SmokeCigs;


        }
        /// <summary>
        /// Called each frame. It runs the timed stages of a smoke that a smoking handler started,
        /// and the slow decay of StonedAmount.
        /// </summary>
        private void SmokeTick()
        {
            if (SmokingAnimBool)
            {
                // While smoking, this control is blocked every frame; the block has to be repeated
                // on each frame to stay in force.
                Game.DisableControlThisFrame(Control.VehiclePassengerAim);
                if (Game.GameTime >= SmokingAnimTimer + 5000)
                {
                    // hasBlewSmoke makes the smoke effect play once per smoke, even though the
                    // 5-second condition stays true for every later frame.
                    if (!hasBlewSmoke)
                    {
                        Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "scr_familyscenem");
                        Function.Call(Hash.USE_PARTICLE_FX_ASSET, "scr_familyscenem");
                        Function.Call(Hash.START_PARTICLE_FX_NON_LOOPED_ON_ENTITY, "scr_fam_bong_smoke", Game.Player.Character, 0, 0.1, 0.6, 0.0, 0.0, 0.0, 1.0, false, false, false);
                        hasBlewSmoke = true;
                    }

                }
                // Twelve seconds after SmokingAnimTimer the smoke ends: tasks are cleared, the
                // held prop is deleted and inventory selection is enabled again, undoing
                // DisableInventorySelection in the handler.
                if (Game.GameTime >= SmokingAnimTimer + 12000)
                {
                    Game.Player.Character.PlayAmbientSpeech("GENERIC_DRINK");
                    Game.Player.Character.Task.ClearAll();
                    SmokingAnimBool = false;
                    heldProp?.Delete();
                    heldProp = null;
                    EnableInventorySelection();
                    // Resetting this flag lets the next smoke release its particle again.
                    hasBlewSmoke = false;
                }
            }

            if (isPlayerStoned)
            {
                // StonedAmount drops by one every 7.5 seconds. Starting from 13 it reaches 0 after
                // thirteen intervals, and the fourteenth ends the effect, about 105 seconds in
                // all.
                if (Game.GameTime >= StonedTimer + 7500)
                {
                    if (StonedAmount >= 1)
                    {
                        StonedAmount -= 1;
                        StonedTimer = Game.GameTime;
                    }
                    else
                    {
                        // The timer is reset here as well, and isPlayerStoned is cleared so this
                        // block stops running until it is set again.
                        StonedAmount = 0;
                        StonedTimer = Game.GameTime;
                        MakeUnStoned();
                        isPlayerStoned = false;
                        ShowCustomNoti("The effects of weed have worn off", Color.Purple);
                    }
                }
            }

        }
        /// <summary>
        /// Reads each smoke count from the INVENTORY section, using 0 for a missing key, and then
        /// pushes the counts to the menu titles.
        /// </summary>
        private void LoadSmokeInventory()
        {

            LoadSettingsFile();
            AmountOfSpliffHeadcrusher = UltimateConfig.GetValue("INVENTORY", "SpliffHC", 0);
            AmountOfSpliffExocticFruits = UltimateConfig.GetValue("INVENTORY", "SpliffEF", 0);
            AmountOfSpliffCandyCane = UltimateConfig.GetValue("INVENTORY", "SpliffCCK", 0);
            AmountOfSpliffLTGChronic = UltimateConfig.GetValue("INVENTORY", "SpliffLTG", 0);
            AmountOfSpliffZoZo = UltimateConfig.GetValue("INVENTORY", "SpliffZoZo", 0);
            AmountOfSpliffKyklopes = UltimateConfig.GetValue("INVENTORY", "SpliffKyklopes", 0);
            AmountOfSpliffReaper = UltimateConfig.GetValue("INVENTORY", "SpliffJMC", 0);
            AmountOfCigs = UltimateConfig.GetValue("INVENTORY", "Cigs", 0);
            UpdateSmokeInventory();


        }

        /// <summary>
        /// Shows each in-memory count as the AltTitle of its menu item; it writes nothing to the
        /// config.
        /// </summary>
        private void UpdateSmokeInventory()
        {

            propSpliffHeadcrusherHaze.AltTitle = String.Format("{0}", AmountOfSpliffHeadcrusher);
            propSpliffExocticFruits.AltTitle = String.Format("{0}", AmountOfSpliffExocticFruits);
            propSpliffCandyCaneKush.AltTitle = String.Format("{0}", AmountOfSpliffCandyCane);
            propSpliffLTGChronic.AltTitle = String.Format("{0}", AmountOfSpliffLTGChronic);
            propSpliffZoZoKush.AltTitle = String.Format("{0}", AmountOfSpliffZoZo);
            propSpliffKyklopes.AltTitle = String.Format("{0}", AmountOfSpliffKyklopes);
            propSpliffJMCReaper.AltTitle = String.Format("{0}", AmountOfSpliffReaper);
            propCigarette.AltTitle = String.Format("{0}", AmountOfCigs);
        }

        /// <summary>
        /// The settings file is reloaded before the counts are written. The values saved are the
        /// counts currently held in memory, including Cigs and SpliffKyklopes.
        /// </summary>
        private void SaveSmokeInventory()
        {
            // Reloading first means the written keys replace only these counts in the freshly read
            // file, and Save then stores it.
            LoadSettingsFile();

            UltimateConfig.SetValue("INVENTORY", "SpliffHC", AmountOfSpliffHeadcrusher);
            UltimateConfig.SetValue("INVENTORY", "SpliffEF", AmountOfSpliffExocticFruits);
            UltimateConfig.SetValue("INVENTORY", "SpliffCCK", AmountOfSpliffCandyCane);
            UltimateConfig.SetValue("INVENTORY", "SpliffLTG", AmountOfSpliffLTGChronic);
            UltimateConfig.SetValue("INVENTORY", "SpliffZoZo", AmountOfSpliffZoZo);
            UltimateConfig.SetValue("INVENTORY", "SpliffJMC", AmountOfSpliffReaper);
            UltimateConfig.SetValue("INVENTORY", "SpliffKyklopes", AmountOfSpliffKyklopes);
            UltimateConfig.SetValue("INVENTORY", "Cigs", AmountOfCigs);

            UltimateConfig.Save();
        }

        /// <summary>
        /// Smokes one spliff if the saved count allows it. Every spliff handler below follows the
        /// same steps and differs only in its drink, food, armor and StonedAmount numbers and the
        /// key it spends.
        /// </summary>
        private void SmokeSpliffHeadCrusher(object sender, EventArgs e)
        {
            // The count is reloaded from the config before the check, so the decision uses the
            // saved amount and not a stale in-memory one.
            LoadSmokeInventory();
            if (AmountOfSpliffHeadcrusher >= 1)
            {
                // heldProp is passed into RequestModel and used on the next line, so RequestModel
                // must leave it set to a spawned prop before AttachTo is called.
                RequestModel(heldProp, "p_amb_joint_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.SKEL_R_Hand], new Vector3(0.15f, 0.00f, -0.05f), new Vector3(30, 0, 90));

                // Drink and food drop by fixed amounts, and any result of 4 or less becomes 5.
                // Example: DrinkAmount 10 minus 13 gives -3, which is raised to 5.
                DrinkAmount -= 13;
                if (DrinkAmount <= 4)
                {
                    DrinkAmount = 5;
                }
                FoodAmount -= 8;
                if (FoodAmount <= 4)
                {
                    FoodAmount = 5;
                }


                Game.Player.Character.Armor += 15;
                StonedAmount += 13;
                // Spends one item through the shared inventory routine, passing the config section
                // and key for this strain.
                DecreaseSmokesInInventory(propSpliffHeadcrusherHaze, 1, AmountOfSpliffHeadcrusher, "INVENTORY", "SPLIFFHC");
                // Setting the timer before the flag gives SmokeTick a valid start time on the
                // first frame it sees SmokingAnimBool true.
                SmokingAnimTimer = Game.GameTime;
                SmokingAnimBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "timetable@gardener@smoking_joint", "smoke_idle");
                // Selection stays disabled until SmokeTick's 12-second stage re-enables it, so
                // another item cannot be used mid-smoke.
                DisableInventorySelection();
                MakedStoned();
                StartProgressBar(14000, "Smoking Blunt", Color.LimeGreen);
                // The test uses the total after this spliff's 13 is added: from 0 one smoke
                // reaches 13 and shows nothing, and a second soon after reaches 26 and shows the
                // notice.
                if (StonedAmount >= 25)
                {

                    ShowCustomNoti2("You are feeling the effects of the weed", Color.LimeGreen);

                }
                SetInventoryNoti("Weed", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Candy cane variant: drink -14, food -9, StonedAmount +15, armor +21.
        /// </summary>
        private void SmokeSpliffCandyCane(object sender, EventArgs e)
        {
            LoadSmokeInventory();
            if (AmountOfSpliffCandyCane >= 1)
            {
                RequestModel(heldProp, "p_amb_joint_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.SKEL_R_Hand], new Vector3(0.15f, 0.00f, -0.05f), new Vector3(30, 0, 90));

                DrinkAmount -= 14;
                if (DrinkAmount <= 4)
                {
                    DrinkAmount = 5;
                }
                FoodAmount -= 9;
                if (FoodAmount <= 4)
                {
                    FoodAmount = 5;
                }

                StonedAmount += 15;
                Game.Player.Character.Armor += 21;
                DecreaseSmokesInInventory(propSpliffCandyCaneKush, 1, AmountOfSpliffCandyCane, "INVENTORY", "SPLIFFCCK");
                SmokingAnimTimer = Game.GameTime;
                SmokingAnimBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "timetable@gardener@smoking_joint", "smoke_idle");
                DisableInventorySelection();
                MakedStoned();
                StartProgressBar(14000, "Smoking Blunt", Color.LimeGreen);
                if (StonedAmount >= 25)
                {

                    ShowCustomNoti2("You are feeling the effects of the weed", Color.LimeGreen);

                }
                SetInventoryNoti("Weed", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }

        }
        /// <summary>
        /// Exotic fruits variant: drink -15, food -10, StonedAmount +17, armor +25.
        /// </summary>
        private void SmokeSpliffExocticFruits(object sender, EventArgs e)
        {
            LoadSmokeInventory();
            if (AmountOfSpliffExocticFruits >= 1)
            {
                RequestModel(heldProp, "p_amb_joint_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.SKEL_R_Hand], new Vector3(0.15f, 0.00f, -0.05f), new Vector3(30, 0, 90));
                DrinkAmount -= 15;
                if (DrinkAmount <= 4)
                {
                    DrinkAmount = 5;
                }
                // The food cost for this strain is 10.
                FoodAmount -= 10;
                if (FoodAmount <= 4)
                {
                    FoodAmount = 5;
                }

                StonedAmount += 17;
                Game.Player.Character.Armor += 25;
                DecreaseSmokesInInventory(propSpliffExocticFruits, 1, AmountOfSpliffExocticFruits, "INVENTORY", "SPLIFFEF");
                SmokingAnimTimer = Game.GameTime;
                SmokingAnimBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "timetable@gardener@smoking_joint", "smoke_idle");
                DisableInventorySelection();
                MakedStoned();
                StartProgressBar(14000, "Smoking Blunt", Color.LimeGreen);
                if (StonedAmount >= 25)
                {

                    ShowCustomNoti2("You are feeling the effects of the weed", Color.LimeGreen);

                }
                SetInventoryNoti("Weed", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }

        }
        /// <summary>
        /// LTG variant: drink -17, food -12, armor +32, and its StonedAmount +30 reaches the 25
        /// notice threshold from zero in one smoke.
        /// </summary>
        private void SmokeSpliffLTGChronic(object sender, EventArgs e)
        {
            LoadSmokeInventory();
            if (AmountOfSpliffLTGChronic >= 1)
            {
                RequestModel(heldProp, "p_amb_joint_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.SKEL_R_Hand], new Vector3(0.15f, 0.00f, -0.05f), new Vector3(30, 0, 90));
                DrinkAmount -= 17;
                if (DrinkAmount <= 4)
                {
                    DrinkAmount = 5;
                }
                FoodAmount -= 12;
                if (FoodAmount <= 4)
                {
                    FoodAmount = 5;
                }

                StonedAmount += 30;
                Game.Player.Character.Armor += 32;
                DecreaseSmokesInInventory(propSpliffLTGChronic, 1, AmountOfSpliffLTGChronic, "INVENTORY", "SPLIFFLTG");
                SmokingAnimTimer = Game.GameTime;
                SmokingAnimBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "timetable@gardener@smoking_joint", "smoke_idle");
                DisableInventorySelection();
                MakedStoned();
                StartProgressBar(14000, "Smoking Blunt", Color.LimeGreen);
                if (StonedAmount >= 25)
                {

                    ShowCustomNoti2("You are feeling the effects of the weed", Color.LimeGreen);

                }
                SetInventoryNoti("Weed", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }

        }
        /// <summary>
        /// ZoZo variant: drink -18, food -15, StonedAmount +40, armor +38.
        /// </summary>
        private void SmokeSpliffZoZoKush(object sender, EventArgs e)
        {
            LoadSmokeInventory();
            if (AmountOfSpliffZoZo >= 1)
            {
                RequestModel(heldProp, "p_amb_joint_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.SKEL_R_Hand], new Vector3(0.15f, 0.00f, -0.05f), new Vector3(30, 0, 90));
                DrinkAmount -= 18;
                if (DrinkAmount <= 4)
                {
                    DrinkAmount = 5;
                }
                FoodAmount -= 15;
                if (FoodAmount <= 4)
                {
                    FoodAmount = 5;
                }

                StonedAmount += 40;
                Game.Player.Character.Armor += 38;
                DecreaseSmokesInInventory(propSpliffZoZoKush, 1, AmountOfSpliffZoZo, "INVENTORY", "SPLIFFZOZO");
                SmokingAnimTimer = Game.GameTime;
                SmokingAnimBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "timetable@gardener@smoking_joint", "smoke_idle");
                DisableInventorySelection();
                MakedStoned();
                StartProgressBar(14000, "Smoking Blunt", Color.LimeGreen);
                if (StonedAmount >= 25)
                {

                    ShowCustomNoti2("You are feeling the effects of the weed", Color.LimeGreen);

                }
                SetInventoryNoti("Weed", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }

        }
        /// <summary>
        /// Kyklopes variant: drink -20, food -16, StonedAmount +45, armor +45.
        /// </summary>
        private void SmokeSpliffKyklopes(object sender, EventArgs e)
        {
            LoadSmokeInventory();
            if (AmountOfSpliffKyklopes >= 1)
            {
                RequestModel(heldProp, "p_amb_joint_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.SKEL_R_Hand], new Vector3(0.15f, 0.00f, -0.05f), new Vector3(30, 0, 90));

                DrinkAmount -= 20;
                if (DrinkAmount <= 4)
                {
                    DrinkAmount = 5;
                }
                FoodAmount -= 16;
                if (FoodAmount <= 4)
                {
                    FoodAmount = 5;
                }

                StonedAmount += 45;
                Game.Player.Character.Armor += 45;
                DecreaseSmokesInInventory(propSpliffKyklopes, 1, AmountOfSpliffKyklopes, "INVENTORY", "SPLIFFKYKLOPES");
                SmokingAnimTimer = Game.GameTime;
                SmokingAnimBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "timetable@gardener@smoking_joint", "smoke_idle");
                DisableInventorySelection();
                MakedStoned();
                StartProgressBar(14000, "Smoking Blunt", Color.LimeGreen);
                if (StonedAmount >= 25)
                {

                    ShowCustomNoti2("You are feeling the effects of the weed", Color.LimeGreen);

                }
                SetInventoryNoti("Weed", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }

        }
        /// <summary>
        /// Reaper variant: drink -20, food -17, armor +45, and the largest StonedAmount gain here,
        /// +55, which at one point per 7.5 seconds takes about seven minutes to wear off.
        /// </summary>
        private void SmokeSpliffJMCReaper(object sender, EventArgs e)
        {
            LoadSmokeInventory();
            if (AmountOfSpliffReaper >= 1)
            {
                RequestModel(heldProp, "p_amb_joint_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.SKEL_R_Hand], new Vector3(0.15f, 0.00f, -0.05f), new Vector3(30, 0, 90));

                DrinkAmount -= 20;
                if (DrinkAmount <= 4)
                {
                    DrinkAmount = 5;
                }
                FoodAmount -= 17;
                if (FoodAmount <= 4)
                {
                    FoodAmount = 5;
                }

                StonedAmount += 55;
                Game.Player.Character.Armor += 45;
                DecreaseSmokesInInventory(propSpliffJMCReaper, 1, AmountOfSpliffReaper, "INVENTORY", "SPLIFFJMC");
                SmokingAnimTimer = Game.GameTime;
                SmokingAnimBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "timetable@gardener@smoking_joint", "smoke_idle");
                DisableInventorySelection();
                MakedStoned();
                StartProgressBar(14000, "Smoking Blunt", Color.LimeGreen);
                if (StonedAmount >= 25)
                {

                    ShowCustomNoti2("You are feeling the effects of the weed", Color.LimeGreen);

                }
                SetInventoryNoti("Weed", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }

        }
        /// <summary>
        /// Smokes a cigarette: the same prop, animation, timer and drink and food floor as the
        /// spliffs, with a different prop model and no armor, StonedAmount or MakedStoned call.
        /// </summary>
        private void SmokeCigs(object sender, EventArgs e)
        {
            LoadSmokeInventory();
            if (AmountOfCigs >= 1)
            {
                RequestModel(heldProp, "ng_proc_cigarette01a");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.SKEL_R_Hand], new Vector3(0.15f, 0.00f, -0.05f), new Vector3(30, 0, 90));
                DrinkAmount -= 9;
                if (DrinkAmount <= 4)
                {
                    DrinkAmount = 5;
                }
                FoodAmount -= 5;
                if (FoodAmount <= 4)
                {
                    FoodAmount = 5;
                }

                // The key passed here is "Cigs", the same name LoadSmokeInventory reads.
                DecreaseSmokesInInventory(propCigarette, 1, AmountOfCigs, "INVENTORY", "Cigs");
                SmokingAnimTimer = Game.GameTime;
                SmokingAnimBool = true;
                PlayPedAnimationUpperBody(Game.Player.Character, "timetable@gardener@smoking_joint", "smoke_idle");
                DisableInventorySelection();
                StartProgressBar(14000, "Smoking Cigarette", Color.LimeGreen);
                SetInventoryNoti("Cig", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        /// <summary>
        /// Clears the screen effects and facial overrides of the stoned state, then restores a
        /// walking style chosen by movementStyleNumber.
        /// </summary>
        private void MakeUnStoned()
        {

            Function.Call(Hash.CLEAR_TIMECYCLE_MODIFIER);
            Function.Call(Hash.ANIMPOSTFX_STOP_ALL);
            Function.Call(Hash.SET_FACIAL_CLIPSET, Game.Player.Character, "mood_happy_1");
            Function.Call(Hash.CLEAR_FACIAL_IDLE_ANIM_OVERRIDE, Game.Player.Character);
            Function.Call(Hash.SET_TRANSITION_OUT_OF_TIMECYCLE_MODIFIER, 15f);

            // Style 0 resets the ped to its default movement set and style 1 applies the generic
            // female set; any other number leaves the current movement set in place.
            if (movementStyleNumber == 0)
                Function.Call(Hash.RESET_PED_MOVEMENT_CLIPSET, Game.Player.Character);

            else if (movementStyleNumber == 1)
            {
                Function.Call(Hash.REQUEST_ANIM_SET, "move_f@generic");
                // Polls every 10 ms until the anim set has loaded, pausing this script meanwhile,
                // because SET_PED_MOVEMENT_CLIPSET needs the set loaded.
                while (!Function.Call<bool>(Hash.HAS_ANIM_SET_LOADED, "move_f@generic"))
                    Script.Wait(10);
                Function.Call(Hash.SET_PED_MOVEMENT_CLIPSET, Game.Player.Character, "move_f@generic", 1f);
            }
        }
    }
}
