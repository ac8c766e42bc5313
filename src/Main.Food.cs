/*
 * Runs the food part of a survival inventory and sets up the drink menu. FoodMain and DrinkMain
 * build the menu categories, hook each item's Activated event to its handler, create the HUD bars,
 * and restore saved hunger and hydration. Each Eat handler first reloads the stored counts. If one
 * is left, it puts a prop in the left hand, raises FoodAmount (capped at 100), removes one item,
 * plays the eating animation, locks inventory selection and starts a 5-second progress bar.
 * FoodTick, called repeatedly, ends that eating state 5.5 seconds after it began. DepleteHunger
 * lowers hunger over time, saves it, and starts the pass-out sequence at zero.
 */
using System;
using System.Drawing;
using GTA;
using GTA.Math;
using GTA.UI;
using GTA.Native;
using LemonUI.Menus;
using LemonUI;
using System.Xml.Linq;
using System.Windows.Forms;
using GTA.Avatar;
using System.Net.Http;
using System.Reflection.Emit;
using System.Resources;
using Screen = GTA.UI.Screen;
using LemonUI.Elements;
using static GTA.Native.Function;
using static GTA.Native.Hash;
using LemonUI.Scaleform;
using System.Windows;
using System.Data;
using System.Web;
using System.ComponentModel.Design;

namespace ProjectIxtatra
{
    public partial class Main : GTA.Script
    {
        #region Food & Drink Farmer

        /// <summary>
        /// Applies graded stoned effects from StonedAmount; the effects are set again on every call
        /// while the amount stays in a tier. For whole-number amounts the three tiers cover 25 and
        /// up with no gaps. From 1 to 24 only the flag is set, and at 0 or below nothing here
        /// changes, so isPlayerStoned is never cleared by this method.
        /// </summary>
        private void MakedStoned()
        {
            // Lowest tier: the face animation and the stoned timecycle are applied at half
            // strength, with no extra screen effect.
            if (StonedAmount >= 25 && StonedAmount <= 50)
            {
                // The raw-hash native and the facial override use the same clip name, so the face
                // animation is set up before the override points at it.
                Function.Call((Hash)0x5687C7F05B39E401, Game.Player.Character, "fix_wrms_ig11_superstoned_franklin_facial");
                Function.Call(Hash.SET_FACIAL_IDLE_ANIM_OVERRIDE, Game.Player.Character, "fix_wrms_ig11_superstoned_franklin_facial", "anim@scripted@weed_room_conv@fix_wrms_ig11_superstoned@");
                // The "stoned" timecycle blends in over 30.0, and the next line scales it; each
                // tier differs mainly in this strength: 0.5, 1 or 1.5.
                Function.Call(Hash.SET_TRANSITION_TIMECYCLE_MODIFIER, "stoned", 30.0f);
                Function.Call(Hash.SET_TIMECYCLE_MODIFIER_STRENGTH, 0.5f);
            }
            // Middle tier, 51 to 99: full timecycle strength, plus the named screen effect.
            if (StonedAmount >= 51 && StonedAmount <= 99)
            {
                Function.Call((Hash)0x5687C7F05B39E401, Game.Player.Character, "fix_wrms_ig11_superstoned_franklin_facial");
                Function.Call(Hash.SET_FACIAL_IDLE_ANIM_OVERRIDE, Game.Player.Character, "fix_wrms_ig11_superstoned_franklin_facial", "anim@scripted@weed_room_conv@fix_wrms_ig11_superstoned@");
                Function.Call(Hash.SET_TRANSITION_TIMECYCLE_MODIFIER, "stoned", 30.0f);
                Function.Call(Hash.SET_TIMECYCLE_MODIFIER_STRENGTH, 1f);
                // The raw-hash query guards the start call below, so the 60000 effect is started
                // only when the query returns false for that name, not restarted on every call.
                if (!Function.Call<bool>((Hash)0x36AD3E690DA5ACEB, "Dax_TripFreefall"))
                {
                    Function.Call((Hash)0x2206BF9A37B7F724, "Dax_TripFreefall", 60000, false);
                }
            }
            // Top tier, 100 and above: strength 1.5. The guard queries a different name than the
            // one it starts, so the started effect can be issued on each call while the query
            // stays false.
            if (StonedAmount >= 100)
            {
                Function.Call((Hash)0x5687C7F05B39E401, Game.Player.Character, "fix_wrms_ig11_superstoned_franklin_facial");
                Function.Call(Hash.SET_FACIAL_IDLE_ANIM_OVERRIDE, Game.Player.Character, "fix_wrms_ig11_superstoned_franklin_facial", "anim@scripted@weed_room_conv@fix_wrms_ig11_superstoned@");
                Function.Call(Hash.SET_TRANSITION_TIMECYCLE_MODIFIER, "stoned", 30.0f);
                Function.Call(Hash.SET_TIMECYCLE_MODIFIER_STRENGTH, 1.5f);
                if (!Function.Call<bool>((Hash)0x36AD3E690DA5ACEB, "DMT_flight"))
                {
                    Function.Call((Hash)0x2206BF9A37B7F724, "Dax_TripFreefall", 60000, false);
                }
            }


            // Any positive amount marks the player as stoned, including 1 to 24, which gets no
            // visual effect above.
            if (StonedAmount >= 1)
            {
                isPlayerStoned = true;
            }
        }

