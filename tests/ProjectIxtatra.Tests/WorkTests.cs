/*
 * Drives each work job through HostRun with scripted command strings, then checks the printed
 * output and the saved settings text from Ini(). HostRun.Started takes starting settings text, so
 * each test seeds a bank, drug or record value and then asserts exact totals after the job. Play
 * returns what was printed during its commands. One test calls Play twice on the same run, so what
 * the first call saved must still hold in the second. Money checks are worked from the seed: the
 * starting balance plus or minus the job's payments must equal the saved balance.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace ProjectIxtatra.Tests
{
    /// <summary>The work jobs played through the host: LS GAS, Bolt, Downtown Cab, drug dealing, traffic stops.</summary>
    public class WorkTests
    {
        /// <summary>
        /// Command that moves the player to the LS GAS depot coordinates, shared by both LS GAS
        /// tests.
        /// </summary>
        const string Depot = "goto 481.9995 -2172.934 5.918277";
        /// <summary>
        /// Command that moves the player to the Bolt marker, where two Context presses sign up.
        /// </summary>
        const string BoltMarker = "goto 896.239 -144.1529 76.82407";

        /// <summary>
        /// Counts literal occurrences of part: Regex.Escape stops characters such as $ and . in the
        /// expected text from acting as regex syntax, so "$100" matches a dollar sign rather than
        /// an end anchor.
        /// </summary>
        static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

        // ---- LS GAS ----

        [Fact]
        public void LsGasDeliveryRentsTheTruckOnceHaulsTheTrailerAndPaysByJobsDone()
        {
            // Starts already employed by LS GAS with 199 in the bank, so the money can be traced:
            // 199 - 100 rental + 150 pay = 249.
            var run = HostRun.Started("WorksForLSGAS = True\n[MONEY]\nBank Balance = 199\n");
            // Two rounds of follow and VehicleHorn run after the trailer is attached, and the
            // rental must still be charged once across both.
            string output = run.Play(
                "call LS GAS", "frames 2",
                "goto 503 -2142 6", "control Context", "frames 2", "control Context", "frames 2",
                "enter", Depot, "attach", "frames 2",
                "follow", "frames 2", "control VehicleHorn", "wait 6000",
                "follow", "frames 2", "control VehicleHorn", "frames 3");

            // Exactly one rental charge, even though the script plays two horn rounds.
            Assert.Equal(1, Count(output, "LS Gas charged you $100 for truck rental"));
            Assert.Contains("You have been paid $150 from LS Gas.", output);
            string ini = run.Ini();
            Assert.Contains("Bank Balance = 249", ini);
            // Carriage returns are stripped so the \n-joined section text matches whatever line
            // ending the settings file uses.
            Assert.Contains("[LSGAS]\nJobsComplete = 1\nMoneyEarned = 150", ini.Replace("\r", ""));
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void LsGasContractRefusesHeatDeclinesAndOnceAcceptedKeepsTheContactAfterARestart()
        {
            // Starts without the WorksForLSGAS flag, so the contract has to be offered.
            var run = HostRun.Started();
            // Context while wanted 2 is refused; after the wanted level is cleared,
            // ContextSecondary declines and the last two Context presses accept.
            string first = run.Play(
                Depot, "wanted 2", "control Context", "frames 2", "wanted 0",
                "control Context", "wait 1100", "control ContextSecondary", "frames 2",
                "control Context", "wait 1100", "control Context", "frames 2");

            Assert.Contains("COME BACK WHEN YOU DONT HAVE HEAT", first);
            // Declining must not count as accepting, so ACCEPTED appears once.
            Assert.Equal(1, Count(first, "ACCEPTED"));
            // [^\[]* keeps the match inside the Persistent Settings section, because no section
            // header may come between the header and the flag.
            Assert.Matches(@"\[Persistent Settings\][^\[]*WorksForLSGAS = True", run.Ini());

            // A second Play on the same run; the LS GAS contact must still start a delivery and
            // cancel it.
            string second = run.Play("call LS GAS", "frames 2", "call Cancel Delivery", "frames 2");
            Assert.Contains("Enter a truck and attach the trailer", second);
            Assert.Contains("You have canceled the delivery", second);
            Assert.DoesNotContain("[error]", first + second);
        }

        // ---- Bolt ----

        [Fact]
        public void BoltSignUpThenAFarePicksUpTheRiderAndPaysFareAndTipToTheBank()
        {
            var run = HostRun.Started("[MONEY]\nBank Balance = 100\n");
            string output = run.Play(
                BoltMarker, "control Context", "wait 1100", "control Context", "frames 2",
                "vehicle taxi", "call Bolt Job", "frames 2",
                "follow", "frames 2", "control VehicleHorn", "frames 2", "follow", "frames 3");

            Assert.Contains("Wait for the rider", output);
            Assert.Contains("You have been paid $", output);
            string ini = run.Ini();
            // Same section-bounded pattern as the LS GAS flag: Fares = 1 must sit under [BOLT].
            Assert.Matches(@"\[BOLT\][^\[]*Fares = 1", ini);
            // Takes the first Bank Balance value in the settings text.
            int bank = int.Parse(Regex.Match(ini, @"Bank Balance = (\d+)").Groups[1].Value);
            // Accepts 110 through 129, so the payment added to the seeded 100 must be between 10
            // and 29.
            Assert.InRange(bank, 100 + 5 + 5, 100 + 5 + 24);
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void BoltContactDuringAFareCancelsIt()
        {
            // Seeds Has bolt job so the Bolt Job contact offers a fare without the sign-up step.
            string output = HostRun.Started("Has bolt job = True\n").Play(
                "vehicle taxi", "call Bolt Job", "frames 2", "call Cancel Bolt Job", "frames 2", "call Bolt Job", "frames 2");

            Assert.Contains("You have canceled the fare", output);
            // One offer before the cancel and one after it, so canceling leaves the contact
            // usable.
            Assert.Equal(2, Count(output, "New Fare - BOLT"));
            Assert.DoesNotContain("[error]", output);
        }

        // ---- Downtown Cab ----

        [Fact]
        public void DowntownCabComesDrivesToTheWaypointAndChargesTheBankOnGettingOut()
        {
            // Seeds 50 in the bank so the shown fare can be checked against the saved balance.
            var run = HostRun.Started("[MONEY]\nBank Balance = 50\n");
            string output = run.Play(
                "goto 100 100 30", "call Downtown Cab", "frames 3", "control Context", "frames 2",
                "waypoint 500 500 30", "frames 2", "state", "wait 16000", "exit", "frames 2");

            Assert.Contains("A driver is on the way", output);
            Assert.Contains("in vehicle", output);
            Assert.Contains("Fair Price: $2.2", output);
            // With a $2.2 fare shown, the seeded 50 is saved as 48, a whole $2 less.
            Assert.Contains("Bank Balance = 48", run.Ini());
        }

        [Fact]
        public void DowntownCabFareGoesToDebtWithoutFunds()
        {
            // No money is seeded, so the fare cannot come from the bank.
            var run = HostRun.Started();
            run.Play("call Downtown Cab", "frames 3", "control Context", "frames 2", "exit", "frames 2");

            // The same $2 charge goes into Bank Debt instead.
            Assert.Contains("Bank Debt = 2", run.Ini());
        }

        // ---- Drug dealing ----

        [Fact]
        public void DrugOrderConfirmedBecomesAPickupWherePayingAddsTheDrugs()
        {
            var run = HostRun.Started();
            // Accept, accept, three moves down and accept build the order; follow then goes to the
            // pickup, where paying adds the drugs.
            string output = run.Play(
                "money 2000", "call Dealer", "frames 2", "control FrontendAccept", "frames 2",
                "control FrontendAccept", "frames 20", "control FrontendDown", "frames 20", "control FrontendDown",
                "frames 20", "control FrontendDown", "frames 20", "control FrontendAccept", "frames 2",
                "follow", "frames 3", "state");

            Assert.Contains("Order Drugs", output);
            Assert.Contains("ORDER SUCCESS", output);
            // 2000 cash minus the order's 180 leaves 1820.
            Assert.Contains("cash 1820", output);
            Assert.Contains("WeedGrams = 28", run.Ini());
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void DrugSaleAcceptedSpawnsTheBuyerAndTheSalePaysTakesTheDrugsAndAddsReputation()
        {
            // Seeds 100 of each drug so the sale has stock and any change can be seen.
            var run = HostRun.Started("[DRUGS]\nWeedGrams = 100\nCokeGrams = 100\nPills = 100\n");
            // wait 150000 lets a buyer's meet request arrive before Context accepts it.
            string output = run.Play(
                "call Dealer", "frames 2", "control FrontendDown", "frames 20", "control FrontendAccept", "frames 2",
                "wait 150000", "control Context", "frames 2", "follow", "frames 3");

            Assert.Contains("SELLING STARTED", output);
            Assert.Contains("Alright i will see you there soon!", output);
            Assert.Contains("Reputation Increased", output);
            string ini = run.Ini();
            Assert.Contains("Reputation = 1", ini);
            // At least one of the three seeded amounts must have changed, which shows the sale
            // took drugs.
            Assert.DoesNotMatch(@"WeedGrams = 100\s+CokeGrams = 100\s+Pills = 100", ini);
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void DrugSaleWithACopNearbyIsCalledOffAndTakesNothing()
        {
            var run = HostRun.Started("[DRUGS]\nWeedGrams = 100\nCokeGrams = 100\nPills = 100\n");
            // Same script as the paid sale, except a cop ped is spawned after following the buyer.
            string output = run.Play(
                "call Dealer", "frames 2", "control FrontendDown", "frames 20", "control FrontendAccept", "frames 2",
                "wait 150000", "control Context", "frames 2", "follow", "ped s_m_y_cop_01", "frames 3");

            Assert.Contains("Shit its the cops! i don't know you", output);
            Assert.DoesNotContain("Reputation Increased", output);
            // All three amounts stay at the seeded 100.
            Assert.Matches(@"WeedGrams = 100\s+CokeGrams = 100\s+Pills = 100", run.Ini());
        }

        [Fact]
        public void DrugSaleRejectedSpawnsNoBuyer()
        {
            // ContextSecondary rejects the meet request; blips prints the map markers, and none
            // may mention DRUG SALE.
            string output = HostRun.Started().Play(
                "call Dealer", "frames 2", "control FrontendDown", "frames 20", "control FrontendAccept", "frames 2",
                "wait 150000", "control ContextSecondary", "frames 2", "blips");

            Assert.Contains("Can you meet me at", output);
            Assert.DoesNotContain("see you there soon", output);
            Assert.DoesNotContain("DRUG SALE", output);
        }

        [Fact]
        public void StashHouseIsBoughtEnteredAndItsMenuMovesDrugsInAndOut()
        {
            // Seeds 150000 so the $100000 house is affordable, plus 50 grams of weed to stash.
            var run = HostRun.Started("[MONEY]\nBank Balance = 150000\n[DRUGS]\nWeedGrams = 50\n");
            // Buys the house at its outside marker, enters at the interior coordinates, moves weed
            // into the stash and back out through the menu, then uses the exit marker.
            string output = run.Play(
                "goto 351.4391 3404.046 36.51723", "frames 2", "control Context", "frames 2", "control Context", "frames 2",
                "goto 259.7 -1003.9 -99.00864", "frames 2", "control Context", "frames 2",
                "control FrontendAccept", "frames 2", "control FrontendAccept", "frames 2", "control FrontendCancel",
                "frames 20", "control FrontendDown", "frames 20", "control FrontendAccept", "frames 2",
                "control FrontendAccept", "frames 2",
                "goto 266.0 -1007.5 -99.00864", "frames 2", "control Context", "frames 2", "state");

            Assert.Contains("You spent $100000 on a house.", output);
            Assert.Contains("Press ~INPUT_CONTEXT~ to open stash", output);
            Assert.Contains("Weed In Stash: 1 grams", output);
            // After the exit marker, state shows the player back at the house's outside
            // coordinates.
            Assert.Contains("position X:351.4391 Y:3404.046", output);
            string ini = run.Ini();
            Assert.Contains("Purchased = True", ini);
            Assert.Contains("WeedGrams = 50", ini);
            // The weed is back on the player, 50 carried and 0 stashed, after the menu showed 1
            // gram in the stash.
            Assert.Contains("WeedStashed = 0", ini);
        }

        // ---- Traffic stops ----

        const string DriveByPolice = "goto 100 100 30|vehicle taxi|key X|speed 20|wait 3000|traffic police 100 110 30|frames 5";

        [Fact]
        public void TrafficStopWithEngineOffFinesFromTheBankAndSavesTheRecord()
        {
            // Seeds 199 so the fine can be traced: 199 - 130 = 69.
            var run = HostRun.Started("[MONEY]\nBank Balance = 199\n");
            // The shared script is split on | into commands, then the car is brought to speed 0
            // and the stop is waited out.
            string output = run.Play((DriveByPolice + "|speed 0|frames 3|key X|wait 8000").Split('|'));

            Assert.Contains("POLICE: Pull over your vehicle", output);
            Assert.Contains("POLICE: Turn Off Your engine", output);
            Assert.Contains("No Seatbelt", output);
            Assert.Contains("You are free to go", output);
            string ini = run.Ini();
            // One violation is recorded for the stop, which showed No Seatbelt.
            Assert.Contains("DrivingViolations = 1", ini);
            Assert.Contains("Bank Balance = 69", ini);
        }

        [Fact]
        public void SpeedingOnAListedStreetIsFinedPerMphOverIntoDebtWithoutFunds()
        {
            var run = HostRun.Started();
            // Setting the street to Strawberry Ave before the same stop adds a speeding charge.
            string output = run.Play(("street Strawberry Ave|" + DriveByPolice + "|speed 0|frames 3|key X|wait 8000").Split('|'));

            Assert.Contains("Speeding at Strawberry Ave", output);
            // Two violations, against one for the same stop without the street command.
            Assert.Contains("DrivingViolations = 2", run.Ini());
            // \d{3} needs at least three digits, so the debt is 100 or more.
            Assert.Matches(@"Bank Debt = \d{3}", run.Ini());
        }

        [Fact]
        public void FifthViolationImpoundsTheCarAndContextAtItPaysFiveHundredToGetItBack()
        {
            // Four earlier violations, so this stop makes the fifth.
            var run = HostRun.Started("DrivingViolations = 4\n[MONEY]\nBank Balance = 1000\n");
            string output = run.Play(
                "goto 100 100 30", "vehicle taxi", "wait 3000", "traffic police 100 110 30", "wait 20000",
                "goto 400.6754 -1646.785 28.67951", "frames 2", "control Context", "frames 2");

            Assert.Contains("We have impounded your TAXI", output);
            Assert.Contains("You spent $500 at Police Impound.", output);
            // The fifth violation also suspends the license.
            Assert.Contains("LicenseSuspended = True", run.Ini());
        }

        [Fact]
        public void FleeingTheStopGivesStarsWithoutAFine()
        {
            var run = HostRun.Started();
            // Getting out of the car during the stop counts as fleeing.
            string output = run.Play((DriveByPolice + "|exit|wait 2000|state").Split('|'));

            Assert.Contains("wanted 3", output);
            Assert.DoesNotContain("VIOLATIONS", output);
            // No record is written at all, not even a zero count.
            Assert.DoesNotContain("DrivingViolations", run.Ini());
        }

        [Fact]
        public void TheRecordDecaysAndLiftsTheSuspension()
        {
            // Starts at five violations with a suspended license.
            var run = HostRun.Started("DrivingViolations = 5\nLicenseSuspended = True\n");
            string output = run.Play("wait 601000");

            Assert.Contains("You license is no longer suspended", output);
            string ini = run.Ini();
            // One long wait drops the record from 5 to 4, and that lifts the suspension.
            Assert.Contains("DrivingViolations = 4", ini);
            Assert.Contains("LicenseSuspended = False", ini);
        }
    }
}
