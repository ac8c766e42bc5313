/*
 * Turns an animal kill into inventory items. GivePelt grades the pelt from the weapon that made
 * the kill, matches the animal's model hash, and passes the pelt and the meat or feathers to two
 * helpers. Both helpers read a count from the UltimateConfig entry named by section and key, add
 * to it, write it back and save. They then copy the new count into a menu item's AltTitle and post
 * a notification. The grade travels through the shared typeOfPelt field, which GivePelt sets
 * before either helper reads it, while shark kills update the FISHING section inline with random
 * amounts.
 */
using System;
using GTA;
using GTA.Native;
using GTA.Math;
using System.Windows.Forms;
using System.Media;
using System.Security.Cryptography;
using Microsoft.Win32;
using LemonUI;
using LemonUI.Menus;
using LemonUI.Scaleform;
using iFruitAddon2;
using Font = GTA.UI.Font;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Called with the dead animal's model hash and the weapon that killed it. A hash that
        /// matches none of the blocks below adds nothing and shows no notification.
        /// </summary>
        void GivePelt(int animalHash, WeaponHash causeOfDeath)
        {
            // A knife or sniper rifle kill always gives a perfect pelt, whatever the animal. Any
            // other weapon leaves the grade to chance.
            if (causeOfDeath == WeaponHash.Knife || causeOfDeath == WeaponHash.SniperRifle)
            {
                typeOfPelt = perfectPelt;
            }
            else
            {
                Random rand = new Random();
                // Next(1, 3) excludes its upper bound, so Rate is 1 or 2, giving roughly even odds
                // of a good or a poor pelt.
                int Rate = rand.Next(1, 3);
                if (Rate == 1)
                {
                    typeOfPelt = goodPelt;
                }
                else
                {
                    typeOfPelt = poorPelt;
                }
            }

            // Each animal block tests a different model hash, so at most one block runs per kill.
            // Inside it, only the branch whose grade equals typeOfPelt adds a pelt.
            if (animalHash == (int)PedHash.Coyote) //Coyote Loot Drops
            {
                //Coyote pelts

                //Perfect
                string animalModel = "Coyote";
                if (typeOfPelt == perfectPelt)
                {
                    // Arguments are the grade, the menu item that shows the count, the amount (one
                    // pelt per kill), the cached count field, the INI section, the key within it,
                    // and the display name used in the notification.
                    IncreaseInventoryPelt(typeOfPelt, propCoyotePerfect, 1, amountOfCoyotePeltsPerfect, "COYOTE", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCoyoteGood, 1, amountOfCoyotePeltsGood, "COYOTE", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCoyotePoor, 1, amountOfCoyotePeltsPoor, "COYOTE", "Pelts Poor", animalModel);
                }
                // The meat call runs for every grade, so a coyote kill always yields one pelt plus
                // two meat. Each helper saves the config on its own, so one kill causes two saves
                // here.
                IncreaseInventoryMeatAnimals(propCoyoteMeat, 2, amountOfCoyoteMeat, "COYOTE", "Meat", animalModel);

            }
            // PedHash values are unsigned. Hashes above int.MaxValue need unchecked to convert to
            // int as a constant, while those that fit, such as Coyote, compile without it.
            if (animalHash == unchecked((int)PedHash.Boar)) //Boar Loot Drops
            {
                //Boar pelts

                //Perfect
                string animalModel = "Boar";
                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propBoarPerfect, 1, amountOfBoarPeltsPerfect, "BOAR", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propBoarGood, 1, amountOfBoarPeltsGood, "BOAR", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propBoarPoor, 1, amountOfBoarPeltsPoor, "BOAR", "Pelts Poor", animalModel);
                }
                IncreaseInventoryMeatAnimals(propBoarMeat, 2, amountOfBoarMeat, "BOAR", "Meat", animalModel);

            }
            if (animalHash == unchecked((int)PedHash.ChickenHawk)) //Chicken Hawk Loot Drops
            {
                //Chicken Hawk pelts

                //Perfect
                string animalModel = "Chicken Hawk";
                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propChickenHawkPerfect, 1, amountOfchickenHawkPeltsPerfect, "CHICKENHAWK", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propChickenHawkGood, 1, amountOfchickenHawkPeltsGood, "CHICKENHAWK", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propChickenHawkPoor, 1, amountOfchickenHawkPeltsPoor, "CHICKENHAWK", "Pelts Poor", animalModel);
                }

                // Chicken hawks give three meat and then four feathers through the same helper,
                // with feathers stored under their own key.
                IncreaseInventoryMeatAnimals(propChickenHawkMeat, 3, amountOfChickenHawkMeat, "CHICKENHAWK", "Meat", animalModel);
                IncreaseInventoryMeatAnimals(propChickenHawkFeathers, 4, amountOfChickenHawkFeathers, "CHICKENHAWK", "Feathers", animalModel);

            }
            if (animalHash == (int)PedHash.Cormorant) //cormorant Loot Drops
            {
                //cormorant pelts

                //Perfect
                string animalModel = "Cormorant";

                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCormorantPerfect, 1, amountOfcormorantPeltsPerfect, "CORMORANT", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCormorantGood, 1, amountOfcormorantPeltsGood, "CORMORANT", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCormorantPoor, 1, amountOfcormorantPeltsPoor, "CORMORANT", "Pelts Poor", animalModel);
                }
                IncreaseInventoryMeatAnimals(propCormorantMeat, 2, amountOfCormorantMeat, "CORMORANT", "Meat", animalModel);
                // Cormorants give two meat and four feathers, mirroring the chicken hawk block
                // with different counts.
                IncreaseInventoryMeatAnimals(propCormorantFeathers, 4, amountOfCormorantHawkFeathers, "CORMORANT", "Feathers", animalModel);

            }
            if (animalHash == unchecked((int)PedHash.Cow)) //Cow Loot Drops
            {
                //cow pelts

                //Perfect
                string animalModel = "Cow";
                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCowPerfect, 1, amountOfcowPeltsPerfect, "COW", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCowGood, 1, amountOfcowPeltsGood, "COW", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCowPoor, 1, amountOfcowPeltsPoor, "COW", "Pelts Poor", animalModel);
                }
                // Cows give only one meat per kill, fewer than most land animals here.
                IncreaseInventoryMeatAnimals(propCowMeat, 1, amountOfCowMeat, "COW", "Meat", animalModel);

            }
            if (animalHash == (int)PedHash.Crow) //Crow Loot Drops
            {
                //Crow pelts

                //Perfect
                string animalModel = "Crow";
                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCrowPerfect, 1, amountOfcrowPeltsPerfect, "CROW", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCrowGood, 1, amountOfcrowPeltsGood, "CROW", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propCrowPoor, 1, amountOfcrowPeltsPoor, "CROW", "Pelts Poor", animalModel);
                }
                // Crows give no meat, only two feathers, stored through the meat helper under the
                // "Feathers" key.
                IncreaseInventoryMeatAnimals(propCrowFeathers, 2, amountOfCrowFeathers, "CROW", "Feathers", animalModel);

            }
            if (animalHash == unchecked((int)PedHash.Deer)) //Deer Loot Drops
            {
                //Deer pelts

                //Perfect
                string animalModel = "Deer";
                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propDeerPerfect, 1, amountOfdeerPeltsPerfect, "DEER", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propDeerGood, 1, amountOfdeerPeltsGood, "DEER", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propDeerPoor, 1, amountOfdeerPeltsPoor, "DEER", "Pelts Poor", animalModel);
                }
                IncreaseInventoryMeatAnimals(propDeerMeat, 2, amountOfDeerMeat, "DEER", "Meat", animalModel);


            }
            if (animalHash == (int)PedHash.Hen) //Hen Loot Drops
            {
                //Hen pelts

                //Perfect
                string animalModel = "Hen";
                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propHenPerfect, 1, amountOfhenPeltsPerfect, "HEN", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propHenGood, 1, amountOfhenPeltsGood, "HEN", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propHenPoor, 1, amountOfhenPeltsPoor, "HEN", "Pelts Poor", animalModel);
                }
                // As with crows, hens yield two feathers and no meat.
                IncreaseInventoryMeatAnimals(propHenFeathers, 2, amountOfHenFeathers, "HEN", "Feathers", animalModel);

            }
            if (animalHash == (int)PedHash.MtLion) //Mountain Lion Loot Drops
            {
                //Mountain Lion pelts

                //Perfect
                string animalModel = "Mt Lion";
                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propMtLionPerfect, 1, amountOfLionPeltsPerfect, "MTLION", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propMtLionGood, 1, amountOfLionPeltsGood, "MTLION", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propMtLionPoor, 1, amountOfLionPeltsPoor, "MTLION", "Pelts Poor", animalModel);
                }
                // Mountain lions give one meat, like cows.
                IncreaseInventoryMeatAnimals(propMtLionMeat, 1, amountOfLionMeat, "MTLION", "Meat", animalModel);


            }
            if (animalHash == unchecked((int)PedHash.Pig)) //Pig Loot Drops
            {
                //Pig pelts

                //Perfect
                string animalModel = "Pig";
                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propPigPerfect, 1, amountOfPigPeltsPerfect, "PIG", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propPigGood, 1, amountOfPigPeltsGood, "PIG", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propPigPoor, 1, amountOfPigPeltsPoor, "PIG", "Pelts Poor", animalModel);
                }
                IncreaseInventoryMeatAnimals(propPigMeat, 2, amountOfPigMeat, "PIG", "Meat", animalModel);


            }
            if (animalHash == unchecked((int)PedHash.Rabbit)) //Rabbit Loot Drops
            {
                //Rabbit pelts

                //Perfect
                string animalModel = "Rabbit";
                if (typeOfPelt == perfectPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propRabbitPerfect, 1, amountOfRabbitPeltsPerfect, "RABBIT", "Pelts Perfect", animalModel);
                }

                //Good
                if (typeOfPelt == goodPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propRabbitGood, 1, amountOfRabbitPeltsGood, "RABBIT", "Pelts Good", animalModel);
                }

                //Poor
                if (typeOfPelt == poorPelt)
                {
                    IncreaseInventoryPelt(typeOfPelt, propRabbitPoor, 1, amountOfRabbitPeltsPoor, "RABBIT", "Pelts Poor", animalModel);
                }
                IncreaseInventoryMeatAnimals(propRabbitMeat, 2, amountOfRabbitMeat, "RABBIT", "Meat", animalModel);

            }
            // Shark kills do not use typeOfPelt or the helpers. They call LoadSettingsFile, then
            // read, add, write and save the FISHING counts directly.
            if (animalHash == (int)PedHash.HammerShark) //Hammerhead Loot Drops
            {
                //Hammerhead meat/skin
                LoadSettingsFile();
                // A missing key reads as 0, so the first shark kill starts the count from nothing.
                amountOfHammerheadMeat = UltimateConfig.GetValue<int>("FISHING", "Hammerhead Meat", 0);
                amountOfHammerheadTeeth = UltimateConfig.GetValue<int>("FISHING", "Hammerhead Teeth", 0);


                Random randy = new Random();
                // The upper bounds are exclusive, so meat is 3 to 7 and teeth 2 to 4. For example,
                // a roll of 5 meat on a stored 10 makes 15.
                int meatHammerheadRate = randy.Next(3, 8);
                int teethHammerheadRate = randy.Next(2, 5);


                amountOfHammerheadMeat += meatHammerheadRate;
                amountOfHammerheadTeeth += teethHammerheadRate;

                UltimateConfig.SetValue<int>("FISHING", "Hammerhead Meat", amountOfHammerheadMeat);
                UltimateConfig.SetValue<int>("FISHING", "Hammerhead Teeth", amountOfHammerheadTeeth);
                // Save comes after both SetValue calls, so meat and teeth are written to disk
                // together.
                UltimateConfig.Save();
                // Both amounts share one notification, joined by ~n~. Unlike the helpers, this
                // path plays no sound.
                ShowCustomNoti2($"+~b~{meatHammerheadRate} ~y~Hammerhead Meat ~s~added to inventory" + $"~n~+~b~{teethHammerheadRate} ~y~Hammerhead Teeth ~s~added to inventory", System.Drawing.Color.Orange);

                // The menu items show the new totals, not the amount just added.
                propHammerheadMeat.AltTitle = $"{amountOfHammerheadMeat}";
                propHammerheadTeeth.AltTitle = $"{amountOfHammerheadTeeth}";


            }

            if (animalHash == (int)PedHash.TigerShark) //Tiger Shark Loot Drops
            {
                //Tiger Shark meat/skin
                LoadSettingsFile();
                amountOfTigerSharkMeat = UltimateConfig.GetValue<int>("FISHING", "Tiger Shark Meat", 0);
                amountOfTigerSharkTeeth = UltimateConfig.GetValue<int>("FISHING", "Tiger Shark Teeth", 0);


                Random randy = new Random();
                // The tiger shark uses the same ranges as the hammerhead: 3 to 7 meat and 2 to 4
                // teeth.
                int meatTigerSharkRate = randy.Next(3, 8);
                int teethTigerSharkRate = randy.Next(2, 5);


                amountOfTigerSharkMeat += meatTigerSharkRate;
                amountOfTigerSharkTeeth += teethTigerSharkRate;

                UltimateConfig.SetValue<int>("FISHING", "Tiger Shark Meat", amountOfTigerSharkMeat);
                UltimateConfig.SetValue<int>("FISHING", "Tiger Shark Teeth", amountOfTigerSharkTeeth);
                UltimateConfig.Save();
                ShowCustomNoti2($"+~b~{meatTigerSharkRate} ~y~Tiger Shark Meat ~s~added to inventory" + $"~n~+~b~{teethTigerSharkRate} ~y~Tiger Shark Teeth ~s~added to inventory", System.Drawing.Color.Orange);

                propTigerSharkMeat.AltTitle = $"{amountOfTigerSharkMeat}";
                propTigerSharkTeeth.AltTitle = $"{amountOfTigerSharkTeeth}";

            }

        }

        /// <summary>
        /// Adds amountToIncrease to the stored pelt count for one grade. Grade strings are compared
        /// by value, so a QualityOfPelt matching none of the three grades changes nothing.
        /// </summary>
        private void IncreaseInventoryPelt(string QualityOfPelt, NativeItem theNativeItem, int amountToIncrease, int AmountOfWhat, string iniSection, string nameInIni, string animalModel)
        {
            // The three branches differ only in notification colour and text, and in the sound
            // that only the perfect grade plays.
            if (QualityOfPelt == perfectPelt)
            {
                // AmountOfWhat is an int passed by value, and its incoming value is replaced at
                // once by the stored count. The config entry, not the caller's field, is what
                // holds the total; a stored 4 becomes 5, and AltTitle shows "5".
                AmountOfWhat = UltimateConfig.GetValue<int>(iniSection, nameInIni, 0);
                AmountOfWhat += amountToIncrease;
                UltimateConfig.SetValue<int>(iniSection, nameInIni, AmountOfWhat);
                UltimateConfig.Save();
                theNativeItem.AltTitle = $"{AmountOfWhat}";

                ShowCustomNoti($"+~b~{amountToIncrease} ~y~perfect {animalModel} pelts ~s~was added to your inventory", System.Drawing.Color.Green);
                // With the meat helper's tone, a perfect kill plays the tone twice, or three times
                // for birds that also give feathers.
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
            if (QualityOfPelt == goodPelt)
            {
                AmountOfWhat = UltimateConfig.GetValue<int>(iniSection, nameInIni, 0);
                AmountOfWhat += amountToIncrease;
                UltimateConfig.SetValue<int>(iniSection, nameInIni, AmountOfWhat);
                UltimateConfig.Save();
                theNativeItem.AltTitle = $"{AmountOfWhat}";

                // Good and poor pelts play no sound here. The meat or feathers call that follows
                // still plays one tone.
                ShowCustomNoti($"+~y~{amountToIncrease} ~s~good {animalModel} pelts was added to your inventory", System.Drawing.Color.Orange);
            }
            if (QualityOfPelt == poorPelt)
            {
                AmountOfWhat = UltimateConfig.GetValue<int>(iniSection, nameInIni, 0);
                AmountOfWhat += amountToIncrease;
                UltimateConfig.SetValue<int>(iniSection, nameInIni, AmountOfWhat);
                UltimateConfig.Save();
                theNativeItem.AltTitle = $"{AmountOfWhat}";

                ShowCustomNoti($"+~y~{amountToIncrease} ~s~poor {animalModel} pelts was added to your inventory", System.Drawing.Color.Red);

            }
        }

        /// <summary>
        /// Shared by meat and feathers. It follows the same read, add, write, save and AltTitle
        /// cycle as IncreaseInventoryPelt, but with no grade check.
        /// </summary>
        private void IncreaseInventoryMeatAnimals
            (NativeItem theNativeItem, int amountToIncrease, int AmountOfWhat,
            string iniSection, string nameInIni, string AnimalModel)
        {
            // As in the pelt helper, the passed-in AmountOfWhat is overwritten by the stored
            // value, defaulting to 0 when the key is absent.
            AmountOfWhat = UltimateConfig.GetValue<int>(iniSection, nameInIni, 0);
            AmountOfWhat += amountToIncrease;
            UltimateConfig.SetValue<int>(iniSection, nameInIni, AmountOfWhat);
            UltimateConfig.Save();
            theNativeItem.AltTitle = $"{AmountOfWhat}";

            ShowCustomNoti2($"+~b~{amountToIncrease} ~y~{AnimalModel} meat ~s~added to inventory", System.Drawing.Color.Orange);
            // This tone plays on every call, so every land animal kill plays it at least once.
            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
        }
    }
}
