/*
 * Menu event handlers that sell hunting goods (feathers, pelts in three grades, and meat) for
 * cash, plus one handler that buys a hunting licence. Each sale handler runs the inventory and
 * settings loaders, reads the bank balance from the MONEY section of UltimateConfig, and acts only
 * when the matching count is at least one. A sale decrements the count, adds a fixed price, writes
 * both the balance and the count back to the config and saves, shows notifications with a phone
 * tone, and rewrites the menu item's description with the new count. Pelt sales share one helper
 * that takes the count by reference so it can decrement the caller's field; feather and meat
 * handlers repeat the same steps inline. The licence purchase checks a persisted flag and the
 * balance, deducts a fixed fee, saves both, and locks its menu entry.
 */
using GTA;
using System;
using System.Windows.Forms;
using GTA.UI;
using GTA.Native;
using GTA.Math;
using System.Drawing;
using System.Media;
using System.Xml.Serialization;
using System.Linq;
using LemonUI;
using LemonUI.Menus;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Sells one chicken hawk feather for $3; the (object, EventArgs) signature lets it be
        /// subscribed as an ordinary EventHandler, such as a LemonUI item's activation event.
        /// </summary>
        private void SellCHFeathers(object sender, EventArgs e)
        {
            // Both loaders run before anything is read, so the count check and the balance read
            // below see whatever state they have just set up rather than values left over from an
            // earlier call.
            LoadAnimalInventory();
            LoadSettingsFile();
            // The balance is read from the config on every sale rather than taken from the
            // BankBalance field, with 0 as the default when the key is missing, so a fresh config
            // starts the total at 0.
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            // A count of 0 or less skips the whole sale without feedback: no money, no
            // notification and no sound.
            if (amountOfChickenHawkFeathers >= 1)
            {
                // Worked example: with 5 feathers and a stored balance of 100, the next two lines
                // leave 4 feathers and a balance of 103.
                amountOfChickenHawkFeathers -= 1;
                BankBalance += 3;
                // The new balance is written and saved here, before the decremented count is
                // written at the end of the block.
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 Chicken hawk feather from inventory,", Color.Blue);

                // ~g~ switches the game text to green for the amount and ~s~ switches back to the
                // standard colour; the two texture names set the picture shown on the
                // notification.
                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$3 ~s~from the pawn shop", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                // PlaySoundAndForget keeps no sound handle, so there is nothing to stop or release
                // afterwards.
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                // After the last feather is sold, this shows "You have: 0 in inventory", and the
                // guard above blocks any further sales.
                sellChickenHawkFeathers.Description = $"You have: {amountOfChickenHawkFeathers} in inventory";
                // The count goes under the CHICKENHAWK section with the Feathers key; SellPelt
                // uses the same section name for chicken hawk pelts, with a different key.
                UltimateConfig.SetValue("CHICKENHAWK", "Feathers", amountOfChickenHawkFeathers);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Same steps as SellCHFeathers at $4 per feather. The amountOfCormorantHawkFeathers count
        /// is persisted under the CORMORANT section.
        /// </summary>
        private void SellCormFeathers(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfCormorantHawkFeathers >= 1)
            {
                amountOfCormorantHawkFeathers -= 1;
                BankBalance += 4;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 cormorant feather from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$4 ~s~from the pawn shop", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellCormorantFeathers.Description = $"You have: {amountOfCormorantHawkFeathers} in inventory";
                UltimateConfig.SetValue("CORMORANT", "Feathers", amountOfCormorantHawkFeathers);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Same steps as the other feather handlers at $3 per feather, with the count persisted
        /// under HEN / Feathers.
        /// </summary>
        private void SellHenFeathers(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfHenFeathers >= 1)
            {
                amountOfHenFeathers -= 1;
                BankBalance += 3;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 Hen feather from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$3 ~s~from the pawn shop", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellHenFeathers.Description = $"You have: {amountOfHenFeathers} in inventory";
                UltimateConfig.SetValue("HEN", "Feathers", amountOfHenFeathers);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Same steps as the other feather handlers at $4 per feather, with the count persisted
        /// under CROW / Feathers.
        /// </summary>
        private void SellCrowFeathers(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfCrowFeathers >= 1)
            {
                amountOfCrowFeathers -= 1;
                BankBalance += 4;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 Crow Feather from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$4 ~s~from the pawn shop", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellCrowFeathers.Description = $"You have: {amountOfCrowFeathers} in inventory";
                UltimateConfig.SetValue("CROW", "Feathers", amountOfCrowFeathers);
                UltimateConfig.Save();
            }
        }

        #region "Selling Pelts"
        /// <summary>
        /// Shared sale routine for every pelt grade. animalKey is the config section, iniPeltType
        /// is the key within it (so each grade of one animal keeps its own count), price is the
        /// credit, and item is the menu entry whose description is refreshed. Because amountOfPelts
        /// is passed by ref, decrementing it changes the wrapper's field directly.
        /// </summary>
        private void SellPelt(string animalKey, ref int amountOfPelts, int price, string peltDescription, NativeItem item, string iniPeltType)
        {
            // Loaders run first, in the same order as in the inline handlers, so the balance read
            // that follows comes after them.
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

            // The guard is the same as in the inline handlers: a count of zero or less does
            // nothing and shows nothing.
            if (amountOfPelts >= 1)
            {
                // Worked example: SellPeltPoorBoar with amountOfBoarPeltsPoor at 3 and a balance
                // of 50 leaves the field at 2 and the balance at 54.
                amountOfPelts -= 1;
                BankBalance += price;

                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();
                // Here the pelt count is persisted straight after the balance, before any
                // notification; the feather and meat handlers write their count last.
                UltimateConfig.SetValue(animalKey, iniPeltType, amountOfPelts);
                UltimateConfig.Save();

                // Pelt notifications use LimeGreen, while the feather and meat handlers use Blue.
                ShowCustomNoti("Removed 1 " + peltDescription + " from inventory.", Color.LimeGreen);

                // The price is interpolated, so the message always matches the amount credited
                // above, for example "$4" for a poor boar pelt.
                notifyAboveMap("TRANSACTION", "MAZE BANK", $"You got ~g~${price} ~s~from the pawn shop", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                // The menu item comes in as a parameter, so one routine can refresh whichever
                // entry the wrapper passed.
                item.Description = $"You have: {amountOfPelts} in inventory";
            }
        }

        /// <summary>
        /// Poor-grade wrappers bind each animal's section, count field, price, label and menu entry
        /// to SellPelt, using the key held in PeltsPoor. Poor prices run from 2 for chicken hawk up
        /// to 7 for cow.
        /// </summary>
        private void SellPeltPoorBoar(object sender, EventArgs e) => SellPelt("BOAR", ref amountOfBoarPeltsPoor, 4, "poor boar pelt", sellPeltBoarPoor, PeltsPoor);
        private void SellPeltPoorChickenHawk(object sender, EventArgs e) => SellPelt("CHICKENHAWK", ref amountOfchickenHawkPeltsPoor, 2, "poor chicken hawk pelt", sellPeltChickenHawkPoor, PeltsPoor);
        private void SellPeltPoorCormorant(object sender, EventArgs e) => SellPelt("CORMORANT", ref amountOfcormorantPeltsPoor, 3, "poor cormorant pelt", sellPeltCormorantPoor, PeltsPoor);
        private void SellPeltPoorCow(object sender, EventArgs e) => SellPelt("COW", ref amountOfcowPeltsPoor, 7, "poor cow pelt", sellPeltCowPoor, PeltsPoor);
        private void SellPeltPoorPig(object sender, EventArgs e) => SellPelt("PIG", ref amountOfPigPeltsPoor, 6, "poor pig pelt", sellPeltPigPoor, PeltsPoor);
        private void SellPeltPoorCrow(object sender, EventArgs e) => SellPelt("CROW", ref amountOfcrowPeltsPoor, 3, "poor crow pelt", sellPeltCrowPoor, PeltsPoor);
        private void SellPeltPoorDeer(object sender, EventArgs e) => SellPelt("DEER", ref amountOfdeerPeltsPoor, 5, "poor deer pelt", sellPeltDeerPoor, PeltsPoor);
        private void SellPeltPoorHen(object sender, EventArgs e) => SellPelt("HEN", ref amountOfhenPeltsPoor, 3, "poor hen pelt", sellPeltHenPoor, PeltsPoor);
        private void SellPeltPoorMtLion(object sender, EventArgs e) => SellPelt("MTLION", ref amountOfLionPeltsPoor, 6, "poor mountain lion pelt", sellPeltMtLionPoor, PeltsPoor);
        private void SellPeltPoorRabbit(object sender, EventArgs e) => SellPelt("RABBIT", ref amountOfRabbitPeltsPoor, 4, "poor rabbit pelt", sellPeltRabbitPoor, PeltsPoor);
        private void SellPeltPoorCoyote(object sender, EventArgs e) => SellPelt("COYOTE", ref amountOfCoyotePeltsPoor, 5, "poor coyote pelt", sellPeltCoyotePoor, PeltsPoor);

        /// <summary>
        /// Good-grade wrappers pass the PeltGood field as the key. Every animal's good price is
        /// higher than its poor price: boar 4 to 6, cow 7 to 11, crow 3 to 7.
        /// </summary>
        private void SellPeltGoodBoar(object sender, EventArgs e) => SellPelt("BOAR", ref amountOfBoarPeltsGood, 6, "good boar pelt", sellPeltBoarGood, PeltGood);
        private void SellPeltGoodChickenHawk(object sender, EventArgs e) => SellPelt("CHICKENHAWK", ref amountOfchickenHawkPeltsGood, 4, "good chicken hawk pelt", sellPeltChickenHawkGood, PeltGood);
        private void SellPeltGoodCormorant(object sender, EventArgs e) => SellPelt("CORMORANT", ref amountOfcormorantPeltsGood, 5, "good cormorant pelt", sellPeltCormorantGood, PeltGood);
        private void SellPeltGoodCow(object sender, EventArgs e) => SellPelt("COW", ref amountOfcowPeltsGood, 11, "good cow pelt", sellPeltCowGood, PeltGood);
        private void SellPeltGoodPig(object sender, EventArgs e) => SellPelt("PIG", ref amountOfPigPeltsGood, 11, "good pig pelt", sellPeltPigGood, PeltGood);
        private void SellPeltGoodCrow(object sender, EventArgs e) => SellPelt("CROW", ref amountOfcrowPeltsGood, 7, "good crow pelt", sellPeltCrowGood, PeltGood);
        private void SellPeltGoodDeer(object sender, EventArgs e) => SellPelt("DEER", ref amountOfdeerPeltsGood, 8, "good deer pelt", sellPeltDeerGood, PeltGood);
        private void SellPeltGoodHen(object sender, EventArgs e) => SellPelt("HEN", ref amountOfhenPeltsGood, 6, "good hen pelt", sellPeltHenGood, PeltGood);
        private void SellPeltGoodMtLion(object sender, EventArgs e) => SellPelt("MTLION", ref amountOfLionPeltsGood, 10, "good mountain lion pelt", sellPeltMtLionGood, PeltGood);
        private void SellPeltGoodRabbit(object sender, EventArgs e) => SellPelt("RABBIT", ref amountOfRabbitPeltsGood, 8, "good rabbit pelt", sellPeltRabbitGood, PeltGood);
        private void SellPeltGoodCoyote(object sender, EventArgs e) => SellPelt("COYOTE", ref amountOfCoyotePeltsGood, 7, "good coyote pelt", sellPeltCoyoteGood, PeltGood);

        /// <summary>
        /// Sells one piece of boar meat for $12. The steps match the feather handlers, but the
        /// message names the butchers and the count is stored under the Meat key.
        /// </summary>
        private void SellMeatBoar(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfBoarMeat >= 1)
            {
                amountOfBoarMeat -= 1;
                // Worked example: with 2 boar meat and a balance of 0, a sale leaves 1 meat and a
                // balance of 12.
                BankBalance += 12;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 boar meat from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$12 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellBoarMeat.Description = $"You have: {amountOfBoarMeat} in inventory";
                UltimateConfig.SetValue("BOAR", "Meat", amountOfBoarMeat);
                UltimateConfig.Save();
            }
        }


        /// <summary>
        /// Pig meat sells for $15, the same as deer meat, and its count is persisted under PIG /
        /// Meat.
        /// </summary>
        private void SellMeatPig(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfPigMeat >= 1)
            {
                amountOfPigMeat -= 1;
                BankBalance += 15;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 pig meat from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$15 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellPigMeat.Description = $"You have: {amountOfPigMeat} in inventory";
                UltimateConfig.SetValue("PIG", "Meat", amountOfPigMeat);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Cow meat sells for $21, the highest price of any item sold in this file; its count is
        /// persisted under COW / Meat.
        /// </summary>
        private void SellMeatCow(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfCowMeat >= 1)
            {
                amountOfCowMeat -= 1;
                BankBalance += 21;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 cow meat from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$21 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellCowMeat.Description = $"You have: {amountOfCowMeat} in inventory";
                UltimateConfig.SetValue("COW", "Meat", amountOfCowMeat);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Rabbit meat sells for $3, the lowest meat price here, tied with chicken hawk; its count
        /// is persisted under RABBIT / Meat.
        /// </summary>
        private void SellMeatRabbit(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfRabbitMeat >= 1)
            {
                amountOfRabbitMeat -= 1;
                BankBalance += 3;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 rabbit meat from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$3 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellRabbitMeat.Description = $"You have: {amountOfRabbitMeat} in inventory";
                UltimateConfig.SetValue("RABBIT", "Meat", amountOfRabbitMeat);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Chicken hawk meat sells for $3 and shares the CHICKENHAWK section with that animal's
        /// feathers and pelts, using the Meat key.
        /// </summary>
        private void SellMeatChickenHawk(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            if (amountOfChickenHawkMeat >= 1)
            {
                amountOfChickenHawkMeat -= 1;
                BankBalance += 3;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 chicken hawk meat from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$3 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellChickenHawkMeat.Description = $"You have: {amountOfChickenHawkMeat} in inventory";
                UltimateConfig.SetValue("CHICKENHAWK", "Meat", amountOfChickenHawkMeat);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Cormorant meat sells for $4 and its count is persisted under CORMORANT / Meat.
        /// </summary>
        private void SellMeatCormorant(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

            if (amountOfCormorantMeat >= 1)
            {
                amountOfCormorantMeat -= 1;
                BankBalance += 4;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 cormorant meat from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$4 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellCormorantMeat.Description = $"You have: {amountOfCormorantMeat} in inventory";
                UltimateConfig.SetValue("CORMORANT", "Meat", amountOfCormorantMeat);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Coyote meat sells for $8 and its count is persisted under COYOTE / Meat.
        /// </summary>
        private void SellMeatCoyote(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

            if (amountOfCoyoteMeat >= 1)
            {
                amountOfCoyoteMeat -= 1;
                BankBalance += 8;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 coyote meat from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$8 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellCoyoteMeat.Description = $"You have: {amountOfCoyoteMeat} in inventory";
                UltimateConfig.SetValue("COYOTE", "Meat", amountOfCoyoteMeat);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Mountain lion meat sells for $18 and is counted in amountOfLionMeat, which is persisted
        /// under the MTLION section used by the mountain lion pelt wrappers.
        /// </summary>
        private void SellMeatMtLion(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

            if (amountOfLionMeat >= 1)
            {
                amountOfLionMeat -= 1;
                BankBalance += 18;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 Mt Lion meat from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$18 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellMtLionMeat.Description = $"You have: {amountOfLionMeat} in inventory";
                UltimateConfig.SetValue("MTLION", "Meat", amountOfLionMeat);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Deer meat sells for $15 and its count is persisted under DEER / Meat.
        /// </summary>
        private void SellMeatDeer(object sender, EventArgs e)
        {
            LoadAnimalInventory();
            LoadSettingsFile();
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);

            if (amountOfDeerMeat >= 1)
            {
                amountOfDeerMeat -= 1;
                BankBalance += 15;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();

                ShowCustomNoti("Removed 1 deer meat from inventory,", Color.Blue);

                notifyAboveMap("TRANSACTION", "MAZE BANK", "You got ~g~$15 ~s~from the butchers", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                sellDeerMeat.Description = $"You have: {amountOfDeerMeat} in inventory";
                UltimateConfig.SetValue("DEER", "Meat", amountOfDeerMeat);
                UltimateConfig.Save();
            }
        }


        /// <summary>
        /// Perfect-grade handlers, using the same pattern with the PeltsPerfect key.
        /// </summary>
        private void SellPeltPerfectBoar(object sender, EventArgs e) => SellPelt("BOAR", ref amountOfBoarPeltsPerfect, 10, "perfect boar pelt", sellPeltBoarPerfect, PeltsPerfect);
        /// <summary>
        /// Every animal's perfect price is higher than its good price, for example cow 11 to 17 and
        /// mountain lion 10 to 17; those two tie as the most valuable pelts at 17.
        /// </summary>
        private void SellPeltPerfectChickenHawk(object sender, EventArgs e) => SellPelt("CHICKENHAWK", ref amountOfchickenHawkPeltsPerfect, 7, "perfect chicken hawk pelt", sellPeltChickenHawkPerfect, PeltsPerfect);
        private void SellPeltPerfectCormorant(object sender, EventArgs e) => SellPelt("CORMORANT", ref amountOfcormorantPeltsPerfect, 9, "perfect cormorant pelt", sellPeltCormorantPerfect, PeltsPerfect);
        private void SellPeltPerfectCow(object sender, EventArgs e) => SellPelt("COW", ref amountOfcowPeltsPerfect, 17, "perfect cow pelt", sellPeltCowPerfect, PeltsPerfect);
        private void SellPeltPerfectPig(object sender, EventArgs e) => SellPelt("PIG", ref amountOfPigPeltsPerfect, 15, "perfect pig pelt", sellPeltPigPerfect, PeltsPerfect);
        private void SellPeltPerfectCrow(object sender, EventArgs e) => SellPelt("CROW", ref amountOfcrowPeltsPerfect, 11, "perfect crow pelt", sellPeltCrowPerfect, PeltsPerfect);
        private void SellPeltPerfectDeer(object sender, EventArgs e) => SellPelt("DEER", ref amountOfdeerPeltsPerfect, 14, "perfect deer pelt", sellPeltDeerPerfect, PeltsPerfect);
        private void SellPeltPerfectHen(object sender, EventArgs e) => SellPelt("HEN", ref amountOfhenPeltsPerfect, 11, "perfect hen pelt", sellPeltHenPerfect, PeltsPerfect);
        private void SellPeltPerfectMtLion(object sender, EventArgs e) => SellPelt("MTLION", ref amountOfLionPeltsPerfect, 17, "perfect mountain lion pelt", sellPeltMtLionPerfect, PeltsPerfect);
        private void SellPeltPerfectRabbit(object sender, EventArgs e) => SellPelt("RABBIT", ref amountOfRabbitPeltsPerfect, 11, "perfect rabbit pelt", sellPeltRabbitPerfect, PeltsPerfect);
        private void SellPeltPerfectCoyote(object sender, EventArgs e) => SellPelt("COYOTE", ref amountOfCoyotePeltsPerfect, 12, "perfect coyote pelt", sellPeltCoyotePerfect, PeltsPerfect);
        #endregion

        /// <summary>
        /// The only handler in this file that takes money from the balance: it charges a fixed 500
        /// once and records ownership in the config.
        /// </summary>
        private void BuyHuntingLicense(object sender, EventArgs e)
        {
            LoadSettingsFile();
            // The flag is read from the Persistent Settings section with a default of false, so a
            // missing key counts as not owning a licence.
            hasHuntingLicence = UltimateConfig.GetValue<bool>("Persistent Settings", "HasHuntingLicence", false);

            if (!hasHuntingLicence)
            {
                LoadSettingsFile();
                BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                // The check is inclusive: a balance of exactly 500 succeeds and leaves 0, while
                // 499 goes to the not-enough-funds branch.
                if (BankBalance >= 500)
                {
                    // The balance is deducted and saved before the ownership flag is set and saved
                    // below.
                    BankBalance -= 500;
                    UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();

                    ShowCustomNoti("You purchased a hunting license.", Color.LimeGreen);

                    notifyAboveMap("TRANSACTION", "MAZE BANK", "You spent ~g~$500 ~s~at Ammunation.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");

                    // Saving true here means any later call takes the already-owned branch and
                    // charges nothing.
                    hasHuntingLicence = true;
                    UltimateConfig.SetValue("Persistent Settings", "HasHuntingLicence", hasHuntingLicence);
                    UltimateConfig.Save();

                    // The menu reflects the purchase at once: the ownership entry shows a green
                    // True, and the buy entry is disabled and relabelled OWNED.
                    ownsHuntingLicense.AltTitle = "~g~True";
                    buyHuntingLicense.Enabled = false;
                    buyHuntingLicense.AltTitle = "OWNED";
                }
                else
                {
                    // When funds are short, nothing is written or saved; the player only sees the
                    // red message and hears the tone.
                    ShowCustomNoti("Not enough funds in bank", Color.Red);
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                }
            }
            else
            {
                // When the licence is already owned, the balance is never read and nothing is
                // charged; the same tone still plays.
                ShowCustomNoti("You already have a hunting license", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }
    }
}
