/*
 * Keeps a hunting inventory and the HUD. LoadAnimalInventory reads each animal's pelt, meat and
 * feather counts from UltimateConfig and shows them on menu items, and SaveINI writes a fixed
 * count of 5 to the same keys. HudMain adds the settings check boxes, sets them from the values
 * LoadSettingsFile read, creates the location and direction texts and hooks up the toggle
 * handlers. HudMain has to run before HudTick, which draws those texts every frame and also
 * applies the radar and reticle flags, the speedometer and the speed-limit check. ToggleScratch
 * uses up one saved scratchcard.
 */
using GTA;
using GTA.Chrono;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using LemonUI;
using LemonUI.Menus;
using LemonUI.Elements;
using System;
using System.Drawing;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Reads the counts with 0 as the fallback value and shows each one twice, as the AltTitle
        /// of an inventory item and as a "You have: N in inventory" sell description. Each group
        /// follows its section's keys: crow and hen have feathers and no meat, chicken hawk and
        /// cormorant have both, and the others have meat only. A key read here has to match the key
        /// SaveINI writes, or the count falls back to 0.
        /// </summary>
        private void LoadAnimalInventory()
        {
            amountOfCoyotePeltsPoor = UltimateConfig.GetValue("COYOTE", "Pelts Poor", 0);
            amountOfCoyotePeltsGood = UltimateConfig.GetValue("COYOTE", "Pelts Good", 0);
            amountOfCoyotePeltsPerfect = UltimateConfig.GetValue("COYOTE", "Pelts Perfect", 0);
            amountOfCoyoteMeat = UltimateConfig.GetValue("COYOTE", "Meat", 0);

            propCoyotePerfect.AltTitle = $"{amountOfCoyotePeltsPerfect}";
            propCoyoteGood.AltTitle = $"{amountOfCoyotePeltsGood}";
            propCoyotePoor.AltTitle = $"{amountOfCoyotePeltsPoor}";
            propCoyoteMeat.AltTitle = $"{amountOfCoyoteMeat}";

            amountOfBoarPeltsPoor = UltimateConfig.GetValue("BOAR", "Pelts Poor", 0);
            amountOfBoarPeltsGood = UltimateConfig.GetValue("BOAR", "Pelts Good", 0);
            amountOfBoarPeltsPerfect = UltimateConfig.GetValue("BOAR", "Pelts Perfect", 0);
            amountOfBoarMeat = UltimateConfig.GetValue("BOAR", "Meat", 0);

            propBoarPerfect.AltTitle = $"{amountOfBoarPeltsPerfect}";
            propBoarGood.AltTitle = $"{amountOfBoarPeltsGood}";
            propBoarPoor.AltTitle = $"{amountOfBoarPeltsPoor}";
            propBoarMeat.AltTitle = $"{amountOfBoarMeat}";

            amountOfchickenHawkPeltsPoor = UltimateConfig.GetValue("CHICKENHAWK", "Pelts Poor", 0);
            amountOfchickenHawkPeltsGood = UltimateConfig.GetValue("CHICKENHAWK", "Pelts Good", 0);
            amountOfchickenHawkPeltsPerfect = UltimateConfig.GetValue("CHICKENHAWK", "Pelts Perfect", 0);
            amountOfChickenHawkMeat = UltimateConfig.GetValue("CHICKENHAWK", "Meat", 0);
            amountOfChickenHawkFeathers = UltimateConfig.GetValue("CHICKENHAWK", "Feathers", 0);

            propChickenHawkPoor.AltTitle = $"{amountOfchickenHawkPeltsPoor}";
            propChickenHawkGood.AltTitle = $"{amountOfchickenHawkPeltsGood}";
            propChickenHawkPerfect.AltTitle = $"{amountOfchickenHawkPeltsPerfect}";
            propChickenHawkMeat.AltTitle = $"{amountOfChickenHawkMeat}";
            propChickenHawkFeathers.AltTitle = $"{amountOfChickenHawkFeathers}";

            amountOfcormorantPeltsPoor = UltimateConfig.GetValue("CORMORANT", "Pelts Poor", 0);
            amountOfcormorantPeltsGood = UltimateConfig.GetValue("CORMORANT", "Pelts Good", 0);
            amountOfcormorantPeltsPerfect = UltimateConfig.GetValue("CORMORANT", "Pelts Perfect", 0);
            amountOfCormorantMeat = UltimateConfig.GetValue("CORMORANT", "Meat", 0);
            amountOfCormorantHawkFeathers = UltimateConfig.GetValue("CORMORANT", "Feathers", 0);

            propCormorantPoor.AltTitle = $"{amountOfcormorantPeltsPoor}";
            propCormorantGood.AltTitle = $"{amountOfcormorantPeltsGood}";
            propCormorantPerfect.AltTitle = $"{amountOfcormorantPeltsPerfect}";
            propCormorantMeat.AltTitle = $"{amountOfCormorantMeat}";
            propCormorantFeathers.AltTitle = $"{amountOfCormorantHawkFeathers}";

            amountOfcowPeltsPoor = UltimateConfig.GetValue("COW", "Pelts Poor", 0);
            amountOfcowPeltsGood = UltimateConfig.GetValue("COW", "Pelts Good", 0);
            amountOfcowPeltsPerfect = UltimateConfig.GetValue("COW", "Pelts Perfect", 0);
            amountOfCowMeat = UltimateConfig.GetValue("COW", "Meat", 0);

            propCowPoor.AltTitle = $"{amountOfcowPeltsPoor}";
            propCowGood.AltTitle = $"{amountOfcowPeltsGood}";
            propCowPerfect.AltTitle = $"{amountOfcowPeltsPerfect}";
            propCowMeat.AltTitle = $"{amountOfCowMeat}";

            amountOfcrowPeltsPoor = UltimateConfig.GetValue("CROW", "Pelts Poor", 0);
            amountOfcrowPeltsGood = UltimateConfig.GetValue("CROW", "Pelts Good", 0);
            amountOfcrowPeltsPerfect = UltimateConfig.GetValue("CROW", "Pelts Perfect", 0);
            amountOfCrowFeathers = UltimateConfig.GetValue("CROW", "Feathers", 0);

            propCrowPoor.AltTitle = $"{amountOfcrowPeltsPoor}";
            propCrowGood.AltTitle = $"{amountOfcrowPeltsGood}";
            propCrowPerfect.AltTitle = $"{amountOfcrowPeltsPerfect}";
            propCrowFeathers.AltTitle = $"{amountOfCrowFeathers}";

            amountOfdeerPeltsPoor = UltimateConfig.GetValue("DEER", "Pelts Poor", 0);
            amountOfdeerPeltsGood = UltimateConfig.GetValue("DEER", "Pelts Good", 0);
            amountOfdeerPeltsPerfect = UltimateConfig.GetValue("DEER", "Pelts Perfect", 0);
            amountOfDeerMeat = UltimateConfig.GetValue("DEER", "Meat", 0);

            propDeerPoor.AltTitle = $"{amountOfdeerPeltsPoor}";
            propDeerGood.AltTitle = $"{amountOfdeerPeltsGood}";
            propDeerPerfect.AltTitle = $"{amountOfdeerPeltsPerfect}";
            propDeerMeat.AltTitle = $"{amountOfDeerMeat}";

            amountOfhenPeltsPoor = UltimateConfig.GetValue("HEN", "Pelts Poor", 0);
            amountOfhenPeltsGood = UltimateConfig.GetValue("HEN", "Pelts Good", 0);
            amountOfhenPeltsPerfect = UltimateConfig.GetValue("HEN", "Pelts Perfect", 0);
            amountOfHenFeathers = UltimateConfig.GetValue("HEN", "Feathers", 0);

            propHenPoor.AltTitle = $"{amountOfhenPeltsPoor}";
            propHenGood.AltTitle = $"{amountOfhenPeltsGood}";
            propHenPerfect.AltTitle = $"{amountOfhenPeltsPerfect}";
            propHenFeathers.AltTitle = $"{amountOfHenFeathers}";

            amountOfLionPeltsPoor = UltimateConfig.GetValue("MTLION", "Pelts Poor", 0);
            amountOfLionPeltsGood = UltimateConfig.GetValue("MTLION", "Pelts Good", 0);
            amountOfLionPeltsPerfect = UltimateConfig.GetValue("MTLION", "Pelts Perfect", 0);
            amountOfLionMeat = UltimateConfig.GetValue("MTLION", "Meat", 0);

            propMtLionPoor.AltTitle = $"{amountOfLionPeltsPoor}";
            propMtLionGood.AltTitle = $"{amountOfLionPeltsGood}";
            propMtLionPerfect.AltTitle = $"{amountOfLionPeltsPerfect}";
            propMtLionMeat.AltTitle = $"{amountOfLionMeat}";

            amountOfPigPeltsPoor = UltimateConfig.GetValue("PIG", "Pelts Poor", 0);
            amountOfPigPeltsGood = UltimateConfig.GetValue("PIG", "Pelts Good", 0);
            amountOfPigPeltsPerfect = UltimateConfig.GetValue("PIG", "Pelts Perfect", 0);
            amountOfPigMeat = UltimateConfig.GetValue("PIG", "Meat", 0);

            propPigPoor.AltTitle = $"{amountOfPigPeltsPoor}";
            propPigGood.AltTitle = $"{amountOfPigPeltsGood}";
            propPigPerfect.AltTitle = $"{amountOfPigPeltsPerfect}";
            propPigMeat.AltTitle = $"{amountOfPigMeat}";

            amountOfRabbitPeltsPoor = UltimateConfig.GetValue("RABBIT", "Pelts Poor", 0);
            amountOfRabbitPeltsGood = UltimateConfig.GetValue("RABBIT", "Pelts Good", 0);
            amountOfRabbitPeltsPerfect = UltimateConfig.GetValue("RABBIT", "Pelts Perfect", 0);
            amountOfRabbitMeat = UltimateConfig.GetValue("RABBIT", "Meat", 0);

            propRabbitPoor.AltTitle = $"{amountOfRabbitPeltsPoor}";
            propRabbitGood.AltTitle = $"{amountOfRabbitPeltsGood}";
            propRabbitPerfect.AltTitle = $"{amountOfRabbitPeltsPerfect}";
            propRabbitMeat.AltTitle = $"{amountOfRabbitMeat}";

            // The sell descriptions reuse the fields read above and do not read the config again.
            // They must stay after those reads, or they would show the values left from the last
            // load.
            sellBoarMeat.Description = $"You have: {amountOfBoarMeat} in inventory";
            sellChickenHawkMeat.Description = $"You have: {amountOfChickenHawkMeat} in inventory";
            sellCormorantMeat.Description = $"You have: {amountOfCormorantMeat} in inventory";
            sellCowMeat.Description = $"You have: {amountOfCowMeat} in inventory";
            sellDeerMeat.Description = $"You have: {amountOfDeerMeat} in inventory";
            sellPigMeat.Description = $"You have: {amountOfPigMeat} in inventory";
            sellMtLionMeat.Description = $"You have: {amountOfLionMeat} in inventory";
            sellCoyoteMeat.Description = $"You have: {amountOfCoyoteMeat} in inventory";
            sellRabbitMeat.Description = $"You have: {amountOfRabbitMeat} in inventory";

            sellPeltBoarPoor.Description = $"You have: {amountOfBoarPeltsPoor} in inventory";
            sellPeltChickenHawkPoor.Description = $"You have: {amountOfchickenHawkPeltsPoor} in inventory";
            sellPeltCormorantPoor.Description = $"You have: {amountOfcormorantPeltsPoor} in inventory";
            sellPeltCowPoor.Description = $"You have: {amountOfcowPeltsPoor} in inventory";
            sellPeltPigPoor.Description = $"You have: {amountOfPigPeltsPoor} in inventory";
            sellPeltCrowPoor.Description = $"You have: {amountOfcrowPeltsPoor} in inventory";
            sellPeltDeerPoor.Description = $"You have: {amountOfdeerPeltsPoor} in inventory";
            sellPeltHenPoor.Description = $"You have: {amountOfhenPeltsPoor} in inventory";
            sellPeltMtLionPoor.Description = $"You have: {amountOfLionPeltsPoor} in inventory";
            sellPeltRabbitPoor.Description = $"You have: {amountOfRabbitPeltsPoor} in inventory";
            sellPeltCoyotePoor.Description = $"You have: {amountOfCoyotePeltsPoor} in inventory";

            sellPeltBoarGood.Description = $"You have: {amountOfBoarPeltsGood} in inventory";
            sellPeltChickenHawkGood.Description = $"You have: {amountOfchickenHawkPeltsGood} in inventory";
            sellPeltCormorantGood.Description = $"You have: {amountOfcormorantPeltsGood} in inventory";
            sellPeltCowGood.Description = $"You have: {amountOfcowPeltsGood} in inventory";
            sellPeltPigGood.Description = $"You have: {amountOfPigPeltsGood} in inventory";
            sellPeltCrowGood.Description = $"You have: {amountOfcrowPeltsGood} in inventory";
            sellPeltDeerGood.Description = $"You have: {amountOfdeerPeltsGood} in inventory";
            sellPeltHenGood.Description = $"You have: {amountOfhenPeltsGood} in inventory";
            sellPeltMtLionGood.Description = $"You have: {amountOfLionPeltsGood} in inventory";
            sellPeltRabbitGood.Description = $"You have: {amountOfRabbitPeltsGood} in inventory";
            sellPeltCoyoteGood.Description = $"You have: {amountOfCoyotePeltsGood} in inventory";

            sellPeltBoarPerfect.Description = $"You have: {amountOfBoarPeltsPerfect} in inventory";
            sellPeltChickenHawkPerfect.Description = $"You have: {amountOfchickenHawkPeltsPerfect} in inventory";
            sellPeltCormorantPerfect.Description = $"You have: {amountOfcormorantPeltsPerfect} in inventory";
            sellPeltCowPerfect.Description = $"You have: {amountOfcowPeltsPerfect} in inventory";
            sellPeltPigPerfect.Description = $"You have: {amountOfPigPeltsPerfect} in inventory";
            sellPeltCrowPerfect.Description = $"You have: {amountOfcrowPeltsPerfect} in inventory";
            sellPeltDeerPerfect.Description = $"You have: {amountOfdeerPeltsPerfect} in inventory";
            sellPeltHenPerfect.Description = $"You have: {amountOfhenPeltsPerfect} in inventory";
            sellPeltMtLionPerfect.Description = $"You have: {amountOfLionPeltsPerfect} in inventory";
            sellPeltRabbitPerfect.Description = $"You have: {amountOfRabbitPeltsPerfect} in inventory";
            sellPeltCoyotePerfect.Description = $"You have: {amountOfCoyotePeltsPerfect} in inventory";
            sellCrowFeathers.Description = $"You have: {amountOfCrowFeathers} in inventory";
            sellHenFeathers.Description = $"You have: {amountOfHenFeathers} in inventory";
            sellChickenHawkFeathers.Description = $"You have: {amountOfChickenHawkFeathers} in inventory";
            sellCormorantFeathers.Description = $"You have: {amountOfCormorantHawkFeathers} in inventory";

            // The shark descriptions are set after LoadFishInventory, so they show the values the
            // shark fields hold once that call returns.
            LoadFishInventory();
            sellTigerSharkMeat.Description = $"You have: {amountOfTigerSharkMeat} in inventory";
            sellTigerSharkTeeth.Description = $"You have: {amountOfTigerSharkTeeth} in inventory";

            sellHammerheadMeat.Description = $"You have: {amountOfHammerheadMeat} in inventory";
            sellHammerheadTeeth.Description = $"You have: {amountOfHammerheadTeeth} in inventory";
        }

        /// <summary>
        /// Writes the constant 5 to every animal key that LoadAnimalInventory reads, using the same
        /// section and key names, and then saves once. It does not use the amountOf fields, so a
        /// later load gives 5 for each of these keys whatever was in inventory.
        /// </summary>
        private void SaveINI()
        {
            UltimateConfig.SetValue("COYOTE", "Pelts Poor", 5);
            UltimateConfig.SetValue("COYOTE", "Pelts Good", 5);
            UltimateConfig.SetValue("COYOTE", "Pelts Perfect", 5);
            UltimateConfig.SetValue("COYOTE", "Meat", 5);

            UltimateConfig.SetValue("BOAR", "Pelts Poor", 5);
            UltimateConfig.SetValue("BOAR", "Pelts Good", 5);
            UltimateConfig.SetValue("BOAR", "Pelts Perfect", 5);
            UltimateConfig.SetValue("BOAR", "Meat", 5);

            UltimateConfig.SetValue("CHICKENHAWK", "Pelts Poor", 5);
            UltimateConfig.SetValue("CHICKENHAWK", "Pelts Good", 5);
            UltimateConfig.SetValue("CHICKENHAWK", "Pelts Perfect", 5);
            UltimateConfig.SetValue("CHICKENHAWK", "Meat", 5);
            UltimateConfig.SetValue("CHICKENHAWK", "Feathers", 5);

            UltimateConfig.SetValue("CORMORANT", "Pelts Poor", 5);
            UltimateConfig.SetValue("CORMORANT", "Pelts Good", 5);
            UltimateConfig.SetValue("CORMORANT", "Pelts Perfect", 5);
            UltimateConfig.SetValue("CORMORANT", "Meat", 5);
            UltimateConfig.SetValue("CORMORANT", "Feathers", 5);

            UltimateConfig.SetValue("COW", "Pelts Poor", 5);
            UltimateConfig.SetValue("COW", "Pelts Good", 5);
            UltimateConfig.SetValue("COW", "Pelts Perfect", 5);
            UltimateConfig.SetValue("COW", "Meat", 5);

            UltimateConfig.SetValue("CROW", "Pelts Poor", 5);
            UltimateConfig.SetValue("CROW", "Pelts Good", 5);
            UltimateConfig.SetValue("CROW", "Pelts Perfect", 5);
            UltimateConfig.SetValue("CROW", "Feathers", 5);

            UltimateConfig.SetValue("DEER", "Pelts Poor", 5);
            UltimateConfig.SetValue("DEER", "Pelts Good", 5);
            UltimateConfig.SetValue("DEER", "Pelts Perfect", 5);
            UltimateConfig.SetValue("DEER", "Meat", 5);

            UltimateConfig.SetValue("HEN", "Pelts Poor", 5);
            UltimateConfig.SetValue("HEN", "Pelts Good", 5);
            UltimateConfig.SetValue("HEN", "Pelts Perfect", 5);
            UltimateConfig.SetValue("HEN", "Feathers", 5);

            UltimateConfig.SetValue("MTLION", "Pelts Poor", 5);
            UltimateConfig.SetValue("MTLION", "Pelts Good", 5);
            UltimateConfig.SetValue("MTLION", "Pelts Perfect", 5);
            UltimateConfig.SetValue("MTLION", "Meat", 5);

            UltimateConfig.SetValue("PIG", "Pelts Poor", 5);
            UltimateConfig.SetValue("PIG", "Pelts Good", 5);
            UltimateConfig.SetValue("PIG", "Pelts Perfect", 5);
            UltimateConfig.SetValue("PIG", "Meat", 5);

            UltimateConfig.SetValue("RABBIT", "Pelts Poor", 5);
            UltimateConfig.SetValue("RABBIT", "Pelts Good", 5);
            UltimateConfig.SetValue("RABBIT", "Pelts Perfect", 5);
            UltimateConfig.SetValue("RABBIT", "Meat", 5);

            // Without this Save the SetValue calls above would not be written to the file, so the
            // next load would not see them.
            UltimateConfig.Save();
        }

        /// <summary>
        /// Builds the settings items, sets their starting state and sets up the HUD texts. The
        /// flags have to be assigned before the toggle handlers can fire, because most handlers
        /// flip the current flag instead of reading the box.
        /// </summary>
        private void HudMain()
        {
            MenuPool.Add(GameplaySettings);
            GameplaySettings.Add(AllowInAirControl);
            SettingUiMenu.Add(ShowRadarOnFoot);
            SettingUiMenu.Add(DisableReticle);
            GameplaySettings.Add(UsingLSPDFR);
            GameplaySettings.Add(UsingAzertyKeyboard);
            // The air-control item uses Activated. Its handler toggleAirControl is not in this
            // part of the class.
            AllowInAirControl.Activated += toggleAirControl;

            // The settings read from PS.ini by LoadSettingsFile are the starting state of the
            // flags and of their check boxes.
            AllowedAirControl = AllowVehicleAirControlINI;
            usingLSPDFR = playingLSPDFRINI;
            usingAzerty = UsingAzertyINI;
            RadarShownOnFoot = ShowRadarOnFootIni;
            // The reticle flag is the inverse of HideReticleINI, and the DisableReticle box is set
            // from ReticleShown. So the box is checked while the reticle is shown.
            ReticleShown = !HideReticleINI;
            AllowInAirControl.Checked = AllowedAirControl;
            UsingLSPDFR.Checked = usingLSPDFR;
            UsingAzertyKeyboard.Checked = usingAzerty;
            ShowRadarOnFoot.Checked = RadarShownOnFoot;
            DisableReticle.Checked = ReticleShown;
            

            // Positions use LemonUI's scaled screen space, so these points sit along the lower
            // edge of the screen. LocationText wraps at 800 units, which keeps the street and zone
            // line from running across the screen.
            LocationText = new ScaledText(new PointF(250f, 1000f), "", 0.4f);
            DirectionText = new ScaledText(new PointF(210f, 995f), "", 0.7f);
            SpeedometerText = new ScaledText(new PointF(1850f, 960f), "", 0.6f);
            SpeedometerGearText = new ScaledText(new PointF(1870f, 960f), "", 0.6f);
            LocationText.Alignment = GTA.UI.Alignment.Left;
            LocationText.Color = Color.FromArgb(210, 255, 255, 255);
            LocationText.WordWrap = 800;

            DirectionText.Color = Color.FromArgb(210, 255, 255, 255);
            DirectionText.Font = (GTA.UI.Font)6;

            SpeedometerText.Alignment = GTA.UI.Alignment.Right;
            SpeedometerGearText.Color = Color.LightBlue;

            // Radar, reticle and AZERTY handle Activated by flipping their flag and never read
            // Checked. They stay in step with their boxes only because flag and box were set from
            // the same value above. LSPDFR handles CheckboxChanged and copies Checked instead.
            ShowRadarOnFoot.Activated += ShowHideRadarFoot;
            ShowRadarOnFoot.AltTitle = "DISABLED";
            DisableReticle.Activated +=  ShowHideReticle;
            UsingLSPDFR.CheckboxChanged += ToggleLSPDFR;
            UsingAzertyKeyboard.Activated += ToggleAzeerty;

            SettingsMenu.Add(ToggleBennys);
            // Checking the box calls one native and creates the blip. Clearing it calls another
            // native and then deletes every blip whose Name is "Bennys Motorworks". That match is
            // by text, so the name must stay the same as the one passed to CreateBlipIfNotExists.
            ToggleBennys.CheckboxChanged += (sender, e) =>
            {
                if (ToggleBennys.Checked)
                {
                    GTA.Native.Function.Call((GTA.Native.Hash)0x0888C3502DBBEEF5);
                    CreateBlipIfNotExists("Bennys Motorworks", new Vector3(-211.66261f, -1324.851f, 30.583979f), (BlipColor)50, (BlipSprite)446, true, 1f);
                }
                else
                {
                    Function.Call(unchecked((Hash)0xD7C10C4A637992C9));
                    foreach (var blip in World.GetAllBlips())
                    {
                        if (blip.Name == "Bennys Motorworks")
                            blip.Delete();
                    }
                }
            };
        }
        /// <summary>
        /// Sets the flag from the box's state rather than flipping it, so repeated events cannot
        /// put the flag out of step with the box.
        /// </summary>
        private void ToggleLSPDFR(object sender, EventArgs e)
        {
            if (UsingLSPDFR.Checked)
            {
                usingLSPDFR = true;
            }
            else
            {
                usingLSPDFR = false;
            }
        }

        /// <summary>
        /// Flips the flag that HudTick reads on the next frame to decide whether the radar stays on
        /// while on foot.
        /// </summary>
        private void ShowHideRadarFoot(object sender, EventArgs e)
        {
            RadarShownOnFoot = !RadarShownOnFoot;
        }
        /// <summary>
        /// Flips the flag HudTick uses to hide the reticle. Starting from ReticleShown = true, one
        /// activation hides it from the next frame on.
        /// </summary>
        private void ShowHideReticle(object sender, EventArgs e)
        {
            ReticleShown = !ReticleShown;
        }
        /// <summary>
        /// Flips the AZERTY flag each time the item is activated, starting from the value read from
        /// the ini.
        /// </summary>
        private void ToggleAzeerty(object sender, EventArgs e)
        {
            usingAzerty = !usingAzerty;
        }

        /// <summary>
        /// The reticle hide and every Draw call here only last one frame, so this method has to run
        /// every frame to keep the HUD as set. Radar and reticle are handled first. Then, only in a
        /// vehicle, it draws the location and direction and runs the speedometer and speed-limit
        /// check, and it calls Scratchcard at the end.
        /// </summary>
        private void HudTick()
        {
            // When the on-foot flag is set the radar is always forced on. Otherwise it is on only
            // while the player sits in a vehicle. IsRadarVisible is read first so it is written
            // only when it has to change.
            if (RadarShownOnFoot == true)
            {
                if (!GTA.UI.Hud.IsRadarVisible)
                {
                    GTA.UI.Hud.IsRadarVisible = true;
                }
            }
            else
            {
                if (Game.Player.Character.IsSittingInVehicle())
                {
                    if (!GTA.UI.Hud.IsRadarVisible)
                    {
                        GTA.UI.Hud.IsRadarVisible = true;
                    }
                }
                else
                {
                    if (GTA.UI.Hud.IsRadarVisible)
                    {
                        GTA.UI.Hud.IsRadarVisible = false;
                    }
                }
            }

            // With the reticle turned off, it is still left alone for weapons in the Sniper group,
            // so scoped aiming keeps it. Every other weapon has it hidden for this frame.
            if (ReticleShown == false)
            {
                if (Game.Player.Character != null)
                {
                    if (Game.Player.Character.Weapons.Current.Group == WeaponGroup.Sniper)
                    {
                    }
                    else
                    {
                        GTA.UI.Hud.HideComponentThisFrame(GTA.UI.HudComponent.Reticle);
                    }
                }
            }

            // The same native hash is called with the five integer arguments 2, 3, 7, 9 and 13 on
            // every frame, whatever the settings are.
            Function.Call((Hash)0x6806C51AD12B83B8, 2);

            Function.Call((Hash)0x6806C51AD12B83B8, 3);


            Function.Call((Hash)0x6806C51AD12B83B8, 7);


            Function.Call((Hash)0x6806C51AD12B83B8, 9);


            Function.Call((Hash)0x6806C51AD12B83B8, 13);

            // Street and zone are read every frame, even on foot, but they are only used in the
            // in-vehicle text below.
            string currentStreet = World.GetStreetName(Game.Player.Character.Position);
            var zone = World.GetZoneLocalizedName(Game.Player.Character.Position);

            int hour = GameClock.Hour;
            int minute = GameClock.Minute;
            // The hour is not turned into a 12-hour value, only given a suffix. Hour 14 and minute
            // 5 show as "14:05pm", and 0:30 shows as "00:30am".
            string period = hour < 12 ? "am" : "pm"; // Determine AM or PM


            if (Game.Player.Character.IsInVehicle())
            {
                // The texts are drawn before this frame's Text is set below, so they show the
                // previous frame's strings. On the very first frame in a vehicle, the empty
                // strings from HudMain are drawn.
                if (wantUIToHide == false)
                {
                    LocationText.Draw();
                    DirectionText.Draw();
                }

                // Headings are bucketed by whole-degree ranges. A heading in a gap, such as 89.5
                // or 359.5, matches no branch and keeps the previous letter.
                if (Game.Player.Character.Heading >= 0f && Game.Player.Character.Heading <= 89f)
                {
                    DirectionText.Text = $"[N]";
                }

                if (Game.Player.Character.Heading >= 90f && Game.Player.Character.Heading <= 179f)
                {
                    DirectionText.Text = $"[W]";
                }

                if (Game.Player.Character.Heading >= 180f && Game.Player.Character.Heading <= 269f)
                {
                    DirectionText.Text = $"[S]";
                }

                if (Game.Player.Character.Heading >= 270f && Game.Player.Character.Heading <= 359f)
                {
                    DirectionText.Text = $"[E]";
                }

                // ~n~ is the game's line break and ~y~ turns the zone name yellow. The result is,
                // for example, "08:15am", a new line, and then the street followed by " / " and
                // the zone.
                LocationText.Text = $"{hour:D2}:{minute:D2}{period}~n~{currentStreet} / ~y~{zone}";

                // The speedometer and limit check run only for vehicle types in allowedTypes, and
                // only when the player is the driver. Passengers get the location text but no
                // speed.
                if (allowedTypes.Contains(Game.Player.Character.CurrentVehicle.Type))
                {
                    if (Game.Player.Character.CurrentVehicle.Driver == Game.Player.Character as Entity)
                    {
                        if (ImperialVersionSpeedo == true)
                        {
                            // Vehicle Speed is in metres per second. At 20 m/s this gives 44.7,
                            // which shows as "45" MPH, while the metric branch gives 72 KPH. The
                            // unit label is written only when it differs from the current text.
                            speed = Game.Player.Character.CurrentVehicle.Speed * 2.2369363f;
                            if (SpeedUnit.Text != "MPH")
                                SpeedUnit.Text = "MPH";
                        }
                        else
                        {
                            speed = Game.Player.Character.CurrentVehicle.Speed * 3.6f;
                            if (SpeedUnit.Text != "KPH")
                                SpeedUnit.Text = "KPH";
                        }

                        // The speed is computed even when the speedometer is hidden, so the limit
                        // check and isSpeeding below still run with the display off.
                        if (UsingSpeedo == true && wantUIToHide == false)
                        {
                            SpeedText.Text = $"{speed:F0}";
                            Gear.Text = $"{Game.Player.Character.CurrentVehicle.CurrentGear}";
                            SpeedText.Draw();
                            Gear.Draw();
                            SpeedUnit.Draw();
                        }

                        streetName = World.GetStreetName(Game.Player.Character.Position);

                        // StreetNames holds limits in mph. On streets not in it, the colour and
                        // isSpeeding keep whatever they were last set to.
                        if (StreetNames.ContainsKey(streetName))
                        {
                            speedlimit = StreetNames[streetName];

                            // For the metric display the limit is converted and truncated: 35 mph
                            // becomes (int)56.315, which is 56.
                            if (ImperialVersionSpeedo == false)
                            {
                                // Convert mph to km/h for display
                                speedlimit = (int)(speedlimit * 1.609f);
                            }

                            // The speed compared is the unrounded float while the display is
                            // rounded. At exactly the limit the text turns red; the second branch
                            // is always taken when the first is not, so anything below the limit
                            // is white. For a 56 limit, 55.6 shows "56" in white and 56.0 shows in
                            // red.
                            if (speed >= speedlimit)
                            {
                                if (SpeedText.Color != Color.Red)
                                {
                                    SpeedText.Color = Color.Red;
                                }
                            }
                            else if (speed <= speedlimit)
                            {
                                if (SpeedText.Color != Color.White)
                                {
                                    SpeedText.Color = Color.White;
                                }
                            }
                            // This uses strict greater-than, unlike the colour test above. Driving
                            // exactly at the limit shows red but leaves isSpeeding false.
                            if (speed > speedlimit)
                                isSpeeding = true;
                            else
                                isSpeeding = false;
                        }
                    }
                }
            }

            // Scratchcard is called every frame, in a vehicle or on foot, after the HUD work
            // above.
            Scratchcard();
        }

        /// <summary>
        /// LoadSettingsFile runs first, and the count is then read from the config instead of being
        /// taken from the field. With fewer than 1 card it shows a red notice and returns, changing
        /// nothing. Otherwise 3 cards become 2: the label is updated and the new count is saved
        /// before the menus close and ShowScratchcard is set.
        /// </summary>
        private void ToggleScratch(object sender, EventArgs e)
        {
            LoadSettingsFile();

            amountOfScratchcards = UltimateConfig.GetValue("INVENTORY", "Scratchcards", 0);

            if (amountOfScratchcards < 1)
            {
                ShowCustomNoti("Not enough in inventory", Color.Red);
                return;
            }
            amountOfScratchcards -= 1;
            propScratchCard.AltTitle = $"{amountOfScratchcards}";
            UltimateConfig.SetValue("INVENTORY", "Scratchcards", amountOfScratchcards);
            UltimateConfig.Save();
            // Pauses the script for 10 ms between saving and hiding the menus.
            Wait(10);
            MenuPool.HideAll();

            ShowScratchcard = true;
        }


    }
}
