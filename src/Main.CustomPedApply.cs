/*
 * Drives the player character's appearance from a customization menu: each menu handler reads its
 * list's current selection, applies it at once to the player ped through a native call, and saves
 * it in a field of the Main partial class. ApplyCharacterCustomization switches the player to the
 * model chosen by pedHandle and, for the two freemode models (pedHandle 3 or 4), replays every
 * saved field in a fixed order: head preset, face features 0–19, hair, eye colour, numbered
 * appearance slots, then walk style. ApplyCharacterCustomization2 replays the same fields onto the
 * ped the player already has, without loading a model. Several handlers store a list value of -1
 * as 255. The apply methods send 255 for any of -1, 255 or 0 in their guarded slots.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using System.Security.Policy;

using GTA;
using GTA.Native;
using Hash = GTA.Native.Hash;

using GTA.UI;
using Font = GTA.UI.Font;
using LemonUI;
using LemonUI.Menus;
using GTA.Math;
using System.Linq.Expressions;
using LemonUI.Extensions;


namespace ProjectIxtatra
{
    public partial class Main : GTA.Script
    {
        /// <summary>
        /// The ten handlers from here to NeckThicknessChanged follow one pattern. Each reads the
        /// float its list currently shows (SelectedItem, not the event args), applies it to face
        /// feature index 10 through 19 on the current player ped, and keeps it in a field. The
        /// apply methods feed those fields back by the same index, so changing an index here means
        /// changing it there too.
        /// </summary>
        public void CheekBoneWidthChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float cheekBoneWidthChange = CheekWidth.SelectedItem;
            SetPedFaceFeature(10, cheekBoneWidthChange);

            // Saved as cheekWidthData, which both apply methods send back to feature 10.
            cheekWidthData = cheekBoneWidthChange;
        }
        public void EyeOpeningChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float eyeOpeningChange = EyeOpening.SelectedItem;
            SetPedFaceFeature(11, eyeOpeningChange);

            // Feature 11 is saved in eyeSpaceData; that field, not one named for eye opening, is
            // what the apply methods read for index 11.
            eyeSpaceData = eyeOpeningChange;
        }
        public void LipThicknessChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float lipThicknessChange = LipThickness.SelectedItem;
            SetPedFaceFeature(12, lipThicknessChange);

            // LipThickData is the field replayed for feature 12.
            LipThickData = lipThicknessChange;
        }
        public void JawBoneWidthChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float jawBoneWidthChange = JawBoneWidth.SelectedItem;
            SetPedFaceFeature(13, jawBoneWidthChange);

            jawWidthData = jawBoneWidthChange;
        }
        public void JawBoneShapeChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float jawBoneShapeChange = JawBoneShape.SelectedItem;
            // Jaw shape is index 14; jawShapeData holds it for replay.
            SetPedFaceFeature(14, jawBoneShapeChange);

            jawShapeData = jawBoneShapeChange;
        }
        public void ChinBoneHeightChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float chinBoneHeightChange = ChinBoneHeight.SelectedItem;
            SetPedFaceFeature(15, chinBoneHeightChange);

            // Chin features run from 15 to 18, each with its own saved field.
            chinHeightData = chinBoneHeightChange;
        }
        public void ChinBoneLengthChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float chinBoneLengthChange = ChinBoneLength.SelectedItem;
            SetPedFaceFeature(16, chinBoneLengthChange);

            chinLengthData = chinBoneLengthChange;
        }
        public void ChinBoneShapeChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float chinBoneShapeChange = ChinBoneShape.SelectedItem;
            SetPedFaceFeature(17, chinBoneShapeChange);

            chinShapeData = chinBoneShapeChange;
        }
        public void ChinBoneHoleChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float chinBoneHoleChange = ChinBoneHole.SelectedItem;
            SetPedFaceFeature(18, chinBoneHoleChange);

            chinHoleData = chinBoneHoleChange;
        }
        public void NeckThicknessChanged(object sender, LemonUI.Menus.ItemChangedEventArgs<float> e)
        {
            float neckThicknesChange = NeckThickness.SelectedItem;
            SetPedFaceFeature(19, neckThicknesChange);

            // Feature 19 is the last index the apply methods replay.
            neckThickData = neckThicknesChange;
        }

        /// <summary>
        /// Switches the player to the model chosen by pedHandle: 0 Player_One, 1 Player_Zero, 2
        /// Player_Two, 3 and 4 the male and female freemode models. It waits up to 5000 ms for the
        /// model and returns, leaving the player unchanged, if the model has not loaded by then.
        /// Each block writes back the value it tested, so the later ifs stay false and at most one
        /// model loads per call. Only pedHandle 3 or 4 goes on to replay the saved appearance.
        /// </summary>
        public void ApplyCharacterCustomization()
        {
            // Captured before the model swap; ChangeModel gives the player a new ped, so this
            // reference is reassigned before the walk style uses it.
            Ped entity = Game.Player.Character;

            if (pedHandle == 0)
            {
                Model playerModel1 = new Model("Player_One");
                // Request with a timeout waits until the model loads or 5000 ms pass, and IsLoaded
                // then decides whether to go on.
                playerModel1.Request(5000);

                if (playerModel1.IsLoaded)
                {
                    Game.Player.ChangeModel(playerModel1);
                    // The model is released once the player has been switched to it, so it does
                    // not stay requested.
                    playerModel1.MarkAsNoLongerNeeded();

                    pedHandle = 0;
                }
                else
                {
                    // On a timeout nothing else runs: the player keeps the old model and no saved
                    // appearance is applied.
                    return;
                }
            }
            if (pedHandle == 1)
            {
                Model playerModel1 = new Model("Player_Zero");
                playerModel1.Request(5000);
                if (playerModel1.IsLoaded)
                {
                    Game.Player.ChangeModel(playerModel1);
                    playerModel1.MarkAsNoLongerNeeded();

                    pedHandle = 1;
                }
                else
                {
                    return;
                }
            }
            if (pedHandle == 2)
            {
                Model playerModel1 = new Model("Player_Two");
                playerModel1.Request(5000);
                if (playerModel1.IsLoaded)
                {
                    Game.Player.ChangeModel(playerModel1);
                    playerModel1.MarkAsNoLongerNeeded();

                    pedHandle = 2;
                }
                else
                {
                    return;
                }
            }
            if (pedHandle == 3)
            {
                Model freemodeModelMale = new Model("mp_m_freemode_01");
                freemodeModelMale.Request(5000);

                if (freemodeModelMale.IsLoaded)
                {
                    Game.Player.ChangeModel(freemodeModelMale);
                    // For the freemode models only, this extra native runs on the new ped right
                    // after ChangeModel and before any appearance value is set.
                    Function.Call((Hash)0x45EEE61580806D63, Game.Player.Character);
                    freemodeModelMale.MarkAsNoLongerNeeded();

                    pedHandle = 3;
                }
                else
                {
                    return;
                }
            }
            if (pedHandle == 4)
            {
                Model freemodeModelMale = new Model("mp_f_freemode_01");
                freemodeModelMale.Request(5000);

                if (freemodeModelMale.IsLoaded)
                {
                    Game.Player.ChangeModel(freemodeModelMale);
                    // Same sequence as the male branch; the local keeps the name freemodeModelMale
                    // although it holds the female model.
                    Function.Call((Hash)0x45EEE61580806D63, Game.Player.Character);
                    freemodeModelMale.MarkAsNoLongerNeeded();

                    pedHandle = 4;
                }
                else
                {
                    return;
                }
            }


            // Player_Zero, Player_One and Player_Two (pedHandle 0–2) stop after the swap. Only the
            // freemode models receive the saved head, features, hair and slots.
            if (pedHandle == 3 || pedHandle == 4)
            {
                // CustomPedConfig is reloaded from the ini on every call. The values set below
                // come from the fields, not from this object.
                CustomPedConfig = ScriptSettings.Load(@"./scripts/ProjectIxtatra/Settings/CustomPedConfig.ini");

                // Component 0 gets the preset as its drawable with texture 0. The next native gets
                // the same preset in each of its four index slots, with the other numbers at zero
                // and false.
                SetPedComponent(0, facePresetData, 0);
                Function.Call((Hash)0x9414E18B9434C2FE, Game.Player.Character, facePresetData, facePresetData, 0, facePresetData, facePresetData, 0, 0.0, 0.0, 0.0, false);

                // These run after the face preset call, so the preset does not overwrite the saved
                // feature values. Indices 0–19 match the per-feature menu handlers.
                SetPedFaceFeature(0, noseWidthData);
                SetPedFaceFeature(1, nosePeakData);
                SetPedFaceFeature(2, noseLengthData);
                SetPedFaceFeature(3, noseCrookData);
                SetPedFaceFeature(4, noseTipData);
                SetPedFaceFeature(5, noseTwistData);
                SetPedFaceFeature(6, eyebrowUpData);
                SetPedFaceFeature(7, eyebrowOutData);
                SetPedFaceFeature(8, cheekUpData);
                SetPedFaceFeature(9, cheekSizeData);
                SetPedFaceFeature(10, cheekWidthData);
                SetPedFaceFeature(11, eyeSpaceData);
                SetPedFaceFeature(12, LipThickData);
                SetPedFaceFeature(13, jawWidthData);
                SetPedFaceFeature(14, jawShapeData);
                SetPedFaceFeature(15, chinHeightData);
                SetPedFaceFeature(16, chinLengthData);
                SetPedFaceFeature(17, chinShapeData);
                SetPedFaceFeature(18, chinHoleData);
                SetPedFaceFeature(19, neckThickData);

                // ==============================
                // 🔹 SETTING PED APPEARANCE & COMPONENTS
                // ==============================

                // Hair
                SetPedComponent(2, hairNumberData, 0);
                // The hair colour index is passed twice, so both colour arguments get the same
                // value.
                Function.Call((Hash)0x4CFFC65454C93A49, Game.Player.Character, hairColorData, hairColorData);

                // Eye Color
                Function.Call((Hash)0x50B56988B170AFDF, Game.Player.Character, eyeColorData);

                // In the guarded slots, -1, 255 and 0 are all sent as 255, and any other value
                // goes through unchanged. For example, a blemishData of 3 sends 3 to slot 0, while
                // a blemishData of 0 sends 255.
                if (blemishData == -1 || blemishData == 255 || blemishData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 0, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 0, blemishData, 1f);
                }


                // Slot 5 uses the same guard, so a blushNumberData of 0 sends 255 rather than 0.
                if (blushNumberData == -1 || blushNumberData == 255 || blushNumberData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 5, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 5, blushNumberData, 1f);
                }

                // Facial Hair
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 1, facialHairNummberData, 1f);
                // Facial hair slot 1 has no guard. The stored value goes through as is, and the
                // handler has already turned list items -1 and 10 into 255. The colour call passes
                // 1 as its type argument and the same colour twice.
                Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 1, 1, facialHairColorData, facialHairColorData);

                // Eyebrows
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 2, eyebrowNumberData, 1f);
                Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 2, 1, eyebrowColorData, eyebrowColorData);

                // Slots 3 and 4 send their stored values unchanged, with no mapping of -1 or 0.
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 3, ageingData, 1f);

                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 4, makeUpNumberData, 1f);

                // Blush colour passes 2 as its type argument, as lipstick colour does below;
                // facial hair and eyebrow colours pass 1.
                Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 5, 2, blushColorData, blushColorData);
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 6, complexionNumberData, 1f);

                Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 8, 2, lipstickColorData, lipstickColorData);

                // The lipstick index in slot 8 uses the same -1/255/0 guard as blemishes and
                // blush.
                if (lipstickNumberData == -1 || lipstickNumberData == 255 || lipstickNumberData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 8, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 8, lipstickNumberData, 1f);
                }

                // Sun Damage
                if (sunDamageData == -1 || sunDamageData == 255 || sunDamageData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 7, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 7, sunDamageData, 1f);
                }

                // Moles & Freckles
                if (molesFrecklesNumberData == -1 || molesFrecklesNumberData == 255 || molesFrecklesNumberData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 9, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 9, molesFrecklesNumberData, 1f);
                }

                // ==============================
                // 🔹 MOVEMENT STYLE
                // ==============================
                // The model swap above gave the player a new ped, so the walk goes on that one.
                entity = Game.Player.Character;
                // Style 0 calls a native on the ped with no clip set, and style 1 loads and
                // applies move_f@generic. Any other value leaves the walk as it was.
                if (movementStyleNumber == 0)
                {
                    Function.Call((Hash)0xAA74EC0CB0AAEA2C, entity);
                }
                else if (movementStyleNumber == 1)
                {
                    // Request the set, then poll the loaded check every 10 ms. Script.Wait yields
                    // to the game between checks, and the loop has no time limit, so the method
                    // does not return until the set reports loaded.
                    Function.Call((Hash)0x6EA47DAE7FAD0EED, "move_f@generic");
                    while (!Function.Call<bool>((Hash)0xC4EA073D86FB29B0, "move_f@generic")) Script.Wait(10);
                    Function.Call((Hash)0xAF8A94EDE7712BEF, entity, "move_f@generic", 1f);
                }

                // UI Update
                if (!PedOptions.Contains(playerOutfits))
                {
                    // The Contains check keeps repeated apply calls from adding playerOutfits to
                    // PedOptions more than once.
                    PedOptions.Add(playerOutfits);
                }
            }
        }

        /// <summary>
        /// Replays the same saved appearance as ApplyCharacterCustomization onto the ped the player
        /// already has, only when pedHandle is 3 or 4, with no model request or swap. Eye colour is
        /// not set in this method. Since no swap happens, the entity captured at the start is still
        /// the player's ped when the walk style is applied.
        /// </summary>
        public void ApplyCharacterCustomization2()
        {
            Ped entity = Game.Player.Character;

            if (pedHandle == 3 || pedHandle == 4)
            {
                CustomPedConfig = ScriptSettings.Load(@"./scripts/ProjectIxtatra/Settings/CustomPedConfig.ini");

                SetPedComponent(0, facePresetData, 0);
                Function.Call((Hash)0x9414E18B9434C2FE, Game.Player.Character, facePresetData, facePresetData, 0, facePresetData, facePresetData, 0, 0.0, 0.0, 0.0, false);

                // Same index-to-field order as in ApplyCharacterCustomization; features 10–19 are
                // the ones the handlers at the top update live.
                SetPedFaceFeature(0, noseWidthData);
                SetPedFaceFeature(1, nosePeakData);
                SetPedFaceFeature(2, noseLengthData);
                SetPedFaceFeature(3, noseCrookData);
                SetPedFaceFeature(4, noseTipData);
                SetPedFaceFeature(5, noseTwistData);
                SetPedFaceFeature(6, eyebrowUpData);
                SetPedFaceFeature(7, eyebrowOutData);
                SetPedFaceFeature(8, cheekUpData);
                SetPedFaceFeature(9, cheekSizeData);
                SetPedFaceFeature(10, cheekWidthData);
                SetPedFaceFeature(11, eyeSpaceData);
                SetPedFaceFeature(12, LipThickData);
                SetPedFaceFeature(13, jawWidthData);
                SetPedFaceFeature(14, jawShapeData);
                SetPedFaceFeature(15, chinHeightData);
                SetPedFaceFeature(16, chinLengthData);
                SetPedFaceFeature(17, chinShapeData);
                SetPedFaceFeature(18, chinHoleData);
                SetPedFaceFeature(19, neckThickData);

                // ==============================
                // 🔹 SETTING PED APPEARANCE & COMPONENTS
                // ==============================

                // Hair
                SetPedComponent(2, hairNumberData, 0);
                Function.Call((Hash)0x4CFFC65454C93A49, Game.Player.Character, hairColorData, hairColorData);

                // The slot numbers and guards match ApplyCharacterCustomization. Keep the two
                // lists alike so both paths give the same result.
                if (blemishData == -1 || blemishData == 255 || blemishData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 0, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 0, blemishData, 1f);
                }


                if (blushNumberData == -1 || blushNumberData == 255 || blushNumberData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 5, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 5, blushNumberData, 1f);
                }

                // Facial Hair
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 1, facialHairNummberData, 1f);
                Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 1, 1, facialHairColorData, facialHairColorData);

                // Eyebrows
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 2, eyebrowNumberData, 1f);
                Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 2, 1, eyebrowColorData, eyebrowColorData);

                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 3, ageingData, 1f);

                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 4, makeUpNumberData, 1f);

                Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 5, 2, blushColorData, blushColorData);
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 6, complexionNumberData, 1f);

                Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 8, 2, lipstickColorData, lipstickColorData);

                if (lipstickNumberData == -1 || lipstickNumberData == 255 || lipstickNumberData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 8, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 8, lipstickNumberData, 1f);
                }

                // Sun Damage
                if (sunDamageData == -1 || sunDamageData == 255 || sunDamageData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 7, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 7, sunDamageData, 1f);
                }

                // Moles & Freckles
                if (molesFrecklesNumberData == -1 || molesFrecklesNumberData == 255 || molesFrecklesNumberData == 0)
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 9, 255, 1f);
                }
                else
                {
                    Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 9, molesFrecklesNumberData, 1f);
                }

                // ==============================
                // 🔹 MOVEMENT STYLE
                // ==============================
                if (movementStyleNumber == 0)
                {
                    // entity is the reference taken at method start, which is still the player's
                    // ped because this method never changes the model.
                    Function.Call((Hash)0xAA74EC0CB0AAEA2C, entity);
                }
                else if (movementStyleNumber == 1)
                {
                    Function.Call((Hash)0x6EA47DAE7FAD0EED, "move_f@generic");
                    while (!Function.Call<bool>((Hash)0xC4EA073D86FB29B0, "move_f@generic")) Script.Wait(10);
                    Function.Call((Hash)0xAF8A94EDE7712BEF, entity, "move_f@generic", 1f);
                }

                // UI Update
                if (!PedOptions.Contains(playerOutfits))
                {
                    PedOptions.Add(playerOutfits);
                }
            }
        }

        /// <summary>
        /// Applies list index 0–44 as the head preset, both as component 0's drawable and in all
        /// four index slots of the head native, then saves it to facePresetData; other indices are
        /// ignored. Features 1–19 are then set to 0 on the ped, but the saved feature fields are
        /// left as they were, so a later apply restores the earlier saved values, not zeros.
        /// </summary>
        private void ChangeFace(object sender, ItemChangedEventArgs<int> e)
        {
            int selectedIndex = listfaces.SelectedIndex;
            // Setface holds the same index as selectedIndex; the two are used interchangeably
            // below.
            int Setface = listfaces.SelectedIndex;

            if (selectedIndex >= 0 && selectedIndex < 45)
            {
                SetPedComponent(0, selectedIndex, 0);
                Function.Call((Hash)0x9414E18B9434C2FE, Game.Player.Character, Setface, Setface, 0, Setface, Setface, 0, 0.0, 0.0, 0.0, false);

                facePresetData = selectedIndex;

                // Feature index 0 is not part of this reset and keeps its current value on the
                // ped.
                SetPedFaceFeature(1, 0.0f);
                SetPedFaceFeature(2, 0.0f);
                SetPedFaceFeature(3, 0.0f);
                SetPedFaceFeature(4, 0.0f);
                SetPedFaceFeature(5, 0.0f);
                SetPedFaceFeature(6, 0.0f);
                SetPedFaceFeature(7, 0.0f);
                SetPedFaceFeature(8, 0.0f);
                SetPedFaceFeature(9, 0.0f);
                SetPedFaceFeature(10, 0.0f);
                SetPedFaceFeature(11, 0.0f);
                SetPedFaceFeature(12, 0.0f);
                SetPedFaceFeature(13, 0.0f);
                SetPedFaceFeature(14, 0.0f);
                SetPedFaceFeature(15, 0.0f);
                SetPedFaceFeature(16, 0.0f);
                SetPedFaceFeature(17, 0.0f);
                SetPedFaceFeature(18, 0.0f);
                SetPedFaceFeature(19, 0.0f);
            }
        }

        /// <summary>
        /// Accepts hair indices 0–82, sets component 2 with texture 0 and saves the index to
        /// hairNumberData; an out-of-range index changes nothing. oldHair is the same selected
        /// index, not the previous hair.
        /// </summary>
        private void ChangeHair(object sender, ItemChangedEventArgs<int> e)
        {
            int selectedIndex = listhairs.SelectedIndex;
            int oldHair = listhairs.SelectedIndex;

            if (selectedIndex >= 0 && selectedIndex < 83)
            {
                SetPedComponent(2, selectedIndex, 0);
                hairNumberData = oldHair;
            }
        }

        /// <summary>
        /// Accepts colour indices 0–63 and passes the index as both colour arguments; for example,
        /// index 5 sends 5 and 5. The index is saved to hairColorData for replay.
        /// </summary>
        private void ChangeHairColor(object sender, ItemChangedEventArgs<int> e)
        {
            int selectedIndex = listhairsColor.SelectedIndex;

            if (selectedIndex >= 0 && selectedIndex < 64)
            {
                Function.Call((Hash)0x4CFFC65454C93A49, Game.Player.Character, selectedIndex, selectedIndex);
                hairColorData = selectedIndex;
            }
        }

        /// <summary>
        /// Unlike the hair handlers, this reads SelectedItem, the list's value rather than its
        /// position, and calls the native and saves the value with no range check.
        /// </summary>
        private void ChangeEyeColor(object sender, ItemChangedEventArgs<int> e)
        {
            int selectedIndex = listEyeColors.SelectedItem;
            Function.Call((Hash)0x50B56988B170AFDF, Game.Player.Character, selectedIndex);
            eyeColorData = selectedIndex;
        }

        /// <summary>
        /// Every component change targets the current player ped and passes 0 as the last argument
        /// after the texture.
        /// </summary>
        private void SetPedComponent(int component, int drawable, int texture)
        {
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, component, drawable, texture, 0);
        }

        /// <summary>
        /// Game.Player.Character is read on each call, so after a model swap the features go to the
        /// new ped.
        /// </summary>
        private void SetPedFaceFeature(int index, float scale)
        {
            Function.Call((Hash)0x71A5C1DBA060049E, Game.Player.Character, index, scale);
        }

        /// <summary>
        /// A list value of -1 is sent and saved as 255. Any other value, 0 included, is sent and
        /// saved unchanged, though the apply methods later send 255 for a saved 0.
        /// </summary>
        private void SetPedBlemishes(object sender, ItemChangedEventArgs<int> e)
        {
            int selectedIndex = ListBlemishes.SelectedItem;

            if (selectedIndex == -1)
            {
                int setBMvalue = 255;
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 0, setBMvalue, 1f);
                blemishData = setBMvalue;
            }
            else
            {
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 0, selectedIndex, 1f);
                blemishData = selectedIndex;
            }
        }

        /// <summary>
        /// Facial hair goes to slot 1 with 1f as the last argument. The apply methods replay this
        /// number without a guard, so the 255 stored here is exactly what reaches the ped.
        /// </summary>
        private void SetPedBFacialHair(object sender, ItemChangedEventArgs<int> e)
        {
            int selectedIndex = ListFacialHair.SelectedItem;

            // Both -1 and 10 are treated as "none" and stored as 255.
            if (selectedIndex == -1 || selectedIndex == 10)
            {
                int setFHvalue = 255;
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 1, setFHvalue, 1f);
                facialHairNummberData = 255;
            }
            else
            {
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 1, selectedIndex, 1f);
                facialHairNummberData = selectedIndex;
            }
        }

        /// <summary>
        /// Sends the selected value as both colour arguments with type 1 and saves it to
        /// facialHairColorData, with no range check.
        /// </summary>
        private void SetPedBFacialHairColor(object sender, ItemChangedEventArgs<int> e)
        {
            int selectedIndex = ListFacialHairColor.SelectedItem;

            Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 1, 1, selectedIndex, selectedIndex);
            facialHairColorData = selectedIndex;
        }

        /// <summary>
        /// Eyebrows use slot 2: -1 becomes 255 both on the ped and in eyebrowNumberData, and other
        /// values pass through.
        /// </summary>
        private void SetPedEyebrows(object sender, ItemChangedEventArgs<int> e)
        {
            int selectedIndex = ListEyebrows.SelectedItem;

            if (selectedIndex == -1)
            {
                int setFHvalue = 255;
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 2, setFHvalue, 1f);
                eyebrowNumberData = setFHvalue;
            }
            else
            {
                Function.Call((Hash)0x48F44967FA05CC1E, Game.Player.Character, 2, selectedIndex, 1f);
                eyebrowNumberData = selectedIndex;
            }
        }

        /// <summary>
        /// Mirrors the facial hair colour handler, but on slot 2 and saving to eyebrowColorData.
        /// </summary>
        private void SetPedEyebrowColor(object sender, ItemChangedEventArgs<int> e)
        {
            int selectedIndex = ListEyebrowColor.SelectedItem;

            Function.Call((Hash)0x497BF74A7B9CB952, Game.Player.Character, 2, 1, selectedIndex, selectedIndex);
            eyebrowColorData = selectedIndex;
        }
    }
}
