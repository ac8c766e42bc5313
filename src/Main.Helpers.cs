/*
 * Handles shop purchases, on-screen notices, a timed progress bar, the pass-out sequence, blips,
 * fixed peds and a few game-native calls for the Main script. The three purchase handlers check
 * cash or dirty cash first and the bank balance second. They store the new item count in
 * UltimateConfig, update the menu item's AltTitle, and post a notice through ShowCustomNoti.
 * ShowCustomNoti, ShowCustomNoti2 and StartProgressBar only set shared fields such as text,
 * colour, width and start time. HelperTick draws and advances them on each call, so notices and
 * the bar appear and grow only while HelperTick is called every frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Xml.Linq;
using GTA;
using GTA.Graphics;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Screen = GTA.UI.Screen;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;

namespace ProjectIxtatra;

public partial class Main : Script
{
    /// <summary>
    /// Adds amountToIncrease units of a drink to the stored inventory if the player can pay and the
    /// new count stays at or below 20. The AmountOfWhat argument is always overwritten from the
    /// config, so the caller's value has no effect. Speech plays before the cap check, so it is
    /// heard even when the purchase is then rejected. A rejected purchase leaves both money and
    /// inventory unchanged.
    /// </summary>
    private void IncreaseInventoryAmountShopDrinks(NativeItem theNativeItem, int amountToIncrease, int price, int AmountOfWhat, string nameInIni)
    {
        // Example: 3 units at 5 each gives a totalPrice of 15, which is compared against cash
        // first and the bank balance second.
        int totalPrice = amountToIncrease * price;
        // Cash is reloaded before the check. Handles 0, 1 and 2 pay from the game's own player
        // money, any other handle from the stored dirty cash. Bank funds are tried only when cash
        // alone cannot cover the full price. A purchase is never split between the two.
        LoadCash();
        if ((pedHandle == 0 || pedHandle == 1 || pedHandle == 2 ? Game.Player.Money : dirtyCash) >= totalPrice)
        {
            // The current count is re-read from the INVENTORY section under nameInIni, defaulting
            // to 0, so the check uses the saved value rather than a cached one.
            AmountOfWhat = UltimateConfig.GetValue("INVENTORY", nameInIni, 0);
            AmountOfWhat += amountToIncrease;
            if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
            {
                Game.Player.Character.PlayAmbientSpeech("GENERIC_BUY");
            }
            else
            {
                PlayAmbientSpeech(0, "GENERIC_BUY", SpeechModifier.Standard);
            }

            // The cap of 20 is inclusive. For example, 17 held plus 3 bought gives 20 and is
            // accepted, while 18 held plus 3 gives 21 and is rejected.
            if (AmountOfWhat <= 20)
            {
                UltimateConfig.SetValue("INVENTORY", nameInIni, AmountOfWhat);
                UltimateConfig.Save();
                theNativeItem.AltTitle = $"{AmountOfWhat}";
                string itemName = theNativeItem.Title;
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                ShowCustomNoti($"You purchased {amountToIncrease} {itemName} for ~r~${totalPrice}.~n~~s~You have {AmountOfWhat} out of 20 in inventory", Color.LightGreen);
                // Cash is charged only after the new count has been saved, and only in this
                // branch.
                DecreaseCash(totalPrice);
            }
            else
            {
                ShowCustomNoti("~r~Purchase failed max of type in inventory", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }
        else
        {
            // The bank balance is reloaded from the MONEY section into the BankBalance field
            // before the check, so a value changed elsewhere in the config is honoured.
            BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
            if (BankBalance >= totalPrice)
            {
                AmountOfWhat = UltimateConfig.GetValue("INVENTORY", nameInIni, 0);
                AmountOfWhat += amountToIncrease;
                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                {
                    Game.Player.Character.PlayAmbientSpeech("GENERIC_BUY");
                }
                else
                {
                    PlayAmbientSpeech(0, "GENERIC_BUY", SpeechModifier.Standard);
                }

                if (AmountOfWhat <= 20)
                {
                    UltimateConfig.SetValue("INVENTORY", nameInIni, AmountOfWhat);
                    UltimateConfig.Save();
                    theNativeItem.AltTitle = $"{AmountOfWhat}";
                    string itemName = theNativeItem.Title;
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                    ShowCustomNoti($"You purchased {amountToIncrease} {itemName} for ~r~${totalPrice}.~n~~s~You have {AmountOfWhat} out of 20 in inventory", Color.LightGreen);
                    // The bank path deducts from the field, writes it back under "Bank Balance"
                    // and saves again. It does not use DecreaseCash.
                    BankBalance -= totalPrice;
                    UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();
                }
                else
                {
                    ShowCustomNoti("~r~Purchase failed max of type in inventory", Color.Red);
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                }
            }
            else
            {
                ShowCustomNoti("~r~Low Funds", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }
    }

    /// <summary>
    /// Food purchase, following the same flow as the drinks handler. Cash or dirty cash is checked
    /// by handle, the bank is used only when cash cannot cover the full price, the cap is 20, and
    /// AmountOfWhat is replaced by the stored count. Here the purchase speech plays before the
    /// stored count is read.
    /// </summary>
    private void IncreaseInventoryAmountShopFood(NativeItem theNativeItem, int amountToIncrease, int price, int AmountOfWhat, string nameInIni)
    {
        int totalPrice = amountToIncrease * price;
        LoadCash();
        if ((pedHandle == 0 || pedHandle == 1 || pedHandle == 2 ? Game.Player.Money : dirtyCash) >= totalPrice)
        {
            if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
            {
                Game.Player.Character.PlayAmbientSpeech("GENERIC_BUY");
            }
            else
            {
                PlayAmbientSpeech(0, "GENERIC_BUY", SpeechModifier.Standard);
            }

            AmountOfWhat = UltimateConfig.GetValue("INVENTORY", nameInIni, 0);
            AmountOfWhat += amountToIncrease;
            if (AmountOfWhat <= 20)
            {
                UltimateConfig.SetValue("INVENTORY", nameInIni, AmountOfWhat);
                UltimateConfig.Save();
                theNativeItem.AltTitle = $"{AmountOfWhat}";
                string itemName = theNativeItem.Title;
                ShowCustomNoti($"You purchased {amountToIncrease} {itemName} for ~r~${totalPrice}.~n~~s~You have {AmountOfWhat} out of 20 in inventory", Color.LightGreen);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                DecreaseCash(totalPrice);
            }
            else
            {
                ShowCustomNoti("~r~Purchase failed max of type in inventory", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }
        else
        {
            // Reached only when cash alone is short. The whole price must then come from the bank,
            // and it is never split between cash and bank.
            BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
            if (BankBalance >= totalPrice)
            {
                AmountOfWhat = UltimateConfig.GetValue("INVENTORY", nameInIni, 0);
                AmountOfWhat += amountToIncrease;
                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                {
                    Game.Player.Character.PlayAmbientSpeech("GENERIC_BUY");
                }
                else
                {
                    PlayAmbientSpeech(0, "GENERIC_BUY", SpeechModifier.Standard);
                }

                if (AmountOfWhat <= 20)
                {
                    UltimateConfig.SetValue("INVENTORY", nameInIni, AmountOfWhat);
                    UltimateConfig.Save();
                    theNativeItem.AltTitle = $"{AmountOfWhat}";
                    string itemName = theNativeItem.Title;
                    ShowCustomNoti($"You purchased {amountToIncrease} {itemName} for ~r~${totalPrice}.~n~~s~You have {AmountOfWhat} out of 20 in inventory", Color.LightGreen);
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                    BankBalance -= totalPrice;
                    UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();
                }
                else
                {
                    ShowCustomNoti("~r~Purchase failed max of type in inventory", Color.Red);
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                }
            }
            else
            {
                ShowCustomNoti("~r~Low Funds", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }
    }

    /// <summary>
    /// Smoke purchase, with the same fund checks, the same 20-item cap and the same config writes
    /// as the drink and food handlers. Only the order of sound and notice calls differs.
    /// </summary>
    private void IncreaseInventoryAmountShopSmokes(NativeItem theNativeItem, int amountToIncrease, int price, int AmountOfWhat, string nameInIni)
    {
        int totalPrice = amountToIncrease * price;
        LoadCash();
        if ((pedHandle == 0 || pedHandle == 1 || pedHandle == 2 ? Game.Player.Money : dirtyCash) >= totalPrice)
        {
            if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
            {
                Game.Player.Character.PlayAmbientSpeech("GENERIC_BUY");
            }
            else
            {
                PlayAmbientSpeech(0, "GENERIC_BUY", SpeechModifier.Standard);
            }

            AmountOfWhat = UltimateConfig.GetValue("INVENTORY", nameInIni, 0);
            AmountOfWhat += amountToIncrease;
            if (AmountOfWhat <= 20)
            {
                UltimateConfig.SetValue("INVENTORY", nameInIni, AmountOfWhat);
                UltimateConfig.Save();
                theNativeItem.AltTitle = $"{AmountOfWhat}";
                string itemName = theNativeItem.Title;
                ShowCustomNoti($"You purchased {amountToIncrease} {itemName} for ~r~${totalPrice}.~n~~s~You have {AmountOfWhat} out of 20 in inventory", Color.LightGreen);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                DecreaseCash(totalPrice);
            }
            else
            {
                ShowCustomNoti("~r~Purchase failed max of type in inventory", Color.Red);
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            }
        }
        else
        {
            // Bank fallback. The balance comes from config and is written back only if the item
            // fits under the cap.
            BankBalance = UltimateConfig.GetValue("MONEY", "Bank Balance", 0);
            if (BankBalance >= totalPrice)
            {
                AmountOfWhat = UltimateConfig.GetValue("INVENTORY", nameInIni, 0);
                AmountOfWhat += amountToIncrease;
                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                {
                    Game.Player.Character.PlayAmbientSpeech("GENERIC_BUY");
                }
                else
                {
                    PlayAmbientSpeech(0, "GENERIC_BUY", SpeechModifier.Standard);
                }

                if (AmountOfWhat <= 20)
                {
                    UltimateConfig.SetValue("INVENTORY", nameInIni, AmountOfWhat);
                    UltimateConfig.Save();
                    theNativeItem.AltTitle = $"{AmountOfWhat}";
                    string itemName = theNativeItem.Title;
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                    ShowCustomNoti($"You purchased {amountToIncrease} {itemName} for ~r~${totalPrice}.~n~~s~You have {AmountOfWhat} out of 20 in inventory", Color.LightGreen);
                    BankBalance -= totalPrice;
                    UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();
                }
                else
                {
                    ShowCustomNoti("~r~Purchase failed max of type in inventory", Color.Red);
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                }
            }
            else
            {
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                ShowCustomNoti("~r~Low Funds", Color.Red);
            }
        }
    }

    /// <summary>
    /// Posts a feed message above the minimap with a chat-box icon. The picture comes from the
    /// given texture dictionary and name, with theName and theSubject shown as the sender and
    /// subject lines.
    /// </summary>
    public void notifyAboveMap(string theName, string theSubject, string theMessage, string textureDictionary, string iconName)
    {
        TextureAsset icon = new TextureAsset(textureDictionary, iconName);
        Notification.PostMessageText(theMessage, icon, true, FeedTextIcon.ChatBox, theName, theSubject);
    }

    /// <summary>
    /// Requests the animation dictionary, then yields this script until the game reports it as
    /// loaded. If the dictionary never loads, this call never returns. The task is given to
    /// Game.Player.Character, with a blend-in and blend-out of 8 and a duration of -1.
    /// </summary>
    public void PlayPedAnimationUpperBody(Ped ped, string animDict, string animName)
    {
        Function.Call(Hash.REQUEST_ANIM_DICT, animDict);
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, animDict))
        {
            Script.Yield();
        }

        // The flag value 49 and the blend speeds of 8 are what set this method apart from
        // PlayPedAnimation.
        Function.Call(Hash.TASK_PLAY_ANIM, Game.Player.Character, animDict, animName, 8f, 8f, -1, 49, 0f);
    }

    /// <summary>
    /// Follows the same blocking load as PlayPedAnimationUpperBody but starts the animation with
    /// blend speeds of 3 and flag 1. The task again goes to the player's character.
    /// </summary>
    public void PlayPedAnimation(Ped ped, string animDict, string animName)
    {
        Function.Call(Hash.REQUEST_ANIM_DICT, animDict);
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, animDict))
        {
            Script.Yield();
        }

        Function.Call(Hash.TASK_PLAY_ANIM, Game.Player.Character, animDict, animName, 3f, 3f, -1, 1, 0f);
    }

    /// <summary>
    /// Turns on every inventory menu item. DisableInventorySelection turns off the same fields, so
    /// a new item needs a line in both methods or it will stay stuck in one state.
    /// </summary>
    public void EnableInventorySelection()
    {
        propWaterBottle.Enabled = true;
        propBeerBottle.Enabled = true;
        propBurger.Enabled = true;
        propBurgerShotCola.Enabled = true;
        propChocoBar.Enabled = true;
        propCoffeeCup.Enabled = true;
        propDonut.Enabled = true;
        propSandwich.Enabled = true;
        propFries.Enabled = true;
        propHotdog.Enabled = true;
        propSpliffCandyCaneKush.Enabled = true;
        propSpliffExocticFruits.Enabled = true;
        propSpliffHeadcrusherHaze.Enabled = true;
        propSpliffLTGChronic.Enabled = true;
        propSpliffZoZoKush.Enabled = true;
        propSpliffJMCReaper.Enabled = true;
        propWhiskeyBottle.Enabled = true;
        propWineBottle.Enabled = true;
        propTaco.Enabled = true;
        propApple.Enabled = true;
        propOrange.Enabled = true;
        proplime.Enabled = true;
        propChickenLeg.Enabled = true;
        propMilkCarton.Enabled = true;
        propJunkEnergyCan.Enabled = true;
        propTequilaBottle.Enabled = true;
        propRumBottle.Enabled = true;
        propVodkaBottle.Enabled = true;
        propBagel.Enabled = true;
        propCigarette.Enabled = true;
        propArmorMedium.Enabled = true;
        propArmorSmall.Enabled = true;
        propArmorLarge.Enabled = true;
        propSpliffKyklopes.Enabled = true;
    }

    /// <summary>
    /// Turns off the same set of inventory items that EnableInventorySelection turns on.
    /// </summary>
    public void DisableInventorySelection()
    {
        propWaterBottle.Enabled = false;
        propBeerBottle.Enabled = false;
        propBurger.Enabled = false;
        propBurgerShotCola.Enabled = false;
        propChocoBar.Enabled = false;
        propCoffeeCup.Enabled = false;
        propDonut.Enabled = false;
        propSandwich.Enabled = false;
        propFries.Enabled = false;
        propHotdog.Enabled = false;
        propSpliffCandyCaneKush.Enabled = false;
        propSpliffExocticFruits.Enabled = false;
        propSpliffHeadcrusherHaze.Enabled = false;
        propSpliffLTGChronic.Enabled = false;
        propSpliffZoZoKush.Enabled = false;
        propSpliffJMCReaper.Enabled = false;
        propWhiskeyBottle.Enabled = false;
        propWineBottle.Enabled = false;
        propTaco.Enabled = false;
        propApple.Enabled = false;
        propOrange.Enabled = false;
        proplime.Enabled = false;
        propChickenLeg.Enabled = false;
        propMilkCarton.Enabled = false;
        propJunkEnergyCan.Enabled = false;
        propTequilaBottle.Enabled = false;
        propRumBottle.Enabled = false;
        propVodkaBottle.Enabled = false;
        propBagel.Enabled = false;
        propCigarette.Enabled = false;
        propArmorMedium.Enabled = false;
        propArmorSmall.Enabled = false;
        propArmorLarge.Enabled = false;
        propSpliffKyklopes.Enabled = false;
    }

    /// <summary>
    /// Per-frame update. It advances the pass-out state, then draws and grows the progress bar and
    /// both notice channels.
    /// </summary>
    public void HelperTick()
    {
        // Pass-out runs in two steps. State One waits until 10 000 ms after passingOutTimer, then
        // sets food and drink to 60. State Two shows the notice once and clears isPassingOut, so
        // it runs on the next call after One finishes.
        if (isPassingOut)
        {
            switch (passingOutState)
            {
                case PassingOutState.One:
                    if (Game.GameTime >= passingOutTimer + 10000)
                    {
                        FoodAmount = 60;
                        DrinkAmount = 60;
                        passingOutState = PassingOutState.Two;
                    }

                    break;
                case PassingOutState.Two:
                    ShowCustomNoti("You passed out!", Color.Blue);
                    Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                    isPassingOut = false;
                    break;
            }
        }

        ShowProgressBar();
        if (CustomNotiActive)
        {
            CustomNotiOuter.Draw();
            CustomNotiText.Draw();
            CustomNotiinner.Draw();
            // The inner bar grows 1.35 per call, not per unit of time. Starting from 0, it passes
            // 378.75 after about 281 calls, which is close to 4.7 s at 60 calls per second, so its
            // speed depends on frame rate.
            if (CustomNotiinner.Size.Width <= 378.75f)
            {
                CustomNotiinner.Size += new SizeF(1.35f, 0f);
            }

            // The notice hides 5000 ms after it was shown, whether or not the bar has finished
            // growing.
            if (Game.GameTime >= customNotiTimer + 5000)
            {
                CustomNotiActive = false;
            }
        }

        // The second channel has its own fields and timer, and is positioned 60 units above the
        // first. Both notices can be on screen at once.
        if (CustomNotiActive2)
        {
            CustomNotiOuter2.Draw();
            CustomNotiText2.Draw();
            CustomNotiinner2.Draw();
            if (CustomNotiinner2.Size.Width <= 378.75f)
            {
                CustomNotiinner2.Size += new SizeF(1.35f, 0f);
            }

            if (Game.GameTime >= customNotiTimer2 + 5000)
            {
                CustomNotiActive2 = false;
            }
        }
    }

    /// <summary>
    /// Starts or restarts the lower notice. Resetting the inner width to 0 and the timer to now
    /// replaces any notice already showing instead of queuing it.
    /// </summary>
    private void ShowCustomNoti(string Message, Color ProgressBarColor)
    {
        if (CustomNotiOuter.Color != Color.Black)
        {
            CustomNotiOuter.Color = Color.Black;
        }

        // This blue is always replaced by ProgressBarColor a few lines below, so the colour on
        // screen comes from the argument.
        if (CustomNotiinner.Color != Color.Blue)
        {
            CustomNotiinner.Color = Color.Blue;
        }

        CustomNotiText.Alignment = Alignment.Center;
        // Messages longer than 60 characters are drawn 10 units higher than shorter ones, at a y
        // of 985 instead of 995.
        if (Message.Length <= 60)
        {
            CustomNotiText.Position = new PointF(1050f, 995f);
        }
        else
        {
            CustomNotiText.Position = new PointF(1050f, 985f);
        }

        CustomNotiinner.Color = ProgressBarColor;
        CustomNotiinner.Size = new SizeF(0f, 7f);
        CustomNotiText.Text = Message;
        CustomNotiActive = true;
        customNotiTimer = Game.GameTime;
        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
    }

    /// <summary>
    /// Starts or restarts the upper notice, drawn at a y of 935 or 925. Unlike ShowCustomNoti, it
    /// does not reset the inner colour before applying ProgressBarColor2.
    /// </summary>
    private void ShowCustomNoti2(string Message2, Color ProgressBarColor2)
    {
        if (CustomNotiOuter2.Color != Color.Black)
        {
            CustomNotiOuter2.Color = Color.Black;
        }

        CustomNotiText2.Alignment = Alignment.Center;
        if (Message2.Length <= 60)
        {
            CustomNotiText2.Position = new PointF(1050f, 935f);
        }
        else
        {
            CustomNotiText2.Position = new PointF(1050f, 925f);
        }

        CustomNotiinner2.Color = ProgressBarColor2;
        CustomNotiinner2.Size = new SizeF(0f, 7f);
        CustomNotiText2.Text = Message2;
        CustomNotiActive2 = true;
        customNotiTimer2 = Game.GameTime;
        Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
    }

    /// <summary>
    /// Scans every blip in the world. A blip matches when it has the same sprite and lies within 1
    /// unit of the position, so the cost grows with the total blip count.
    /// </summary>
    private bool DoesBlipExist(Vector3 position, BlipSprite blipSprite)
    {
        Blip[] allBlips = World.GetAllBlips();
        foreach (Blip blip in allBlips)
        {
            if (blip.Sprite == blipSprite && blip.Position.DistanceTo(position) < 1f)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Creates a blip only when none with the same sprite already sits within 1 unit. Repeated
    /// calls therefore do not stack duplicates. A matching blip that already exists keeps its old
    /// name, colour, scale and range.
    /// </summary>
    private void CreateBlipIfNotExists(string blipName, Vector3 position, BlipColor color, BlipSprite blipSprite, bool isShortRange, float blipScale)
    {
        if (!DoesBlipExist(position, blipSprite))
        {
            Blip blip = World.CreateBlip(position);
            blip.Sprite = blipSprite;
            blip.Color = color;
            blip.Scale = blipScale;
            blip.Name = blipName;
            if (isShortRange)
            {
                blip.IsShortRange = true;
            }
            else
            {
                blip.IsShortRange = false;
            }
        }
    }

    /// <summary>
    /// Uses the same match rule as DoesBlipExist but returns the first matching blip in array
    /// order, or null if none matches.
    /// </summary>
    private Blip GetExistingBlip(Vector3 position, BlipSprite blipSprite)
    {
        Blip[] allBlips = World.GetAllBlips();
        foreach (Blip blip in allBlips)
        {
            if (blip.Sprite == blipSprite && blip.Position.DistanceTo(position) < 1f)
            {
                return blip;
            }
        }

        return null;
    }

    /// <summary>
    /// Draws a marker one unit below the given Z at a uniform scale. DRAW_MARKER shows it for a
    /// single frame only, so callers must repeat the call every tick for it to stay visible.
    /// </summary>
    public void DrawMarker(int MarkerType, Vector3 Position, float scale, int red, int green, int blue, int alpha = 255, bool Bounces = false, bool FaceCamera = false)
    {
        Function.Call(Hash.DRAW_MARKER, MarkerType, Position.X, Position.Y, Position.Z - 1f, 0.0, 0.0, 0.0, 180, 0.0, 0.0, scale, scale, scale, red, green, blue, alpha, Bounces, FaceCamera, 2, false);
    }

    /// <summary>
    /// Integer division decides the per-second growth rate. For example, 3000 ms gives 3 s and 73.3
    /// per second, but 2500 ms also rounds to 2 s and 110 per second. Below 1000 ms, Seconds is 0,
    /// and the float division gives Infinity, so the bar fills and ends on its first step.
    /// </summary>
    public void StartProgressBar(int timeToComp, string BarName, Color boxColor)
    {
        progressBarTimer = Game.GameTime;
        ProgressBorderInner.Size = new SizeF(0f, 35f);
        isShowingProgressBar = true;
        timeToComplete = timeToComp;
        int Seconds = timeToComp / 1000;
        incrementBarValue = 220f / Seconds;
        barName = BarName;
        ProgressBarText.Alignment = Alignment.Center;
        ProgressBarText.Text = barName;
        ProgressBorderInner.Color = boxColor;
    }

    public void ShowProgressBar()
    {
        if (isShowingProgressBar)
        {
            ProgressBorderBox.Draw();
            ProgressBorderInner.Draw();
            ProgressBarText.Draw();
            // Steps happen at least 50 ms apart and add one twentieth of the per-second rate. For
            // 3000 ms, each step adds about 3.67, so about 60 steps, or at least 3 s, are needed.
            // Because frames seldom land exactly on 50 ms, the real duration is usually a little
            // longer.
            if (Game.GameTime >= progressBarTimer + 50)
            {
                // Width is checked before growing, so the bar ends on the step after it reaches
                // 220 and may have overshot slightly.
                if (ProgressBorderInner.Size.Width >= 220f)
                {
                    isShowingProgressBar = false;
                    return;
                }

                ProgressBorderInner.Size += new SizeF(incrementBarValue / 20f, 0f);
                progressBarTimer = Game.GameTime;
            }
        }
    }

    /// <summary>
    /// Weights total and newValue equally. For example, (10, 20) gives 15. When the result is fed
    /// back in as total, the newest value always counts for half.
    /// </summary>
    private static float CalculateAverage(float total, float newValue)
    {
        return (total + newValue) / 2f;
    }

    /// <summary>
    /// The native writes the new incident id through a pointer to the local variable, which is why
    /// the method is unsafe. If the native reports failure, the method returns -1 instead of the
    /// id.
    /// </summary>
    private unsafe int CreateIncident(IncidentTypes incidentType, Vector3 position, int pedsCalled, float radius)
    {
        int incidentId = 0;
        bool success = Function.Call<bool>(Hash.CREATE_INCIDENT, (int)incidentType, position.X, position.Y, position.Z, pedsCalled, radius, &incidentId);
        return success ? incidentId : (-1);
    }

    /// <summary>
    /// A relative path is resolved against the process's current directory. SoundPlayer.Play plays
    /// the sound without waiting, so the script continues at once. A missing file shows its path as
    /// a subtitle instead of throwing.
    /// </summary>
    private void PlaySound(string soundFileName)
    {
        if (File.Exists(soundFileName))
        {
            SoundPlayer player = new SoundPlayer(soundFileName);
            player.Play();
        }
        else
        {
            Screen.ShowSubtitle("Sound file not found: " + soundFileName);
        }
    }

    /// <summary>
    /// A ped is spawned only when no ped of the same model stands within 1 unit of the position.
    /// The new ped is made invincible, ignores events, cannot ragdoll, stays persistent and never
    /// flees. If it is moved more than 1 unit away, the next call spawns another one.
    /// </summary>
    private void CreatePedIfNotExists(PedHash pedHash, Vector3 position, float heading)
    {
        if (!DoesPedExist(position, pedHash))
        {
            Ped ped = World.CreatePed(pedHash, position, heading);
            ped.IsInvincible = true;
            ped.BlockPermanentEvents = true;
            ped.CanRagdoll = false;
            ped.SetIsPersistentNoClearTask(true);
            ped.SetFleeAttributes(FleeAttributes.NeverFlee, true);
        }
    }

    /// <summary>
    /// Scans every ped in the world and matches on both model and distance under 1 unit, the same
    /// rule used for blips.
    /// </summary>
    private bool DoesPedExist(Vector3 position, PedHash pedHash)
    {
        Ped[] allPeds = World.GetAllPeds();
        foreach (Ped ped in allPeds)
        {
            if (ped.Model == pedHash && ped.Position.DistanceTo(position) < 1f)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Sets every blip in the world to fully transparent, including blips this script did not
    /// create.
    /// </summary>
    public void HideAllBlips()
    {
        Blip[] allBlips = World.GetAllBlips();
        foreach (Blip blip in allBlips)
        {
            blip.Alpha = 0;
        }
    }

    /// <summary>
    /// Forces every blip back to alpha 255, so any blip that had a partial alpha before
    /// HideAllBlips loses it.
    /// </summary>
    public void ShowAllBlips()
    {
        Blip[] allBlips = World.GetAllBlips();
        foreach (Blip blip in allBlips)
        {
            blip.Alpha = 255;
        }
    }

    /// <summary>
    /// Copies the keys into a list so one can be picked by index. An empty locationDictionary makes
    /// Next(0) return 0, and indexing then throws ArgumentOutOfRangeException.
    /// </summary>
    public Vector3 GetRandomLocation()
    {
        Random random = new Random();
        List<string> locations = new List<string>(locationDictionary.Keys);
        string key = locations[random.Next(locations.Count)];
        Vector3 vector = locationDictionary[key];
        return vector;
    }

}
