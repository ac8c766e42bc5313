/*
 * Event handlers for the character-customisation menus: they preview and store a speech voice,
 * swap the player's model, run a barber menu for hair, facial hair and eyebrows, and set
 * face-feature values. Each handler reads the selected index or item from a LemonUI list item and
 * applies it to Game.Player.Character through a native call or a ScriptHookVDotNet method. The
 * barber and voice handlers then copy the value into a field and write it to UltimateConfig or
 * CustomPedConfig, calling Save after every change. SwapSkin sets pedHandle, and OpenedCustomMenu
 * reads it to decide whether to close the custom menu or aim a scripted camera at the player's
 * head. The face-feature handlers only keep the new value in a field; nothing in this file saves
 * them to a config.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GTA;
using GTA.Native;
using GTA.Math;
using Control = GTA.Control;
using GTA.UI;
using System.Windows.Forms;
using System.Drawing;
using LemonUI;
using LemonUI.Menus;
using iFruitAddon2;
using System.Runtime.ExceptionServices;
using Font = System.Drawing.Font;
using System.IO.Compression;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Maps the selected position in speechVoiceNames to one of twenty voice names (indices 0
        /// to 19). For that index it plays the GENERIC_HOWS_IT_GOING line on the player with the
        /// chosen voice, forced to be shouted, then stores the name in voiceName and saves it under
        /// "Persistent Settings" / "Voice Name". The list's item order must match these branches:
        /// index 5, for example, picks A_M_M_KTOWN_01_KOREAN_FULL_01. Any index outside 0 to 19,
        /// including -1 when nothing is selected, plays nothing, leaves voiceName unchanged and
        /// writes nothing.
        /// </summary>
        private void PreviewPedVoice(object sender, EventArgs e)
        {
            int voicePreviewData = speechVoiceNames.SelectedIndex;

            if (voicePreviewData == 0)
            {
                // Every branch has the same three steps: preview the voice, keep it in voiceName,
                // then persist it. Adding a voice means adding a list entry and a branch with the
                // next index.
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_M_SOUCENT_01_BLACK_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_M_SOUCENT_01_BLACK_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 1)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_M_EASTSA_01_LATINO_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_M_EASTSA_01_LATINO_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 2)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_Y_BEACHVESP_01_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_Y_BEACHVESP_01_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 3)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_M_BEVHILLS_01_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_M_BEVHILLS_01_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 4)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_M_SALTON_01_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_M_SALTON_01_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 5)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_M_KTOWN_01_KOREAN_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_M_KTOWN_01_KOREAN_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 6)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_M_SKATER_01_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_M_SKATER_01_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 7)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_O_GENSTREET_01_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_O_GENSTREET_01_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 8)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_M_SOUCENT_02_BLACK_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_M_SOUCENT_02_BLACK_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 9)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_M_M_BEACH_01_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_M_M_BEACH_01_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 10)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_M_SOUCENT_01_BLACK_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_M_SOUCENT_01_BLACK_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 11)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_M_EASTSA_01_LATINO_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_M_EASTSA_01_LATINO_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 12)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_M_BEVHILLS_01_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_M_BEVHILLS_01_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 13)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_M_BEVHILLS_02_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_M_BEVHILLS_02_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 14)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_M_KTOWN_01_KOREAN_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_M_KTOWN_01_KOREAN_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 15)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_Y_FITNESS_02_BLACK_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_Y_FITNESS_02_BLACK_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 16)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_M_FATWHITE_01_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_M_FATWHITE_01_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 17)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_Y_HIPSTER_03_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_Y_HIPSTER_03_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 18)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_M_TRAMP_01_WHITE_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_M_TRAMP_01_WHITE_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
            else if (voicePreviewData == 19)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, Game.Player.Character, "GENERIC_HOWS_IT_GOING", "A_F_Y_TOURIST_01_LATINO_FULL_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                voiceName = "A_F_Y_TOURIST_01_LATINO_FULL_01";

                UltimateConfig.SetValue("Persistent Settings", "Voice Name", voiceName);
                UltimateConfig.Save();
            }
        }

        /// <summary>
        /// Acts only when pedID is 1, speaking voiceLine on the player character with the given
        /// modifier (Standard by default). Any other pedID does nothing.
        /// </summary>
        void PlayAmbientSpeech(int pedID, string voiceLine, SpeechModifier speechModifier = SpeechModifier.Standard)
        {
            if (pedID == 1)
            {
                Game.Player.Character.PlayAmbientSpeech(voiceLine, speechModifier);
            }

        }

        /// <summary>
        /// Uses the list's SelectedIndex rather than the event argument. The 0 to 63 range check
        /// skips -1 (no selection) and anything from 64 up. The same index is sent as both the
        /// primary tint and the highlight tint, so index 12 sets both to 12. The value is then kept
        /// in hairColorData and saved as "Hair Color" in the DATA section.
        /// </summary>
        private void ChangeHairTint(object sender, ItemChangedEventArgs<int> e)
        {
            int hairTintSelection = HairTintList.SelectedIndex;

            if (hairTintSelection >= 0 && hairTintSelection < 64)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HAIR_TINT, Game.Player.Character, hairTintSelection, hairTintSelection);
                hairColorData = hairTintSelection;

                CustomPedConfig.SetValue("DATA", "Hair Color", hairColorData);
                CustomPedConfig.Save();
            }
        }

        /// <summary>
        /// Rebuilds the barber menu each time it opens: it refills the hair, facial hair, eyebrow
        /// and two colour lists, adds them to BarbersMenu if they are not there yet, reapplies the
        /// head blend, and moves the view to a scripted camera aimed at the player's head.
        /// </summary>
        private void OpenedBarberMenu(object sender, EventArgs e)
        {
            Ped playerPed = Game.Player.Character;

            // Takes control away from the player while the barber menu is open, so the character
            // does not move while the camera is fixed on the head.
            Game.Player.SetControlState(false, SetPlayerControlFlags.None);

            listBarberCuts.Clear();
            listBarberFacialHairColor.Clear();

            // The hair list follows the current model: it asks the game how many drawables
            // component 2 has for this ped. If the native returns 74, the list holds 0 to 73; a
            // count of 0 leaves the list empty.
            int hairnums = GTA.Native.Function.Call<int>(GTA.Native.Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 2);

            for (int i = 0; i < hairnums; i++)
            {
                listBarberCuts.Add(i);
                listBarberCuts.ItemChanged += SetPedHair;
            }

            // Facial Hair Options
            listBarberFacialHair.Clear();
            // A leading -1 stands for "no facial hair". SetPedFacialHairBarber turns it into 255
            // before calling the native.
            listBarberFacialHair.Add(-1);

            // The facial hair count is fixed rather than queried, so the list reads -1, 0, 1 … 28,
            // which is 30 entries.
            int facenum = 29;
            for (int i = 0; i < facenum; i++)
            {
                listBarberFacialHair.Add(i);
                listBarberFacialHair.ItemChanged += SetPedFacialHairBarber;
            }

            // Eyebrows Options
            ListBarberEyebrows.Clear();
            ListBarberEyebrows.Add(-1);

            // Eyebrows use the same -1 "none" entry followed by a fixed 34 styles, giving -1 to 33
            // (35 entries).
            int eyebrownum = 34;
            for (int i = 0; i < eyebrownum; i++)
            {
                ListBarberEyebrows.Add(i);
                ListBarberEyebrows.ItemChanged += SetPedEyebrowsBarber;
            }

            // The list items keep living between openings and are only cleared and refilled. These
            // Contains checks stop the same item from being added to BarbersMenu a second time
            // when the menu is reopened.
            if (!BarbersMenu.Contains(listBarberCuts))
            {
                BarbersMenu.Add(listBarberCuts);
            }
            if (!BarbersMenu.Contains(listBarberFacialHair))
            {
                BarbersMenu.Add(listBarberFacialHair);
            }
            if (!BarbersMenu.Contains(listBarberFacialHairColor))
            {
                BarbersMenu.Add(listBarberFacialHairColor);
            }
            if (!BarbersMenu.Contains(ListBarberEyebrows))
            {
                BarbersMenu.Add(ListBarberEyebrows);
            }
            if (!BarbersMenu.Contains(listtBarberEyebrowsHairColor))
            {
                BarbersMenu.Add(listtBarberEyebrowsHairColor);
            }

            // Reapplies the head blend with facePresetData as both parents' shape and skin and all
            // mix weights at 0.0, so the first parent's values apply fully before any overlays are
            // changed.
            Function.Call(GTA.Native.Hash.SET_PED_HEAD_BLEND_DATA, Game.Player.Character, facePresetData, facePresetData, 0, facePresetData, facePresetData, 0, 0.0f, 0.0f, 0.0f, false);

            // The facial hair colour list was cleared at the top of this method and is refilled
            // here with 0 to count-1, where count is the number of hair colours the game reports.
            int count = Function.Call<int>(GTA.Native.Hash.GET_NUM_HAIR_COLORS);
            for (int i = 0; i < count; i++)
            {
                listBarberFacialHairColor.Add(i);
                listBarberFacialHairColor.ItemChanged += SetPedFacialHairColorBarber;
            }

            listtBarberEyebrowsHairColor.Clear();
            // Eyebrow colours run from 1 to 65, unlike facial hair colours, which start at 0.
            // SetPedEyebrowColorBarber passes the selected item straight to the native as the
            // colour index.
            for (int i = 1; i <= 65; i++)
            {
                listtBarberEyebrowsHairColor.Add(i);
                listtBarberEyebrowsHairColor.ItemChanged += SetPedEyebrowColorBarber;
            }

            // The camera is attached 0.6 units along the ped's Y axis and 0.6 up. It is pointed at
            // the head bone's position at this moment, not at a bone that it keeps tracking.
            Camera Cam = Function.Call<Camera>(GTA.Native.Hash.CREATE_CAM, "DEFAULT_SCRIPTED_CAMERA", true);
            Cam.AttachTo(Game.Player.Character, new Vector3(0, +0.6f, +0.6f));
            Cam.PointAt(Game.Player.Character.Bones[Bone.SkelHead].Position);

            // Switches rendering to the scripted camera, easing the change over 2000 ms.
            GTA.Native.Function.Call(GTA.Native.Hash.RENDER_SCRIPT_CAMS, true, true, 2000, false, true);
        }

        /// <summary>
        /// Applies head overlay 1 (facial hair) at full opacity. The "none" entry -1 becomes 255
        /// before the native call, and 255 is also what gets stored in facialHairNummberData and
        /// saved, so the config holds 255, never -1, for no facial hair.
        /// </summary>
        private void SetPedFacialHairBarber(object sender, ItemChangedEventArgs<int> e)
        {
            int facialHairSelectedNumber = listBarberFacialHair.SelectedItem;
            if (facialHairSelectedNumber == -1)
            {
                facialHairSelectedNumber = 255;

                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 1, facialHairSelectedNumber, 1.0f);
                facialHairNummberData = 255;

                CustomPedConfig.SetValue("DATA", "Facial Hair Number", facialHairNummberData);
                CustomPedConfig.Save();
            }
            else
            {
                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 1, facialHairSelectedNumber, 1.0f);
                facialHairNummberData = facialHairSelectedNumber;

                CustomPedConfig.SetValue("DATA", "Facial Hair Number", facialHairNummberData);
                CustomPedConfig.Save();
            }
        }

        /// <summary>
        /// Colours overlay 1 with colour type 1, using the selected item as both the primary and
        /// the secondary colour, then saves it as "Facial Hair Color".
        /// </summary>
        private void SetPedFacialHairColorBarber(object sender, ItemChangedEventArgs<int> e)
        {
            int facialHairColorNumber = listBarberFacialHairColor.SelectedItem;
            GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HEAD_OVERLAY_COLOR, Game.Player.Character, 1, 1, facialHairColorNumber, facialHairColorNumber);
            facialHairColorData = facialHairColorNumber;


            CustomPedConfig.SetValue("DATA", "Facial Hair Color", facialHairColorData);
            CustomPedConfig.Save();
        }

        /// <summary>
        /// The same -1 to 255 mapping as facial hair, but for overlay 2. The stored and saved
        /// "Eyebrow Number" is 255 when "none" is chosen.
        /// </summary>
        private void SetPedEyebrowsBarber(object sender, ItemChangedEventArgs<int> e)
        {
            int eyebrowNumber = ListBarberEyebrows.SelectedItem;
            if (eyebrowNumber == -1)
            {
                eyebrowNumber = 255;

                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 2, eyebrowNumber, 1.0f);
                eyebrowNumberData = eyebrowNumber;

                CustomPedConfig.SetValue("DATA", "Eyebrow Number", eyebrowNumberData);
                CustomPedConfig.Save();
            }
            else
            {
                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 2, eyebrowNumber, 1.0f);
                eyebrowNumberData = eyebrowNumber;

                CustomPedConfig.SetValue("DATA", "Eyebrow Number", eyebrowNumberData);
                CustomPedConfig.Save();
            }
        }

        /// <summary>
        /// Colours overlay 2 with colour type 1. The selected item is the primary colour and the
        /// secondary is fixed at 0. The value is saved as "Eyebrow Color".
        /// </summary>
        private void SetPedEyebrowColorBarber(object sender, ItemChangedEventArgs<int> e)
        {
            int eyebrowColorNumber = listtBarberEyebrowsHairColor.SelectedItem;
            GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HEAD_OVERLAY_COLOR, Game.Player.Character, 2, 1, eyebrowColorNumber, 0);
            eyebrowColorData = eyebrowColorNumber;


            CustomPedConfig.SetValue("DATA", "Eyebrow Color", eyebrowColorData);
            CustomPedConfig.Save();
        }

        /// <summary>
        /// pedHandle is set by SwapSkin. For values 0, 1 and 2 the custom menu is hidden as soon as
        /// it opens. Any other value, including 3 and 4 for the two freemode models, gets the same
        /// head-facing scripted camera as the barber menu.
        /// </summary>
        private void OpenedCustomMenu(object sender, EventArgs e)
        {
            if (pedHandle == 0)
            {
                CustomMenu.Visible = false;
            }
            else if (pedHandle == 1)
            {
                CustomMenu.Visible = false;
            }
            else if (pedHandle == 2)
            {
                CustomMenu.Visible = false;
            }
            else
            {
                GTA.Camera Cam = Function.Call<Camera>(GTA.Native.Hash.CREATE_CAM, "DEFAULT_SCRIPTED_CAMERA", true);
                Cam.AttachTo(Game.Player.Character, new Vector3(0, +0.6f, +0.6f));
                Cam.PointAt(Game.Player.Character.Bones[Bone.SkelHead].Position);

                GTA.Native.Function.Call(GTA.Native.Hash.RENDER_SCRIPT_CAMS, true, true, 2000, false, true);
            }

        }

        /// <summary>
        /// Sets component 2 (hair) to the selected drawable with texture 0 and palette 2. The value
        /// goes into both barberHairNumber and hairNumberData, and is saved as "Hair Number".
        /// </summary>
        private void SetPedHair(object sender, ItemChangedEventArgs<int> e)
        {
            int hairSelectedNumber = listBarberCuts.SelectedItem;
            GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 2, hairSelectedNumber, 0, 2);
            barberHairNumber = hairSelectedNumber;
            hairNumberData = barberHairNumber;

            CustomPedConfig.SetValue("DATA", "Hair Number", barberHairNumber);
            CustomPedConfig.Save();
        }

        /// <summary>
        /// Maps listitem's SelectedIndex 0 to 4 onto five player models and records the choice in
        /// pedHandle (0 to 4). Each branch requests its model, waits up to 5000 ms, and returns
        /// without changing the model or pedHandle if it has not loaded. Any other index does
        /// nothing. The branches are separate ifs, but one index can match only one of them.
        /// </summary>
        private void SwapSkin(object sender, EventArgs e)
        {
            int playerModel = listitem.SelectedIndex;

            if (playerModel == 0)
            {
                Model playerOne = new Model("Player_One");
                playerOne.Request(5000);

                // Returning here keeps pedHandle pointing at the previous model when loading
                // fails, so OpenedCustomMenu still sees the old value.
                if (!playerOne.IsLoaded) return;

                Game.Player.ChangeModel(playerOne);
                // ChangeModel has already used the model, so the request is released right after
                // the swap.
                playerOne.MarkAsNoLongerNeeded();
                pedHandle = 0;

                // Plays the pose animation with duration -1 and not interruptible. Every model
                // branch starts the same animation after the swap.
                Game.Player.Character.Task.PlayAnimation("anim@amb@casino@valet_scenario@pose_d@", "base_a_m_y_vinewood_01", 1, -1, AnimationFlags.NotInterruptable);
            }

            if (playerModel == 1)
            {
                Model playerZero = new Model("Player_Zero");
                playerZero.Request(5000);

                if (!playerZero.IsLoaded) return;

                Game.Player.ChangeModel(playerZero);
                playerZero.MarkAsNoLongerNeeded();
                pedHandle = 1;

                Game.Player.Character.Task.PlayAnimation("anim@amb@casino@valet_scenario@pose_d@", "base_a_m_y_vinewood_01", 1, -1, AnimationFlags.NotInterruptable);
            }

            if (playerModel == 2)
            {
                Model playerTwo = new Model("Player_Two");
                playerTwo.Request(5000);

                if (!playerTwo.IsLoaded) return;

                Game.Player.ChangeModel(playerTwo);
                playerTwo.MarkAsNoLongerNeeded();
                pedHandle = 2;

                Game.Player.Character.Task.PlayAnimation("anim@amb@casino@valet_scenario@pose_d@", "base_a_m_y_vinewood_01", 1, -1, AnimationFlags.NotInterruptable);
            }

            if (playerModel == 3)
            {
                Model playerMale = new Model("mp_m_freemode_01");
                playerMale.Request(5000);

                if (!playerMale.IsLoaded) return;

                Game.Player.ChangeModel(playerMale);
                // Changing the model creates a new ped, so the freemode model is reset to its
                // default components before anything else is applied.
                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
                playerMale.MarkAsNoLongerNeeded();

                pedHandle = 3;
                LoadMenu();

                // Male head blend: both shape parents are 0 and both skin parents are 1, with mix
                // weights at 0.0, so the first parent's shape and skin apply fully.
                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HEAD_BLEND_DATA, Game.Player.Character, 0, 0, 0, 1, 1, 0, 0.0f, 0.0f, 0.0f, false);

                Game.Player.Character.Task.PlayAnimation("anim@amb@casino@valet_scenario@pose_d@", "base_a_m_y_vinewood_01", 1, -1, AnimationFlags.NotInterruptable);
            }

            if (playerModel == 4)
            {
                Model playerFemale = new Model("mp_f_freemode_01");
                playerFemale.Request(5000);

                if (!playerFemale.IsLoaded) return;

                Game.Player.ChangeModel(playerFemale);
                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
                playerFemale.MarkAsNoLongerNeeded();

                pedHandle = 4;
                LoadMenu();

                // Female head blend: shape parents 34 and 34, skin parents 1 and 1, mixes at 0.0.
                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HEAD_BLEND_DATA, Game.Player.Character, 34, 34, 0, 1, 1, 0, 0.0f, 0.0f, 0.0f, false);
                // Unlike the other branches, this one passes a duration of 1000000 ms instead of
                // -1.
                Game.Player.Character.Task.PlayAnimation("anim@amb@casino@valet_scenario@pose_d@", "base_a_m_y_vinewood_01", 1, 1000000, AnimationFlags.NotInterruptable);
            }
        }

        /// <summary>
        /// The local variable has the same name as the field, so the field is written through this.
        /// The value is sent to SetPedFaceFeature with feature index 0. None of the face-feature
        /// handlers writes to a config.
        /// </summary>
        public void NoseWidthChanged(object sender, ItemChangedEventArgs<float> e)
        {
            float noseWidthData = NoseWitdth.SelectedItem;

            SetPedFaceFeature(0, noseWidthData);
            this.noseWidthData = noseWidthData;
        }

        /// <summary>
        /// Feature index 1. The same pattern as NoseWidthChanged: apply first, then keep the value
        /// in nosePeakData.
        /// </summary>
        public void NosePeakChanged(object sender, ItemChangedEventArgs<float> e)
        {
            float nosePeakData = NosePeak.SelectedItem;

            SetPedFaceFeature(1, nosePeakData);
            this.nosePeakData = nosePeakData;
        }

        /// <summary>
        /// Feature index 2, read from NoseLength.
        /// </summary>
        public void NoseLengthChanged(object sender, ItemChangedEventArgs<float> e)
        {
            float noseLength = NoseLength.SelectedItem;

            SetPedFaceFeature(2, noseLength);
            // The value is kept in a field after it is applied.
            noseLengthData = noseLength;
        }

        public void NoseCrookednessChanged(object sender, ItemChangedEventArgs<float> e)
        {
            float noseBone = NoseBone.SelectedItem;

            SetPedFaceFeature(3, noseBone);
            noseCrookData = noseBone;
        }

        /// <summary>
        /// Feature index 4, read from NoseTip and kept in noseTipData.
        /// </summary>
        public void NoseTipChanged(object sender, ItemChangedEventArgs<float> e)
        {
            float noseTip = NoseTip.SelectedItem;

            SetPedFaceFeature(4, noseTip);
            noseTipData = noseTip;
        }


        /// <summary>
        /// Feature index 5, read from NoseBoneTwist and kept in noseTwistData.
        /// </summary>
        public void NoseTwistChanged(object sender, ItemChangedEventArgs<float> e)
        {
            float noseBoneTwist = NoseBoneTwist.SelectedItem;

            SetPedFaceFeature(5, noseBoneTwist);
            noseTwistData = noseBoneTwist;
        }


        /// <summary>
        /// Feature index 6, read from EyebrowHeight and kept in eyebrowUpData.
        /// </summary>
        public void EyebrowChangeUpDown(object sender, ItemChangedEventArgs<float> e)
        {
            float eyebrowH = EyebrowHeight.SelectedItem;

            SetPedFaceFeature(6, eyebrowH);
            eyebrowUpData = eyebrowH;
        }

        /// <summary>
        /// Feature index 7, read from EyebrowInOut and kept in eyebrowOutData.
        /// </summary>
        public void EyebrowChangeInOut(object sender, ItemChangedEventArgs<float> e)
        {
            float eyebrowIO = EyebrowInOut.SelectedItem;

            SetPedFaceFeature(7, eyebrowIO);
            eyebrowOutData = eyebrowIO;
        }

        /// <summary>
        /// Feature index 8, read from CheekUpDown and kept in cheekUpData.
        /// </summary>
        public void CheekBoneUpDownChanged(object sender, ItemChangedEventArgs<float> e)
        {
            float cheekUD = CheekUpDown.SelectedItem;

            SetPedFaceFeature(8, cheekUD);
            cheekUpData = cheekUD;
        }

        /// <summary>
        /// Feature index 9, read from CheekSide and kept in cheekSizeData.
        /// </summary>
        public void CheekBoneSizeChanged(object sender, ItemChangedEventArgs<float> e)
        {
            float cheekIO = CheekSide.SelectedItem;

            SetPedFaceFeature(9, cheekIO);
            cheekSizeData = cheekIO;
        }
    }
}
