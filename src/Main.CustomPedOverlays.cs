/*
 * Character-creator menu handlers that change the player's appearance and save it. Each LemonUI
 * list handler reads its list's selected index, applies it to the player ped through a
 * head-overlay or movement-clipset native, and usually copies it into a data field.
 * SaveAndExitEvent writes those fields to CustomPedConfig, marks setup done in UltimateConfig, and
 * hands control back to the player. Name entry takes two steps: SetNameEvent only raises
 * isEnteringName, and SetPedName reads input only while that flag is set. UnlockDoors works apart
 * from the creator and acts on doors near the player.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.Xml.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using iFruitAddon2;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Door model hashes passed one by one to the closest-door native in UnlockDoors. Repeated
        /// entries just repeat the same call with the same model.
        /// </summary>
        private static readonly int[] UnlockableDoorModels =
        {
            -8873588, 97297972, -1922281023, 1780022985, 868499217, -1148826190, 543652229, -1844444717,
            -8873588, 97297972, -1922281023, 1780022985, 868499217, -1148826190, 543652229,
            -1663512092, 145369505, -550347177, 270330101, 2059227086, 1417577297
        };

        /// <summary>
        /// Applies overlay slot 3 at full opacity and keeps the index in ageingData. The makeup,
        /// blush, complexion, sun damage and moles handlers below follow the same pattern, each
        /// with its own slot and field.
        /// </summary>
        private void SetPedAgeing(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListAgeing.SelectedItem;
            // A selection of -1 becomes 255, the overlay index the native treats as none. So -1
            // turns into 255 in both the call and the stored field, while 0 or more passes through
            // unchanged.
            if (i == -1)
            {
                i = 255;
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 3, i, 1f);
                ageingData = i;
            }
            else
            {
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 3, i, 1f);
                ageingData = i;
            }
        }

        private void SetPedMakeUp(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListMakeUp.SelectedItem;
            if (i == -1)
            {
                i = 255;
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 4, i, 1f);
                makeUpNumberData = i;
            }
            else
            {
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 4, i, 1f);
                makeUpNumberData = i;
            }
        }

        private void SetPedBlush(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListBlush.SelectedItem;
            if (i == -1)
            {
                i = 255;
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 5, i, 1f);
                blushNumberData = i;
            }
            else
            {
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 5, i, 1f);
                blushNumberData = i;
            }
        }

        /// <summary>
        /// Sets the colour of overlay slot 5 with colour type 2. The same index is passed as both
        /// the first and second colour, and there is no -1 check here.
        /// </summary>
        private void SetPedBlushColor(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListBlushColor.SelectedItem;
            Function.Call(Hash._SET_PED_HEAD_OVERLAY_COLOR, Game.Player.Character, 5, 2, i, i);
            blushColorData = i;
        }

        private void SetPedComplexion(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListComplexion.SelectedItem;
            if (i == -1)
            {
                i = 255;
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 6, i, 1f);
                complexionNumberData = i;
            }
            else
            {
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 6, i, 1f);
                complexionNumberData = i;
            }
        }

        private void SetPedSunDamage(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListSunDamage.SelectedItem;
            if (i == -1)
            {
                i = 255;
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 7, i, 1f);
                sunDamageData = i;
            }
            else
            {
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 7, i, 1f);
                sunDamageData = i;
            }
        }

        /// <summary>
        /// Unlike the other overlays, index 0 is also treated as none. For example, 0 becomes 255
        /// and no lipstick is drawn, while 3 stays 3 and draws overlay 3 in slot 8.
        /// </summary>
        private void SetPedLipstick(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListLipstick.SelectedItem;
            if (i == -1 || i == 0)
            {
                i = 255;
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 8, i, 1f);
                lipstickNumberData = i;
            }
            else
            {
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 8, i, 1f);
                lipstickNumberData = i;
            }
        }

        /// <summary>
        /// Colours lipstick slot 8 the same way SetPedBlushColor colours slot 5.
        /// </summary>
        private void SetPedLipstickColor(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListLipstickColor.SelectedItem;
            Function.Call(Hash._SET_PED_HEAD_OVERLAY_COLOR, Game.Player.Character, 8, 2, i, i);
            lipstickColorData = i;
        }

        private void SetMolesFreckel(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListMolesFreckel.SelectedItem;
            if (i == -1)
            {
                i = 255;
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 9, i, 1f);
                molesFrecklesNumberData = i;
            }
            else
            {
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 9, i, 1f);
                molesFrecklesNumberData = i;
            }
        }

        /// <summary>
        /// Here the last entry, 17, means none rather than -1. The value is not kept in a data
        /// field, so chest hair is not part of the save. The overlay slot is 10.
        /// </summary>
        private void SetChestHair(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListChestHair.SelectedItem;
            if (i == 17)
            {
                i = 255;
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 10, i, 1f);
            }
            else
            {
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 10, i, 1f);
            }
        }

        /// <summary>
        /// Slot 11 uses index 12, not -1, as none, and maps it to 255. Like chest hair, the choice
        /// is not stored in a field, so SaveAndExitEvent never writes it.
        /// </summary>
        private void SetBodyBlemishes(object sender, LemonUI.Menus.ItemChangedEventArgs<int> e)
        {
            int i = ListBodyBlemishes.SelectedItem;
            if (i == 12)
            {
                i = 255;
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 11, i, 1f);
            }
            else
            {
                Function.Call(Hash.SET_PED_HEAD_OVERLAY, Game.Player.Character, 11, i, 1f);
            }
        }

        /// <summary>
        /// Only indices 0 and 1 take effect. Any other index leaves both the ped's clipset and
        /// movementStyleNumber as they were.
        /// </summary>
        public void SetWalkStyle(object sender, LemonUI.Menus.ItemChangedEventArgs<string> e)
        {
            int i = MovementStyles.SelectedIndex;
            if (i >= 0 && i < 2)
            {
                if (i == 0)
                {
                    // Index 0 goes back to the ped's default movement clipset instead of loading a
                    // named one.
                    Function.Call(Hash.RESET_PED_MOVEMENT_CLIPSET, Game.Player.Character);
                }
                else if (i == 1)
                {
                    // Loads the named clipset and switches the ped's walk to it.
                    Function.Call(Hash.SET_PED_MOVEMENT_CLIPSET, Game.Player.Character, "move_f@generic", 1f);
                }
                // Stored only after a clipset call has run, so the saved number always matches an
                // applied style.
                movementStyleNumber = i;
            }
        }

        /// <summary>
        /// Only sets a flag. The input prompt itself opens when SetPedName next runs with the flag
        /// set.
        /// </summary>
        private void SetNameEvent(object sender, EventArgs e)
        {
            isEnteringName = true;
        }

        /// <summary>
        /// Does nothing unless SetNameEvent has raised isEnteringName, and clears the flag
        /// afterwards so the prompt opens once per request.
        /// </summary>
        private void SetPedName()
        {
            if (isEnteringName)
            {
                // The empty string is the prompt's starting text, and whatever the user enters
                // replaces TheNameOfMpPed.
                TheNameOfMpPed = Game.GetUserInput("");
                UltimateConfig.SetValue<string>("Persistent Settings", "Player Name", TheNameOfMpPed);
                CustomPedConfig.Save();
                UltimateConfig.Save();
                isEnteringName = false;
            }
        }

        /// <summary>
        /// Saves every appearance field and then ends the creator. The config saves come before the
        /// camera, position and control changes.
        /// </summary>
        private void SaveAndExitEvent(object sender, EventArgs e)
        {
            CustomPedConfig.SetValue<float>("DATA", "Nose Width", noseWidthData);
            CustomPedConfig.SetValue<float>("DATA", "Nose Peak", nosePeakData);
            CustomPedConfig.SetValue<float>("DATA", "Nose Length", noseLengthData);
            CustomPedConfig.SetValue<float>("DATA", "Nose Crookedness", noseCrookData);
            CustomPedConfig.SetValue<float>("DATA", "Nose Tip", noseTipData);
            CustomPedConfig.SetValue<float>("DATA", "Nose Twist", noseTwistData);
            CustomPedConfig.SetValue<float>("DATA", "Eyebrow UpDown", eyebrowUpData);
            CustomPedConfig.SetValue<float>("DATA", "Eyebrow InOut", eyebrowOutData);
            CustomPedConfig.SetValue<float>("DATA", "Cheekbone UpDown", cheekUpData);
            CustomPedConfig.SetValue<float>("DATA", "Cheekbone Size", cheekSizeData);
            CustomPedConfig.SetValue<float>("DATA", "Cheekbone Width", cheekWidthData);
            CustomPedConfig.SetValue<float>("DATA", "Eye Opening", eyeSpaceData);
            CustomPedConfig.SetValue<float>("DATA", "Lip Thickness", LipThickData);
            CustomPedConfig.SetValue<float>("DATA", "Jaw Width", jawWidthData);
            CustomPedConfig.SetValue<float>("DATA", "Jaw Shape", jawShapeData);
            CustomPedConfig.SetValue<float>("DATA", "Chin Height", chinHeightData);
            CustomPedConfig.SetValue<float>("DATA", "Chin Length", chinLengthData);
            CustomPedConfig.SetValue<float>("DATA", "Chin Shape", chinShapeData);
            CustomPedConfig.SetValue<float>("DATA", "Chin Hole", chinHoleData);
            CustomPedConfig.SetValue<float>("DATA", "Neck Thickness", neckThickData);
            CustomPedConfig.SetValue<int>("DATA", "Face Preset", facePresetData);
            CustomPedConfig.SetValue<int>("DATA", "Hair Number", hairNumberData);
            CustomPedConfig.SetValue<int>("DATA", "Hair Color", hairColorData);
            CustomPedConfig.SetValue<int>("DATA", "Eyebrow Number", eyebrowNumberData);
            CustomPedConfig.SetValue<int>("DATA", "Eyebrow Color", eyebrowColorData);
            CustomPedConfig.SetValue<int>("DATA", "Facial Hair Number", facialHairNummberData);
            CustomPedConfig.SetValue<int>("DATA", "Facial Hair Color", facialHairColorData);
            CustomPedConfig.SetValue<int>("DATA", "Eye Color", eyeColorData);
            // For lipstick, sun damage, ageing, blemish and blush, a field value of 0 or -1 is
            // written as 255. For example, ageingData 0, which SetPedAgeing stores when the first
            // entry is chosen, is saved as 255 (no ageing overlay).
            if (lipstickNumberData == 0 || lipstickNumberData == -1)
            {
                CustomPedConfig.SetValue<int>("DATA", "Lipstick Number", 255);
            }
            else
            {
                CustomPedConfig.SetValue<int>("DATA", "Lipstick Number", lipstickNumberData);
            }
            CustomPedConfig.SetValue<int>("DATA", "Lipstick Color", lipstickColorData);
            if (sunDamageData == 0 || sunDamageData == -1)
            {
                CustomPedConfig.SetValue<int>("DATA", "Sun Damage", 255);
            }
            else
            {
                CustomPedConfig.SetValue<int>("DATA", "Sun Damage", sunDamageData);
            }
            if (ageingData == 0 || ageingData == -1)
            {
                CustomPedConfig.SetValue<int>("DATA", "Ageing", 255);
            }
            else
            {
                CustomPedConfig.SetValue<int>("DATA", "Ageing", ageingData);
            }
            if (blemishData == 0 || blemishData == -1)
            {
                CustomPedConfig.SetValue<int>("DATA", "Blemish", 255);
            }
            else
            {
                CustomPedConfig.SetValue<int>("DATA", "Blemish", blemishData);
            }
            if (blushNumberData == 0 || blushNumberData == -1)
            {
                CustomPedConfig.SetValue<int>("DATA", "Blush Number", 255);
            }
            else
            {
                CustomPedConfig.SetValue<int>("DATA", "Blush Number", blushNumberData);
            }
            CustomPedConfig.SetValue<int>("DATA", "Blush Color", blushColorData);
            // Makeup, moles and complexion are written as stored. A -1 selection has already
            // become 255 in their handlers, and 0 is kept as 0.
            CustomPedConfig.SetValue<int>("DATA", "Makeup Number", makeUpNumberData);
            CustomPedConfig.SetValue<int>("DATA", "Moles Freckles Number", molesFrecklesNumberData);
            CustomPedConfig.SetValue<int>("DATA", "Complexion Number", complexionNumberData);
            CustomPedConfig.SetValue<int>("DATA", "Movement Style", movementStyleNumber);
            // Clears the first-run flag in the shared config so the same install is not treated as
            // new again.
            UltimateConfig.SetValue<bool>("Persistent Settings", "Is First Time", false);
            CustomPedConfig.SetValue<int>("DATA", "Handle", pedHandle);
            CustomPedConfig.Save();
            UltimateConfig.Save();
            Game.Player.IgnoredByEveryone = false;
            // Blends from the script camera back to the gameplay camera over 1000 ms.
            ScriptCameraDirector.StopRenderingWithInterp(1000, true, false);
            // Read before the reset below, so the move to a fixed spawn point and the welcome
            // notice happen only in the session that completes first-time setup.
            if (IsFirstEverTime)
            {
                Game.Player.Character.Position = new Vector3(75.61429f, -1394.83f, 29.37724f);
                Game.Player.Character.Heading = 172.9042f;
                notifyAboveMap("WELCOME", "~b~PROJECT IXTATRA",
                    string.Format("You can press ~y~{0} ~s~to open the PS menu on Keyboard~n~You can hold ~y~RB/R1 ~s~and press ~y~Dpad Down ~s~on controller", OpenMenuKey),
                    "ProjectIxtatra", "ZENRETIXLogo");
            }
            // Cleared on every save, not only on the first, so later saves skip the spawn move.
            IsFirstEverTime = false;
            // Drops any tasks the ped was given while in the creator before player control is
            // restored.
            Game.Player.Character.Task.ClearAll();
            Game.Player.SetControlState(true, SetPlayerControlFlags.None);
            // Closes the creator menus so none stay open once the player has control again.
            if (MenuPool.AreAnyVisible)
            {
                MenuPool.HideAll();
            }
        }

        /// <summary>
        /// For each listed model, asks the game to unlock the closest door of that model to the
        /// player, with locked set to false.
        /// </summary>
        private void UnlockDoors()
        {
            foreach (int doorModel in UnlockableDoorModels)
            {
                // The position is read again on each iteration, so every call uses the player's
                // current spot.
                Vector3 position = Game.Player.Character.Position;
                Function.Call(Hash.SET_STATE_OF_CLOSEST_DOOR_OF_TYPE, doorModel, position.X, position.Y, position.Z, false, 1, 0);
            }
        }
    }
}
