/*
 * Plays the character menus through HostRun and checks the printed [ped] look lines, the [state]
 * lines, and the saved CustomPedConfig.ini, PedOutfits.xml and main INI. Freemode gives a started
 * run whose ped config already holds Handle = 3 plus any extra keys; the shop tests use it as the
 * freemode character. Last picks the newest line with a given prefix, so a check reads the look
 * after the final change rather than an earlier one.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ProjectIxtatra.Tests
{
    /// <summary>
    /// The character jobs played through the host: first run, creator, Load Your Custom Ped, plastic surgeon, barber,
    /// clothing shop and outfits.
    /// </summary>
    public class CharacterTests
    {
        const string Binco = "goto 411.3398 -807.0402 29.15782";
        const string Barber = "goto 136.826 -1708.373 29.291";
        const string Surgeon = "goto 344.5263 -1397.935 32.509";

        /// <summary>
        /// Lines are split on '\n' and stripped of '\r' before matching. When no line starts with
        /// the prefix, Enumerable.Last throws, which fails the test.
        /// </summary>
        static string Last(string output, string start) =>
            output.Split('\n').Select(l => l.TrimEnd('\r')).Last(l => l.StartsWith(start));

        /// <summary>
        /// Extra data is appended under the same [DATA] header. For example, Freemode("Hair Number
        /// = 7\n") puts that key beside Handle = 3.
        /// </summary>
        static HostRun Freemode(string data = "") =>
            HostRun.Started().WithIni("[DATA]\nHandle = 3\n" + data, "CustomPedConfig.ini");

        /// <summary>
        /// Uses new HostRun() rather than Started, so the run begins in the first-run creator.
        /// After Save &amp; Exit the test expects the starting spot, control returned, 0 cash and a
        /// bank of 5000 drawn as 5K, the male freemode model, and the saved name and first-time
        /// flag. A later play must show no character swap.
        /// </summary>
        [Fact]
        public void FirstRunChoosesTheCharacterTakesTheNameAndSaveAndExitEndsIt()
        {
            var game = new HostRun();
            // Male, then Customize › Name, then back and Save & Exit.
            string output = game.Play(HostRun.Keys("frames 3", "R3 A D A D5", "type Sam", "A W2 C D A W2", "state", "look"));

            Assert.Contains("[notification] WELCOME", output);
            Assert.Contains("[state] position X:75.61429 Y:-1394.83 Z:29.37724", output);
            Assert.Contains("control True", output);
            Assert.Contains("[state] cash 0 bank 5000", output);
            Assert.Contains("[text] 5K", output);
            Assert.Contains("[ped] model mp_m_freemode_01", output);
            Assert.Contains("Handle = 3", game.Ini("CustomPedConfig.ini"));
            Assert.Contains("Player Name = Sam", game.Ini());
            Assert.Contains("Is First Time = False", game.Ini());
            Assert.DoesNotContain("[error]", output);

            Assert.DoesNotContain("Character Swap", game.Play("frames 5"));
        }

        /// <summary>
        /// The look lines and the config are checked against each other. Hair 2 shows as c2=2/0,
        /// facial hair 1 as o1=1/0, nose width and peak as f0 and f1, and Movement Style 1 as the
        /// female walk.
        /// </summary>
        [Fact]
        public void CreatorEditsChangeThePedAndSaveAndExitKeepsThem()
        {
            var game = new HostRun();
            // Male › Customize: Heritage preset, Features nose width and peak, Appearance hair, hair colour, facial
            // hair and eye colour, the female walk; then Save & Exit.
            string output = game.Play(HostRun.Keys("frames 3", "R3 A D A", "A R2 C", "D A R D R3 C", "D A R2 D R D R D4 R3 C",
                "D R", "look", "C D A W2"));
            string config = game.Ini("CustomPedConfig.ini");

            Assert.Contains("[ped] model mp_m_freemode_01 walk move_f@generic", output);
            Assert.Contains("[ped] clothes c0=2/0 c2=2/0", output);
            Assert.StartsWith("[ped] face blend 2 hair colour 1 eye colour 4 ", Last(output, "[ped] face"));
            Assert.Contains(" f0=-0.9", Last(output, "[ped] face"));
            Assert.Contains(" f1=-0.7", Last(output, "[ped] face"));
            Assert.Contains(" o1=1/0", Last(output, "[ped] face"));
            foreach (string saved in new[] { "Nose Width = -0.9", "Nose Peak = -0.7", "Face Preset = 2", "Hair Number = 2",
                "Hair Color = 1", "Facial Hair Number = 1", "Eye Color = 4", "Movement Style = 1" })
            {
                Assert.Contains(saved, config);
            }
        }

        /// <summary>
        /// Builds the 14 slots of one saved outfit. Only Hat has a piece (drawable 3, texture 1);
        /// the rest are -1/0, so the expected p0=3/1 is that hat. Handle = 4 is expected to load
        /// the female model. Nose Width 0.5 and Nose Peak -0.3 show as f0 and f1, hair colour shows
        /// 0 because none is saved, and the position comes from Last Location.
        /// </summary>
        [Fact]
        public void LoadYourCustomPedAppliesTheSavedLookOutfitWeaponsAndLocation()
        {
            string outfit = string.Concat(new[] { "Hat", "Mask", "Glasses", "Ear", "Watches", "Bangle", "Top", "Pants", "Bag", "Shoes", "Jewelry", "Undershirt", "Vest", "Top2" }
                .Select(p => $"<{p}><Drawable>{(p == "Hat" ? 3 : -1)}</Drawable><Texture>{(p == "Hat" ? 1 : 0)}</Texture></{p}>"));
            var game = HostRun.Started("Last Outfit Name = Casual\nLast Location = X:100 Y:200 Z:30\n")
                .WithIni("[DATA]\nHandle = 4\nNose Width = 0.5\nNose Peak = -0.3\nFace Preset = 7\nHair Number = 5\nEye Color = 3\nMovement Style = 1\n", "CustomPedConfig.ini")
                .WithIni("<Outfits><Outfit Name=\"Casual\">" + outfit + "</Outfit></Outfits>", "PedOutfits.xml")
                .WithIni("<Weapons><Weapon Name=\"Pistol\" Hash=\"453432689\" Ammo=\"40\" /></Weapons>", "Weapons.xml");

            // Settings › Ped Settings › Load Your Custom Ped.
            string output = game.Play(HostRun.Keys("frames 2", "key F11", "frames 2", "D2 A D2 A A", "look", "state"));

            Assert.Contains("[ped] model mp_f_freemode_01 walk move_f@generic", output);
            Assert.Contains("p0=3/1", Last(output, "[ped] clothes"));
            Assert.Contains("[ped] weapons Pistol=40", output);
            Assert.StartsWith("[ped] face blend 7 hair colour 0 eye colour 3 f0=0.5 f1=-0.3 ", Last(output, "[ped] face"));
            Assert.Contains("[state] position X:100 Y:200 Z:30", output);
        }

        /// <summary>
        /// While the surgeon menu is open, the look uses a script camera and control is off. After
        /// both menus close, the last look is back on the gameplay camera, the last health state
        /// line shows control returned, and the preset and nose width are saved.
        /// </summary>
        [Fact]
        public void PlasticSurgeonEditsTheFaceAndClosingSavesItAndGivesControlBack()
        {
            var game = Freemode();
            // Preset 1, then Features › Nose Width -0.8; close both menus.
            string output = game.Play(HostRun.Keys("frames 2", Surgeon, "frames 2", "control Context", "frames 2", "look", "state",
                "R D2 A R2 C C W3", "look", "state"));
            string config = game.Ini("CustomPedConfig.ini");

            Assert.Contains("MENU:  | Plastic Surgeon", output);
            Assert.Contains("[ped] model player_one walk default camera script", output);
            Assert.Contains("control False", output);
            Assert.Contains("camera gameplay", Last(output, "[ped] model"));
            Assert.Contains("f0=-0.8", Last(output, "[ped] face"));
            Assert.Contains("control True", Last(output, "[state] health"));
            Assert.Contains("Nose Width = -0.8", config);
            Assert.Contains("Face Preset = 1", config);
        }

        /// <summary>
        /// Expected pairs: hair 2 as c2=2/0, hair colour 3, facial hair 1 with colour 1 as o1=1/1,
        /// and eyebrows 2 with colour 2 as o2=2/2. All of them must be written to the config.
        /// </summary>
        [Fact]
        public void BarberChangesHairFacialHairEyebrowsAndTheirColoursAndSavesThem()
        {
            var game = Freemode();
            string output = game.Play(HostRun.Keys("frames 2", Barber, "frames 2", "control Context", "frames 2",
                "R2 D R3 D R2 D R D R3 D R", "look", "C W2", "state"));
            string config = game.Ini("CustomPedConfig.ini");

            Assert.Contains("MENU:  | Barbers", output);
            Assert.Contains("[ped] clothes c2=2/0", output);
            Assert.Contains("[ped] face blend 0 hair colour 3 eye colour 0 o1=1/1 o2=2/2", output);
            Assert.Contains("control True", Last(output, "[state] health"));
            foreach (string saved in new[] { "Hair Number = 2", "Hair Color = 3", "Facial Hair Number = 1", "Facial Hair Color = 1",
                "Eyebrow Number = 2", "Eyebrow Color = 2" })
            {
                Assert.Contains(saved, config);
            }
        }

        [Fact]
        public void BarberHairIsNotUndoneByALaterSaveAndExit()
        {
            var game = Freemode();
            // Hair 2 at the barber, then the surgeon's closing save writes every value again.
            game.Play(HostRun.Keys("frames 2", Barber, "frames 2", "control Context", "frames 2", "R2 C W2",
                Surgeon, "frames 2", "control Context", "frames 2", "C W3"));

            Assert.Contains("Hair Number = 2", game.Ini("CustomPedConfig.ini"));
        }

        /// <summary>
        /// After Casual and Work are saved, the hat is recoloured and then Casual is worn. The last
        /// clothes line must be back to hat 2 in colour 2 (p0=2/2), and Casual must be recorded as
        /// the last outfit.
        /// </summary>
        [Fact]
        public void ClothingShopPutsPiecesOnAndSavedOutfitsAreKeptAndWorn()
        {
            var game = Freemode();
            // Head › Hats 2, Hat Color 2; Legs › Pants 3; save "Casual" and "Work"; recolour the hat; wear "Casual".
            string output = game.Play(HostRun.Keys("frames 2", Binco, "frames 2", "control Context", "frames 2",
                "A R3 D R2 C D2 A R4 C D3", "type Casual", "A W2", "type Work", "A W2", "look",
                "U5 A R C D6 A W2", "look"));
            string outfits = game.Ini("PedOutfits.xml");

            Assert.Contains("MENU:  | Clothing", output);
            Assert.Contains("[text] Saved Outfit Casual", output);
            Assert.Contains("[ped] clothes c4=3/0 p0=2/2", output);
            Assert.Contains("Name=\"Casual\"", outfits);
            Assert.Contains("Name=\"Work\"", outfits);
            Assert.Contains("Outfits  < Casual >", output);
            Assert.Contains("p0=2/2", Last(output, "[ped] clothes"));
            Assert.Contains("Last Outfit Name = Casual", game.Ini());
        }

        [Fact]
        public void ClothingShopIsOnlyForTheFreemodeCharacters()
        {
            // Without the Freemode handle in the ped config, the Clothing menu must not appear.
            string output = HostRun.Started().Play(HostRun.Keys("frames 2", Binco, "frames 2", "control Context", "frames 2"));

            Assert.DoesNotContain("MENU:  | Clothing", output);
        }
    }
}