        /// <summary>
        /// Builds the food submenu and its HUD once. The category is registered with the menu pool
        /// before being nested in the inventory menu, then the counts are loaded so each item's
        /// AltTitle shows its amount.
        /// </summary>
        public void FoodMain()
        {

            MenuPool.Add(FoodsCategory);
            TheInventoryMenu.Add(FoodsCategory);
            // LoadFoodInventory also calls UpdateFoodInventory, so the item captions are filled
            // before the items are added below.
            LoadFoodInventory();

            // The order of these Add calls sets the order of the items in the Foods menu.
            FoodsCategory.Add(propSandwich);
            FoodsCategory.Add(propDonut);
            FoodsCategory.Add(propBagel);
            FoodsCategory.Add(propTaco);
            FoodsCategory.Add(propFries);
            FoodsCategory.Add(propBurger);
            FoodsCategory.Add(propHotdog);
            FoodsCategory.Add(propChickenLeg);
            FoodsCategory.Add(propChocoBar);
            FoodsCategory.Add(propApple);
            FoodsCategory.Add(propOrange);
            FoodsCategory.Add(proplime);





            // Each item gets exactly one handler, which consumes one unit of that food when the
            // item is activated in the menu.
            propBurger.Activated += EatBurger;
            propSandwich.Activated += EatSandwich;
            propTaco.Activated += EatTaco;
            propChocoBar.Activated += EatChocoBar;
            propFries.Activated += EatFries;
            propDonut.Activated += EatDonut;
            propBagel.Activated += EatBagel;
            propHotdog.Activated += EatHotdog;
            propChickenLeg.Activated += EatChickenLeg;
            propApple.Activated += EatApple;
            propOrange.Activated += EatOrange;
            proplime.Activated += EatLime;






            // The fill bar and hungerRect both start at (210, 1040) with zero width, so nothing of
            // them is visible until their size is changed.
            FoodBar = new ScaledRectangle(new PointF(210f, 1040f), new SizeF(0f, 10f));
            OuterBoxFood = new ScaledRectangle(PointF.Empty, new SizeF(116f, 15f));
            hungerRect = new ScaledRectangle(new PointF(210f, 1040f), new SizeF(0f, 10f));
            HungerIcon = new ScaledTexture(new PointF(185f, 1035f), new SizeF(20f, 20f), "ProjectIxtatra", "HungerIcon");
            FoodBar.Color = Color.Orange;
            OuterBoxFood.Color = Color.FromArgb(155, Color.Black);
            // The outer box is placed 8 left of and 2.5 above the bar. With its 116 by 15 size it
            // spans x 202 to 318 and y 1037.5 to 1052.5, framing the 10-high bar. The icon at x
            // 185, 20 wide, ends at 205, just left of the box.
            OuterBoxFood.Position = new PointF(FoodBar.Position.X - 8, FoodBar.Position.Y - 2.5f);
            hungerRect.Color = Color.Orange;


            // With no saved value, hunger starts full.
            SavedHunger = UltimateConfig.GetValue<int>("Persistent Settings", "SavedHunger", 100);

            // The saved value becomes the live hunger level, so hunger carries over between
            // sessions in the Persistent Settings section.
            FoodAmount = SavedHunger;
        }

