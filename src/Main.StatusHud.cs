/*
 * Builds the character-customization menu lists and draws a custom status display for the player
 * each frame. LoadMenu fills the preset, hair and overlay list items, adds them and the
 * face-feature items to Heritage, Features and Appearance, and wires each item to its change
 * handler; it does nothing again until justLoaded is cleared. UIMain creates the HUD textures,
 * rectangles and texts and must run before UiTick, which draws those fields. Each UiTick draws the
 * wanted level, the four status icons with their bars, the bank and cash boxes and the inventory
 * box, reloads money from the settings file, and flashes the hunger and hydration bars when low.
 * The Calculate*Bar methods move each bar toward a height derived from health, armor, drink or
 * food, and SetInventoryNoti starts the inventory box that UiTick shows for five seconds.
 */
using GTA;
using GTA.Native;
using GTA.UI;
using GTA.NaturalMotion;
using GTA.Math;
using System;
using System.Linq;
using LemonUI;
using LemonUI.Menus;
using LemonUI.Scaleform;
using LemonUI.Elements;
using LemonUI.Extensions;
using iFruitAddon2;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Drawing;
using static System.Net.Mime.MediaTypeNames;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Builds every list item of the face menu and connects it to the method that applies the
        /// chosen value to the ped.
        /// </summary>
        private void LoadMenu()
        {
            // justLoaded stays true after the first build, so later calls return without creating
            // new items or handlers.
            if (!justLoaded)
            {
                // Empties FaceMenu before the items are recreated, so a rebuild after justLoaded
                // is reset starts from no entries.
                FaceMenu.Clear();
                listfaces = new NativeListItem<int>("Presets", "Choose a preset before changing the rest");
                // Lists without a leading -1 map index k to value k+1: preset index 0 holds 1 and
                // index 44 holds 45.
                for (int i = 1; i <= 45; i++)
                {
                    listfaces.Add(i);
                    listfaces.ItemChanged += ChangeFace;
                }
                listhairs = new NativeListItem<int>("Hairs");
                for (int i = 1; i <= 82; i++)
                {
                    listhairs.Add(i);
                    listhairs.ItemChanged += ChangeHair;
                }
                listhairsColor = new NativeListItem<int>("Hair Color");
                for (int i = 1; i <= 63; i++)
                {
                    listhairsColor.Add(i);
                    listhairsColor.ItemChanged += ChangeHairColor;
                }
                listEyeColors = new NativeListItem<int>("Eye Color");
                for (int i = 1; i <= 32; i++)
                {
                    listEyeColors.Add(i);
                    listEyeColors.ItemChanged += ChangeEyeColor;
                }
                ListBlemishes = new NativeListItem<int>("Blemishes");
                // Adding -1 before the loop shifts the mapping so that index 0 holds -1 and index
                // k holds k. For example, blemish index 3 holds 3, and the list has 25 entries.
                ListBlemishes.Add(-1);
                for (int i = 1; i <= 24; i++)
                {
                    ListBlemishes.Add(i);
                    ListBlemishes.ItemChanged += SetPedBlemishes;
                }
                ListFacialHair = new NativeListItem<int>("Facial Hair");
                ListFacialHair.Add(-1);
                for (int i = 1; i <= 29; i++)
                {
                    ListFacialHair.Add(i);
                    ListFacialHair.ItemChanged += SetPedBFacialHair;
                }
                ListEyebrows = new NativeListItem<int>("Eyebrows");
                ListEyebrows.Add(-1);
                for (int i = 1; i <= 34; i++)
                {
                    ListEyebrows.Add(i);
                    ListEyebrows.ItemChanged += SetPedEyebrows;
                }
                ListEyebrowColor = new NativeListItem<int>("Eyebrow Color");
                for (int i = 1; i <= 65; i++)
                {
                    ListEyebrowColor.Add(i);
                    ListEyebrowColor.ItemChanged += SetPedEyebrowColor;
                }
                ListAgeing = new NativeListItem<int>("Age Marks");
                ListAgeing.Add(-1);
                for (int i = 1; i <= 15; i++)
                {
                    ListAgeing.Add(i);
                    ListAgeing.ItemChanged += SetPedAgeing;
                }
                ListMakeUp = new NativeListItem<int>("Make Up");
                ListMakeUp.Add(-1);
                for (int i = 1; i <= 75; i++)
                {
                    ListMakeUp.Add(i);
                    ListMakeUp.ItemChanged += SetPedMakeUp;
                }
                ListBlush = new NativeListItem<int>("Blush");
                ListBlush.Add(-1);
                for (int i = 1; i <= 7; i++)
                {
                    ListBlush.Add(i);
                    ListBlush.ItemChanged += SetPedBlush;
                }
                ListBlushColor = new NativeListItem<int>("Blush Color");
                for (int i = 1; i <= 65; i++)
                {
                    ListBlushColor.Add(i);
                    ListBlushColor.ItemChanged += SetPedBlushColor;
                }
                ListComplexion = new NativeListItem<int>("Complexion");
                ListComplexion.Add(-1);
                for (int i = 1; i <= 12; i++)
                {
                    ListComplexion.Add(i);
                    ListComplexion.ItemChanged += SetPedComplexion;
                }
                ListSunDamage = new NativeListItem<int>("Sun Damage");
                ListSunDamage.Add(-1);
                for (int i = 1; i <= 11; i++)
                {
                    ListSunDamage.Add(i);
                    ListSunDamage.ItemChanged += SetPedSunDamage;
                }
                // The -1 here is passed through the constructor's item arguments, so Lipstick
                // starts with -1 followed by 1..9, the same layout as the lists that call Add(-1).
                ListLipstick = new NativeListItem<int>("Lipstick", -1);
                for (int i = 1; i <= 9; i++)
                {
                    ListLipstick.Add(i);
                    ListLipstick.ItemChanged += SetPedLipstick;
                }
                ListLipstickColor = new NativeListItem<int>("Lipstick Color");
                for (int i = 1; i <= 65; i++)
                {
                    ListLipstickColor.Add(i);
                    ListLipstickColor.ItemChanged += SetPedLipstickColor;
                }
                // Moles/Freckels, Chest Hair, Body Blemishes and all the color lists have no -1
                // entry, so their first selectable value is 1.
                ListMolesFreckel = new NativeListItem<int>("Moles/Freckels");
                for (int i = 1; i <= 18; i++)
                {
                    ListMolesFreckel.Add(i);
                    ListMolesFreckel.ItemChanged += SetMolesFreckel;
                }
                ListChestHair = new NativeListItem<int>("Chest Hair");
                for (int i = 1; i <= 17; i++)
                {
                    ListChestHair.Add(i);
                    ListChestHair.ItemChanged += SetChestHair;
                }
                ListBodyBlemishes = new NativeListItem<int>("Body Blemishes");
                for (int i = 1; i <= 12; i++)
                {
                    ListBodyBlemishes.Add(i);
                    ListBodyBlemishes.ItemChanged += SetBodyBlemishes;
                }
                ListFacialHairColor = new NativeListItem<int>("Facial Hair Color");
                for (int i = 1; i <= 65; i++)
                {
                    ListFacialHairColor.Add(i);
                    ListFacialHairColor.ItemChanged += SetPedBFacialHairColor;
                }
                // Heritage receives only the preset list. Features gets the face-feature items in
                // this order, which is the order in which they are listed.
                Heritage.Add(listfaces);
                Features.Add(NoseWitdth);
                Features.Add(NosePeak);
                Features.Add(NoseLength);
                Features.Add(NoseBone);
                Features.Add(NoseTip);
                Features.Add(NoseBoneTwist);
                Features.Add(EyebrowHeight);
                Features.Add(EyebrowInOut);
                Features.Add(CheekUpDown);
                Features.Add(CheekSide);
                Features.Add(CheekWidth);
                Features.Add(EyeOpening);
                Features.Add(LipThickness);
                Features.Add(JawBoneWidth);
                Features.Add(JawBoneShape);
                Features.Add(ChinBoneHeight);
                Features.Add(ChinBoneLength);
                Features.Add(ChinBoneShape);
                Features.Add(ChinBoneHole);
                Features.Add(NeckThickness);

                // The order of these Add calls, not the order in which the lists were built above,
                // sets the order of entries in Appearance.
                Appearance.Add(listhairs);
                Appearance.Add(listhairsColor);
                Appearance.Add(ListFacialHair);
                Appearance.Add(ListFacialHairColor);
                Appearance.Add(ListEyebrows);
                Appearance.Add(ListEyebrowColor);
                Appearance.Add(listEyeColors);
                Appearance.Add(ListAgeing);
                Appearance.Add(ListMakeUp);
                Appearance.Add(ListBlush);
                Appearance.Add(ListBlushColor);
                Appearance.Add(ListLipstick);
                Appearance.Add(ListLipstickColor);
                Appearance.Add(ListBlemishes);
                Appearance.Add(ListMolesFreckel);
                Appearance.Add(ListComplexion);
                Appearance.Add(ListSunDamage);
                // Each face-feature item gets exactly one handler here, so a change to any of them
                // reaches the ped only through these methods.
                NoseWitdth.ItemChanged += NoseWidthChanged;
                NosePeak.ItemChanged += NosePeakChanged;
                NoseLength.ItemChanged += NoseLengthChanged;
                NoseBone.ItemChanged += NoseCrookednessChanged;
                NoseTip.ItemChanged += NoseTipChanged;
                NoseBoneTwist.ItemChanged += NoseTwistChanged;
                EyebrowHeight.ItemChanged += EyebrowChangeUpDown;
                EyebrowInOut.ItemChanged += EyebrowChangeInOut;
                CheekUpDown.ItemChanged += CheekBoneUpDownChanged;
                CheekSide.ItemChanged += CheekBoneSizeChanged;
                CheekWidth.ItemChanged += CheekBoneWidthChanged;
                EyeOpening.ItemChanged += EyeOpeningChanged;
                LipThickness.ItemChanged += LipThicknessChanged;
                JawBoneWidth.ItemChanged += JawBoneWidthChanged;
                JawBoneShape.ItemChanged += JawBoneShapeChanged;
                ChinBoneHeight.ItemChanged += ChinBoneHeightChanged;
                ChinBoneLength.ItemChanged += ChinBoneLengthChanged;
                ChinBoneShape.ItemChanged += ChinBoneShapeChanged;
                ChinBoneHole.ItemChanged += ChinBoneHoleChanged;
                NeckThickness.ItemChanged += NeckThicknessChanged;
                justLoaded = true;// If you want to reset menu within modifications, set this to false to change stuff etc
            }
        }
        /// <summary>
        /// Creates every HUD element once. The positions are in LemonUI scaled units, and UiTick
        /// later only changes text, colors, sizes and the inventory texture.
        /// </summary>
        private void UIMain()
        {
            // The four status icons sit in a row at y 700, 45 units apart, each 38 units square.
            HealthIconNew = new ScaledTexture(new PointF(20f, 700f), new SizeF(38f, 38f), "ProjectIxtatra", "HealthIconNew");
            ArmorIconNew = new ScaledTexture(new PointF(65f, 700f), new SizeF(38f, 38f), "ProjectIxtatra", "ArmorIconNew");
            HydrationIconNew = new ScaledTexture(new PointF(110f, 700f), new SizeF(38f, 38f), "ProjectIxtatra", "HydrationIconNew");
            HungerIconNew = new ScaledTexture(new PointF(155f, 700f), new SizeF(38f, 38f), "ProjectIxtatra", "HungerIconNew");
            // The frames share each icon's position and size, and UiTick draws each frame after
            // its bar so that the frame stays on top.
            HealthIconNewFrame = new ScaledTexture(new PointF(20f, 700f), new SizeF(38f, 38f), "ProjectIxtatra", "HealthIconNewFrame");
            ArmorIconNewFrame = new ScaledTexture(new PointF(65f, 700f), new SizeF(38f, 38f), "ProjectIxtatra", "ArmorIconNewFrame");
            HydrationIconNewFrame = new ScaledTexture(new PointF(110f, 700f), new SizeF(38f, 38f), "ProjectIxtatra", "HydrationIconNewFrame");
            HungerIconNewFrame = new ScaledTexture(new PointF(155f, 700f), new SizeF(38f, 38f), "ProjectIxtatra", "HungerIconNewFrame");
            // Bars start at height 0 and keep the icons' 38-unit width. The Calculate*Bar methods
            // grow them downward from the top edge of the icon, covering more of it as the tracked
            // value drops.
            HealthProgressBar = new ScaledRectangle(new PointF(20f, 700f), new SizeF(38f, 0f));
            ArmorProgressBar = new ScaledRectangle(new PointF(65f, 700f), new SizeF(38f, 0f));
            HydrationProgressBar = new ScaledRectangle(new PointF(110f, 700f), new SizeF(38f, 0f));
            HungerProgressBar = new ScaledRectangle(new PointF(155f, 700f), new SizeF(38f, 0f));
            // The money boxes are 200 wide starting at x 1700. The value texts are right-aligned
            // at x 1890, so the digits end 10 units inside the box's right edge at 1900.
            BankBalanceBox = new ScaledTexture(new PointF(1700f, 40f), new SizeF(200f, 40f), "ProjectIxtatra", "BankBalanceBox");
            CashBalanceBox = new ScaledTexture(new PointF(1700f, 85f), new SizeF(200f, 40f), "ProjectIxtatra", "CashBalanceBox");
            BankValue = new ScaledText(new PointF(1890f, 45f), "", 0.5f) { Alignment = GTA.UI.Alignment.Right };
            CashValue = new ScaledText(new PointF(1890f, 90f), "", 0.5f) { Alignment = GTA.UI.Alignment.Right };
            WantedIcon = new ScaledTexture(new PointF(1700f, 130f), new SizeF(40f, 40f), "ProjectIxtatra", "WantedIcon");
            WantedLevel = new ScaledText(new PointF(1750f, 135f), "", 0.5f);
            // The texture name starts empty and is set by SetInventoryNoti before showInventoryBox
            // allows the icon to be drawn.
            IconInventory = new ScaledTexture(new PointF(910f, 900f), new SizeF(100f, 100f), "ProjectIxtatra", "");
            AmountTextInventoryVisual = new ScaledText(new PointF(960f, 1005f), "", 0.4f);
            StateInventoryVisual = new ScaledText(new PointF(960f, 1035f), "", 0.4f);

            // White is the resting bar color. The flashing code in UiTick switches only the hunger
            // and hydration bars between white and red.
            HealthProgressBar.Color = Color.White;
            ArmorProgressBar.Color = Color.White;
            HydrationProgressBar.Color = Color.White;
            HungerProgressBar.Color = Color.White;

            // Centering at x 960 lines both texts up with the icon's middle, since 910 + 100 / 2 =
            // 960.
            AmountTextInventoryVisual.Alignment = GTA.UI.Alignment.Center;
            StateInventoryVisual.Alignment = GTA.UI.Alignment.Center;
        }
        /// <summary>
        /// Runs every frame. It draws the HUD, reloads money values, drives the low-food and
        /// low-drink warnings and expires the inventory box.
        /// </summary>
        private void UiTick()
        {
            if (Game.Player.Character != null)
            {
                // The custom wanted icon and number appear only at level 1 or higher, and the
                // game's own stars are hidden further down.
                if (Game.Player.WantedLevel >= 1)
                {
                    WantedLevel.Text = String.Format("{0}", Game.Player.WantedLevel);
                    WantedIcon.Draw();
                    WantedLevel.Draw();
                }
            }
            
            // Returning here skips everything below, including the bar updates, the money refresh
            // and the hiding of the game's wanted stars.
            if (IsFirstEverTime)
            {
                return;
            }
            // The status icons are hidden only when wantUIToHide is set and the script with
            // appInternetHash has at least one running thread; if either condition fails, they are
            // drawn.
            if (Function.Call<int>(Hash.GET_NUMBER_OF_THREADS_RUNNING_THE_SCRIPT_WITH_THIS_HASH, appInternetHash) == 0 || !wantUIToHide)
            {
                // All icons are drawn first, then each bar is followed by its frame, so the bars
                // cover the icons and the frames outline both.
                HealthIconNew.Draw();
                ArmorIconNew.Draw();
                HydrationIconNew.Draw();
                HungerIconNew.Draw();
                HealthProgressBar.Draw();
                HealthIconNewFrame.Draw();
                ArmorProgressBar.Draw();
                ArmorIconNewFrame.Draw();
                HydrationProgressBar.Draw();
                HydrationIconNewFrame.Draw();
                HungerProgressBar.Draw();
                HungerIconNewFrame.Draw();
            }
            
            // The heights change after this frame's draw, so what appears on screen is always one
            // tick behind the latest values.
            CalculateHealthBar();
            CalculateArmorBar();
            CalculateWaterBar();
            CalculateFoodBar();

            // The settings file is reloaded on every tick, so edits to PS.ini show up on the next
            // frame; a missing key gives 0.
            UltimateConfig = ScriptSettings.Load("./scripts/ProjectIxtatra/Settings/PS.ini");
            BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
            // For pedHandle 0, 1 or 2 the cash shown is the game's own player money, and for any
            // other value it is Dirty Cash from the file.
            if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
            {
                dirtyCash = Game.Player.Money;
            }
            else
            {
                dirtyCash = UltimateConfig.GetValue("MONEY", "Dirty Cash", 0);
            }

            int CurrentValue = BankBalance;
            string FormattedBalance = FormatMoney(CurrentValue);
            string FormattedBalance1 = FormatMoney(dirtyCash);
            BankValue.Text = FormattedBalance;
            CashValue.Text = FormattedBalance1;
            // Unlike the status icons, the money boxes depend only on wantUIToHide and are hidden
            // whenever it is set.
            if (wantUIToHide)
            {

            }
            else
            {
                BankBalanceBox.Draw();
                CashBalanceBox.Draw();
                BankValue.Draw();
                CashValue.Draw();
            }
            // The threshold is inclusive, so 25 already counts as low. The flag makes the
            // notification appear once each time food drops to 25 or below, not on every frame.
            if (FoodAmount <= 25)
            {
                if (!readyToFlashHunger)
                {
                    readyToFlashHunger = true;
                    ShowCustomNoti("Eat soon, Risk of passing out!", Color.Red);
                }
            }
            else
            {
                // When food rises above 25, the flag is cleared and a bar left red by the flashing
                // is set back to white, so it never stays stuck red.
                if (readyToFlashHunger)
                {
                    readyToFlashHunger = false;
                    if (HungerProgressBar.Color == Color.Red)
                    {
                        HungerProgressBar.Color = Color.White;
                    }
                }
            }

            // Hydration follows the same once-per-drop notification and reset rules as hunger,
            // using DrinkAmount.
            if (DrinkAmount <= 25)
            {
                if (!readyToFlashHydration)
                {
                    readyToFlashHydration = true;
                    ShowCustomNoti("Drink soon, Risk of passing out!", Color.Red);
                }
            }
            else
            {
                if (readyToFlashHydration)
                {
                    readyToFlashHydration = false;
                    if (HydrationProgressBar.Color == Color.Red)
                    {
                        HydrationProgressBar.Color = Color.White;
                    }
                }
            }
            // The hunger bar toggles between white and red at most every 1500 ms. For example,
            // with FlashTimerFood at 8000 and GameTime at 10000 it toggles and stores 10000, so
            // the next toggle is at 11500 or later.
            if (Game.GameTime >= FlashTimerFood + 1500)
            {
                if (readyToFlashHunger)
                {
                    FlashTimerFood = Game.GameTime;
                    if(HungerProgressBar.Color == Color.White)
                    {
                        HungerProgressBar.Color = Color.Red;
                    }
                    else if(HungerProgressBar.Color == Color.Red)
                    {
                        HungerProgressBar.Color = Color.White;
                    }
                }
            }
            // The hydration bar uses its own timer, so it can flash out of step with the hunger
            // bar.
            if (Game.GameTime >= FlashTimerDrink + 1500)
            {
                if (readyToFlashHydration)
                {
                    FlashTimerDrink = Game.GameTime;
                    if (HydrationProgressBar.Color == Color.White)
                    {
                        HydrationProgressBar.Color = Color.Red;
                    }
                    else if (HydrationProgressBar.Color == Color.Red)
                    {
                        HydrationProgressBar.Color = Color.White;
                    }
                }
            }
            // The game's wanted stars are suppressed every frame because the custom icon and
            // number above replace them.
            Hud.HideComponentThisFrame(HudComponent.WantedStars);
            if (showInventoryBox)
            {
                IconInventory.Draw();
                AmountTextInventoryVisual.Draw();
                StateInventoryVisual.Draw();
                // The box disappears once 5000 ms have passed since SetInventoryNoti. If it was
                // called at 20000, the last frame that draws it is the one at 24999 or so.
                if(Game.GameTime >= invetoryBoxTimer + 5000)
                {
                    showInventoryBox = false;
                }
            }
          
        }
      
        /// <summary>
        /// Health is mapped onto the range 90 to 200, with values below 90 treated as 90. For
        /// example, health 145 gives (145 - 90) / 110 = 0.5, so the target height is 38 - 19 = 19.
        /// Health 200 or more gives 0, which leaves the icon uncovered, and 90 or less gives 38,
        /// which covers it fully.
        /// </summary>
        private void CalculateHealthBar()
        {
            const float maxValue = 200f;
            const float minValue = 90f;
            float trackedValue = Game.Player.Character.Health;
            const float heightBar = 38f;
            const float minHeightBar = 0f;
            trackedValue = Math.Max(trackedValue, minValue);
            float unclampedHeight = heightBar - ((trackedValue - minValue) / (maxValue - minValue)) * heightBar;
            float targetHeight = Math.Max(minHeightBar, Math.Min(heightBar, unclampedHeight));
            // The bar moves 0.1 per tick, so a full sweep from 0 to 38 takes about 380 ticks. Both
            // checks run in the same call: when the bar is less than 0.1 below the target, the
            // step up is undone at once, so it settles just under the target instead of bouncing
            // around it.
            if (HealthProgressBar.Size.Height < targetHeight)
            {
                HealthProgressBar.Size += new SizeF(0f, 0.1f);
            }
            if (HealthProgressBar.Size.Height > targetHeight)
            {
                HealthProgressBar.Size += new SizeF(0f, -0.1f);
            }
        }

    
        /// <summary>
        /// Armor uses a 0 to 100 range. For example, armor 25 gives 38 - 0.25 * 38 = 28.5, so most
        /// of the icon is covered; anything above 100 clamps to height 0.
        /// </summary>
        private void CalculateArmorBar()
        {
            const float maxValue = 100f;
            const float minValue = 0f;
            float trackedValue = Game.Player.Character.Armor;
            const float heightBar = 38f;
            const float minHeightBar = 0f;
            trackedValue = Math.Max(trackedValue, minValue);
            float unclampedHeight = heightBar - ((trackedValue - minValue) / (maxValue - minValue)) * heightBar;
            float targetHeight = Math.Max(minHeightBar, Math.Min(heightBar, unclampedHeight));
            if (ArmorProgressBar.Size.Height < targetHeight)
            {
                ArmorProgressBar.Size += new SizeF(0f, 0.1f);
            }
            if (ArmorProgressBar.Size.Height > targetHeight)
            {
                ArmorProgressBar.Size += new SizeF(0f, -0.1f);
            }
        }

        
        /// <summary>
        /// DrinkAmount is read as 0 to 100. A value of 25, the warning threshold, gives a target
        /// height of 28.5, and values below 0 are raised to 0, which gives the full height of 38.
        /// </summary>
        private void CalculateWaterBar()
        {
            const float maxValue = 100f;
            const float minValue = 0f;
            float trackedValue = DrinkAmount;
            const float heightBar = 38f;
            const float minHeightBar = 0f;
            trackedValue = Math.Max(trackedValue, minValue);
            float unclampedHeight = heightBar - ((trackedValue - minValue) / (maxValue - minValue)) * heightBar;
            float targetHeight = Math.Max(minHeightBar, Math.Min(heightBar, unclampedHeight));
            if (HydrationProgressBar.Size.Height < targetHeight)
            {
                HydrationProgressBar.Size += new SizeF(0f, 0.1f);
            }
            if (HydrationProgressBar.Size.Height > targetHeight)
            {
                HydrationProgressBar.Size += new SizeF(0f, -0.1f);
            }
        }

       
        /// <summary>
        /// FoodAmount is read as 0 to 100. For example, 60 gives 38 - 0.6 * 38 = 15.2, with the
        /// same 0.1-per-tick approach as the other bars.
        /// </summary>
        private void CalculateFoodBar()
        {
            const float maxValue = 100f;
            const float minValue = 0f;
            float trackedValue = FoodAmount;
            const float heightBar = 38f;
            const float minHeightBar = 0f;
            trackedValue = Math.Max(trackedValue, minValue);
            float unclampedHeight = heightBar - ((trackedValue - minValue) / (maxValue - minValue)) * heightBar;
            float targetHeight = Math.Max(minHeightBar, Math.Min(heightBar, unclampedHeight));
            if (HungerProgressBar.Size.Height < targetHeight) 
            {
                HungerProgressBar.Size += new SizeF(0f, 0.1f);
            }
            if (HungerProgressBar.Size.Height > targetHeight)
            {
                HungerProgressBar.Size += new SizeF(0f, -0.1f);
            }
        }

        /// <summary>
        /// Loads the texture, amount and state into the inventory box and restarts its 5000 ms
        /// display window. The amount is shown with a leading x, so 3 appears as "x3". Calling this
        /// again while the box is visible replaces its contents and restarts the timer.
        /// </summary>
        private void SetInventoryNoti(string texName, int amount, string state)
        {
            IconInventory.Texture = texName;
            AmountTextInventoryVisual.Text = String.Format("x{0}", amount);
            StateInventoryVisual.Text = state;
            invetoryBoxTimer = Game.GameTime;
            showInventoryBox = true;
        }
    }
}
