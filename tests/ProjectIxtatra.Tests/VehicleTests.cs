/*
 * Runs the mod end to end through HostRun and checks what the host printed and what it left in the
 * Settings folder. Each test gets a fresh game folder with a finished-first-run PS.ini. Tests that
 * span two sessions reuse one HostRun, so the second Play reads the files the first one wrote.
 * Shop tests start from AtShop, which writes a bank balance and one tuning spot, and InShop, which
 * puts the steps that open the shop and pay the service charge before the test's own keys. Money
 * checks read the "[state] cash" lines through Bank and Spent.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace ProjectIxtatra.Tests
{
    public class VehicleTests
    {
        /// <summary>
        /// One tuning spot at 0,0,0, written as TuningShops.xml by AtShop so the shop tests have a
        /// spot without saving one through the menu.
        /// </summary>
        const string Spot = "<TuningShopLocations><Location X=\"0\" Y=\"0\" Z=\"0\" /></TuningShopLocations>";

        /// <summary>
        /// Menu moves as the host takes them: "D3" is FrontendDown three times, "A" accept, "U" up, "C" cancel; each
        /// press gets a frame of its own so a repeated press counts again. Anything else is a host command.
        /// </summary>
        static HostRun AtShop(int bank) => HostRun.Started("[MONEY]\nBank Balance = " + bank + "\n").WithIni(Spot, "TuningShops.xml");

        /// <summary>In a vehicle at the spot: Context opens the shop, the service charge is paid, Customize opens.</summary>
        static string[] InShop(params string[] steps) =>
            HostRun.Keys(new[] { "frames 5", "vehicle taxi", "state", "control Context", "frames 2", "A", "A" }.Concat(steps).ToArray());

        /// <summary>
        /// Gives the last cash line, so the balances after every command have run; Last throws if
        /// no "state" command printed one.
        /// </summary>
        static string Bank(string output) => output.Split('\n').Last(l => l.StartsWith("[state] cash"));

        /// <summary>What the bank lost between the first and the last state line.</summary>
        static int Spent(string output)
        {
            // Field 4 of a line such as "[state] cash 0 bank 800 debt 0" is the bank figure, here
            // 800; int.Parse throws if that field is not a whole number.
            int[] banks = output.Split('\n').Where(l => l.StartsWith("[state] cash")).Select(l => int.Parse(l.Split(' ')[4])).ToArray();
            // Only the net change counts: InShop prints a state line before the charge, so
            // AtShop(1000) ending at 800 gives 200; a single state line gives 0.
            return banks.First() - banks.Last();
        }

        [Fact]
        public void SeatbeltEngineAndCruiseKeys()
        {
            // Z, B and VehicleBrake drive the seatbelt and cruise texts; "speed 30" after cruise
            // is on at 20 checks whether the set speed is held.
            string output = HostRun.Started().Play("frames 5", "vehicle taxi", "key Z", "key X", "state",
                "speed 20", "key B", "speed 30", "frames 3", "state", "control VehicleBrake", "frames 2", "key Z",
                "key B", "exit", "key Q", "enter", "speed 30", "frames 3", "state", "key Z");
            string[] states = output.Split('\n').Where(l => l.StartsWith("[state] in vehicle")).ToArray();

            // Substring(7) drops the "[text] " prefix and Trim strips a trailing carriage return
            // left by splitting on '\n'.
            Assert.Equal(new[] { "Seatbelt Put On", "Cruise Control Enabled", "Cruise Control Disabled", "Seatbelt Taken Off", "Cruise Control Enabled", "Seatbelt Put On" },
                output.Split('\n').Where(l => l.StartsWith("[text] Seatbelt") || l.StartsWith("[text] Cruise")).Select(l => l.Substring(7).Trim()));
            Assert.EndsWith("speed 0.0 engine on", states[0]);
            // Cruise was enabled at 20, so the later "speed 30" still reads 20.0 three frames on.
            Assert.Contains("speed 20.0", states[1]);
            // After exit, Q and enter, speed 30 stands, though no further Cruise text is printed
            // after the second enable.
            Assert.Contains("speed 30.0", states[2]);
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void VehicleMenuStartsTheEngineOpensHoodAndWindowAndSwapsTheSpeedUnit()
        {
            // Keys turns "U3" into three FrontendUp presses, each followed by "frames 1"; "state"
            // and "frames 2" start lower-case and pass through as host commands.
            string output = HostRun.Started().Play(HostRun.Keys("frames 5", "vehicle taxi", "speed 10", "key F11", "D", "A",
                "U3", "A", "U2", "A", "D4", "A", "C", "D", "A", "A", "A", "state", "C3",
                "D", "A", "A", "A", "frames 2", "U", "A", "frames 2"));

            Assert.Contains("speed 10.0 engine on", output);
            Assert.Contains("doors open [Hood] windows down [FrontLeftWindow]", output);
            Assert.Contains("[text] KPH", output);
            Assert.Contains("[text] MPH", output);
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void OnFootAtTheFrontOfTheLastCarContextOpensTheHood()
        {
            // The player leaves the taxi at 500 500 and steps one unit along Y before Context;
            // "wait 2000" lets time pass before state is printed.
            string output = HostRun.Started().Play("frames 5", "goto 500 500 30", "vehicle taxi", "exit", "goto 500 501 30", "frames 2",
                "control Context", "wait 2000", "state");

            Assert.Contains("doors open [Hood]", output);
        }

        [Fact]
        public void ExcludedVehicleIsLoadedAtStartAndCanUseFuelAgain()
        {
            var run = HostRun.Started();
            // The first session excludes the taxi from fuel use through the F11 menu, which writes
            // ExcludedVehicles.xml.
            string first = run.Play(HostRun.Keys("frames 5", "vehicle taxi", "key F11", "D", "A", "D3", "A", "frames 2"));
            string excluded = File.ReadAllText(Path.Combine(run.Settings, "ExcludedVehicles.xml"));
            // A second Play in the same folder starts a new host, so the exclusion must be read
            // from the file at start.
            string second = run.Play(HostRun.Keys("frames 5", "vehicle taxi", "key X", "wait 10100", "state",
                "key F11", "D", "A", "D4", "A", "frames 2"));

            Assert.Contains("will no longer use fuel", first);
            Assert.Contains("<Name>TAXI</Name>", excluded);
            // Ten seconds of running engine leave the excluded taxi at 65, where a fuel-using one
            // drops to 64.
            Assert.Contains("fuel 65", second);
            Assert.Contains("will now use fuel again", second);
            // Only output before the re-enable message is checked; IndexOf gives -1 if that
            // message is missing, and Substring then throws.
            Assert.DoesNotContain("LOW FUEL", second.Substring(0, second.IndexOf("will now use fuel again")));
        }

        [Fact]
        public void FuelFallsWithTheEngineRunningAndWarnsWhenLow()
        {
            // The taxi starts at 65 and 10.1 seconds with the engine on bring it to 64, low enough
            // for the warning.
            string output = HostRun.Started().Play("frames 5", "vehicle taxi", "key X", "wait 10100", "state");

            Assert.Contains("[help] WARNING LOW FUEL", output);
            Assert.Contains("fuel 64", output);
        }

        /// <summary>
        /// Each row is one payer: 11 gallons at $3.2 is $35.2, so bank 100 becomes 65; bank 10
        /// cannot cover it and the 35 goes to debt; dirty cash 100 pays and leaves bank and debt at
        /// 0.
        /// </summary>
        [Theory]
        [InlineData("[MONEY]\nBank Balance = 100\n", "bank 65 debt 0", "You spent $35.2 on 11 gallons.")]
        [InlineData("[MONEY]\nBank Balance = 10\n", "bank 10 debt 35", "a charge of 35 has been added to your debt")]
        [InlineData("[MONEY]\nDirty Cash = 100\n", "bank 0 debt 0", "You spent $35.2 on 11 gallons.")]
        public void PumpRefuelsInStepsAndBillsCashThenBankThenDebt(string money, string balances, string notice)
        {
            var run = HostRun.Started(money);
            // The taxi stands beside a pump prop at 1774 6422; Context starts refueling and "wait
            // 6000" lets the steps run.
            string output = run.Play("frames 5", "goto 1774 6422 35", "prop prop_gas_pump_1a", "vehicle taxi", "frames 2",
                "control Context", "wait 6000", "state");

            Assert.Contains("Press ~Input_Context~ to start refueling", output);
            Assert.Contains("Current Price: $3.2", output);
            Assert.Contains(notice, output);
            Assert.Contains("fuel 270", output);
            // Balances are taken from the last state line only, after the charge.
            Assert.Contains(balances, Bank(output));
        }

        [Fact]
        public void JerryCanOnFootAddsFuelAndUsesTheCan()
        {
            // On foot with a petrol can, ContextSecondary starts refueling without a vehicle being
            // driven.
            string output = HostRun.Started().Play("frames 5", "vehicle taxi", "exit", "weapon PetrolCan 1000", "frames 2",
                "control ContextSecondary", "wait 3000", "state");

            Assert.Contains("Press ~INPUT_CONTEXT_SECONDARY~ to start refueling", output);
            Assert.Contains("fuel 89", output);
        }

        [Fact]
        public void JerryCanFillsTheCarBesideThePlayerNotTheLastOneDriven()
        {
            // The rumpo is spawned 1.5 units from the player, while the taxi stays where it was
            // left.
            string output = HostRun.Started().Play("frames 5", "vehicle taxi", "exit", "goto 300 300 30", "traffic rumpo 301.5 300 30",
                "weapon PetrolCan 1000", "frames 2", "control ContextSecondary", "wait 3000", "state");

            // The stop prompt shows refueling started on the nearby car.
            Assert.Contains("Press ~INPUT_CONTEXT~ to stop refueling", output);
            // The taxi, the last car driven, keeps the 65 it had before the can was used.
            Assert.Contains(" fuel 65 ", output.Substring(output.LastIndexOf("[state] car plate")));
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void SavedVehicleGetsABlipIsRestoredOnTheNextStartAndLocks()
        {
            var run = HostRun.Started();
            // A second car, its engine run down to fuel 64, saved at another place.
            string saved = run.Play(HostRun.Keys("frames 5", "goto 10 20 30", "vehicle taxi", "key F11", "D", "A", "D", "A", "frames 2",
                "C2", "exit", "goto 400 -1000 30", "vehicle rumpo", "key X", "wait 10100", "key X", "key F11", "A", "A", "frames 2", "blips"));
            // The second start reads SavedVehicles.xml; "frames 200" lets loading finish before
            // blips are listed and the rumpo is entered.
            string restored = run.Play("frames 200", "blips", "goto 402 -1000 30", "enter", "frames 2", "state", "exit",
                "goto 11 20 30", "frames 2", "control Context", "frames 2", "state");

            Assert.Contains("has been saved", saved);
            Assert.Contains("[blip] TAXI at X:10 Y:20 Z:30", saved);
            Assert.Contains("<Registration>", File.ReadAllText(Path.Combine(run.Settings, "SavedVehicles.xml")));
            Assert.Contains("[text] Loaded 2 vehicles!", restored);
            Assert.Contains("[blip] TAXI at X:10 Y:20 Z:30", restored);
            Assert.Contains("[blip] RUMPO at X:400 Y:-1000 Z:30", restored);
            Assert.Contains("fuel 64 lock", restored);
            Assert.Contains("to lock TAXI", restored);
            Assert.Contains("to unlock the your TAXI", restored);
        }

        [Fact]
        public void DeletedVehicleLosesItsRecordAndBlip()
        {
            var run = HostRun.Started();
            // Saved first, then deleted from the same menu after "wait 3100", then blips are
            // listed.
            string output = run.Play(HostRun.Keys("frames 5", "vehicle taxi", "key F11", "D", "A", "D", "A", "wait 3100", "D", "A", "frames 2", "blips"));

            Assert.Contains("deleted from world", output);
            Assert.DoesNotContain("[blip] TAXI", output);
            // The record written by the save is gone from the file.
            Assert.DoesNotContain("<Vehicle>", File.ReadAllText(Path.Combine(run.Settings, "SavedVehicles.xml")));
        }

        [Fact]
        public void SavedWheelsComeBackOnTheNextStart()
        {
            var run = HostRun.Started();
            run.Play("frames 5", "vehicle taxi", "frames 1");
            string file = Path.Combine(run.Settings, "SavedVehicles.xml");
            // A hand-written record with WheelType 1 and FrontWheels 3, replacing whatever the
            // first run saved.
            File.WriteAllText(file, "<Vehicles><Vehicle><Model>-956048545</Model><Registration>W</Registration><Position><X>0</X><Y>0</Y><Z>0</Z></Position>"
                + "<WheelType>1</WheelType><Mods><FrontWheels>3</FrontWheels></Mods></Vehicle></Vehicles>");
            // "frames 200" lets the record load before "enter" gets into the restored car.
            string output = run.Play("frames 200", "enter", "state");

            Assert.Contains("[text] Loaded 1 vehicles!", output);
            Assert.Contains("FrontWheel=3", output);
        }

        [Fact]
        public void SavedVehicleComesBackWhereItWasUnderACommaDecimalLocale()
        {
            var run = HostRun.Started();
            // Decimals are written with points, as the file uses regardless of locale.
            File.WriteAllText(Path.Combine(run.Settings, "SavedVehicles.xml"), "<Vehicles><Vehicle><Model>-956048545</Model><Registration>W</Registration>"
                + "<FuelLevel>42.5</FuelLevel><Position><X>10.5</X><Y>20.25</Y><Z>30</Z></Position></Vehicle></Vehicles>");
            // Under de_DE a comma is the decimal mark; Play reads Locale when it starts the host.
            run.Locale = "de_DE.UTF-8";
            string output = run.Play("frames 200", "goto 10 20 30", "enter", "frames 2", "state");

            // The trailing space after 43 rules out a misread such as 425; 42.5 is printed as 43,
            // and "goto 10 20 30" is next to the saved position so "enter" finds the car.
            Assert.Contains("car plate 'W' fuel 43 ", output);
        }

        [Fact]
        public void SaveTuningSpotThenContextInAVehicleOpensTheShop()
        {
            var run = HostRun.Started();
            // The menu keys save a tuning spot at 100 200 30 and C3 closes the menus; the car then
            // stands three units away when Context is pressed.
            string output = run.Play(HostRun.Keys("frames 5", "goto 100 200 30", "key F11", "D2", "A", "D", "A", "U", "A", "frames 2", "C3",
                "vehicle taxi", "goto 100 203 30", "control Context", "frames 2"));

            Assert.Contains("[text] Tuning spot saved successfully.", output);
            Assert.Contains("<Location X=\"100\" Y=\"200\" Z=\"30\" />", run.Ini("TuningShops.xml"));
            Assert.Contains("MENU:  | LS Customs", output);
        }

        [Fact]
        public void BuiltInTuningSpotsHaveAllThreeCoordinates()
        {
            // 731 -1088 22 lies at one of the built-in spots, so its prompt shows once the car is
            // there.
            string output = HostRun.Started().Play("frames 5", "goto 731 -1088 22", "vehicle taxi", "frames 2");

            Assert.Contains("[help] Press ~INPUT_CONTEXT~ to browse the mod shop", output);
        }

        [Fact]
        public void OnFootAtASpotTheShopStaysShut()
        {
            // No vehicle is spawned, so Context on foot must not open LS Customs.
            string output = AtShop(5000).Play("frames 5", "control Context", "frames 3");

            Assert.DoesNotContain("LS Customs", output);
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void ServiceChargeComesFromTheBank()
        {
            // Bank 1000 before the charge and 800 after gives 200.
            string output = AtShop(1000).Play(InShop("state"));

            Assert.Contains("[text] Spent $200 on service charge", output);
            Assert.Contains("MENU:  | Customize", output);
            Assert.Equal(200, Spent(output));
        }

        [Fact]
        public void BoughtPartStaysAndClosingWithoutBuyingPutsItBack()
        {
            // The second spoiler row is bought, then the cursor moves down and C closes without
            // buying, so the previewed row must be undone.
            string output = AtShop(1000).Play(InShop("A", "D2", "A", "frames 2", "D", "state", "C", "frames 2", "state"));

            Assert.Contains("[text] Purchased for $200", output);
            Assert.Contains("car mods [Spoilers=2]", output);
            // 200 service charge plus the 200 part.
            Assert.Equal(400, Spent(output));
            // Splitting on " toggles" cuts the state line so EndsWith looks only at the mods list.
            Assert.EndsWith("car mods [Spoilers=1]", output.Split('\n').Last(l => l.Contains("car mods")).Split(new[] { " toggles" }, System.StringSplitOptions.None)[0]);
        }

        [Fact]
        public void PerformanceLevelAndTurboAreBoughtFromTheBank()
        {
            // 1300 and 500 for the parts plus the 200 service charge make 2000.
            string output = AtShop(5000).Play(InShop("U3", "A", "A", "D", "A", "frames 2", "C", "U", "A", "frames 2", "state"));

            Assert.Contains("[text] Purchased for $1300", output);
            Assert.Contains("[text] Purchased for $500", output);
            Assert.Contains("car mods [Engine=0]", output);
            Assert.Contains("toggles [Turbo", output);
            Assert.Equal(2000, Spent(output));
        }

        [Fact]
        public void SuspensionRowsAreNamedByTheGameValueAndChargeThePriceShown()
        {
            string output = AtShop(5000).Play(InShop("U3", "A", "D3", "A", "D4", "A", "frames 2", "state"));

            Assert.Contains(" > Stock Suspension  [$200]", output);
            Assert.Contains("[text] Purchased for $620", output);
            // 200 service charge plus the 620 suspension.
            Assert.Equal(820, Spent(output));
        }

        [Fact]
        public void XenonBoxSyncedWithTheCarOnReopenChargesNothing()
        {
            // Xenon ticked and unticked leaves its colour on the car, so the reopened shop shows the box ticked.
            string output = AtShop(5000).Play(InShop("U2", "A", "D", "A", "A", "frames 2", "C4", "W3", "control Context", "frames 2", "state"));

            // Spent covers both visits; the reopened shop must add nothing for the box it shows
            // ticked.
            Assert.Equal(600, Spent(output));
        }

        [Fact]
        public void XenonAndNeonAreFitted()
        {
            string output = AtShop(5000).Play(InShop("U2", "A", "D", "A", "D", "A", "A", "frames 2", "state"));

            Assert.Contains("XenonHeadlights", output);
            Assert.Contains("neon [Left]", output);
            // Total includes the 200 service charge.
            Assert.Equal(700, Spent(output));
        }

        [Fact]
        public void WheelsBulletproofAndDriftTiresAndWindowTintApply()
        {
            // After the first purchase and the menu changes, C returns to the category list; "D22"
            // then reaches the tint rows.
            string output = AtShop(5000).Play(InShop("D15", "A", "A", "D", "C", "U", "A", "U", "A", "frames 2", "C", "D22", "A", "D2", "A", "frames 2", "state"));

            Assert.Contains("FrontWheel=0", output);
            Assert.Contains("bulletproof True", output);
            Assert.Contains("drift True", output);
            Assert.Contains("tint LightSmoke", output);
            // Total includes the 200 service charge.
            Assert.Equal(910, Spent(output));
        }

        [Fact]
        public void PaintExtrasAndPlateTextApply()
        {
            // Keys is called directly instead of InShop so "extras 1" runs before the shop opens;
            // "type IXTATRA" is lower-case and passes through as a host command.
            string output = AtShop(5000).Play(HostRun.Keys(new[] { "frames 5", "vehicle taxi", "extras 1", "control Context", "frames 2", "A", "A",
                "U4", "A", "A", "A", "D", "C3", "U", "A", "A", "frames 1", "C", "D4", "A", "D", "type IXTATRA", "A", "frames 2", "state" }));

            Assert.Contains("colours 27/0", output);
            Assert.Contains("extras on [1]", output);
            Assert.Contains("plate 'IXTATRA'", output);
            Assert.Contains("[text] Purchased for $50", output);
        }

        [Fact]
        public void WithoutFundsAPartIsNotBought()
        {
            // After the 200 service charge the bank holds 50, too little for the part.
            string output = AtShop(250).Play(InShop("A", "D", "A", "frames 2", "state", "C", "frames 2", "state"));

            Assert.DoesNotContain("Purchased", output);
            Assert.Equal(200, Spent(output));
            // The last mods line, after closing, still shows an empty list.
            Assert.Contains("car mods []", output.Split('\n').Last(l => l.Contains("car mods")));
        }
    }
}