        /// <summary>
        /// Ends the eating state started by an Eat handler. While FoodTimerBool is set, the
        /// passenger-aim control is blocked every frame.
        /// </summary>
        public void FoodTick()
        {
            if (FoodTimerBool)
            {
                Game.DisableControlThisFrame(GTA.Control.VehiclePassengerAim);
                // The 5500 ms wait is 500 ms longer than the 5000 ms progress bar, so the bar
                // finishes before the animation is cleared. For example, eating at GameTime 10000
                // ends on the first call at or after 15500.
                if (Game.GameTime >= FoodAnimTime + 5500)
                {

                    // The speech line plays before ClearAll, and then the tasks are cleared, which
                    // stops the upper-body eating animation.
                    Game.Player.Character.PlayAmbientSpeech("GENERIC_EAT");
                    Game.Player.Character.Task.ClearAll();
                    FoodTimerBool = false;
                    // The prop is deleted and the field nulled, so the next Eat handler builds a
                    // fresh prop, and a second pass cannot delete it twice.
                    heldProp?.Delete();
                    heldProp = null;

                    // Selection is re-enabled only here, pairing with the
                    // DisableInventorySelection call in every Eat handler.
                    EnableInventorySelection();

                }
            }

        }

        /// <summary>
        /// Reads all twelve food counts from the INVENTORY section and refreshes the menu captions.
        /// A missing key reads as 0.
        /// </summary>
        public void LoadFoodInventory()
        {
            // The settings file is loaded first, so the values read below are the ones stored on
            // disk at this moment.
            LoadSettingsFile();

            AmountOfBurger = UltimateConfig.GetValue<int>("INVENTORY", "Burger", 0);
            AmountOfSandwich = UltimateConfig.GetValue<int>("INVENTORY", "Sandwich", 0);
            AmountOfTaco = UltimateConfig.GetValue<int>("INVENTORY", "Taco", 0);
            AmountOfChocoBar = UltimateConfig.GetValue<int>("INVENTORY", "ChocoBar", 0);
            AmountOfFries = UltimateConfig.GetValue<int>("INVENTORY", "Fries", 0);
            AmountOfDonut = UltimateConfig.GetValue<int>("INVENTORY", "Donut", 0);
            AmountOfHotdog = UltimateConfig.GetValue<int>("INVENTORY", "Hotdog", 0);
            AmountOfLime = UltimateConfig.GetValue<int>("INVENTORY", "Lime", 0);
            AmountOfApple = UltimateConfig.GetValue<int>("INVENTORY", "Apple", 0);
            AmountOfOrange = UltimateConfig.GetValue<int>("INVENTORY", "Orange", 0);
            AmountOfChickenLeg = UltimateConfig.GetValue<int>("INVENTORY", "ChickenLeg", 0);
            AmountOfBagel = UltimateConfig.GetValue<int>("INVENTORY", "Bagel", 0);

            // Captions are refreshed last, so they match the counts just read.
            UpdateFoodInventory();
        }

        /// <summary>
        /// Writes each food count into its menu item's AltTitle as plain text, so the menu shows
        /// how many of each item are left.
        /// </summary>
        public void UpdateFoodInventory()
        {
            propBurger.AltTitle = ($"{AmountOfBurger}");
            propSandwich.AltTitle = ($"{AmountOfSandwich}");
            propTaco.AltTitle = ($"{AmountOfTaco}");
            propChocoBar.AltTitle = ($"{AmountOfChocoBar}");
            propFries.AltTitle = ($"{AmountOfFries}");
            propDonut.AltTitle = ($"{AmountOfDonut}");
            propHotdog.AltTitle = ($"{AmountOfHotdog}");
            propChickenLeg.AltTitle = ($"{AmountOfChickenLeg}");
            propApple.AltTitle = ($"{AmountOfApple}");
            propOrange.AltTitle = ($"{AmountOfOrange}");
            proplime.AltTitle = ($"{AmountOfLime}");
            propBagel.AltTitle = ($"{AmountOfBagel}");
        }

