/*
 * Turns the game's numeric indexes for plates, suspension, horns, plate styles, window tints and
 * wheel mods into names shown in the mod shop menus. It also fills the wheel submenus from the
 * vehicle the player is in and applies each selection to that vehicle. The wheelMenuActions
 * dictionary lets each wheel menu keep one event handler while its action is swapped on every
 * refill. The rest sets up the driving licence screens, with their textures, texts, settings file
 * and blip, and holds small helpers for zone names, random seven-digit numbers and a sample
 * inventory list added to SettingsMenu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using LemonUI.Elements;
using LemonUI.Menus;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        //Method to give a name to each type of licence plates
        private string GetLicencePlateNames(int index)
        {
            // Covers indexes 0 to 12; any other index, including -1, gives an empty string, so
            // callers get a blank label rather than an error.
            switch (index)
            {
                case 0: return "Blue On White 1";
                case 1: return "Yellow On Black";
                case 2: return "Yellow On Blue";
                case 3: return "Blue On White 2";
                case 4: return "Blue On White 3";
                case 5: return "Yankton";
                case 6: return "eCola";
                case 7: return "Las Venturas";
                case 8: return "Liberty City";
                case 9: return "LS Car Meet";
                case 10: return "LS Panic";
                case 11: return "LS Pounders";
                case 12: return "Sprunk";
                default: return "";
            }
        }
        //Method for the suspension names to become understandable by the user
        private string GetSuspensionName(int index)
        {
            // Any value outside -1 to 3 keeps its number in the label, so 7 shows as "Unknown
            // (7)".
            switch (index)
            {
                // The names are keyed by the game's suspension values: -1 is stock, 3 is
                // competition.
                case -1: return "Stock Suspension";
                case 0: return "Lowered Suspension";
                case 1: return "Street Suspension";
                case 2: return "Sport Suspension";
                case 3: return "Competition Suspension";
                default: return $"Unknown ({index})";
            }
        }

        //Method to give a name to each horn type that does not output "Unknown Horn" for the ones that work
        private string GetHornName(int index)
        {
            // Runs from -1 (stock) to 57; below -1 or above 57 the number is kept in the label, so
            // 58 shows as "Unknown Horn (58)".
            switch (index)
            {
                case -1: return "Stock Horn";
                case 0: return "Truck Horn";
                case 1: return "Cop Horn";
                case 2: return "Clown Horn";
                case 3: return "Musical Horn 1";
                case 4: return "Musical Horn 2";
                case 5: return "Musical Horn 3";
                case 6: return "Musical Horn 4";
                case 7: return "Musical Horn 5";
                case 8: return "Sad Trombone";
                case 9: return "Classical Horn 1";
                case 10: return "Classical Horn 2";
                case 11: return "Classical Horn 3";
                case 12: return "Classical Horn 4";
                case 13: return "Classical Horn 5";
                case 14: return "Classical Horn 6";
                case 15: return "Classical Horn 7";
                case 16: return "Scale Do";
                case 17: return "Scale Re";
                case 18: return "Scale Mi";
                case 19: return "Scale Fa";
                case 20: return "Scale So";
                case 21: return "Scale La";
                case 22: return "Scale Ti";
                case 23: return "Scale Do (High)";
                case 24: return "Jazz Horn 1";
                case 25: return "Jazz Horn 2";
                case 26: return "Jazz Horn 3";
                case 27: return "Jazz Horn Loop";
                case 28: return "Star Spangled Banner 1";
                case 29: return "Star Spangled Banner 2";
                case 30: return "Star Spangled Banner 3";
                case 31: return "Star Spangled Banner 4";
                case 32: return "Classical Horn 8";
                case 33: return "Classical Horn Loop 1";
                case 34: return "Classical Horn Loop 2";
                case 35: return "Classical Horn Loop 3";
                case 36: return "Classical Horn Loop 4";
                case 37: return "Classical Horn Loop 5";
                case 38: return "Halloween Loop 1";
                // From here to 57 the odd indexes return an empty string while the even ones carry
                // a name.
                case 39: return "";
                case 40: return "Halloween Loop 3";
                case 41: return "";
                case 42: return "San Andreas Loop";
                case 43: return "";
                case 44: return "Liberty City Loop";
                case 45: return "";
                case 46: return "Festive Loop 1";
                case 47: return "";
                case 48: return "Festive Loop 2";
                case 49: return "";
                case 50: return "Festive Loop 3";
                case 51: return "";
                case 52: return "Air Horn 1";
                case 53: return "";
                case 54: return "Air Horn 2";
                case 55: return "";
                case 56: return "Air Horn 3";
                case 57: return "";
                default: return $"Unknown Horn ({index})";
            }
        }

        //Method for plate styles
        private string GetPlateStyleName(int index)
        {
            // The same colour names sit on other indexes than in GetLicencePlateNames; "Blue On
            // White 2" is -1 here but 3 there, so the two lookups must not be swapped.
            switch (index)
            {
                case -1: return "Blue On White 2";
                case 0: return "Yellow On Black";
                case 1: return "Yellow On Blue";
                case 2: return "Blue On White 1";
                case 3: return "Blue On White 3";
                case 4: return "North Yankton";
                default: return "";
            }
        }


        //Method for window tint styling
        private string GetWindowTintStyleName(int index)
        {
            // -1 and 0 are kept apart, with -1 giving "None" and 0 giving "Stock"; values outside
            // -1 to 4 give an empty string.
            switch (index)
            {
                case -1: return "None";
                case 0: return "Stock";
                case 1: return "Light Smoke";
                case 2: return "Dark Smoke";
                case 3: return "Limousine";
                case 4: return "Green";
                default: return "";
            }
        }

        //Method for wheel styles
        private string GetWheelModName(Vehicle vehicle, int modType, int index)
        {
            // Asks the game for the text label of mod index on the given slot of this vehicle; the
            // result depends on the wheel type set on the vehicle at the time.
            string label = Function.Call<string>(Hash.GET_MOD_TEXT_LABEL, vehicle, modType, index);

            // Turns the label into its display text.
            string name = Function.Call<string>(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, label);

            // An empty result or the literal "NULL" falls back to a numbered name, so index 3 with
            // no text shows as "Wheel 3".
            if (string.IsNullOrEmpty(name) || name == "NULL") name = $"Wheel {index}";

            return name;
        }

        //Removing previous tickmarks to ensure only specific tickmarks show
        private void ClearBadges(NativeMenu menu)
        {
            // Clears the right badge on every item, so one can then be set on a single entry and
            // it is the only one shown.
            foreach (NativeItem item in menu)
            {
                item.RightBadgeSet = null;
            }
        }

        // Latest selection action for each wheel submenu, run by the one handler added to that menu.
        private readonly Dictionary<NativeMenu, Action> wheelMenuActions = new Dictionary<NativeMenu, Action>();

        //Populating wear submenus with correct data for wheels that autogenerates a tickmark under the current wheel type the player is driving on
        private void PopulateWheelsSubmenu(NativeMenu menu, int wheelType)
        {
            // The vehicle is read once here and captured by the selection action below, so later
            // selections keep changing this vehicle.
            var vehicle = Game.Player.Character.CurrentVehicle;

            // Clear and set wheel type
            Function.Call(Hash.SET_VEHICLE_WHEEL_TYPE, vehicle, wheelType);
            // The wheel type is set before the mods are counted, because the number and names of
            // wheel mods depend on it; the mod kit 0 call comes before the mod natives are used on
            // the vehicle.
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);  // attempt right before

            menu.Clear();

            // Counts the mods on slot 23 for the wheel type just set; a count of 0 leaves only the
            // stock entry.
            int count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, vehicle, 23);
            List<int> wheelIndexes = new List<int>();

            // Stock wheels
            NativeItem stockWheel = new NativeItem("Stock Wheels");
            // Stock sits at position 0 and maps to mod -1, so menu positions and wheelIndexes stay
            // in step: position n holds mod n-1.
            menu.Add(stockWheel);
            wheelIndexes.Add(-1);

            for (int i = 0; i < count; i++)
            {
                string wheelName = GetWheelModName(vehicle, 23, i);
                menu.Add(new NativeItem(wheelName));
                wheelIndexes.Add(i);
            }

            // Read after the wheel type was set, so it reports the wheel currently fitted on slot
            // 23.
            int currentWheel = Function.Call<int>(Hash.GET_VEHICLE_MOD, vehicle, 23);

            // The current mod is looked up in wheelIndexes, not used as a position, because the
            // stock entry shifts every mod down by one; mod 4 is shown at position 5. A mod
            // outside the list gives -1 here.
            // The handler is added once per menu and runs the latest action, so a menu filled
            // more than once uses only its newest list, wheel type and vehicle.
            bool subscribed = wheelMenuActions.ContainsKey(menu);
            wheelMenuActions[menu] = () =>
            {

                // Maps the highlighted position back to a mod index through the captured list;
                // position 0 gives -1 and restores stock wheels.
                int selectedWheelIndex = wheelIndexes[menu.SelectedIndex];
                // Mod kit and wheel type are set again on each selection, so the index is applied
                // under this menu's wheel type even if another wheel menu changed the type in
                // between.
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                Function.Call(Hash.SET_VEHICLE_WHEEL_TYPE, vehicle, wheelType);
                Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 23, selectedWheelIndex, false);
            };
            // The action is stored before this line, so a handler already attached by an earlier
            // fill runs the new list if this assignment raises the selection event.
            menu.SelectedIndex = wheelIndexes.IndexOf(currentWheel);
            // Only the first fill attaches a handler; it looks the action up at run time, so later
            // fills need no new subscription.
            if (!subscribed) menu.SelectedIndexChanged += (sender, args) => wheelMenuActions[menu]();
        }

        /// <summary>
        /// Same steps as PopulateWheelsSubmenu but on mod slot 24, sharing wheelMenuActions keyed
        /// by the menu it is given.
        /// </summary>
        private void PopulateWheelsSubmenuRear(NativeMenu menu, int wheelType)
        {
            var vehicle = Game.Player.Character.CurrentVehicle;

            // Clear and set wheel type
            Function.Call(Hash.SET_VEHICLE_WHEEL_TYPE, vehicle, wheelType);
            Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);  // attempt right before

            menu.Clear();
            // Counted after the wheel type is set, so the names match the chosen type.
            int count = Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, vehicle, 24);
            List<int> wheelIndexes = new List<int>();

            // Stock wheels
            NativeItem stockWheel = new NativeItem("Stock Wheels");
            menu.Add(stockWheel);
            wheelIndexes.Add(-1);

            for (int i = 0; i < count; i++)
            {
                string wheelName = GetWheelModName(vehicle, 24, i);
                menu.Add(new NativeItem(wheelName));
                wheelIndexes.Add(i);
            }

            int currentWheelRear = Function.Call<int>(Hash.GET_VEHICLE_MOD, vehicle, 24);

            // One handler per menu: a refill only replaces the stored action, keeping the list,
            // wheel type and vehicle of the newest fill.
            bool subscribed = wheelMenuActions.ContainsKey(menu);
            wheelMenuActions[menu] = () =>
            {
                int selectedWheelIndex = wheelIndexes[menu.SelectedIndex];
                Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
                Function.Call(Hash.SET_VEHICLE_WHEEL_TYPE, vehicle, wheelType);
                Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 24, selectedWheelIndex, false);
            };
            // Looked up in the list, as in the front menu, so stock (-1) lands on position 0 and a
            // mod outside the list gives -1.
            menu.SelectedIndex = wheelIndexes.IndexOf(currentWheelRear);
            if (!subscribed) menu.SelectedIndexChanged += (sender, args) => wheelMenuActions[menu]();
        }


        //Drug dealer code that can be used for future expansions
        private void DrugDealerMain()
        {
        }

        //Method that can be used to get Zone name which can then be used
        private string GetNameOfDrugDealingZone(Vector3 position)
        {
            // Returns the game's localized name of the zone holding the position.
            String zoneName = World.GetZoneLocalizedName(position);
            return zoneName;
        }
        //Damn them roblox inspirations
        private int GeneratePhoneNumber()
        {
            var random = new Random();
            // The upper bound of Random.Next is exclusive, so the result runs from 1000000 to
            // 8999999 and always has seven digits; a new generator is made on each call.
            int randomNumber = random.Next(1000000, 9000000);
            return randomNumber;
        }

        //Method that can be used as this plans a large list of items which can be simulated using this for expansion purposes
        private void LoadIT()
        {
            string xmlString = @"
        <Inventory>
            <Item Name='Bumper Part' Quantity='1' Weight='1'/>
            <Item Name='Zoes Toes' Quantity='5' Weight='5'/>
            <Item Name='Retarded Rocket League Tm8s' Quantity='1000' Weight='1000'/>
        </Inventory>";

            // The inventory is built from an inline XML string, so it needs no file on disk.
            XDocument doc = XDocument.Parse(xmlString);

            // A missing Quantity or Weight attribute reads as "0", while a missing Name gives
            // null; a value that is present but not an integer makes int.Parse throw once the
            // items are enumerated.
            IEnumerable<(string Name, int Quantity, int Weight)> items = doc.Descendants("Item")
                .Select(item => (
                    Name: item.Attribute("Name")?.Value,
                    Quantity: int.Parse(item.Attribute("Quantity")?.Value ?? "0"),
                    Weight: int.Parse(item.Attribute("Weight")?.Value ?? "0")
                ));

            // Generate menu items
            foreach (var item in items)
            {
                // The query is lazy, so parsing happens during this loop; each call adds the items
                // to SettingsMenu again with the quantity as the right-hand text.
                var menuItem = new NativeItem(item.Name, "", $"{item.Quantity}");
                SettingsMenu.Add(menuItem);
            }
        }


        /// <summary>
        /// Builds every texture and text for the licence test screens, loads Vectors.ini and the
        /// saved test stats, puts the landing page first and adds the courthouse blip.
        /// </summary>
        private void DrivingLicenseMain()
        {
            // The pages fill the screen; the tiles and answer marks sit over the boxes the clicks are tested against.
            LicensePage = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "LicensePage");
            CarPage1 = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "CarPage1");
            CarPage2 = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "CarPage2");
            CarPage3 = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "CarPage3");
            CarPage4 = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "CarPage4");
            CarPage5 = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "CarPage5");
            BikePage = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "BikePage1");
            BikePage2 = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "BikePage2");
            BikePage3 = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "BikePage3");
            BikePage4 = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "BikePage4");
            BikePage5 = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "BikePage5");
            TruckPage = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "TruckPage1");
            PassPage = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "PassPage");
            FailPage = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "FailPage");
            CarPassCertificate = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "CarPassCertificate");
            BikePassCertificate = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "BikePassCertificate");
            TruckPassCertificate = new ScaledTexture(PointF.Empty, new SizeF(1920f, 1080f), "ProjectIxtatra", "TruckPassCertificate");
            // The six Fill tiles sit on a 1920 by 1080 layout, in two rows of three at about 183,
            // 844 and 1502 across and 403 and 532 down, matching the three text columns at 300,
            // 963 and 1618.
            Fill = new ScaledTexture(new PointF(183f, 404f), new SizeF(234f, 89f), "ProjectIxtatra", "Fill");
            Fill2 = new ScaledTexture(new PointF(844f, 402f), new SizeF(235f, 86f), "ProjectIxtatra", "Fill");
            Fill3 = new ScaledTexture(new PointF(1502f, 405f), new SizeF(238f, 84f), "ProjectIxtatra", "Fill");
            Fill4 = new ScaledTexture(new PointF(845f, 532f), new SizeF(236f, 88f), "ProjectIxtatra", "Fill");
            Fill5 = new ScaledTexture(new PointF(183f, 533f), new SizeF(235f, 87f), "ProjectIxtatra", "Fill");
            Fill6 = new ScaledTexture(new PointF(1502f, 532f), new SizeF(240f, 84f), "ProjectIxtatra", "Fill");
            // The small fills start at the origin with no position given here.
            FillSmall1 = new ScaledTexture(PointF.Empty, new SizeF(30f, 30f), "ProjectIxtatra", "FillSmall");
            FillSmall2 = new ScaledTexture(PointF.Empty, new SizeF(30f, 30f), "ProjectIxtatra", "FillSmall");
            FillSmall3 = new ScaledTexture(PointF.Empty, new SizeF(30f, 30f), "ProjectIxtatra", "FillSmall");
            // The score and certificate name begin empty and sit centred on the 1920 by 1080
            // layout at x 960.
            ScoreTextTheory = new ScaledText(new PointF(960f, 700f), "", 0.6f);
            PassCertificateName = new ScaledText(new PointF(960f, 540f), "", 0.6f);
            carTheoryText = new ScaledText(new PointF(300f, 433f), "Take Test", 0.5f);
            bikeTheoryText = new ScaledText(new PointF(963f, 433f), "Take Test", 0.5f);
            truckTheoryText = new ScaledText(new PointF(1618f, 433f), "Take Test", 0.5f);
            // The practical labels start empty while the theory labels start as "Take Test", one
            // row above at y 433.
            carPracticalText = new ScaledText(new PointF(300f, 557f), "", 0.5f);
            bikePracticalText = new ScaledText(new PointF(963f, 557f), "", 0.5f);
            truckPracticalText = new ScaledText(new PointF(1618f, 557f), "", 0.5f);
            // The path is relative to the game's working directory, next to the other
            // ProjectIxtatra settings.
            vectors = ScriptSettings.Load("./scripts/ProjectIxtatra/Settings/Vectors.ini");
            // An alpha of 100 out of 255 leaves the tiles about 40 percent opaque, so the page
            // shows through them.
            Fill.Color = Color.FromArgb(100, Color.White);
            Fill2.Color = Color.FromArgb(100, Color.White);
            Fill3.Color = Color.FromArgb(100, Color.White);
            Fill4.Color = Color.FromArgb(100, Color.White);
            Fill5.Color = Color.FromArgb(100, Color.White);
            Fill6.Color = Color.FromArgb(100, Color.White);
            FillSmall1.Color = Color.Black;
            FillSmall2.Color = Color.Black;
            FillSmall3.Color = Color.Black;
            ScoreTextTheory.Color = Color.Black;
            ScoreTextTheory.Alignment = GTA.UI.Alignment.Left;
            // Makes the landing page the first screen shown.
            landingPageState = LandingPageStates.LandingPage;
            LoadDrivingTestStatsFromFile();
            carTheoryText.Alignment = GTA.UI.Alignment.Center;
            bikeTheoryText.Alignment = GTA.UI.Alignment.Center;
            truckTheoryText.Alignment = GTA.UI.Alignment.Center;
            carPracticalText.Alignment = GTA.UI.Alignment.Center;
            bikePracticalText.Alignment = GTA.UI.Alignment.Center;
            truckPracticalText.Alignment = GTA.UI.Alignment.Center;
            PassCertificateName.Alignment = GTA.UI.Alignment.Center;
            PassCertificateName.Color = Color.Black;


            //Create blips for specific locations
            CreateBlipIfNotExists("Court House / DMV", new Vector3(-544.5625f, -204.2463f, 38.21581f), BlipColor.White, (BlipSprite)181, true, 0.8f); //DMV
        }
        

        
    }
}
