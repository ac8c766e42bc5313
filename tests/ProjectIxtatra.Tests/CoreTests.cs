/*
 * Checks the script's always-on parts through HostRun: the inventory and main menus, the HUD,
 * hunger and thirst warnings, location saving, death, the settings menus, hand shots and doors.
 * Each test seeds settings, plays commands that begin with the move to Away, and matches output
 * lines; some also read the INI back after the play. Regex counts are used where a line must occur
 * exactly once.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace ProjectIxtatra.Tests
{
    public class CoreTests
    {
        const string Away = "goto 500 500 30";

        [Fact]
        public void InventoryKeyOpensTheInventoryAndItsSubmenus()
        {
            string output = HostRun.Started("[FISHING]\nAnchovy = 3\n").Play(Away, "frames 2", "key I", "control FrontendDown", "frames 1", "control FrontendAccept", "frames 2");

            Assert.Contains("MENU:  | Player Inventory", output);
            Assert.Contains("   Healing  >>", output);
            Assert.Contains("MENU:  | Fish", output);
            Assert.Contains("Tuna  [0]", output);
            Assert.Contains("Anchovy  [3]", output);
            Assert.DoesNotContain("[error]", output);
        }

        /// <summary>
        /// Two runs. With Open Menu Key = F5, F11 must not open the main menu but F5 must, so its
        /// banner appears exactly once. A first-run HostRun ignores F11.
        /// </summary>
        [Fact]
        public void MenuKeyComesFromTheIniAndWaitsForTheFirstRun()
        {
            string fromIni = HostRun.Started("Open Menu Key = F5\n").Play(Away, "frames 2", "key F11", "frames 1", "key F5", "frames 2");
            Assert.Single(Regex.Matches(fromIni, "Created By ZALROREN"));
            Assert.Contains("Vehicle Menu  >>", fromIni);

            string firstRun = new HostRun().Play("frames 5", "key F11", "frames 2");
            Assert.DoesNotContain("Created By ZALROREN", firstRun);
        }

        [Fact]
        public void AMenuAlreadyOpenIsNotStacked()
        {
            // With the inventory already open, F11 must not push the main menu on top of it.
            string output = HostRun.Started().Play(Away, "frames 2", "key I", "frames 1", "key F11", "frames 2");

            Assert.Contains("MENU:  | Player Inventory", output);
            Assert.DoesNotContain("Created By ZALROREN", output);
        }

        /// <summary>
        /// A bank of 12345 is drawn as 12K. The expected 45 here, and the 72 in
        /// IniSettingsAreTheStartingState, both fit a speed of 20 metres per second: 20 × 2.237 ≈
        /// 44.7 mph, which rounds to 45, and 20 × 3.6 = 72 km/h.
        /// </summary>
        [Fact]
        public void HudDrawsBankCashWantedAndInAVehicleSpeedStreetAndClock()
        {
            string output = HostRun.Started("[MONEY]\nBank Balance = 12345\nDirty Cash = 777\n")
                .WithIni("[DATA]\nHandle = 3\n", "CustomPedConfig.ini")
                .Play(Away, "frames 2", "wanted 2", "street Vespucci Blvd", "vehicle adder", "speed 20", "frames 3");

            Assert.Contains("[text] 12K", output);
            Assert.Contains("[text] 777", output);
            Assert.Contains("[text] 2", output);
            Assert.Contains("[text] 45", output);
            Assert.Contains("[text] MPH", output);
            Assert.Contains("[text] 12:00pm Vespucci Blvd /", output);
            Assert.DoesNotContain("[error]", output);
        }

        /// <summary>
        /// Hunger at 25 gives the food warning. Hydration at 20 gives only the drink warning, with
        /// no food warning.
        /// </summary>
        [Fact]
        public void LowFoodAndDrinkWarnOnce()
        {
            string hungry = HostRun.Started("SavedHunger = 25\n").Play(Away, "frames 2");
            Assert.Contains("[text] Eat soon, Risk of passing out!", hungry);

            string thirsty = HostRun.Started("SavedHydration = 20\n").Play(Away, "frames 2");
            Assert.Contains("[text] Drink soon, Risk of passing out!", thirsty);
            Assert.DoesNotContain("Eat soon", thirsty);
        }

        /// <summary>
        /// The same run is played twice. The first play waits 9 seconds and nothing is saved; the
        /// second waits 10.1 seconds, and the position is written as X:123 Y:456 Z:30.
        /// </summary>
        [Fact]
        public void LastLocationIsSavedEveryTenSeconds()
        {
            HostRun run = HostRun.Started();
            run.Play("goto 123 456 30", "wait 9000");
            Assert.DoesNotContain("Last Location", run.Ini());

            run.Play("goto 123 456 30", "wait 10100");
            Assert.Contains("Last Location = X:123 Y:456 Z:30", run.Ini());
        }

        /// <summary>
        /// Health 0 and then 200 make the player die and come back. The output must show both hair
        /// 0 and hair 7, the value from the config. Hunger, started at 20 with FoodDrainRate 500,
        /// must end between 55 and 60.
        /// </summary>
        [Fact]
        public void AfterDyingThePlayerComesBackFedWithTheCustomLook()
        {
            HostRun run = HostRun.Started("SavedHunger = 20\nFoodDrainRate = 500\n")
                .WithIni("[DATA]\nHandle = 3\nHair Number = 7\n", "CustomPedConfig.ini");
            string output = run.Play(Away, "frames 2", "state", "health 0", "wait 1100", "health 200", "wait 1100", "state");

            Assert.Contains("hair 0", output);
            Assert.Contains("hair 7", output);
            int hunger = int.Parse(Regex.Match(run.Ini(), @"SavedHunger = (\d+)").Groups[1].Value);
            Assert.InRange(hunger, 55, 60);
        }

        /// <summary>
        /// The three ticked settings are checked by their effects: the Bennys blip, the radar
        /// hidden before and shown after, and the seatbelt line coming only after the last state
        /// line. That means the N press puts the seatbelt on and the earlier Z press does not.
        /// </summary>
        [Fact]
        public void SettingsMenusChangeWhatTheyName()
        {
            string output = HostRun.Started().Play(Away, "frames 2", "state", "key F11",
                // main menu › Settings › Load Bennys
                "control FrontendUp", "frames 1", "control FrontendAccept", "frames 1", "control FrontendUp", "frames 1", "control FrontendAccept", "frames 1",
                // Settings › UI › Show Map On Foot
                "control FrontendDown", "frames 1", "control FrontendAccept", "frames 1", "control FrontendDown", "frames 1", "control FrontendAccept", "frames 1", "control FrontendCancel", "frames 1",
                // Settings › Game Setting › Using Azerty
                "control FrontendDown", "frames 1", "control FrontendAccept", "frames 1", "control FrontendDown", "frames 1", "control FrontendDown", "frames 1", "control FrontendAccept", "frames 1",
                "state", "blips", "vehicle adder", "key Z", "frames 2", "state", "key N", "frames 2");

            Assert.Contains("[blip] Bennys Motorworks", output);
            Assert.Contains(" > Show Map On Foot  [x]", output);
            Assert.Contains(" > Using Azerty  [x]", output);
            // The shown line must come after the hidden one; a missing line gives -1 and fails the
            // check.
            int before = output.IndexOf("[state] radar hidden");
            Assert.True(before >= 0 && output.IndexOf("[state] radar shown") > before);
            Assert.Single(Regex.Matches(output, "Seatbelt Put On"));
            Assert.True(output.IndexOf("Seatbelt Put On") > output.LastIndexOf("[state]"));
        }

        /// <summary>
        /// The same settings are given in the INI instead of through the menus. The defaults run
        /// then expects a hidden radar, MPH, and Z putting the seatbelt on.
        /// </summary>
        [Fact]
        public void IniSettingsAreTheStartingState()
        {
            string output = HostRun.Started("Using Azerty = True\nShow Radar On Foot = True\nUse Speedo KPH = True\n")
                .Play(Away, "frames 2", "state", "vehicle adder", "speed 20", "key Z", "frames 2", "state", "key N", "frames 2");

            Assert.Contains("[state] radar shown", output);
            Assert.Contains("[text] KPH", output);
            Assert.Contains("[text] 72", output);
            Assert.Single(Regex.Matches(output, "Seatbelt Put On"));
            Assert.True(output.IndexOf("Seatbelt Put On") > output.LastIndexOf("[state]"));

            string defaults = HostRun.Started().Play(Away, "frames 2", "state", "vehicle adder", "speed 20", "frames 2", "key Z", "frames 2");
            Assert.Contains("[state] radar hidden", defaults);
            Assert.Contains("[text] MPH", defaults);
            Assert.Contains("Seatbelt Put On", defaults);
        }

        /// <summary>
        /// A head shot leaves health at 190 and the pistol in hand. A left-hand shot lowers health
        /// to 180, and the weapon becomes Unarmed.
        /// </summary>
        [Fact]
        public void PedsHitInTheHandDropTheirWeapon()
        {
            string output = HostRun.Started().Play(Away, "frames 2", "ped g_m_y_ballaeast_01", "arm Pistol",
                "shoot SkelHead", "peds", "shoot SkelLeftHand", "peds");

            Assert.Contains("health 190 weapon Pistol", output);
            Assert.Contains("health 180 weapon Unarmed", output);
        }

        /// <summary>
        /// The shop door placed beside the player at Away is listed as frozen, and the one placed
        /// near the shop at 29 -1352 as free. The mod-shop door from TuningShops.xml is listed as
        /// frozen while the player stands at Y -120 and as free after the move to Y -128.
        /// </summary>
        [Fact]
        public void ShopAndModShopDoorsOpenNearThem()
        {
            string shop = HostRun.Started().Play(Away, "frames 2", "door -8873588", "props", "goto 29 -1353 29.2", "frames 2", "door -8873588", "props");
            Assert.Contains("[prop] -8873588 at X:500 Y:501 Z:30 frozen", shop);
            Assert.Contains("[prop] -8873588 at X:29 Y:-1352 Z:29.2 free", shop);

            string modShop = HostRun.Started()
                .WithIni("<TuningShopLocations><Location X=\"-340\" Y=\"-137\" Z=\"39\" /></TuningShopLocations>", "TuningShops.xml")
                .Play("goto -340 -120 39", "frames 2", "door prop_com_ls_door_01", "props", "goto -340 -128 39", "frames 2", "props");
            Assert.Contains("-550347177 at X:-340 Y:-119 Z:39 frozen", modShop);
            Assert.Contains("-550347177 at X:-340 Y:-119 Z:39 free", modShop);
        }
    }
}