        /// <summary>
        /// Writes all twelve food counts back to the INVENTORY section and saves, using the same
        /// key names that LoadFoodInventory reads.
        /// </summary>
        public void SaveFoodInventory()
        {
            // The file is loaded before the values are set, so the save writes these counts onto
            // the current file contents.
            LoadSettingsFile();

            // Save updated values
            UltimateConfig.SetValue("INVENTORY", "Burger", AmountOfBurger);
            UltimateConfig.SetValue("INVENTORY", "Sandwich", AmountOfSandwich);
            UltimateConfig.SetValue("INVENTORY", "Taco", AmountOfTaco);
            UltimateConfig.SetValue("INVENTORY", "ChocoBar", AmountOfChocoBar);
            UltimateConfig.SetValue("INVENTORY", "Fries", AmountOfFries);
            UltimateConfig.SetValue("INVENTORY", "Donut", AmountOfDonut);
            UltimateConfig.SetValue("INVENTORY", "Hotdog", AmountOfHotdog);
            UltimateConfig.SetValue("INVENTORY", "Lime", AmountOfLime);
            UltimateConfig.SetValue("INVENTORY", "Apple", AmountOfApple);
            UltimateConfig.SetValue("INVENTORY", "Orange", AmountOfOrange);
            UltimateConfig.SetValue("INVENTORY", "ChickenLeg", AmountOfChickenLeg);
            UltimateConfig.SetValue("INVENTORY", "Bagel", AmountOfBagel);
            // Nothing is written to disk until this Save call; the SetValue calls above only
            // change the in-memory settings.
            UltimateConfig.Save();
        }
        #region Food & Drink

        /// <summary>
        /// Consumes one burger and adds 20 hunger. The other Eat handlers follow these same steps
        /// and differ in prop, attach pose, hunger gain, inventory key and notification name.
        /// </summary>
        private void EatBurger(object sender, EventArgs e)
        {
            // Reloading from the settings store before the check means the count tested is the
            // stored one, not the field as another path last left it.
            LoadFoodInventory();

            if (AmountOfBurger >= 1)
            {
                // The prop is created into heldProp and attached to the left-hand prop bone with
                // no offset or rotation.
                RequestModel(heldProp, "prop_cs_burger_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new GTA.Math.Vector3(0.0f, 0.0f, 0.0f), new GTA.Math.Vector3(0.0f, 0.0f, 0.0f));

                // Hunger is raised before the cap is applied. For example, 90 + 20 = 110, which
                // the next line clamps to 100.
                FoodAmount += 20;

                if (FoodAmount > 100) FoodAmount = 100;


                // One unit is removed, identified by the menu item and the INVENTORY key passed
                // here; the current count is passed as an argument.
                DecreaseFoodInInventory(propBurger, 1, AmountOfBurger, "INVENTORY", "BURGER");

                // Recording the start time and setting the flag hands control to FoodTick, which
                // tears the prop and animation down 5500 ms later.
                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;

                // Only the upper body plays the eating clip, so the player can still move while
                // eating.
                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                // Selection stays locked until FoodTick re-enables it, so a second item cannot be
                // started while this one is still being eaten.
                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("Burger", 1, "Removed");
            }
            else
            {
                // With no units left, the handler only shows this message: no prop, no hunger
                // change and no timer.
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Lime: adds 8 hunger, the smallest gain in this file, and reuses the burger eating clip.
        /// </summary>
        private void EatLime(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfLime >= 1)
            {
                RequestModel(heldProp, "h4_prop_h4_lime_01a");
                // The lime sits 0.05 down along the hand bone's Z axis, with no rotation.
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, -0.05f), Vector3.Zero);

                FoodAmount += 8;

                if (FoodAmount > 100) FoodAmount = 100;


                // The count is reduced under the INVENTORY key "Lime".
                DecreaseFoodInInventory(proplime, 1, AmountOfLime, "INVENTORY", "Lime");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("Lime", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Apple: same sequence as the burger, with a smaller hunger gain.
        /// </summary>
        private void EatApple(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfApple >= 1)
            {
                RequestModel(heldProp, "sf_prop_sf_apple_01a");
                // Same lowered pose as the lime: Z offset of -0.05, no rotation.
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, -0.05f), Vector3.Zero);

                // The hunger gain here is 10.
                FoodAmount += 10;

                // From 95, the apple's 10 would reach 105, so the cap returns 100.
                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propApple, 1, AmountOfApple, "INVENTORY", "Apple");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("Apple", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Orange: adds 9 hunger, with the same hand pose as the lime and the apple.
        /// </summary>
        private void EatOrange(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfOrange >= 1)
            {
                RequestModel(heldProp, "ng_proc_food_ornge1a");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, -0.05f), Vector3.Zero);

                FoodAmount += 9;

                // Every gain is clamped the same way. For example, 93 + 9 = 102, which becomes
                // 100.
                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propOrange, 1, AmountOfOrange, "INVENTORY", "Orange");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("Orange", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Chicken leg: adds 13 hunger; the prop is turned so it sits upright in the hand.
        /// </summary>
        private void EatChickenLeg(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfChickenLeg >= 1)
            {
                RequestModel(heldProp, "prop_turkey_leg_01");
                // Rotated 30 degrees on X and 90 on Z with no offset; the taco and hotdog use this
                // same pose.
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, 0.0f), new Vector3(30.0f, 0.0f, 90.0f));

