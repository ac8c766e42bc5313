/*
 * Drives the court-house licence page through the host. Helpers build click, quiz and driving
 * command lists, and seed DrivingLicense.xml with earlier passes. Each test plays one path: the
 * page opening and closing, locked tiles, a theory quiz passed or failed, or a practical driven
 * well or badly. The assertions read the printed texture, text, help and state lines, and the
 * saved XML. Click coordinates are pixels of a 1920x1080 page, turned into fractions before they
 * reach the host's cursor command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace ProjectIxtatra.Tests
{
    /// <summary>
    /// The DMV at the court house: the licence page, the three theory quizzes and the three practicals, played through
    /// the host with the cursor, clicks, keys and moves a player makes.
    /// </summary>
    public class LicenceTests
    {
        // Rows of the four answers of questions 1-3 on every quiz page, and the answer keys the code marks.
        static readonly int[][] AnswerRows = { new[] { 230, 280, 333, 382 }, new[] { 525, 576, 628, 678 }, new[] { 815, 868, 919, 970 } };
        /// <summary>
        /// Each inner array is one quiz page's three correct answers, numbered 1-4 from the top;
        /// Quiz reads page i/3 and question i%3 from it.
        /// </summary>
        static readonly int[][] CarKey = { new[] { 1, 2, 4 }, new[] { 2, 4, 1 }, new[] { 2, 2, 1 }, new[] { 1, 4, 1 }, new[] { 3, 2, 4 } };
        static readonly int[][] BikeKey = { new[] { 3, 3, 3 }, new[] { 3, 2, 3 }, new[] { 3, 3, 3 }, new[] { 3, 3, 3 }, new[] { 2, 3, 3 } };
        static readonly int[][] TruckKey = { new[] { 1, 3, 3 }, new[] { 1, 1, 2 }, new[] { 3, 4, 1 }, new[] { 3, 4, 3 }, new[] { 2, 1, 3 } };

        /// <summary>
        /// Tile centres on the 1920x1080 licence page, passed to Click as "x y" pixel pairs.
        /// </summary>
        const string CarTheoryTile = "300 450", BikeTheoryTile = "960 445", TruckTheoryTile = "1620 447";
        const string CarPracticalTile = "300 575", BikePracticalTile = "960 575", TruckPracticalTile = "1620 574";

        /// <summary>
        /// Writes one true element per space-separated name, so "CarPracticalPassed
        /// TruckTheoryPassed" gives
        /// &lt;DrivingTest&gt;&lt;CarPracticalPassed&gt;true&lt;/CarPracticalPassed&gt;&lt;TruckTheoryPassed&gt;true&lt;/TruckTheoryPassed&gt;&lt;/DrivingTest&gt;.
        /// RemoveEmptyEntries keeps repeated spaces from making empty tags.
        /// </summary>
        static string Stats(string passed) =>
            "<DrivingTest>" + string.Concat(passed.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => $"<{p}>true</{p}>")) + "</DrivingTest>";

        /// <summary>
        /// With no passes, no DrivingLicense.xml is written at all, so the mod starts from nothing.
        /// </summary>
        static HostRun Dmv(string passed = "") =>
            passed == "" ? HostRun.Started() : HostRun.Started().WithIni(Stats(passed), "DrivingLicense.xml");

        /// <summary>
        /// Returns what the mod saved, or "" when it never wrote the file; the fail tests compare
        /// against that "".
        /// </summary>
        static string Saved(HostRun run)
        {
            string path = Path.Combine(run.Settings, "DrivingLicense.xml");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        // A click at a point of the 1920x1080 page.
        static IEnumerable<string> Click(string pixel)
        {
            string[] xy = pixel.Split(' ');
            // Scales pixels to fractions of the screen: "960 445" becomes 0.5 and about 0.412.
            // Parsing and printing with InvariantCulture keeps the decimal point whatever culture
            // the test process runs under.
            float x = float.Parse(xy[0], CultureInfo.InvariantCulture) / 1920f, y = float.Parse(xy[1], CultureInfo.InvariantCulture) / 1080f;
            return new[] { $"cursor {x.ToString(CultureInfo.InvariantCulture)} {y.ToString(CultureInfo.InvariantCulture)}", "click" };
        }

        /// <summary>
        /// Waits for the mod to load, stands at the DMV spot and presses Context to open the page.
        /// It then clicks the given tile and leaves five frames for the next page to draw.
        /// </summary>
        static IEnumerable<string> OpenPageAndClick(string tile) =>
            new[] { "frames 5", "goto -544.5625 -204.2463 38.21581", "frames 2", "control Context", "frames 2" }.Concat(Click(tile)).Concat(new[] { "frames 5" });

        // Answers the five pages with the key, getting the first `wrong` answers wrong, then closes the result page.
        static string[] Quiz(string tile, int[][] key, int wrong) =>
            OpenPageAndClick(tile)
                .Concat(Enumerable.Range(0, 15).SelectMany(i =>
                {
                    // i runs 0-14 over five pages of three questions: i=7 is page 2 (0-based),
                    // question 1.
                    int answer = key[i / 3][i % 3];
                    // answer % 4 + 1 turns 1→2, 2→3, 3→4 and 4→1, so a wrong answer never equals
                    // the key. With wrong = 3, the first three are missed and 12 of 15 are right.
                    if (i < wrong) answer = answer % 4 + 1;
                    // Answers sit in a column at x = 90; the row array picks the question, and
                    // answer - 1 picks the option's y.
                    IEnumerable<string> clicks = Click("90 " + AnswerRows[i % 3][answer - 1]);
                    // After each page's third answer, Next is clicked at 1780 1023. The close box
                    // at 1886 28 is clicked once the fifteen answers are in.
                    return i % 3 == 2 ? clicks.Concat(Click("1780 1023")) : clicks;
                }))
                .Concat(Click("1886 28")).Concat(new[] { "frames 2" }).ToArray();

        /// <summary>
        /// A fourth number on a point is passed to goto unchanged.
        /// </summary>
        static string[] Route(params string[] points) => points.Select(p => "goto " + p).ToArray();

        [Fact]
        public void ContextAtTheDmvOpensTheLicencePageWithItsTileLabelsAndTheCloseBoxClosesIt()
        {
            // Opens the page and closes it with the close box. It then steps off the DMV spot and
            // back, so the help prompt below can be printed again.
            string output = Dmv().Play(OpenPageAndClick("1886 28").Concat(new[] { "frames 2", "goto -540 -204.2463 38.21581", "goto -544.5625 -204.2463 38.21581" }).ToArray());

            // Cutting at the page texture limits the label checks to output after the page was
            // shown. If the texture never appeared, IndexOf gives -1 and Substring throws.
            string page = output.Substring(output.IndexOf("[texture] ProjectIxtatra/LicensePage"));
            Assert.Contains("[text] Take Test", page);
            // A fresh game folder has no passes, so the tiles show their locked labels.
            Assert.Contains("[text] Practical (NEED THEORY)", page);
            Assert.Contains("[text] Theory (NEED CLASS C)", page);
            Assert.Contains("[help] Press ~INPUT_CONTEXT~ to open the menu", page);
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void LockedTilesDoNotStart()
        {
            // With nothing passed, it clicks two practical tiles and the truck theory tile; none
            // may start a test.
            string practical = Dmv().Play(OpenPageAndClick(CarPracticalTile).Concat(Click(BikePracticalTile)).Concat(Click(TruckTheoryTile)).ToArray());

            Assert.Contains("[texture] ProjectIxtatra/LicensePage", practical);
            Assert.DoesNotContain("Enter the marked vehicle", practical);
            Assert.DoesNotContain("TruckPage1", practical);
        }

        [Fact]
        public void ContextAtTheDmvInAVehicleDoesNotOpenThePage()
        {
            // The player is put into a vehicle before Context is pressed at the DMV spot.
            string output = Dmv().Play("frames 5", "goto -544.5625 -204.2463 38.21581", "vehicle asea", "control Context", "frames 2", "state");

            Assert.Contains("[state] in vehicle", output);
            Assert.DoesNotContain("LicensePage", output);
        }

        [Fact]
        public void CarTheoryWithTwelveRightShowsThePassPageAndSavesTheTheory()
        {
            HostRun run = Dmv();
            // Three wrong answers leave 12 of 15 right, the passing side of the boundary tested
            // against 11 below.
            string output = run.Play(Quiz(CarTheoryTile, CarKey, 3));

            Assert.Contains("[text] 12", output);
            Assert.Contains("[texture] ProjectIxtatra/PassPage", output);
            Assert.Contains("<CarTheoryPassed>true</CarTheoryPassed>", Saved(run));
            // The result page is closed at the end of Quiz, so this label is printed after the
            // quiz.
            Assert.Contains("[text] COMPLETED", output);
        }

        [Fact]
        public void CarTheoryWithElevenRightShowsTheFailPageAndSavesNothing()
        {
            HostRun run = Dmv();
            // Four wrong answers leave 11 right, which must fail.
            string output = run.Play(Quiz(CarTheoryTile, CarKey, 4));

            Assert.Contains("[text] 11", output);
            Assert.Contains("[texture] ProjectIxtatra/FailPage", output);
            Assert.DoesNotContain("PassPage", output);
            // Saved gives "" only when no DrivingLicense.xml exists, so a failed quiz must not
            // create one.
            Assert.Equal("", Saved(run));
        }

        [Fact]
        public void NextDoesNothingUntilAllThreeQuestionsAreAnswered()
        {
            // Only questions 1 and 2 of the first page are answered before Next is clicked.
            string output = Dmv().Play(OpenPageAndClick(CarTheoryTile).Concat(Click("90 230")).Concat(Click("90 576")).Concat(Click("1780 1023")).ToArray());

            Assert.Contains("[texture] ProjectIxtatra/CarPage1", output);
            Assert.DoesNotContain("CarPage2", output);
        }

        [Fact]
        public void BikeTheoryAllRightPassesAndSaves()
        {
            HostRun run = Dmv();
            string output = run.Play(Quiz(BikeTheoryTile, BikeKey, 0));

            Assert.Contains("[texture] ProjectIxtatra/BikePage5", output);
            Assert.Contains("[text] 15", output);
            Assert.Contains("<BikeTheoryPassed>true</BikeTheoryPassed>", Saved(run));
        }

        [Fact]
        public void TruckTheoryAllRightPassesAndSavesOnceTheCarLicenceIsHeld()
        {
            // Truck theory is locked behind the car licence ("NEED CLASS C"), so a car practical
            // pass is seeded.
            HostRun run = Dmv("CarPracticalPassed");
            string output = run.Play(Quiz(TruckTheoryTile, TruckKey, 0));

            Assert.Contains("[texture] ProjectIxtatra/TruckPage5", output);
            Assert.Contains("[text] 15", output);
            Assert.Contains("<TruckTheoryPassed>true</TruckTheoryPassed>", Saved(run));
        }

        /// <summary>
        /// Goes to the marked car, enters it and presses X and the horn. Z is pressed only when
        /// belt is set. It then pulls off briefly at speed 0.3, drives the route out and the route
        /// back, and waits for the result.
        /// </summary>
        static string[] CarPractical(bool belt) =>
            OpenPageAndClick(CarPracticalTile)
                .Concat(new[] { "goto -490 -250 35.18", "enter", "frames 2", "key X", "frames 2", "control VehicleHorn", "frames 2" })
                .Concat(belt ? new[] { "key Z" } : new string[0])
                .Concat(new[] { "speed 0.3", "frames 2", "speed 0" })
                .Concat(Route("-548.7697 -283.0146 34.18212", "-569.5927 -272.116 34.20216", "-610.5166 -201.7336 36.78256",
                    "-650.2948 -134.3663 36.72258", "-679.6241 -81.92477 36.71856", "-655.7381 -60.32289 38.58721",
                    "-590.1952 -59.70395 41.01317", "-556.9274 -42.80429 41.5455", "-507.1717 -6.194192 43.74122",
                    "-412.3861 -10.58677 45.70216", "-401.5356 -36.1645 45.49619", "-396.9332 -64.0488 43.69438",
                    "-365.8753 -100.0687 44.56602 339"))
                .Concat(new[] { "frames 2" })
                .Concat(Route("-374.6291 -74.37437 44.667", "-416.3131 -62.31709 42.7729",
                    "-497.1353 -120.5605 38.02532", "-594.0719 -165.6309 37.05224", "-615.2688 -204.4131 36.33852",
                    "-573.3906 -277.6135 34.22471", "-533.0443 -287.1175 34.31515", "-490.2481 -253.0533 34.66573",
                    "-490.2481 -253.0533 35.16573 111"))
                .Concat(new[] { "frames 3", "wait 8200", "state" }).ToArray();

        [Fact]
        public void CarPracticalDrivenRightShowsTheCertificateAndSavesTheLicence()
        {
            // The practical tile needs the theory, so the theory pass is seeded.
            HostRun run = Dmv("CarTheoryPassed");
            string output = run.Play(CarPractical(belt: true));

            Assert.Contains("Can you turn demonstrate how you use the horn please", output);
            Assert.Contains("Reverse Park in the marked bay", output);
            Assert.Contains("[texture] ProjectIxtatra/CarPassCertificate", output);
            Assert.Contains("[text] Tester", output);
            Assert.Contains("<CarPracticalPassed>true</CarPracticalPassed>", Saved(run));
            // After the test, the player is expected back at the DMV spot that OpenPageAndClick
            // moved to.
            Assert.Contains("[state] position X:-544.5625 Y:-204.2463", output);
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void CarPracticalPulledOffWithoutTheBeltFails()
        {
            HostRun run = Dmv("CarTheoryPassed");
            // The same drive without Z must fail when the car pulls off.
            string output = run.Play(CarPractical(belt: false));

            Assert.Contains("[help] Forgot your seatbelt", output);
            Assert.Contains("[subtitle] You failed the car test", output);
            Assert.DoesNotContain("CarPassCertificate", output);
            Assert.DoesNotContain("<CarPracticalPassed>true", Saved(run));
        }

        [Fact]
        public void BikePracticalRiddenWithTheExaminerBehindSavesTheLicence()
        {
            // The rings of the bike route, ridden in steps of under 100 m so the examiner keeps up.
            float[][] rings =
            {
                new[] { -494.5f, -247.5f, 35.3f }, new[] { -459.4154f, -262.558f, 34.92639f }, new[] { -313.1f, -358.3564f, 29.03505f },
                new[] { -268.7862f, -293.6303f, 29.61465f }, new[] { -265.6248f, -114.1454f, 45.24873f }, new[] { -199.0345f, -79.36595f, 50.28558f },
                new[] { -65.16723f, -76.23548f, 57.1752f }, new[] { -155.8665f, 99.69764f, 69.49592f }, new[] { -307.477f, 128.5198f, 66.77252f },
                new[] { -393.816f, 53.00313f, 52.3637f }, new[] { -538.6392f, 8.56885f, 43.24621f }, new[] { -566.2472f, -39.73878f, 41.7405f },
                new[] { -667.5229f, -56.24537f, 37.78908f }, new[] { -648.8371f, -148.7966f, 36.71492f }, new[] { -682.7256f, -209.2514f, 36.14147f },
                new[] { -644.5797f, -323.3081f, 33.86253f }, new[] { -515.075f, -280.5312f, 34.46934f }, new[] { -491.3464f, -253.2174f, 35.15738f },
            };
            var ride = new List<string>();
            for (int r = 1; r < rings.Length; r++)
            {
                float[] a = rings[r - 1], b = rings[r];
                // Splits each leg into ceil(distance / 60) steps. The first leg is about 38 m, so
                // 1 step; the second is about 175 m, so 3 steps of about 58 m.
                int steps = (int)Math.Ceiling(Math.Sqrt(Enumerable.Range(0, 3).Sum(k => (b[k] - a[k]) * (b[k] - a[k]))) / 60);
                for (int s = 1; s <= steps; s++)
                {
                    // Point s of steps lies s/steps of the way from a to b, so the last step lands
                    // exactly on b.
                    ride.Add("goto " + string.Join(" ", Enumerable.Range(0, 3).Select(k => (a[k] + (b[k] - a[k]) * s / steps).ToString(CultureInfo.InvariantCulture))));
                }
            }
            HostRun run = Dmv("BikeTheoryPassed");
            // A moment at speed 5 then speed 0 pulls the bike off before the ring route.
            string output = run.Play(OpenPageAndClick(BikePracticalTile).Concat(new[] { "goto -494.5 -247.5 35.3", "enter", "frames 2", "speed 5", "speed 0" })
                .Concat(ride).Concat(new[] { "frames 3", "wait 8200" }).ToArray());

            Assert.DoesNotContain("Forgot your helmet", output);
            Assert.DoesNotContain("You failed the bike test", output);
            Assert.Contains("[texture] ProjectIxtatra/BikePassCertificate", output);
            Assert.Contains("<BikePracticalPassed>true</BikePracticalPassed>", Saved(run));
        }

        /// <summary>
        /// The truck is damaged by 600 before the trailer is hitched. Steps in afterHitch run
        /// between hitching and arriving at the drop-off.
        /// </summary>
        static string[] TruckPractical(params string[] afterHitch) =>
            OpenPageAndClick(TruckPracticalTile)
                .Concat(new[] { "goto -1188 -2152 13.44", "damage 600", "goto -1130 -2181 13.5", "enter", "frames 2", "goto -1180.088 -2144.761 13.44 306", "attach", "frames 2" })
                .Concat(afterHitch)
                .Concat(new[] { "goto 646.747 -2753.599 6.33 306", "frames 3", "wait 8200" }).ToArray();

        [Fact]
        public void TruckPracticalPassesWithATrailerDamagedBeforeItWasHitched()
        {
            // Hooking the trailer resets its health, so damage done before does not fail the test.
            HostRun run = Dmv("CarPracticalPassed TruckTheoryPassed");
            string output = run.Play(TruckPractical());

            // Full health is printed even though damage was done before hitching.
            Assert.Contains("Truck/Cargo Health: 1000", output);
            Assert.Contains("[texture] ProjectIxtatra/TruckPassCertificate", output);
            Assert.Contains("<TruckPracticalPassed>true</TruckPracticalPassed>", Saved(run));
        }

        [Fact]
        public void TruckPracticalFailsWhenTheTruckIsDamagedOnTheWay()
        {
            HostRun run = Dmv("CarPracticalPassed TruckTheoryPassed");
            // Damage after the trailer is hitched must fail the test.
            string output = run.Play(TruckPractical("damage 500"));

            Assert.Contains("[subtitle] You failed the truck test", output);
            Assert.DoesNotContain("TruckPassCertificate", output);
            Assert.DoesNotContain("<TruckPracticalPassed>true", Saved(run));
        }
    }
}
