/*
 * Drives the script's activities end to end through HostRun: each test seeds settings text, plays
 * a list of host commands, then checks the printed output lines and the INI or Weapons.xml the run
 * leaves behind. Output lines are matched by their bracketed tags, such as [text], [help] and
 * [notification]. Value reads one key back from one section of the INI so that numbers can be
 * compared after the play, and Weapons reads the saved weapon list. Tests that call Play twice on
 * one HostRun check that what the first play saved is what the second one loads.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ProjectIxtatra.Tests
{
    /// <summary>
    /// Fishing, hunting, dumpster diving and scrap, the arms dealer and weapons persistence, played through the host.
    /// </summary>
    public class ActivityTests
    {
        /// <summary>
        /// Teleport commands to the spots where the activities are offered. Each constant is a
        /// whole host command, so it goes straight into a Play or Keys list.
        /// </summary>
        const string FishingSpot = "goto -818.0934 -265.5983 0.4513415";
        const string LicenceCounter = "goto 12.73841 -1105.66 29.797";
        const string Butcher = "goto -42.20312 -1474.347 31.84388";
        const string PawnShop = "goto 182.9824 -1319.625 29.31757";
        const string ScrapSpot = "goto 2397.42 3089.44 49.92";
        const string DavisVanRear = "goto 138.2 -1835.5 27.46";

        // The value of a key in one section of an INI text, or null.
        static string Value(string ini, string section, string key)
        {
            // Name of the section being scanned. It stays null until the first header, so keys
            // written above any header never match a named section.
            string current = null;
            foreach (string raw in ini.Split('\n'))
            {
                // Trim also drops a trailing '\r', so CRLF text parses the same as LF text.
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    // "[DEER]" becomes "DEER". Section names are then compared exactly and
                    // case-sensitively, so a lookup in "BOARD" never sees keys under "BOAR".
                    current = line.Trim('[', ']');
                }
                else if (current == section && line.StartsWith(key + " ="))
                {
                    // Skips the key, the space and the '='. For "Bank Balance = 20" the key has 12
                    // characters, so Substring(14) gives " 20", which trims to "20". Requiring "
                    // =" right after the key keeps "Pelts" from matching "Pelts Perfect". The
                    // first matching line in the section wins.
                    return line.Substring(key.Length + 2).Trim();
                }
            }
            // A missing key or section comes back as null, which the tests assert to prove a key
            // was never written.
            return null;
        }

        /// <summary>
        /// Reads the weapon list from the run's settings folder. ReadAllText throws if the file
        /// does not exist.
        /// </summary>
        static string Weapons(HostRun run) => File.ReadAllText(Path.Combine(run.Settings, "Weapons.xml"));

        /// <summary>
        /// Fourteen casts, each a Context press followed by 36 seconds of waiting. Catches vary, so
        /// the test only bounds them: between 1 and 14 fish stored, and bait at most 20 minus the
        /// stored count. For example, 5 stored leaves at most 15 bait. Some catch line must report
        /// 19 more slots in storage.
        /// </summary>
        [Fact]
        public void FishingCastAtASpotStoresTheCatchAndSpendsBait()
        {
            HostRun run = HostRun.Started("[FISHING]\nRods In Inventory = 5\nBait In Inventory = 20\n");
            string output = run.Play(new[] { "frames 5", FishingSpot }.Concat(
                Enumerable.Range(0, 14).SelectMany(_ => new[] { "control Context", "wait 36000" })).ToArray());
            string ini = run.Ini();

            Assert.Contains("[help] Press ~INPUT_CONTEXT~ to fish", output);
            Assert.Matches(@"\[text\] You caught a \w[\w -]* weighing \d+ lbs You can carry 19 more in storage", output);
            int stored = int.Parse(Value(ini, "FISHING", "Fish In Storage"));
            int bait = int.Parse(Value(ini, "FISHING", "Bait In Inventory"));
            Assert.InRange(stored, 1, 14);
            Assert.True(bait <= 20 - stored, "every catch spends a bait");
            Assert.DoesNotContain("[error]", output);
        }

        /// <summary>
        /// Durability 0 with two rods: the single cast must print the break, leave one rod, and set
        /// durability to 100 for the next rod.
        /// </summary>
        [Fact]
        public void AWornOutRodBreaksAtTheEndOfTheCast()
        {
            // Sharks allowed (100 catches), so a shark roll is not drawn again with a second wear roll.
            HostRun run = HostRun.Started("[FISHING]\nRods In Inventory = 2\nBait In Inventory = 5\nRod Durability = 0\nFish Caught Lifetime = 100\n");
            string output = run.Play("frames 5", FishingSpot, "control Context", "wait 36000");
            string ini = run.Ini();

            Assert.Contains("[text] Your Fishing Rod Broke", output);
            Assert.Equal("1", Value(ini, "FISHING", "Rods In Inventory"));
            Assert.Equal("100", Value(ini, "FISHING", "Rod Durability"));
        }

        /// <summary>
        /// With no bait the cast is refused. At the butcher, one tuna is then sold: Tuna goes from
        /// 2 to 1 and the bank from 0 to 20.
        /// </summary>
        [Fact]
        public void FishingNeedsBaitAndTheButcherBuysFishIntoTheBank()
        {
            HostRun run = HostRun.Started("[FISHING]\nRods In Inventory = 1\nBait In Inventory = 0\nTuna = 2\nFish In Storage = 2\n[MONEY]\nBank Balance = 0\n");
            string output = run.Play(HostRun.Keys("frames 5", FishingSpot, "control Context", "frames 2",
                Butcher, "control Context", "frames 1", "D11", "A"));
            string ini = run.Ini();

            Assert.Contains("[text] You need a fishing bait to cast", output);
            Assert.Equal("1", Value(ini, "FISHING", "Tuna"));
            Assert.Equal("20", Value(ini, "MONEY", "Bank Balance"));
        }

        /// <summary>
        /// A bank of 600 buys the licence at the counter. A dead deer skinned with a knife must
        /// then give exactly one perfect pelt, no Pelts Good key and 2 meat. The licence flag is
        /// read back from the Persistent Settings section.
        /// </summary>
        [Fact]
        public void HuntingLicenceFromTheBankThenAKnifeSkinsADeadDeer()
        {
            HostRun run = HostRun.Started("[MONEY]\nBank Balance = 600\n");
            string output = run.Play(HostRun.Keys("frames 5", LicenceCounter, "control Context", "frames 1", "A",
                "C", "goto 1500 1500 30", "weapon Knife", "ped a_c_deer", "kill", "frames 2",
                "control Context", "wait 9000"));
            string ini = run.Ini();

            Assert.Contains("[text] You purchased a hunting license.", output);
            Assert.Equal("True", Value(ini, "Persistent Settings", "HasHuntingLicence"));
            Assert.Contains("[help] Press ~INPUT_CONTEXT~ to skin the animal", output);
            Assert.Equal("1", Value(ini, "DEER", "Pelts Perfect"));
            Assert.Null(Value(ini, "DEER", "Pelts Good"));
            Assert.Equal("2", Value(ini, "DEER", "Meat"));
        }

        /// <summary>
        /// Two refusals. A bank of 100 cannot buy the licence and stays at 100, and the deer then
        /// asks for a licence. A second run that has the licence but no knife asks for the knife
        /// instead.
        /// </summary>
        [Fact]
        public void HuntingLicenceIsRefusedOnLowFundsAndSkinningNeedsLicenceAndKnife()
        {
            HostRun run = HostRun.Started("[MONEY]\nBank Balance = 100\n");
            string output = run.Play(HostRun.Keys("frames 5", LicenceCounter, "control Context", "frames 1", "A",
                "C", "goto 1500 1500 30", "ped a_c_deer", "kill", "frames 2"));

            Assert.Contains("[text] Not enough funds in bank", output);
            Assert.Equal("100", Value(run.Ini(), "MONEY", "Bank Balance"));
            Assert.Contains("[help] You need a hunting license to skin this animal", output);

            output = HostRun.Started("HasHuntingLicence = True\n").Play("frames 5", "ped a_c_deer", "kill", "frames 2");
            Assert.Contains("[help] You need a knife out to skin the animal", output);
        }

        /// <summary>
        /// Boar meat must land in BOAR and mountain lion meat in MTLION, with nothing under BOARD
        /// or LION. The second play at the butcher reads those same sections back: the $12 sale
        /// leaves BOAR at 1 and MTLION at 0.
        /// </summary>
        [Fact]
        public void BoarAndMountainLionMeatGoToTheSectionsTheyAreLoadedAndSoldFrom()
        {
            HostRun run = HostRun.Started("HasHuntingLicence = True\n");
            run.Play("frames 5", "weapon Knife",
                "ped a_c_boar", "kill", "frames 2", "control Context", "wait 9000",
                "ped a_c_mtlion", "kill", "frames 2", "control Context", "wait 9000");
            string ini = run.Ini();

            Assert.Equal("2", Value(ini, "BOAR", "Meat"));
            Assert.Equal("1", Value(ini, "MTLION", "Meat"));
            Assert.Null(Value(ini, "BOARD", "Meat"));
            Assert.Null(Value(ini, "LION", "Meat"));

            string output = run.Play(HostRun.Keys("frames 5", Butcher, "control Context", "frames 1", "A",
                "D6", "A"));
            ini = run.Ini();
            Assert.Contains("[notification] TRANSACTION - MAZE BANK: You got $12 from the butchers", output);
            Assert.Equal("1", Value(ini, "BOAR", "Meat"));
            Assert.Equal("0", Value(ini, "MTLION", "Meat"));
        }

        /// <summary>
        /// The same key list is played twice. The first sale leaves 1 perfect pelt. The second play
        /// must load that 1, show it and sell it, so the two sales together move the bank from 0 to
        /// 28.
        /// </summary>
        [Fact]
        public void PawnShopPeltSaleLowersTheCountThatIsLoadedBack()
        {
            HostRun run = HostRun.Started("HasHuntingLicence = True\n[MONEY]\nBank Balance = 0\n[DEER]\nPelts Perfect = 2\n");
            // Sell > Animal Parts > Pelts > deer pelts (7th) > Perfect (3rd), twice over two starts.
            string[] sell = HostRun.Keys("frames 5", PawnShop, "control Context", "frames 1", "D",
                "A3", "D6", "A", "D2", "A");
            string output = run.Play(sell);
            Assert.Contains("[text] Removed 1 perfect deer pelt from inventory.", output);
            Assert.Equal("1", Value(run.Ini(), "DEER", "Pelts Perfect"));

            output = run.Play(sell);
            Assert.Contains(" i You have: 1 in inventory", output);
            Assert.Equal("0", Value(run.Ini(), "DEER", "Pelts Perfect"));
            Assert.Equal("28", Value(run.Ini(), "MONEY", "Bank Balance"));
        }

        /// <summary>
        /// The price shown in the menu line, $3, must equal the amount paid into the bank, and the
        /// single feather is used up.
        /// </summary>
        [Fact]
        public void PawnShopFeatherSalePaysThePriceItShows()
        {
            HostRun run = HostRun.Started("HasHuntingLicence = True\n[MONEY]\nBank Balance = 0\n[CHICKENHAWK]\nFeathers = 1\n");
            // Sell > Animal Parts > Feathers > ChickenHawk (2nd).
            string output = run.Play(HostRun.Keys("frames 5", PawnShop, "control Context", "frames 1", "D", "A2", "D", "A", "D", "A"));

            Assert.Contains("Sell ChickenHawk Feathers  [$3]", output);
            Assert.Contains("[notification] TRANSACTION - MAZE BANK: You got $3 from the pawn shop", output);
            Assert.Equal("3", Value(run.Ini(), "MONEY", "Bank Balance"));
            Assert.Equal("0", Value(run.Ini(), "CHICKENHAWK", "Feathers"));
        }

        /// <summary>
        /// Dives once, waits 8 seconds, then presses Context again at the same dumpster. The loot
        /// text (optionally in red) must appear, and the second press is refused for the day.
        /// </summary>
        [Fact]
        public void DumpsterDiveAnnouncesTheLootOnceADay()
        {
            string output = HostRun.Started().Play("frames 5", "goto 1500 1500 30", "prop prop_dumpster_01a",
                "control Context", "wait 8000", "frames 5", "control Context", "frames 2");

            Assert.Contains("[help] Press ~INPUT_CONTEXT~ to dumpster dive.", output);
            Assert.Matches(@"\[text\] (~r~)?You (found|got|poked)", output);
            Assert.Contains("[help] You have already searched this dumpster today", output);
            Assert.DoesNotContain("[error]", output);
        }

        /// <summary>
        /// Only copper pipe is sold. Seven pipes for $84 is $12 each, the bank goes from 100 to 100
        /// + 84 = 184, and the 3 rubber pipes stay.
        /// </summary>
        [Fact]
        public void ScrapSpotSellsAllCopperPipeIntoTheBank()
        {
            HostRun run = HostRun.Started("[MONEY]\nBank Balance = 100\n[INVENTORY]\nCopper Pipe = 7\nRubber Pipe = 3\n");
            string output = run.Play(HostRun.Keys("frames 5", ScrapSpot, "control Context", "frames 1",
                "D5", "R2", "A"));
            string ini = run.Ini();

            Assert.Contains("[help] Press ~INPUT_CONTEXT~ to open the scrap menu", output);
            Assert.Contains("[text] You sold 7 Copper Pipes for $84 You now have 0 in inventory", output);
            Assert.Equal("0", Value(ini, "INVENTORY", "Copper Pipe"));
            Assert.Equal("3", Value(ini, "INVENTORY", "Rubber Pipe"));
            Assert.Equal("184", Value(ini, "MONEY", "Bank Balance"));
        }

        /// <summary>
        /// Calls the dealer, finds its blip, then buys a $2500 weapon and $250 of ammo with dirty
        /// cash: 6000 − 2500 − 250 = 3250. "Black Market Van" must occur only once, so the second
        /// blip list, taken after moving to 500 500, no longer holds the van.
        /// </summary>
        [Fact]
        public void ArmsDealerVanSellsAWeaponThenAmmoAndLeaves()
        {
            HostRun run = HostRun.Started("[MONEY]\nDirty Cash = 6000\n").WithIni("[DATA]\nHandle = 3\n", "CustomPedConfig.ini");
            string output = run.Play(HostRun.Keys("frames 5", "goto 130 -1830 27.4", "call Arms Dealer", "frames 2", "blips",
                DavisVanRear, "frames 2", "control Context", "frames 1", "A", "D",
                "A", "A2", "C3",
                "goto 500 500 30", "frames 3", "blips"));

            Assert.Contains("[blip] Black Market Van at X:138.2159 Y:-1833.464", output);
            Assert.Contains("[help] Press ~INPUT_CONTEXT~ to Browse the arms dealer", output);
            Assert.Contains("[text] Purchased weapon for $2500", output);
            Assert.Contains("[text] Bought 50 rounds for $250", output);
            Assert.Equal("3250", Value(run.Ini(), "MONEY", "Dirty Cash"));
            Assert.Contains("<Weapon Name=\"Pistol\" Hash=\"453432689\" Ammo=\"51\" />", Weapons(run));
            Assert.Single(Regex.Matches(output, "Black Market Van"));
        }

        /// <summary>
        /// Dirty cash of 100 is short of the $2500 paid in the previous test, so the wallet stays
        /// unchanged and no Pistol is written to Weapons.xml.
        /// </summary>
        [Fact]
        public void ArmsDealerRefusesAWeaponThePlayerCannotPayFor()
        {
            HostRun run = HostRun.Started("[MONEY]\nDirty Cash = 100\n").WithIni("[DATA]\nHandle = 3\n", "CustomPedConfig.ini");
            string output = run.Play(HostRun.Keys("frames 5", "goto 130 -1830 27.4", "call Arms Dealer", "frames 2",
                DavisVanRear, "frames 2", "control Context", "frames 1", "A", "D",
                "A", "A"));

            Assert.Contains("[text] Not enough cash in wallet", output);
            Assert.Equal("100", Value(run.Ini(), "MONEY", "Dirty Cash"));
            Assert.DoesNotContain("Pistol", Weapons(run));
        }

        /// <summary>
        /// Weapons.xml is written before play so the load has a rifle with one component to
        /// restore. After the minute's save, the file must still hold both of them plus the pistol
        /// picked up with 12 rounds.
        /// </summary>
        [Fact]
        public void SavedWeaponsAreGivenBackWhenTheCustomPedIsLoadedAndSavedEveryMinute()
        {
            HostRun run = HostRun.Started();
            File.WriteAllText(Path.Combine(run.Settings, "Weapons.xml"),
                "<Weapons>\n  <Weapon Name=\"AssaultRifle\" Hash=\"3220176749\" Ammo=\"30\">\n    <Component Hash=\"3689981245\" />\n  </Weapon>\n</Weapons>\n");
            // Main menu > Settings > Ped Settings > Load Your Custom Ped, a pistol picked up, then a minute for the save.
            run.Play(HostRun.Keys("frames 5", "key F11", "frames 1", "U", "A",
                "D2", "A2", "weapon Pistol 12", "wait 61000"));

            string saved = Weapons(run);
            Assert.Contains("<Weapon Name=\"AssaultRifle\" Hash=\"3220176749\" Ammo=\"30\">", saved);
            Assert.Contains("<Component Hash=\"3689981245\" />", saved);
            Assert.Contains("<Weapon Name=\"Pistol\" Hash=\"453432689\" Ammo=\"12\" />", saved);
        }

        /// <summary>
        /// The rifle is held before the van opens. The Drum Mag costs $300, and after the 61-second
        /// wait its component hash must appear in Weapons.xml; it is the same hash the previous
        /// test restores.
        /// </summary>
        [Fact]
        public void AmmunationFitsAttachmentsToTheOwnedAssaultRifle()
        {
            HostRun run = HostRun.Started();
            string output = run.Play(HostRun.Keys("frames 5", "weapon AssaultRifle 30", "goto 130 -1830 27.4", "call Arms Dealer",
                "frames 2", DavisVanRear, "frames 2", "control Context", "frames 1", "D",
                "A2", "D2", "A", "wait 61000"));

            Assert.Contains("[text] Purchased Drum Mag for $300", output);
            Assert.Contains("<Component Hash=\"3689981245\" />", Weapons(run));
        }
    }
}