                FoodAmount += 13;

                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propChickenLeg, 1, AmountOfChickenLeg, "INVENTORY", "ChickenLeg");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("ChickenLeg", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Sandwich: adds 24 hunger, the largest gain here, even more than the burger's 20.
        /// </summary>
        private void EatSandwich(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfSandwich >= 1)
            {
                RequestModel(heldProp, "prop_sandwich_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, 0.0f), Vector3.Zero);

                FoodAmount += 24;

                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propSandwich, 1, AmountOfSandwich, "INVENTORY", "SANDWICH");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                // The notification names the item "BLT" rather than using the menu item's name.
                SetInventoryNoti("BLT", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Taco: adds 16 hunger, using the rotated pose shared with the chicken leg.
        /// </summary>
        private void EatTaco(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfTaco >= 1)
            {
                RequestModel(heldProp, "prop_taco_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, 0.0f), new Vector3(30.0f, 0.0f, 90.0f));

                FoodAmount += 16;

                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propTaco, 1, AmountOfTaco, "INVENTORY", "TACO");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("Taco", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Chocolate bar: adds 11 hunger, with no offset and no rotation on the hand bone.
        /// </summary>
        private void EatChocoBar(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfChocoBar >= 1)
            {
                RequestModel(heldProp, "prop_choc_meto");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f));

                FoodAmount += 11;

                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propChocoBar, 1, AmountOfChocoBar, "INVENTORY", "CHOCOBAR");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("ChocoBar", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Fries: adds 14 hunger; this pose is the only one with a sideways offset.
        /// </summary>
        private void EatFries(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfFries >= 1)
            {
                RequestModel(heldProp, "prop_food_chips");
                // Shifted 0.1 along X and rotated -90 on X and 270 on Y, so the chips prop is
                // turned on its side in the hand.
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.1f, 0.0f, 0.0f), new Vector3(-90.0f, 270.0f, 0.0f));

                FoodAmount += 14;

                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propFries, 1, AmountOfFries, "INVENTORY", "FRIES");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("Fries", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Donut: adds 12 hunger, held with no offset and no rotation.
        /// </summary>
        private void EatDonut(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfDonut >= 1)
            {
                RequestModel(heldProp, "prop_donut_02");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, 0.0f), Vector3.Zero);

                FoodAmount += 12;

                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propDonut, 1, AmountOfDonut, "INVENTORY", "DONUT");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("Donut", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Bagel: adds 10 hunger, held with no offset and no rotation.
        /// </summary>
        private void EatBagel(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfBagel >= 1)
            {
                RequestModel(heldProp, "p_ing_bagel_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, 0.0f), Vector3.Zero);

                // Like the apple, the bagel adds 10.
                FoodAmount += 10;

                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propBagel, 1, AmountOfBagel, "INVENTORY", "Bagel");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;



                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("Bagel", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }

        /// <summary>
        /// Hotdog: adds 15 hunger, using the rotated pose shared with the taco and the chicken leg.
        /// </summary>
        private void EatHotdog(object sender, EventArgs e)
        {
            LoadFoodInventory();
            if (AmountOfHotdog >= 1)
            {
                RequestModel(heldProp, "prop_cs_hotdog_01");
                heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_L_Hand], new Vector3(0.0f, 0.0f, 0.0f), new Vector3(30.0f, 0.0f, 90.0f));

                // From 88, the hotdog reaches 103, which the cap turns back into 100.
                FoodAmount += 15;

                if (FoodAmount > 100) FoodAmount = 100;


                DecreaseFoodInInventory(propHotdog, 1, AmountOfHotdog, "INVENTORY", "HOTDOG");

                FoodAnimTime = Game.GameTime;
                FoodTimerBool = true;




                PlayPedAnimationUpperBody(Game.Player.Character, "mp_player_inteat@burger", "mp_player_int_eat_burger");


                DisableInventorySelection();
                StartProgressBar(5000, "Eating", Color.Orange);

                SetInventoryNoti("Hotdog", 1, "Removed");
            }
            else
            {
                ShowCustomNoti("~r~Not enough left in inventory", Color.Red);
            }
        }
        #endregion

        #region Deplete Food & Drink

        /// <summary>
        /// Lowers hunger by one each time the drain interval has passed, then caps it and starts
        /// the pass-out sequence when it reaches zero.
        /// </summary>
        public void DepleteHunger()
        {
            // The interval is read from the settings on every call, so a changed FoodDrainRate
            // takes effect without a restart. The default is 40000 ms, so draining from 100 to 0
            // takes 100 × 40 s, about 67 minutes.
            foodDrainRate = UltimateConfig.GetValue<int>("Persistent Settings", "FoodDrainRate", 40000);

            // The timer is only reset when a decrement happens. While one of the flags below
            // blocks draining, the interval keeps running, and a single decrement follows as soon
            // as the block lifts.
            if (Game.GameTime >= FoodDepleteTimer + foodDrainRate)
            {
                // Hunger does not drain while the LS Customs menu is open or while any of the car,
                // bike or truck practical flags is set.
                if (!LsCustomsMenuOpen)
                {
                    if (carPracticleActive == false)
                    {
                        if (bikePracticalActive == false)
                        {
                            if (truckPracticalActive == false)
                            {
                                FoodAmount--;
                                FoodDepleteTimer = Game.GameTime;
                                // Each decrement is written and saved at once, so the SavedHunger
                                // that FoodMain reads stays current.
                                UltimateConfig.SetValue("Persistent Settings", "SavedHunger", FoodAmount);
                                UltimateConfig.Save();
                            }
                        }
                    }
                }
            }

            // The upper cap is enforced here as well, so any value above 100 set elsewhere is
            // pulled back on the next call.
            if (FoodAmount >= 100)
            {
                FoodAmount = 100;
            }

            if (FoodAmount <= 0)
            {
                // The isPassingOut guard makes this block run once per episode; clearing that flag
                // elsewhere is what allows it again.
                if (isPassingOut == false)
                {
                    isPassingOut = true;
                    // The start time and the first state are recorded here for the rest of the
                    // pass-out sequence to use.
                    passingOutTimer = Game.GameTime;
                    passingOutState = PassingOutState.One;




                    // On foot, the fall-over clip plays on the whole body and ends in a dead pose.
                    // In a vehicle, the same clip plays on the upper body only, so the ped stays
                    // seated. Menus are hidden in both cases.
                    if (!Game.Player.Character.IsInVehicle())
                    {
                        MenuPool.HideAll();
                        Game.Player.Character.Task.PlayAnimation("random@drunk_driver_1", "drunk_fall_over", 8.0f, -1, AnimationFlags.EndsInDeadPose);
                    }
                    else if (Game.Player.Character.IsInVehicle())
                    {
                        MenuPool.HideAll();
                        Game.Player.Character.Task.PlayAnimation("random@drunk_driver_1", "drunk_fall_over", 8.0f, -1, AnimationFlags.EndsInDeadPose | AnimationFlags.UpperBodyOnly);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds the drink submenu and its HUD, and restores saved hydration. It mirrors FoodMain,
        /// but also reloads the settings file and reads both drain rates.
        /// </summary>
        public void DrinkMain()
        {
            LoadSettingsFile();

            // Both rates default to 40000 ms when the key is missing.
            foodDrainRate = UltimateConfig.GetValue<int>("Persistent Settings", "FoodDrainRate", 40000);
            drinkDrainRate = UltimateConfig.GetValue<int>("Persistent Settings", "DrinkDrainRate", 40000);

            MenuPool.Add(DrinksCategory);
            // A separator is added to the inventory menu before the Drinks category, splitting the
            // survival entries from the items above them.
            TheInventoryMenu.Add(separatorSurvival);
            TheInventoryMenu.Add(DrinksCategory);
            LoadDrinkInventory();

            // The two separator items split the non-alcoholic drinks from the alcoholic ones, so
            // the drinks must be added between and after them in this order.
            DrinksCategory.Add(DrinkSepartorNon);
            DrinksCategory.Add(propWaterBottle);
            DrinksCategory.Add(propCoffeeCup);
            DrinksCategory.Add(propMilkCarton);
            DrinksCategory.Add(propBurgerShotCola);
            DrinksCategory.Add(propJunkEnergyCan);
            DrinksCategory.Add(DrinkSepartorAlcholic);
            DrinksCategory.Add(propWineBottle);
            DrinksCategory.Add(propWhiskeyBottle);
            DrinksCategory.Add(propTequilaBottle);
            DrinksCategory.Add(propVodkaBottle);
            DrinksCategory.Add(propRumBottle);
            DrinksCategory.Add(propBeerBottle);

            // Each drink item gets one handler, called when the item is activated in the menu. The
            // separators get none.
            propWaterBottle.Activated += DrinkWater;
            propCoffeeCup.Activated += DrinkCoffee;
            propBurgerShotCola.Activated += DrinkCola;
            propWineBottle.Activated += DrinkWine;
            propBeerBottle.Activated += DrinkBeer;
            propWhiskeyBottle.Activated += DrinkWhiskey;
            propJunkEnergyCan.Activated += DrinkJunkEnergyCan;
            propMilkCarton.Activated += DrinkMilk;
            propTequilaBottle.Activated += DrinkTequila;
            propRumBottle.Activated += DrinkRum;
            propVodkaBottle.Activated += DrinkVodka;

            // The hydration bar sits 20 below the hunger bar, at y 1060, and starts at zero width.
            DrinkBar = new ScaledRectangle(new PointF(210f, 1060f), new SizeF(0f, 10f));
            OuterBoxWater = new ScaledRectangle(PointF.Empty, new SizeF(116f, 15f));
            hydrationRect = new ScaledRectangle(new PointF(210f, 1060f), new SizeF(0f, 10f));
            HydrationIcon = new ScaledTexture(new PointF(185f, 1055f), new SizeF(20f, 20f), "ProjectIxtatra", "HydrationIcon");
            DrinkBar.Color = Color.SkyBlue;
            OuterBoxWater.Color = Color.FromArgb(155, Color.Black);
            // Same framing as the food box: 8 left and 2.5 up of the bar, so it spans y 1057.5 to
            // 1072.5.
            OuterBoxWater.Position = new PointF(DrinkBar.Position.X - 8, DrinkBar.Position.Y - 2.5f);
            // hydrationRect uses a deeper blue (30, 140, 255) than the sky-blue fill bar.
            hydrationRect.Color = Color.FromArgb(255, 30, 140, 255);

            // With no saved value, hydration starts full.
            SavedHydration = UltimateConfig.GetValue<int>("Persistent Settings", "SavedHydration", 100);

            // The saved hydration, or 100 when none is stored, becomes the live drink level.
            DrinkAmount = SavedHydration;
        }
    }
}
#endregion
