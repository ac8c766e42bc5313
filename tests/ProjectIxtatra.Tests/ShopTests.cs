/*
 * Plays shops, food stands, the smoke shop, the inventory menu, the scratchcard, the armor counter
 * and the bank contact through the host. Each test seeds money, inventory or hunger in PS.ini and
 * plays keys from HostRun.Keys. It then checks printed text, the last cash/bank/debt state line
 * and what the mod saved back to PS.ini. Extra ini lines without a section header follow Player
 * Name, so they land in [Persistent Settings].
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ProjectIxtatra.Tests
{
    /// <summary>
    /// Shops, food stands, the smoke shop, eating / drinking / smoking, hunger and thirst, scratchcards, armor and the
    /// bank, played through the host.
    /// </summary>
    public class ShopTests
    {
        /// <summary>
        /// Each goto starts with a lower-case word, so Keys passes it through as a host command.
        /// </summary>
        const string Store = "goto 29.93695 -1356.641 29.20197";      // Strawberry 24/7
        const string SmokeShop = "goto -1172.102 -1571.895 4.664";
        const string AmmuNation = "goto 16.19316 -1125.222 28.7045";

        /// <summary>
        /// Flattens single commands and command arrays into one list; any other part type throws
        /// InvalidCastException.
        /// </summary>
        static string[] Steps(params object[] parts) =>
            parts.SelectMany(p => p is string[] many ? many : new[] { (string)p }).ToArray();

        /// <summary>The last "[state] cash … bank … debt …" line.</summary>
        static string LastMoney(string output) =>
            output.Split('\n').Last(l => l.StartsWith("[state] cash")).Trim();

        /// <summary>
        /// True when the latest health state line ends with "control True". Last throws if no state
        /// was printed.
        /// </summary>
        static bool LastControl(string output) =>
            output.Split('\n').Last(l => l.StartsWith("[state] health")).Trim().EndsWith("control True");

        // Store › Drinks › Mt Chilliad Water, bought twice.
        static readonly string[] BuyWaterTwice = HostRun.Keys(Store, "frames 2", "control Context", "W2", "A D A A");

        [Fact]
        public void StoreTakesCashThenBankAddsToInventoryAndGivesControlBackOnClose()
        {
            // Five cash and four in the bank: the first $4 water comes from cash (5→1) and the
            // second from the bank (4→0).
            HostRun run = HostRun.Started("[MONEY]\nBank Balance = 4\n");
            // C2 cancels out of both menu levels before the state line, so control should be back.
            string output = run.Play(Steps("money 5", BuyWaterTwice, HostRun.Keys("C2"), "state"));

            Assert.Contains("[text] You purchased 1 Water Bottle for $4. You have 1 out of 20 in inventory", output);
            Assert.Contains("You have 2 out of 20 in inventory", output);
            Assert.Equal("[state] cash 1 bank 0 debt 0", LastMoney(output));
            // The upper-case key is the one the mod wrote for the new stock.
            Assert.Contains("WATER = 2", run.Ini());
            Assert.True(LastControl(output));
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void StoreRefusesWithLowFundsAndAboveTwentyOfAKind()
        {
            // With no money at all, the purchase is refused and no water key is written.
            HostRun broke = HostRun.Started();
            Assert.Contains("[text] Low Funds", broke.Play(BuyWaterTwice));
            Assert.DoesNotContain("WATER", broke.Ini());

            // At 19, the first purchase reaches 20 and costs $4 from the bank (50→46); the second
            // must be refused. The seeded key's spelling is kept.
            HostRun full = HostRun.Started("[INVENTORY]\nWater = 19\n[MONEY]\nBank Balance = 50\n");
            string output = full.Play(Steps(BuyWaterTwice, "state"));
            Assert.Contains("[text] Purchase failed max of type in inventory", output);
            Assert.Contains("Water = 20", full.Ini());
            Assert.Equal("[state] cash 0 bank 46 debt 0", LastMoney(output));
        }

        [Fact]
        public void StoreMiscSellsFishingRodBaitJerryCanAndScratchcards()
        {
            // Rod 25 + bait 2 + jerry can 45 + scratchcard 5 = 77, so a 100 bank leaves 23.
            HostRun run = HostRun.Started("[MONEY]\nBank Balance = 100\n[FISHING]\nRods In Inventory = 0\n");
            // Store › Miscellaneous (last, reached upwards) › rod, bait, jerry can, scratchcard.
            string output = run.Play(HostRun.Keys(Store, "frames 2", "control Context", "W2", "U A A D A D A D A", "state"));

            Assert.Contains("[text] You purchased a fishing rod for $25", output);
            Assert.Contains("[text] You purchased fish bait for $2 10 out of 100 in inventory", output);
            Assert.Contains("[text] Purchased for $45", output);
            Assert.Contains("[text] Purchased a Scratchcard for $5 You have 1 in inventory", output);
            Assert.Equal("[state] cash 0 bank 23 debt 0", LastMoney(output));
            string ini = run.Ini();
            Assert.Contains("Rods In Inventory = 1", ini);
            Assert.Contains("Bait In Inventory = 10", ini);
            Assert.Contains("Scratchcards = 1", ini);
        }

        [Fact]
        public void FoodStandsOpenAtTheirSpotsAndSell()
        {
            // Each stand is tested in its own game folder: $20 cash, one accept to buy the first
            // item, one cancel to close.
            string[] Stand(string position) => HostRun.Keys("money 20", "goto " + position, "frames 2", "control Context", "W2", "A C", "state");

            HostRun hotdog = HostRun.Started();
            string output = hotdog.Play(Stand("-1613.505 -959.5275 12.92637"));
            Assert.Contains("[text] You purchased 1 Hot-dog for $5.", output);
            Assert.Contains("HOTDOG = 1", hotdog.Ini());
            // 20 cash minus the $5 hot-dog leaves 15.
            Assert.Equal("[state] cash 15 bank 0 debt 0", LastMoney(output));
            Assert.True(LastControl(output));

            HostRun burger = HostRun.Started();
            Assert.Contains("[text] You purchased 1 Burger for $7.", burger.Play(Stand("-1586.12 -1193.07 1.81")));
            Assert.Contains("BURGER = 1", burger.Ini());

            HostRun fruit = HostRun.Started();
            Assert.Contains("[text] You purchased 1 Apple for $1.", fruit.Play(Stand("-472.4251 -10.16435 45.31074")));
            Assert.Contains("Apple = 1", fruit.Ini());
        }

        [Fact]
        public void SmokeShopSellsInOpeningHoursGivesControlBackAndIsClosedAtNight()
        {
            HostRun run = HostRun.Started();
            string output = run.Play(HostRun.Keys("money 20", SmokeShop, "frames 2", "control Context", "W2", "A C", "state"));

            Assert.Contains("[text] You purchased 1 Head Crusher Haze for $7.", output);
            Assert.Contains("SPLIFFHC = 1", run.Ini());
            Assert.True(LastControl(output));

            // 21:30 is after the 8pm closing, so the shop's menu text must not appear.
            output = HostRun.Started().Play(HostRun.Keys("time 21:30", SmokeShop, "frames 2", "control Context", "W2"));
            Assert.Contains("[help] Smoke on the water is open 8am - 8pm  Monday to Sunday.", output);
            Assert.DoesNotContain("Only the finest sold here", output);
        }

        // Inventory (I) › Drinks is the last entry, Foods the one above it, Smokes the one above that.
        static readonly string[] Drinks = HostRun.Keys("key I", "frames 2", "U A");
        /// <summary>
        /// U wraps from the top entry to the last, so U2 and U3 reach the second and third from the
        /// bottom.
        /// </summary>
        static readonly string[] Foods = HostRun.Keys("key I", "frames 2", "U2 A");
        static readonly string[] Smokes = HostRun.Keys("key I", "frames 2", "U3 A");

        [Fact]
        public void EatingUsesOneFromInventoryAndFillsHungerUpToAHundred()
        {
            // From 90, one sandwich must cap hunger at 100. The ini checks make sure saving adds
            // no [SETTINGS] or [UltimateConfig] sections.
            HostRun run = HostRun.Started("SavedHunger = 90\n[INVENTORY]\nSandwich = 2\n");
            string output = run.Play(Steps(Foods, HostRun.Keys("A")));

            Assert.Contains("[text] Eating", output);
            string ini = run.Ini();
            Assert.Contains("Sandwich = 1", ini);
            Assert.Contains("SavedHunger = 100", ini);
            Assert.DoesNotContain("[SETTINGS]", ini);
            Assert.DoesNotContain("[UltimateConfig]", ini);
        }

        [Fact]
        public void DrinkingAlcoholRaisesHydrationAndMakesDrunkUntilItWearsOff()
        {
            // Beer is the last drink.
            HostRun run = HostRun.Started("SavedHydration = 50\nDrinkDrainRate = 1000000\n[INVENTORY]\nBeer = 1\n");
            // The very large drain rate is set because the exact 60 below relies on no thirst
            // drain during the 60-second wait.
            string output = run.Play(Steps(Drinks, HostRun.Keys("U A"), "wait 60000"));

            Assert.Contains("[text] Drinking", output);
            Assert.Contains("[text] The effects of alcohol have worn off", output);
            string ini = run.Ini();
            Assert.Contains("Beer = 0", ini);
            Assert.Contains("SavedHydration = 60", ini);
            Assert.DoesNotContain("[UltimateConfig]", ini);
        }

        [Fact]
        public void SmokingASpliffUsesOneAndTheHighWearsOff()
        {
            HostRun run = HostRun.Started("[INVENTORY]\nSpliffHC = 1\n");
            // D moves from the first smoke to the second, the spliff.
            string output = run.Play(Steps(Smokes, HostRun.Keys("D A"), "wait 120000"));

            Assert.Contains("[text] Smoking Blunt", output);
            Assert.Contains("[text] The effects of weed have worn off", output);
            Assert.Contains("SpliffHC = 0", run.Ini());
        }

        [Fact]
        public void ConsumingWithNoStockIsRefused()
        {
            HostRun run = HostRun.Started("SavedHunger = 50\n");
            // No Sandwich key is seeded, so the stock counts as none.
            string output = run.Play(Steps(Foods, HostRun.Keys("A")));

            Assert.Contains("[text] Not enough left in inventory", output);
            Assert.DoesNotContain("[text] Eating", output);
        }

        [Fact]
        public void HungerAndThirstDrainAtTheIniRatesAndPassingOutRecovers()
        {
            // Hunger starts at 1 with fast drain, so the player passes out within the wait. The
            // regexes only ask that both values end in the 50s afterwards.
            HostRun run = HostRun.Started("SavedHunger = 1\nFoodDrainRate = 1000\nDrinkDrainRate = 500\n");
            string output = run.Play("wait 12000");

            Assert.Contains("[text] You passed out!", output);
            string ini = run.Ini();
            Assert.Matches(new Regex(@"SavedHunger = 5\d"), ini);
            Assert.Matches(new Regex(@"SavedHydration = 5\d"), ini);
        }

        [Fact]
        public void NewPlayerStartsFed()
        {
            // No SavedHunger is seeded, so this is the new-player value, and nothing must warn
            // within the same wait.
            string output = HostRun.Started().Play("wait 12000");

            Assert.DoesNotContain("passed out", output);
            Assert.DoesNotContain("Risk of passing out", output);
        }

        // Inventory › "$5 Scratchcard" is the fifth entry from the top (separators are passed over).
        static readonly string[] UseScratchcard = HostRun.Keys("key I", "frames 2", "D4 A");

        [Fact]
        public void ScratchcardRevealsSixSlotsAndPaysAWinIntoTheBank()
        {
            HostRun run = HostRun.Started("[MONEY]\nBank Balance = 50\n[INVENTORY]\nScratchcards = 1\n");
            // Six SkipCutscene presses, a frame apart, reveal the six slots before the payout
            // wait.
            string output = run.Play(Steps(UseScratchcard,
                Enumerable.Repeat(new[] { "control SkipCutscene", "frames 1" }, 6).SelectMany(s => s).ToArray(), "wait 2500", "state"));

            // The six symbols shown decide the prize: three of a kind pays, the largest kind first.
            var symbols = Regex.Matches(output, @"\[texture\] ProjectIxtatra/(\w+)Logo").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(6, symbols.Count);
            // Six slots can hold two kinds of three, so the table is ordered largest first. Milk,
            // Milk, Milk, Cheese, Cheese, Cheese pays 100, not 10. FirstOrDefault yields 0 when no
            // kind reaches three, which expects the loss text.
            int prize = new[] { ("Cow", 100000), ("Money", 1000), ("Milk", 100), ("Cheese", 10) }
                .Where(k => symbols.Count(x => x == k.Item1) >= 3).Select(k => k.Item2).FirstOrDefault();
            // The trailing \s stops $100 from matching inside $1000.
            Assert.Matches(prize > 0 ? $@"\[text\] You won (the jackpot of )?\${prize}\s" : @"\[text\] You lost", output);
            // Winnings go to the bank, not to cash.
            Assert.Equal($"[state] cash 0 bank {50 + prize} debt 0", LastMoney(output));
            Assert.Contains("Scratchcards = 0", run.Ini());
            Assert.True(LastControl(output));
        }

        [Fact]
        public void ScratchcardWithNoneInInventoryIsRefused()
        {
            // A fresh game folder has no scratchcards.
            Assert.Contains("[text] Not enough in inventory", HostRun.Started().Play(UseScratchcard));
        }

        [Fact]
        public void ArmorCounterSellsFromTheBankAndThePlateIsPutOnFromHealing()
        {
            HostRun run = HostRun.Started("[MONEY]\nBank Balance = 500\n");
            // Buys one small plate at the counter, then opens the inventory, moves down one entry
            // and puts it on.
            string output = run.Play(HostRun.Keys(AmmuNation, "frames 2", "control Context", "W2", "A C",
                "key I", "frames 2", "A D A", "state"));

            Assert.Contains("[text] 1 Small Armor Plate added You have 1 out of 5 in inventory", output);
            Assert.Contains("[text] Small armor put on", output);
            Assert.Contains("armor 20", output);
            string ini = run.Ini();
            Assert.Contains("Armor Small In Inventory = 0", ini);
            // The regex leaves the last digit open, so only a remaining balance between 100 and
            // 109 is required.
            Assert.Matches(new Regex(@"Bank Balance = 10\d"), ini);
        }

        [Fact]
        public void BankContactDepositsWithdrawsAndPaysDebt()
        {
            // $500 cash with 10 in the bank and 50 debt.
            HostRun run = HostRun.Started("[MONEY]\nBank Balance = 10\nBank Debt = 50\n");
            // Three menu trips: deposit 100 (cash 400, bank 110), withdraw 1 (cash 401, bank 109),
            // then pay the debt, which takes 50 from the bank (59, debt 0).
            string output = run.Play(Steps("money 500", "frames 2", "call Maze Bank", "frames 2",
                HostRun.Keys("D A R A"), "state",
                HostRun.Keys("C D A A"), "state",
                HostRun.Keys("C D A"), "state"));

            Assert.Contains("[text] You deposited an amount of 100 in  to your bank account", output);
            Assert.Contains("[state] cash 400 bank 110 debt 50", output);
            Assert.Contains("[text] You withdrew $1 from  your bank account.", output);
            Assert.Contains("[state] cash 401 bank 109 debt 50", output);
            Assert.Contains("[notification] Maze Bank - Debt: Tester your debt is now cleared You paid 50", output);
            Assert.Equal("[state] cash 401 bank 59 debt 0", LastMoney(output));
        }

        [Fact]
        public void WeeklyInterestIsPaidOnceOnMonday()
        {
            // The game clock starts on a Monday.
            HostRun run = HostRun.Started("[MONEY]\nBank Balance = 1000\n");
            // A hundred frames give the check several chances to fire; Single requires the message
            // exactly once. 1000 in the bank earns 9, saved as 1009.
            string output = run.Play("frames 100");

            Assert.Single(Regex.Matches(output, "You gained a weekly interest amount of: \\$9 in your account"));
            Assert.Contains("Bank Balance = 1009", run.Ini());
        }
    }
}
