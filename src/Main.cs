/*
 * Holds the state of a ScriptHookVDotNet script that runs many gameplay systems at once: a driving
 * HUD with fuel, cruise control and seatbelts, a tanker job and a ride-hailing job, fishing,
 * dumpster scavenging, weapon sales from a van, drug dealing with reputation and heat, licence
 * theory and road tests, police pull-overs, food, drink and intoxication, and character and
 * vehicle customisation menus. Main derives from Script, so one instance lives while the script is
 * loaded, and its fields keep their values from one frame to the next. Field initializers run when
 * that instance is built, so every collection created here exists, with its fixed entries, before
 * any method of Main runs. Fields with no initializer start as null, zero, false or Vector3.Zero
 * and have to be assigned before use. Most features pair a bool or a state enum, most of which
 * start at Off, with int timers and counters that Main's methods advance together.
 */
using System;
using System.Collections.Generic;
using System.Security.Policy;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System.Windows.Forms;
using System.Drawing;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using LemonUI.Scaleform;
using LemonUI.TimerBars;
using Control = GTA.Control;
using iFruitAddon2;
using System.Security.AccessControl;
using static GTA.GameplayCamera;
using System.Drawing.Drawing2D;
using GTA.NaturalMotion;
using System.Runtime.InteropServices.ComTypes;
using System.Net.Configuration;
using System.Net.NetworkInformation;


namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        #region Defining Variables (more (or all of them) to come)

        //stuff to do with seatbelts
        private InstructionalButtons vehicleHelpButtons = new InstructionalButtons();
        /// <summary>
        /// Each button starts null. Only the vehicleHelpButtons container above is created with the
        /// instance, so these have to be built before they can be shown. SeatBelt and
        /// SeatBeltAzerty are two separate buttons.
        /// </summary>
        private InstructionalButton SeatBelt;
        private InstructionalButton SeatBeltAzerty;
        private InstructionalButton Engine;
        private InstructionalButton CruiseControl;
        /// <summary>
        /// Both flags start false on every new instance, so a seatbelt worn before a script reload
        /// is not remembered here.
        /// </summary>
        bool wearingSeatbelt = false;
        bool usingInButtons = false;

        bool AllowedAirControl = false; //Allows planes and vehicles in the air to now be able to steer.

        bool isRaining = false;
        /// <summary>
        /// rainTimer is a plain int counter that starts at zero. Nothing here fixes its unit.
        /// </summary>
        int rainTimer = 0;

        bool justSpokeAboutCrash = false;
        /// <summary>
        /// justSpokeAboutCrash works with the countdown timeBeforeCrashSaying. Both start cleared.
        /// </summary>
        int timeBeforeCrashSaying = 0;

        int timeToAutoRepair = 0;

        //Indicator Stuff
        bool usingAutoIndicators = false;
        /// <summary>
        /// seatbeltimage and SeatbeltImage, declared below, differ only in letter case. C# treats
        /// them as two separate fields, so assigning one leaves the other null.
        /// </summary>
        ScaledTexture seatbeltimage;

        /// <summary>
        /// ScaledTexture, ScaledRectangle and ScaledText are LemonUI elements. Their positions and
        /// sizes are given against a reference resolution and rescaled to the real screen when
        /// drawn. All of these start null and must be created before they are drawn.
        /// </summary>
        ScaledTexture cruiseControlImage;
        ScaledTexture RevCounterImage;

        ScaledRectangle RevBarBorder;
        ScaledRectangle RevBar;
        ScaledRectangle FuelBarBorder;
        ScaledRectangle FuelBars;
        ScaledText SpeedText;
        ScaledText SpeedUnit;
        ScaledTexture FuelImage;
        ScaledText Gear;
        ScaledText Zero;
        ScaledText One;
        ScaledTexture IndiImageLeft;
        ScaledTexture IndiImageRight;
        ScaledTexture SeatbeltImage;
        ScaledTexture LightImage;

        //The LSGas Contract
        bool WorksForLSGAS = false;
        /// <summary>
        /// These totals are int. They start at zero, and in C#'s default unchecked arithmetic they
        /// would wrap to negative past int.MaxValue.
        /// </summary>
        int gasJobsComplete = 0;
        int gasMoneyEarned = 0;
        bool ShowingLSGASContract = false;
        /// <summary>
        /// Starts null, like the other LemonUI textures. ShowingLSGASContract is the separate flag
        /// that goes with it.
        /// </summary>
        ScaledTexture LSGASContract;

        //lsgas job
        private Vehicle rentTruck1 = null;
        /// <summary>
        /// Both rental trucks, and the trailer below, start as null references. Code that touches
        /// them must check for null or for a deleted entity first.
        /// </summary>
        private Vehicle rentTruck2 = null;
        Vehicle trailer = null;
        /// <summary>
        /// trailerSpot and trailerHeading hold a position and a float that start at zero. A value
        /// is only meaningful once a delivery sets them.
        /// </summary>
        Vector3 trailerSpot = Vector3.Zero;
        float trailerHeading = 0;
        bool isDeliveryActive = false;
        /// <summary>
        /// The delivery state starts at GasDeliveryStates.Off. isDeliveryActive, gasDeliveryTimer,
        /// resetRouteTimer and truckRented are separate fields beside it, each with its own
        /// default.
        /// </summary>
        private GasDeliveryStates gasDeliveryStates = GasDeliveryStates.Off;
        /// <summary>
        /// FuelLocations starts empty. FUEL1 to FUEL22 below are twenty-two independent fields and
        /// are not entries in this list when the instance is built, so any list-based pick sees
        /// them only after they are added.
        /// </summary>
        private List<Vector3> FuelLocations = new List<Vector3>();
        int gasDeliveryTimer = 0;
        int resetRouteTimer = 0;
        bool truckRented = false;

        Vector3 FUEL1 = new Vector3(926.5847f, -2439.307f, 28.4633f);
        Vector3 FUEL2 = new Vector3(965.7139f, -2549.974f, 28.29948f);
        Vector3 FUEL3 = new Vector3(969.0264f, -2766.839f, 28.46396f);
        Vector3 FUEL4 = new Vector3(984.5064f, -2993.072f, 5.637937f);
        Vector3 FUEL5 = new Vector3(1154.621f, -3036.414f, 5.477087f);
        Vector3 FUEL6 = new Vector3(1283.311f, -3024.171f, 5.683372f);
        Vector3 FUEL7 = new Vector3(1290.014f, -2941.339f, 5.854939f);
        Vector3 FUEL8 = new Vector3(1397.95f, -2995.171f, 5.54847f);
        Vector3 FUEL9 = new Vector3(1496.238f, -3016.211f, 5.661678f);
        Vector3 FUEL10 = new Vector3(1558.712f, -3090.716f, 5.624521f);
        Vector3 FUEL11 = new Vector3(1647.846f, -3128.468f, 5.644558f);
        Vector3 FUEL12 = new Vector3(1044.26f, -2555.22f, 27.80161f);
        Vector3 FUEL13 = new Vector3(1012.702f, -2451.108f, 28.39771f);
        Vector3 FUEL14 = new Vector3(1046.072f, -2349.184f, 30.08646f);
        Vector3 FUEL15 = new Vector3(1198.094f, -2397.391f, 34.66435f);
        Vector3 FUEL16 = new Vector3(1438.018f, -2512.51f, 48.71769f);
        Vector3 FUEL17 = new Vector3(1508.031f, -2406.983f, 79.90713f);
        Vector3 FUEL18 = new Vector3(1350.719f, -2375.782f, 57.54072f);
        Vector3 FUEL19 = new Vector3(1243.745f, -2333.133f, 86.7582f);
        Vector3 FUEL20 = new Vector3(1218.437f, -2559.993f, 44.7979f);
        Vector3 FUEL21 = new Vector3(1079.261f, -2533.737f, 33.87241f);
        Vector3 FUEL22 = new Vector3(909.6475f, -2567.608f, 28.30466f);
        /// <summary>
        /// Starts at Vector3.Zero. taregtBlipGas beside it starts null until a blip is created.
        /// </summary>
        Vector3 TargetGasStation = Vector3.Zero;

        Blip taregtBlipGas;

        //fishing
        private Prop fishingRod;
        bool isFishing = false;
        int randomTimeToAdd = 0;
        int fishTimer = 0;
        /// <summary>
        /// rodWearAmount and rodsInInventory start at zero on each new instance.
        /// </summary>
        int rodWearAmount = 0;
        /// <summary>
        /// Bait starts at 20. Any stored value has to overwrite it after construction.
        /// </summary>
        int fishingBaitInventory = 20;
        /// <summary>
        /// weight is a double, while every catch counter below is an int.
        /// </summary>
        double weight = 0;
        int rodsInInventory = 0;
        /// <summary>
        /// There is one int counter per species, and all start at zero. The two shark species each
        /// keep meat and teeth as separate counters.
        /// </summary>
        int amountOfTuna = 0;
        int amountOfSalmon = 0;
        int amountOfBarracuda = 0;
        int amountOfMarlin = 0;
        int amountOfHalibut = 0;
        int amountOfWhiteSeabass = 0;
        int amountOfRockfish = 0;
        int amountOfMahiMahi = 0;
        int amountOfBonito = 0;
        int amountOfSheepshead = 0;
        int amountOfYellowtail = 0;
        int amountOfSwordfish = 0;
        int amountOfLingcod = 0;
        int amountOfOpah = 0;
        int amountOfBlackSeabass = 0;
        int amountOfSculpin = 0;
        int amountOfCalicoBass = 0;
        int amountOfSandBass = 0;
        int amountOfFlyingFish = 0;
        int amountOfAnchovy = 0;
        int amountOfStingrayMeat = 0;
        int amountOfTigerSharkMeat = 0;
        int amountOfTigerSharkTeeth = 0;
        int amountOfHammerheadMeat = 0;
        int amountOfHammerheadTeeth = 0;
        /// <summary>
        /// fishInStorageIni and fishCaughtLifetime start at zero. fishStorageSize starts at 600 and
        /// is an ordinary field rather than a const, so it can change at run time.
        /// </summary>
        int fishInStorageIni = 0;
        int fishCaughtLifetime = 0;
        int fishStorageSize = 600;
        /// <summary>
        /// Starts false, so shark catches are off until something sets it.
        /// </summary>
        bool allowedToCatchShark = false;

        /// <summary>
        /// readyToDespawnJunk and junkDepspawnTimer work with the JunkProps list below.
        /// </summary>
        bool readyToDespawnJunk = false;
        int junkDepspawnTimer = 0;

        /// <summary>
        /// Declared without an initializer, so it reads 0 until assigned.
        /// </summary>
        int number;
        /// <summary>
        /// FishingMain fills PossibleCatches; JunkProps starts empty.
        /// </summary>
        List<string> PossibleCatches = new List<string>();
        List<Prop> JunkProps = new List<Prop>();

        /// <summary>
        /// Six fixed positions, each mapped to a float between 0 and 360. A Dictionary collection
        /// initializer calls Add, which throws on a repeated key, so every position must be
        /// distinct or building the script fails. GTA.Math.Vector3 equality compares X, Y and Z
        /// exactly, so a direct lookup needs the stored vector itself. Finding the spot nearest the
        /// player means walking the entries.
        /// </summary>
        private Dictionary<Vector3, float> FishSpots = new Dictionary<Vector3, float>
          {
           {new Vector3(-818.0934f, -265.5983f, 0.4513415f), 189.6578f},
           {new Vector3(-684.0629f, -151.0659f, 0.7991135f), 68.27732f},
           {new Vector3(-660.9075f, -165.3481f, 0.6979688f), 112.4601f},
           {new Vector3(-652.3082f, -173.4373f, 0.1902439f), 107.5941f},
           {new Vector3(-712.9683f, -91.70062f, 0.06948813f), 67.37083f},
           {new Vector3(-815.6915f, -294.9526f, 0.06954143f), 308.8489f}
          };

        //diving (scrapyard)
        string dumpsterSeachSound = "./scripts/ProjectIxtatra/Sounds/DumpsterSearch.wav";
        /// <summary>
        /// dumpsterSeachSound above is a relative path, resolved against the game process's working
        /// directory rather than the script's own folder.
        /// </summary>
        bool justDived = false;
        /// <summary>
        /// dumpsters starts as an empty list of strings. divingtimer, diveFinished and scrapspot
        /// start at zero, false and Vector3.Zero.
        /// </summary>
        List<string> dumpsters = new List<string>();
        int divingtimer = 0;
        bool diveFinished = false;
        Vector3 scrapspot = Vector3.Zero;
        /// <summary>
        /// One int counter per scrap item. All of them start at zero.
        /// </summary>
        int amountOfTinCans = 0;
        int amountOfGlassBottles = 0;
        int amountOfElectricalWire = 0;
        int amountOfScrapMetal = 0;
        int amountOfCpuChips = 0;
        int amountOfRubberPipe = 0;
        int amountOfCopperPipe = 0;
        int amountOfOldPhone = 0;
        int amountOfRadio = 0;

        /// <summary>
        /// Twenty-three fixed positions in a List. The list keeps their order and allows lookup by
        /// index.
        /// </summary>
        private List<Vector3> DumpsterLocations = new List<Vector3>()
{
    new Vector3(-568.4603f, -178.2046f, 38.59173f),
    new Vector3(-571.2031f, -174.6921f, 38.4941f),
    new Vector3(-605.449f, -156.8133f, 38.12638f),
    new Vector3(-871.8607f, -350.3867f, 39.70642f),
    new Vector3(-653.6053f, -71.4999f, 39.75406f),
    new Vector3(-647.1612f, -72.95273f, 39.78405f),
    new Vector3(-608.0402f, -30.31735f, 42.05857f),
    new Vector3(-564.8146f, 145.9666f, 61.90804f),
    new Vector3(-563.1114f, 148.6063f, 61.56912f),
    new Vector3(-568.6002f, 240.0606f, 81.71352f),
    new Vector3(-570.6651f, 244.0997f, 81.65807f),
    new Vector3(-645.8488f, 290.8213f, 81.72924f),
    new Vector3(-1193.11f, 322.076f, 70.92979f),
    new Vector3(-1256.483f, 333.5945f, 65.68791f),
    new Vector3(-1291.59f, 362.7238f, 64.50805f),
    new Vector3(55.83072f, 165.7392f, 105.3372f),
    new Vector3(27.37944f, -343.0605f, 46.35392f),
    new Vector3(488.574f, -1495.833f, 28.11976f),
    new Vector3(1971.776f, -2612.944f, 2.888395f),
    new Vector3(1109.899f, -1370.166f, 35.64058f),
    new Vector3(732.7085f, -209.0947f, 66.02965f),
    new Vector3(498.6163f, -1324.945f, 29.23085f),
    new Vector3(151.9032f, -1436.914f, 29.75597f)
};



        //lspdfr calls
        DayOfWeek dayofweek = DayOfWeek.Monday;

        //mstore
        private Dictionary<string, NativeMenu> categorizedMenus;
        /// <summary>
        /// weaponPrices and ammoPrices, like categorizedMenus above, have no initializer and stay
        /// null until a Dictionary is assigned. Once one is assigned, indexing a WeaponHash that
        /// has no entry throws KeyNotFoundException, while TryGetValue returns false instead.
        /// </summary>
        private Dictionary<WeaponHash, int> weaponPrices;
        private Dictionary<WeaponHash, int> ammoPrices;
        //BenefactorVan
        Vehicle bmVan;
        /// <summary>
        /// bmVan, bmPed and bmHomie start as null entity references.
        /// </summary>
        Ped bmPed;
        Ped bmHomie;

        /// <summary>
        /// isBmOut and closeToBm start false.
        /// </summary>
        bool isBmOut = false;
        bool closeToBm = false;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        int ammoAmount = 0;
        /// <summary>
        /// Two positions mapped to floats. As with FishSpots, the initializer throws if a key
        /// repeats, and lookups need exact coordinates.
        /// </summary>
        Dictionary<Vector3, float> BMLocation = new Dictionary<Vector3, float>
        {
            {new Vector3(138.2159f, -1833.464f, 27.46249f), 2.207282f}, //Davis
            {new Vector3(-495.3666f, -300.9663f, 35.58606f), 180.2203f}
        };

        /// <summary>
        /// Starts empty. Entries are WeaponHash values, so the same weapon can be added more than
        /// once.
        /// </summary>
        List<WeaponHash> weapons = new List<WeaponHash>();

        /// <summary>
        /// Each attachment entry is a LemonUI NativeItem that starts null until its menu is built.
        /// </summary>
        NativeItem DrumMagAR;
        NativeItem ExtendedMagAR;
        NativeItem RegularMagAR;
        NativeItem ExtendedMagARMK2;
        NativeItem RegularMagARMK2;
        NativeItem SmallSiteARMK2;
        NativeItem HoloSiteARMK2;
        NativeItem ScopedSiteARMK2;
        NativeItem Grip1ARMk2;
        NativeItem Grip2ARMk2;
        /// <summary>
        /// dirtyCash is its own counter, separate from BankBalance and from the cash counters in
        /// the drug region.
        /// </summary>
        int dirtyCash = 0;

        #region Pedalter stuff
        //Clothes Component Lists.
        private NativeListItem<int> ListHatsShop;
        /// <summary>
        /// Each clothing category has two list items of ints, one for the item and one for its
        /// colour. LemonUI's NativeListItem&lt;int&gt; exposes the chosen value through
        /// SelectedItem.
        /// </summary>
        private NativeListItem<int> ListHatsColors;
        private NativeListItem<int> ListMasksShop;
        private NativeListItem<int> ListMaskColors;
        private NativeListItem<int> ListGlassesShop;
        private NativeListItem<int> ListGlassesColor;
        private NativeListItem<int> ListEarsShop;
        private NativeListItem<int> ListEarsColor;
        private NativeListItem<int> ListWatchesShop;
        private NativeListItem<int> ListWatchesColor;
        private NativeListItem<int> ListBanglesShop;
        private NativeListItem<int> ListBanglesColor;
        private NativeListItem<int> ListJewelryShop;
        private NativeListItem<int> ListJewelryColor;
        private NativeListItem<int> ListShoesShop;
        private NativeListItem<int> ListShoesColor;
        private NativeListItem<int> ListPantsShop;
        private NativeListItem<int> ListPantsColor;
        private NativeListItem<int> ListBagsShop;
        private NativeListItem<int> ListBagsColor;
        private NativeListItem<int> ListVestShop;
        private NativeListItem<int> ListVestColors;
        private NativeListItem<int> listUndeshirtShops;
        private NativeListItem<int> listUndeshirtColors;
        private NativeListItem<int> ListTopsShop;
        private NativeListItem<int> ListTopsColor;
        private NativeListItem<int> ListTops2Shop;
        private NativeListItem<int> ListTopsColor2;
        /// <summary>
        /// saveOutfitCloths is a plain menu item. playerOutfits holds outfit names as strings,
        /// unlike the int lists above.
        /// </summary>
        private NativeItem saveOutfitCloths;
        private NativeListItem<string> playerOutfits;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool justLoadedClothing = false;
        #endregion

        #region CarMenuVariables

        #region Bools
        /// <summary>
        /// Each toggle upgrade is a LemonUI checkbox item whose Checked property carries the on or
        /// off state.
        /// </summary>
        private NativeCheckboxItem turboUpgrade;
        private NativeCheckboxItem bulletProofTires;
        private NativeCheckboxItem driftTires;
        private NativeCheckboxItem zenonUpgrade;

        #endregion
        //Slot menu thing
        private NativeMenu ModSlotMenu0;
        /// <summary>
        /// There is one NativeMenu per numbered mod slot. All start null until the menus are built.
        /// </summary>
        private NativeMenu ModSlotMenu1;
        private NativeMenu ModSlotMenu2;
        private NativeMenu ModSlotMenu3;
        private NativeMenu ModSlotMenu4;
        private NativeMenu ModSlotMenu5;
        private NativeMenu ModSlotMenu6;
        private NativeMenu ModSlotMenu7;
        private NativeMenu ModSlotMenu8;
        private NativeMenu ModSlotMenu9;
        private NativeMenu ModSlotMenu10;
        private NativeMenu ModSlotMenu11;
        private NativeMenu ModSlotMenu12;
        private NativeMenu ModSlotMenu13;
        private NativeMenu ModSlotMenu14;
        private NativeMenu ModSlotMenu15;
        private NativeMenu ModSlotMenu16;
        private NativeMenu ModSlotMenu17;
        private NativeMenu ModSlotMenu18;
        private NativeMenu ModSlotMenu19;
        private NativeMenu ModSlotMenu20;
        private NativeMenu ModSlotMenu21;
        private NativeMenu ModSlotMenu22;
        private NativeMenu ModSlotMenu23;
        private NativeMenu ModSlotMenu24;
        private NativeMenu ModSlotMenu25;
        private NativeMenu ModSlotMenu26;
        private NativeMenu ModSlotMenu27;
        private NativeMenu ModSlotMenu28;
        private NativeMenu ModSlotMenu29;
        private NativeMenu ModSlotMenu30;
        private NativeMenu ModSlotMenu31;
        private NativeMenu ModSlotMenu32;
        private NativeMenu ModSlotMenu33;
        private NativeMenu ModSlotMenu34;
        private NativeMenu ModSlotMenu35;
        private NativeMenu ModSlotMenu36;
        private NativeMenu ModSlotMenu37;
        private NativeMenu ModSlotMenu38;
        private NativeMenu ModSlotMenu39;
        private NativeMenu ModSlotMenu40;
        private NativeMenu ModSlotMenu41;
        private NativeMenu ModSlotMenu42;
        private NativeMenu ModSlotMenu43;
        private NativeMenu ModSlotMenu44;
        private NativeMenu ModSlotMenu45;
        private NativeMenu ModSlotMenu46;
        private NativeMenu ModSlotMenu47;
        private NativeMenu ModSlotMenu48;
        private NativeMenu ModSlotMenu53;

        /// <summary>
        /// The paint and colour submenus start null, like the slot menus.
        /// </summary>
        private NativeMenu ClassicColorMenu;
        private NativeMenu ClassicColorMenu2;
        private NativeMenu MatteColorMenu;
        private NativeMenu MetalColorMenu;
        private NativeMenu MetallicMenu;
        private NativeMenu UtilColorMenu;
        private NativeMenu WornColorMenu;
        private NativeMenu TireSmokeColorMenu;
        private NativeMenu NeonLightColorMenu;

        private NativeMenu interiorColorMenu;
        private NativeMenu dashboardColorMenu;
        private NativeMenu pearlesentColorMenu;
        private NativeMenu PaintMenu;
        /// <summary>
        /// PrimaryMenu and SecondaryMenu are declared together. Both start null.
        /// </summary>
        private NativeMenu PrimaryMenu, SecondaryMenu;

        private NativeMenu PerformanceMenu;
        private NativeMenu LightsMenu;

        private NativeMenu PlateMenu;

        /// <summary>
        /// Every lookup table from here to wheelCategories has no initializer. Each one stays null
        /// until assigned, so reading one before then throws NullReferenceException.
        /// </summary>
        private Dictionary<string, string> PartNames;

        private Dictionary<int, string> ClassicColors;
        private Dictionary<int, string> MetallicColors;
        private Dictionary<int, string> MatteColors;
        private Dictionary<int, string> MetalsColors;
        private Dictionary<int, string> UtilColors;
        /// <summary>
        /// wheelColorNames and wheelColorIDs are two parallel lists. If an index into one is used
        /// on the other, both must hold the same number of entries in the same order.
        /// </summary>
        private List<string> wheelColorNames;
        private List<int> wheelColorIDs;

        /// <summary>
        /// Maps a name to a System.Drawing.Color, unlike the int-to-name colour tables around it.
        /// </summary>
        private Dictionary<string, Color> CustomColorsList;
        private Dictionary<int, string> interiorColorList;
        private Dictionary<int, string> DashboardColorList;
        private Dictionary<int, string> pearlescentColors;

        private List<Vector3> CustomDoorLocation;

        private Dictionary<int, string> wheelCategories;

        private BadgeSet newbadge;
        /// <summary>
        /// There is one list item per colour channel. If their values go to
        /// System.Drawing.Color.FromArgb, each must lie between 0 and 255, because that method
        /// throws ArgumentException outside that range.
        /// </summary>
        private NativeListItem<int> redValue, greenValue, blueValue;
        /// <summary>
        /// Relative path to the tuning-shop XML, resolved against the working directory.
        /// </summary>
        string tuningShopPath = "./scripts/ProjectIxtatra/Settings/TuningShops.xml";

        NativeItem SaveTuningLocation;
        NativeSeparatorItem WheelMenuSep;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool LsCustomsMenuOpen = false;

        /// <summary>
        /// Every slot field is an int that defaults to 0.
        /// </summary>
        private int slot0, slot1, slot2, slot3, slot4, slot5, slot6, slot7, slot8, slot9, slot10, slot11, slot12, slot13, slot14, slot15, slot16, slot17, slot19, slot20,
                   slot25, slot26, slot27, slot28, slot29, slot30, slot31, slot32, slot33, slot34, slot35, slot36, slot37, slot38, slot39, slot40, slot41, slot42, slot43, slot44,
                   slot45, slot46, slot47, slot48;

        /// <summary>
        /// These VehicleColor fields have no initializer, so each holds the enum value 0 until set.
        /// </summary>
        private VehicleColor primaryColor;
        private VehicleColor secondaryColor;
        private VehicleColor rimColor;

        /// <summary>
        /// The mod-shop instructional buttons start null, unlike vehicleHelpButtons, which is
        /// created with the instance.
        /// </summary>
        InstructionalButtons modShopButton;
        InstructionalButton openDoors;
        InstructionalButton cameraModes;
        #endregion

        //Drug Locations
        Dictionary<string, string> DrugDealingZones = new Dictionary<string, string>();

        /// <summary>
        /// DealingReputationLevel and DealingReputationProgress both start at zero.
        /// </summary>
        int DealingReputationLevel = 0;
        int DealingReputationProgress = 0;
        /// <summary>
        /// A const is fixed at compile time and copied into every place that uses it. Changing it
        /// needs a rebuild, and it cannot be set from settings at run time.
        /// </summary>
        const int DrugDealingRepIncreaseLevel = 10;

        //License Page
        ScaledTexture LicensePage;
        /// <summary>
        /// The six large fill textures and the three small ones below start null.
        /// </summary>
        ScaledTexture Fill;
        ScaledTexture Fill2;
        ScaledTexture Fill3;
        ScaledTexture Fill4;
        ScaledTexture Fill5;
        ScaledTexture Fill6;
        bool ShowingLicensePage = false;
        ScaledTexture FillSmall1;
        ScaledTexture FillSmall2;
        ScaledTexture FillSmall3;
        /// <summary>
        /// drawAnswer1 to drawAnswer3 go with FillSmall1 to FillSmall3 and selectedAnswer1 to
        /// selectedAnswer3 by matching number.
        /// </summary>
        bool drawAnswer1 = false;
        bool drawAnswer2 = false;
        bool drawAnswer3 = false;
        /// <summary>
        /// Car pages 1 to 5, bike pages 1 to 5, a truck page, and pass and fail pages are all
        /// separate textures that start null.
        /// </summary>
        ScaledTexture CarPage1;
        ScaledTexture CarPage2;
        ScaledTexture CarPage3;
        ScaledTexture CarPage4;
        ScaledTexture CarPage5;
        ScaledTexture BikePage;
        ScaledTexture BikePage2;
        ScaledTexture BikePage3;
        ScaledTexture BikePage4;
        ScaledTexture BikePage5;
        ScaledTexture PassPage;
        ScaledTexture FailPage;
        ScaledTexture TruckPage;
        /// <summary>
        /// There are three certificate textures, one per licence class. PassCertificateName is the
        /// text element that goes with them.
        /// </summary>
        ScaledTexture CarPassCertificate;
        ScaledTexture BikePassCertificate;
        ScaledTexture TruckPassCertificate;
        ScaledText PassCertificateName;
        int endTestTimer = 0;
        ScaledText ScoreTextTheory;
        /// <summary>
        /// Each answer selection starts at 0. correctTheoryAnswers starts at 0 as well.
        /// </summary>
        int selectedAnswer1 = 0;
        int selectedAnswer2 = 0;
        int selectedAnswer3 = 0;
        int correctTheoryAnswers = 0;
        /// <summary>
        /// The test vehicles and dmvTestPed start null. targetBlipPractical likewise starts null
        /// until a route blip exists.
        /// </summary>
        Vehicle carTestVehicle;
        Vehicle bikeTestVehcile;
        Ped dmvTestPed;
        Blip targetBlipPractical;
        /// <summary>
        /// Each road-test flag in this group has a timer of matching name below: justCollidedTest
        /// with resetCollideTimerTest, speedingTest with speedingTestTimer, phoneOutTest with
        /// phoneOutTestTimer, aimWeaponTest with aimWeaponTestTimer, ranRedTest with ranRedTimer,
        /// and AgainstTrafficTest with againstTrafficTimer. All start false or zero.
        /// </summary>
        bool failedToStopPractical = false;
        bool justCollidedTest = false;
        bool speedingTest = false;
        bool phoneOutTest = false;
        bool aimWeaponTest = false;
        bool ranRedTest = false;
        bool AgainstTrafficTest = false;
        int resetCollideTimerTest = 0;
        int speedingTestTimer = 0;
        int phoneOutTestTimer = 0;
        int aimWeaponTestTimer = 0;
        int ranRedTimer = 0;
        int againstTrafficTimer = 0;

        /// <summary>
        /// ScriptSettings is ScriptHookVDotNet's ini-style settings reader and writer. This one
        /// stays null until loaded.
        /// </summary>
        ScriptSettings vectors;

        /// <summary>
        /// Holding a licence and passing its theory test are tracked separately for car, bike and
        /// truck, six flags in all, each starting false.
        /// </summary>
        bool HasCarDrivingLicense = false;
        bool HasBikeDrivingLicense = false;
        bool HasTruckDrivingLicense = false;

        bool HasCarTheory = false;
        bool HasBikeTheory = false;
        bool HasTruckTheory = false;

        ScaledText carTheoryText;
        ScaledText bikeTheoryText;
        ScaledText truckTheoryText;
        ScaledText carPracticalText;
        ScaledText bikePracticalText;
        ScaledText truckPracticalText;

        /// <summary>
        /// All seven test and landing-page state fields start at Off, the idle value of their
        /// enums.
        /// </summary>
        private CarTheoryStates carTheoryState = CarTheoryStates.Off;
        private BikeTheoryStates bikeTheoryState = BikeTheoryStates.Off;
        private TruckTheoryStates truckTheoryState = TruckTheoryStates.Off;
        private CarPracticalTheoryStates carPracticalTheoryState = CarPracticalTheoryStates.Off;
        private BikePracticalTheoryStates bikePracticalTheoryState = BikePracticalTheoryStates.Off;
        private TruckPracticalTheoryStates truckPracticalTheoryState = TruckPracticalTheoryStates.Off;
        private LandingPageStates landingPageState = LandingPageStates.Off;

        /// <summary>
        /// Three theory flags and three practical flags, all false on a new instance.
        /// </summary>
        bool carTheoryActive = false;
        bool bikeTheoryActive = false;
        bool truckTheoryActive = false;
        private bool carPracticleActive = false;
        private bool bikePracticalActive = false;
        private bool truckPracticalActive = false;
        bool atCourtHouse = false;

        /// <summary>
        /// activeCheckpoint starts null. curCheckpointl, FailsAtTest and testTimerRoute start at
        /// zero.
        /// </summary>
        Checkpoint activeCheckpoint;
        int curCheckpointl = 0;
        int FailsAtTest = 0;
        int testTimerRoute = 0;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        int wheelieCounter = 0;

        #region Taxi
        /// <summary>
        /// taxiISOut starts false, and the taxi vehicle and its driver start null.
        /// </summary>
        bool taxiISOut = false;
        Vehicle taxi = null;
        Ped driver = null;
        Vector3 lastDestination = Vector3.Zero;
        /// <summary>
        /// farePrice is a double while fairTimer is an int. Both start at zero.
        /// </summary>
        bool isDriving = false;
        int fairTimer = 0;
        double farePrice = 0;

        /// <summary>
        /// Starts at TaxiLiftStates.Off.
        /// </summary>
        private TaxiLiftStates taxiLiftStates = TaxiLiftStates.Off;
        #endregion


        #region Menu Stuff

        //Switch Controller Stuff
        string statsSavePath = "./scripts/ProjectIxtatra/Settings/DrivingLicense.xml";

        /// <summary>
        /// plasticOpen and weaponSaveTimer start false and zero.
        /// </summary>
        bool plasticOpen = false;

        int weaponSaveTimer = 0;

        //ini
        ScriptSettings UltimateConfig;
        /// <summary>
        /// autoRepair is a checkbox item whose Checked value can be read as a setting.
        /// timeToAutoRepair, declared earlier, is its timer.
        /// </summary>
        NativeCheckboxItem autoRepair;
        NativeListItem<string> listitem;
        NativeListItem<int> listBarberCuts;
        NativeListItem<int> listBarberFacialHair;
        NativeListItem<int> listBarberFacialHairColor;
        NativeListItem<int> ListBarberEyebrows;
        NativeListItem<int> listtBarberEyebrowsHairColor;
        /// <summary>
        /// listfaces, listhairs and listhairsColor hold int values for face and hair choices.
        /// </summary>
        NativeListItem<int> listfaces;
        NativeListItem<int> listhairs;
        NativeListItem<int> listhairsColor;
        NativeListItem<int> listEyeColors;
        /// <summary>
        /// MovementStyles holds strings rather than ints.
        /// </summary>
        NativeListItem<string> MovementStyles;
        //Blemishes
        NativeListItem<int> ListBlemishes;
        /// <summary>
        /// Each overlay has an int list item, and some have a colour list too. All start null.
        /// </summary>
        NativeListItem<int> ListFacialHair;
        NativeListItem<int> ListFacialHairColor;
        NativeListItem<int> ListEyebrows;
        NativeListItem<int> ListEyebrowColor;
        NativeListItem<int> ListAgeing;
        NativeListItem<int> ListMakeUp;
        NativeListItem<int> ListBlush;
        NativeListItem<int> ListBlushColor;
        NativeListItem<int> ListComplexion;
        NativeListItem<int> ListSunDamage;
        NativeListItem<int> ListLipstick;
        NativeListItem<int> ListLipstickColor;
        NativeListItem<int> ListMolesFreckel;
        NativeListItem<int> ListChestHair;
        NativeListItem<int> ListBodyBlemishes;

        //Sliders
        NativeListItem<float> NoseWitdth;
        /// <summary>
        /// The face-shape sliders hold float values. The float fields in the CharData group below
        /// have matching names and keep the chosen values apart from the menu items.
        /// </summary>
        NativeListItem<float> NosePeak;
        NativeListItem<float> NoseLength;
        NativeListItem<float> NoseBone;
        NativeListItem<float> NoseTip;
        NativeListItem<float> NoseBoneTwist;
        NativeListItem<float> EyebrowHeight;
        NativeListItem<float> EyebrowInOut;
        NativeListItem<float> CheekUpDown;
        NativeListItem<float> CheekSide;
        NativeListItem<float> CheekWidth;
        NativeListItem<float> EyeOpening;
        NativeListItem<float> LipThickness;
        NativeListItem<float> JawBoneWidth;
        NativeListItem<float> JawBoneShape;
        NativeListItem<float> ChinBoneHeight;
        NativeListItem<float> ChinBoneLength;
        NativeListItem<float> ChinBoneShape;
        NativeListItem<float> ChinBoneHole;
        NativeListItem<float> NeckThickness;

        //Lables
        NativeItem PedPlayerName;
        /// <summary>
        /// PedPlayerName and SaveAndExit start null, like the separator below.
        /// </summary>
        NativeItem SaveAndExit;

        NativeSeparatorItem OutfitSep;

        /// <summary>
        /// pedHandle is a plain int, distinct from any Ped object reference.
        /// </summary>
        int pedHandle;
        /// <summary>
        /// A second ScriptSettings instance, separate from vectors and UltimateConfig.
        /// </summary>
        private ScriptSettings CustomPedConfig;
        /// <summary>
        /// Public, so code outside Main can read and change it. A string field defaults to null.
        /// </summary>
        public string TheNameOfMpPed;

        /// <summary>
        /// These int fields start at 0 until character data is loaded into them.
        /// </summary>
        int facePresetData;
        int hairNumberData;
        int hairColorData;
        int eyebrowNumberData;
        int eyebrowColorData;
        int facialHairNummberData;
        int facialHairColorData;
        int eyeColorData;
        int lipstickNumberData;
        int lipstickColorData;
        int sunDamageData;
        int ageingData;
        int blemishData;
        int blushNumberData;
        int blushColorData;
        int makeUpNumberData;
        int molesFrecklesNumberData;
        int complexionNumberData;
        int movementStyleNumber;

        //CharData
        float noseWidthData;
        /// <summary>
        /// The float fields here all default to 0f.
        /// </summary>
        float nosePeakData;
        float noseLengthData;
        float noseCrookData;
        float noseTipData;
        float noseTwistData;
        float eyebrowUpData;
        float eyebrowOutData;
        float cheekUpData;
        float cheekSizeData;
        float cheekWidthData;
        float eyeSpaceData;
        float LipThickData;
        float jawWidthData;
        float jawShapeData;
        float chinHeightData;
        float chinLengthData;
        float chinShapeData;
        float chinHoleData;
        float neckThickData;

        /// <summary>
        /// barberHairNumber is an int. lastOutfitName is a string that starts null.
        /// </summary>
        int barberHairNumber;
        string lastOutfitName;

        /// <summary>
        /// The shop door, clothes marker and barber marker lists all start empty.
        /// </summary>
        List<Vector3> ShopsDoorsLocation = new List<Vector3>();
        List<Vector3> BuyClothesMarkers = new List<Vector3>();
        List<Vector3> BarberMarkers = new List<Vector3>();

        /// <summary>
        /// Starts null.
        /// </summary>
        private NativeListItem<int> HairTintList;

        string voiceName = "";

        /// <summary>
        /// clothesMenuOpen and justLoaded start false.
        /// </summary>
        bool clothesMenuOpen = false;
        bool justLoaded = false;
        /// <summary>
        /// Holds strings, like MovementStyles.
        /// </summary>
        private NativeListItem<string> speechVoiceNames;
        #endregion

        /// <summary>
        /// Each stat has an icon texture and a frame texture, both null until created.
        /// </summary>
        ScaledTexture HealthIconNew;
        ScaledTexture ArmorIconNew;
        ScaledTexture HydrationIconNew;
        ScaledTexture HungerIconNew;
        ScaledTexture HealthIconNewFrame;
        ScaledTexture ArmorIconNewFrame;
        ScaledTexture HydrationIconNewFrame;
        ScaledTexture HungerIconNewFrame;

        /// <summary>
        /// The four bar rectangles start null. Each sits with the icon of the same stat.
        /// </summary>
        ScaledRectangle HealthProgressBar;
        ScaledRectangle ArmorProgressBar;
        ScaledRectangle HydrationProgressBar;
        ScaledRectangle HungerProgressBar;

        /// <summary>
        /// The bank and cash boxes have text elements beside them. All start null.
        /// </summary>
        ScaledTexture BankBalanceBox;
        ScaledTexture CashBalanceBox;
        ScaledText BankValue;
        ScaledText CashValue;

        /// <summary>
        /// WantedIcon and WantedLevel start null.
        /// </summary>
        ScaledTexture WantedIcon;
        ScaledText WantedLevel;

        /// <summary>
        /// The inventory icon and its two text elements start null.
        /// </summary>
        ScaledTexture IconInventory;
        ScaledText AmountTextInventoryVisual;
        ScaledText StateInventoryVisual;

        /// <summary>
        /// FlashTimerFood and FlashTimerDrink pair with readyToFlashHunger and
        /// readyToFlashHydration below.
        /// </summary>
        int FlashTimerFood = 0;
        int FlashTimerDrink = 0;
        bool readyToFlashHydration = false;
        bool readyToFlashHunger = false;
        /// <summary>
        /// showInventoryBox goes with invetoryBoxTimer. wantUIToHide is a separate flag that also
        /// starts false.
        /// </summary>
        bool showInventoryBox = false;
        int invetoryBoxTimer = 0;
        bool wantUIToHide = false;

        #region Hunting

        /// <summary>
        /// Starts false.
        /// </summary>
        bool hasHuntingLicence = false;

        /// <summary>
        /// The keys pelt sales write in an animal's section, as the loaders read them; kept
        /// separate from the grade words poorPelt, goodPelt and perfectPelt.
        /// </summary>
        string PeltsPoor = "Pelts Poor";
        string PeltGood = "Pelts Good";
        string PeltsPerfect = "Pelts Perfect";

        /// <summary>
        /// The grade words lack the "Pelts " prefix that the section keys above carry.
        /// </summary>
        string poorPelt = "Poor";
        string goodPelt = "Good";
        string perfectPelt = "Perfect";

        string typeOfPelt = "";

        /// <summary>
        /// Most animals have three pelt-grade counters and one meat counter. Chicken hawk and
        /// cormorant add a feather counter. Crow and hen have feathers instead of meat. Every
        /// counter starts at zero.
        /// </summary>
        int amountOfCoyotePeltsPoor = 0;
        int amountOfCoyotePeltsGood = 0;
        int amountOfCoyotePeltsPerfect = 0;
        int amountOfCoyoteMeat = 0;


        int amountOfBoarPeltsPoor = 0;
        int amountOfBoarPeltsGood = 0;
        int amountOfBoarPeltsPerfect = 0;
        int amountOfBoarMeat = 0;

        int amountOfchickenHawkPeltsPoor = 0;
        int amountOfchickenHawkPeltsGood = 0;
        int amountOfchickenHawkPeltsPerfect = 0;
        int amountOfChickenHawkMeat = 0;
        int amountOfChickenHawkFeathers = 0;

        int amountOfcormorantPeltsPoor = 0;
        int amountOfcormorantPeltsGood = 0;
        int amountOfcormorantPeltsPerfect = 0;
        int amountOfCormorantMeat = 0;
        int amountOfCormorantHawkFeathers = 0;


        int amountOfcowPeltsPoor = 0;
        int amountOfcowPeltsGood = 0;
        int amountOfcowPeltsPerfect = 0;
        int amountOfCowMeat = 0;

        int amountOfcrowPeltsPoor = 0;
        int amountOfcrowPeltsGood = 0;
        int amountOfcrowPeltsPerfect = 0;
        int amountOfCrowFeathers = 0;

        int amountOfdeerPeltsPoor = 0;
        int amountOfdeerPeltsGood = 0;
        int amountOfdeerPeltsPerfect = 0;
        int amountOfDeerMeat = 0;

        int amountOfhenPeltsPoor = 0;
        int amountOfhenPeltsGood = 0;
        int amountOfhenPeltsPerfect = 0;
        int amountOfHenFeathers = 0;

        int amountOfLionPeltsPoor = 0;
        int amountOfLionPeltsGood = 0;
        int amountOfLionPeltsPerfect = 0;
        int amountOfLionMeat = 0;

        int amountOfPigPeltsPoor = 0;
        int amountOfPigPeltsGood = 0;
        int amountOfPigPeltsPerfect = 0;
        int amountOfPigMeat = 0;

        int amountOfRabbitPeltsPoor = 0;
        int amountOfRabbitPeltsGood = 0;
        int amountOfRabbitPeltsPerfect = 0;
        int amountOfRabbitMeat = 0;

        /// <summary>
        /// startSkinTimer and isSkinning start cleared.
        /// </summary>
        int startSkinTimer = 0;
        bool isSkinning = false;

        /// <summary>
        /// Starts null.
        /// </summary>
        Blip HuntLicenseBlip;

        /// <summary>
        /// HuntingMain fills it with the licence counters.
        /// </summary>
        List<Vector3> WeaponLicenseBuySpots = new List<Vector3>();

        #endregion Hunting


        #region Car UI

        /// <summary>
        /// The four car UI text elements start null.
        /// </summary>
        ScaledText DirectionText;
        ScaledText LocationText;
        ScaledText SpeedometerText;
        ScaledText SpeedometerGearText;

        /// <summary>
        /// ActiveCruiseSpeed has no initializer, so it reads 0f until cruise control sets it.
        /// </summary>
        bool isCruiseOn = false;
        float ActiveCruiseSpeed;

        /// <summary>
        /// A string field, null until set.
        /// </summary>
        string streetName;

        bool UsingSpeedo = false;

        /// <summary>
        /// A HashSet of ten vehicle types. Contains on it takes constant time, and any VehicleType
        /// not listed returns false.
        /// </summary>
        HashSet<VehicleType> allowedTypes = new HashSet<VehicleType>
                                            {
                                             VehicleType.Automobile, VehicleType.Bicycle, VehicleType.Bike,
                                             VehicleType.Trailer, VehicleType.Boat, VehicleType.Heli,
                                             VehicleType.Plane, VehicleType.Quadbike, VehicleType.Submarine,
                                             VehicleType.Train
                                            };

        /// <summary>
        /// speed is a float while speedlimit is an int. Both start at zero.
        /// </summary>
        private float speed = 0;
        private int speedlimit = 0;

        /// <summary>
        /// The four display flags all start false.
        /// </summary>
        bool ImperialVersionSpeedo = false;
        bool RadarShownOnFoot = false;
        bool ReticleShown = false;
        bool usingAzerty = false;

        #endregion

        #region Scratch Off

        /// <summary>
        /// Starts false.
        /// </summary>
        bool ShowScratchcard = false;
        ScaledTexture ScratchcardPNG;
        /// <summary>
        /// There are six scratch slots, each with a scratched flag and, below, an icon of matching
        /// number.
        /// </summary>
        bool slot1scratched = false;
        bool slot2scratched = false;
        bool slot3scratched = false;
        bool slot4scratched = false;
        bool slot5scratched = false;
        bool slot6scratched = false;


        /// <summary>
        /// The icons start null.
        /// </summary>
        ScaledTexture Slot1Icon;
        ScaledTexture Slot2Icon;
        ScaledTexture Slot3Icon;
        ScaledTexture Slot4Icon;
        ScaledTexture Slot5Icon;
        ScaledTexture Slot6Icon;

        /// <summary>
        /// The prize counters start at zero.
        /// </summary>
        int amountOfCowScratch = 0;
        int amountOfMilkScratch = 0;
        int AmountOfMoneyScratch = 0;
        int AmountOfCheeseScratch = 0;
        /// <summary>
        /// scratchTimer works with readyToEndScratch.
        /// </summary>
        int scratchTimer = 0;
        bool readyToEndScratch = false;
        #endregion

        #region Fuel Stuff
        /// <summary>
        /// currentFuelLevel is an int. DepleteFuelTimer starts at zero beside it.
        /// </summary>
        int DepleteFuelTimer = 0;
        int currentFuelLevel = 0;
        /// <summary>
        /// Starts null.
        /// </summary>
        Vehicle lastEnteredVehicle;
        /// <summary>
        /// refueling, refuelTimer and gallonCounter start cleared.
        /// </summary>
        bool refueling = false;
        int refuelTimer = 0;
        int gallonCounter = 0;
        /// <summary>
        /// savedCarTimer and isSavingCar start cleared.
        /// </summary>
        int savedCarTimer = 0;
        bool isSavingCar = false;
        /// <summary>
        /// isUsingJerryCan and jerryTimer start cleared.
        /// </summary>
        bool isUsingJerryCan = false;
        int jerryTimer = 0;
        /// <summary>
        /// Both start false.
        /// </summary>
        bool showFuelBar = false;
        bool changeFuelToLiters = false;

        /// <summary>
        /// GasStations starts empty. The GS fields below are independent, so they reach list-based
        /// checks only once added to it.
        /// </summary>
        List<Vector3> GasStations = new List<Vector3>();

        /// <summary>
        /// Fixed station positions, each a field of its own.
        /// </summary>
        Vector3 GS1 = new Vector3(266.823f, 8096.284f, 28.82086f); //sandyshores
        Vector3 GS2 = new Vector3(1774.235f, 6422.449f, 35.17872f); //floyd
        Vector3 GS3 = new Vector3(2679.612f, 3279.791f, 55.24053f); //route 68
        Vector3 GS4 = new Vector3(2538.443f, -389.0041f, 93.05099f); //richman
        Vector3 GS5 = new Vector3(1181.137f, -437.0828f, 67.07129f); //strawberry
        Vector3 GS6 = new Vector3(1180.171f, -329.7876f, 69.15632f);
        Vector3 GS7 = new Vector3(816.7181f, 188.4212f, 81.52551f);
        Vector3 GS8 = new Vector3(723.2814f, -975.1239f, 23.81255f); //innocence blvd
        Vector3 GS9 = new Vector3(-95.20992f, 6418.385f, 30.93667f); //paleto
        Vector3 GS10 = new Vector3(1700.278f, 4919.154f, 41.28531f); //grapeseed
        Vector3 GS11 = new Vector3(-1802.213f, 803.4193f, 137.9972f); //surfers
        Vector3 GS12 = new Vector3(-2097.801f, -320.2541f, 12.95421f);
        Vector3 GS13 = new Vector3(-2555.404f, 2334.072f, 32.59086f);
        Vector3 GS14 = new Vector3(-723.0966f, -935.35f, 18.91247f); //strawberry
        Vector3 GS15 = new Vector3(619.8642f, 272.1931f, 102.2019f);
        Vector3 GS17 = new Vector3(-1435.841f, -277.7078f, 45.21208f);
        Vector3 GS18 = new Vector3(-1436.707f, -272.9527f, 45.30503f);
        Vector3 GS19 = new Vector3(-70.06768f, -1761.747f, 28.67609f); //strawberry
        Vector3 GS20 = new Vector3(-2072.575f, -327.8292f, 12.94018f);
        Vector3 GS21 = new Vector3(2683.825f, 3266.948f, 54.15591f);
        Vector3 GS22 = new Vector3(2005.068f, 3775.645f, 31.17329f);
        Vector3 GS23 = new Vector3(1209.015f, 2650.769f, 36.53077f);
        Vector3 GS24 = new Vector3(537.5249f, 2669.481f, 41.06085f);
        Vector3 GS25 = new Vector3(-2554.928f, 2316.384f, 32.62104f);
        Vector3 GS26 = new Vector3(246.7134f, 6655.608f, 30.25722f);
        Vector3 GS27 = new Vector3(2538.532f, -391.4028f, 92.99342f);
        /// <summary>
        /// Relative path to the excluded-vehicles XML, resolved against the working directory.
        /// </summary>
        private string electricSavePath = "./scripts/ProjectIxtatra/Settings/ExcludedVehicles.xml";

        /// <summary>
        /// Model names written in upper case. List&lt;string&gt;.Contains compares strings
        /// ordinally and case-sensitively, so a name tested against this list has to be in the same
        /// case. The list keeps every entry in order, including repeats.
        /// </summary>
        List<String> nonGassedVehicles = new List<String>
        {
	        "RUINER",
	        "RUINER2",
	        "RUINER3",
            "SCRAMJET",
            "RCMARSHAL1",
	        "RCMARSHAL2",
	        "AIRTUG",
            "RCCRASHER",
            "CUBAN800",
            "COG55",
            "COGNOSCENTI",
            "COGNOSCENTI2",
            "SHAMAL",
            "LUXOR",
            "LUXOR2",
            "BMX",
            "CRUISER",
            "FIXTER",
            "SCORCHER",
            "TRIBIKE",
            "TRIBIKE2",
            "TRIBIKE3",
            "R88",
            "RMODFXX4",
            "ZQ19LBR",
            "P4-GT10RST",
            "R8V10SPYDSS",
            "GTRSPECPKG",
            "CHGDDC",
            "GTR",
	        "BOMBUSHKA",
	        "CUBAN800",
	        "FROGGER",
	        "FROGGER2",
	        "MAVERICK",
	        "POLMAV",
	        "LIMO2",
	        "JB700",
	        "BORREL1979",
            "KEMURA",
	        "NEMESIS",
            "RAPIDGT",
	        "RAPIDGT2",
            "RAPIDGT3",
            "DAEMON",
            "DAEMON2",
	        "OPPRESSOR",
	        "DEVIANT",
	        "CERBERUS",
	        "CERBERUS2",
	        "CERBERUS3",
	        "BUZZARD",
	        "ROGUE",
	        "MOLOTOK",
	        "TM991",
	        "HUNTMSTR1",
	        "LF22",
	        "TA29",
	        "REMUS",
	        "TORNADO6",
	        "SANDKING2",
	        "SANDKING",
	        "LURCHER",
	        "SABREHT",
	        "IMPALERHT",
	        "RCMARSHAL1",
	        "RCMARSHAL2",
	        "AIRTUG",
	        "RCCRASHER",
	        "CUBAN800",
	        "CHERNO",
	        "SABREGT2"
        };

        #endregion

        #region IFRUIT STUFF
        /// <summary>
        /// A CustomiFruit phone object from iFruitAddon2. It starts null until created.
        /// </summary>
        CustomiFruit NewPhone;

        /// <summary>
        /// Each contact starts null until it is created.
        /// </summary>
        iFruitContact contactBoltJob;
        iFruitContact contactLSGas;
        iFruitContact contactDealer;
        iFruitContact BankContact;
        iFruitContact ArmsDealer;
        iFruitContact contactDownCab;
        #endregion IFRUIT STUFF

        //Bolt Job Globals
        bool worksForTaxiJob = false;
        /// <summary>
        /// ShowingBoltContract, BoltContract and ContractText start false and null.
        /// </summary>
        bool ShowingBoltContract = false;
        ScaledTexture BoltContract;
        ScaledText ContractText;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        int ContractCloseTimer = 0;
        /// <summary>
        /// boltFaresComplete and boltMoneyEarned are int totals that start at zero.
        /// </summary>
        int boltFaresComplete = 0;
        int boltMoneyEarned = 0;
        /// <summary>
        /// boltRepuation is a float starting at 0f. It is separate from boltCurrentRep below.
        /// </summary>
        float boltRepuation = 0f;
        //Total Passenger Job Variables
        Ped boltPassenger = null;
        /// <summary>
        /// Three passenger references and one vehicle reference, all null at start.
        /// </summary>
        Ped boltPassenger2 = null;
        Ped boltPassenger3 = null;
        Vehicle boltVehicle = null;
        /// <summary>
        /// Starts at BoltJobStates.Off.
        /// </summary>
        private BoltJobStates boltJobStates = BoltJobStates.Off;
        /// <summary>
        /// boltTargetLocation and boltPos start at Vector3.Zero.
        /// </summary>
        Vector3 boltTargetLocation = Vector3.Zero;
        Vector3 boltPos = Vector3.Zero;
        /// <summary>
        /// boltName starts empty, and boltDropOffBlip starts null.
        /// </summary>
        string boltName = "";
        Blip boltDropOffBlip = null;

        //Fare Related Variables
        bool fairActiveBolt = false;
        /// <summary>
        /// fairEndTimerBolt and boltInFairTimer start at zero.
        /// </summary>
        int fairEndTimerBolt = 0;
        int boltInFairTimer = 0;
        /// <summary>
        /// fairPriceBolt is an int.
        /// </summary>
        int fairPriceBolt = 0;
        float boltCurrentRep = 0f;
        int boltRoutetimer = 0;
        /// <summary>
        /// The crash fine and speeding fine flags both start false.
        /// </summary>
        bool isFinedForCrashing = false;
        bool isFinedForSpeeding = false;

        /// <summary>
        /// acceptOrderTime goes with timeToAcceptOrder.
        /// </summary>
        bool acceptOrderTime = false;
        int timeToAcceptOrder = 0;

        #region Drug Dealing
        /// <summary>
        /// Starts at DrugSaleStates.Off.
        /// </summary>
        private DrugSaleStates drugSaleStates = DrugSaleStates.Off;

        /// <summary>
        /// Weed and coke are counted in grams, and pills as a count. All start at zero.
        /// </summary>
        int amountOfWeedGramsInventory = 0;
        int amountOfCokeGramsInventory = 0;
        int amountOfPillsIventory = 0;
        int amountOfCashInventory = 0;
        /// <summary>
        /// amountOfCashStashed and cashInStash below are two separate ints.
        /// </summary>
        int amountOfCashStashed = 0;
        
        /// <summary>
        /// Ordered amounts and the order's money start at zero.
        /// </summary>
        int amountOrderedWeed = 0;
        int amountOrderedCoke = 0;
        int amountOrderedPills = 0;
        int amountOfMoneyDrugsOrder = 0;
        /// <summary>
        /// The amounts to collect start at zero.
        /// </summary>
        int WeedToCollect = 0;
        int CokeToCollect = 0;
        int PillsToCollect = 0;
        int drugsMoneyToCollect = 0;
        /// <summary>
        /// The stash contents start at zero.
        /// </summary>
        int weedInStash = 0;
        int cokeInStash = 0;
        int pillsInStash = 0;
        int cashInStash = 0;

        /// <summary>
        /// Three labels and three amount texts, one pair per product.
        /// </summary>
        ScaledText WeedLabel;
        ScaledText CokeLabel;
        ScaledText PillsLabel;
        ScaledText WeedAmountVisual;
        ScaledText CokeAmountVisual;
        ScaledText PillsAmountVisual;

        /// <summary>
        /// Starts null.
        /// </summary>
        ScaledRectangle DrugsBackbar;

        bool isShowingDrugUI = false;

        //pack up weed
        Vector3 pickUpLocationDrugs;
        /// <summary>
        /// pickUpLocationDrugs above has no initializer, so it reads Vector3.Zero.
        /// pickUpVanDrugsHeading starts at 0f.
        /// </summary>
        float pickUpVanDrugsHeading = 0f;
        Vehicle pickUpDrugVechile = null;
        Ped pickUpDrugPed = null;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        int resetRouteTimerDrugs = 0;
        /// <summary>
        /// isSellingDrugs, ownsStashHouse and isInsideStashHouse start false.
        /// </summary>
        bool isSellingDrugs = false;
        bool ownsStashHouse = false;
        bool isInsideStashHouse = false;

        /// <summary>
        /// Starts empty. Each entry is a Tuple whose Item1 is a position and Item2 a float; Tuple
        /// items are read-only after creation.
        /// </summary>
        List<Tuple<Vector3, float>> DrugPickupLocations = new List<Tuple<Vector3, float>>();

        /// <summary>
        /// Three van models.
        /// </summary>
        private List<VehicleHash> pickupVehiclesDrug = new List<VehicleHash>
        {
            VehicleHash.Rumpo,
            VehicleHash.Speedo4,
            VehicleHash.Youga
        };

        //Normal Drug Pickup (1 drug at a time)
        private DrugPickUpNormal drugPickUpNormalStates = DrugPickUpNormal.Off;
        /// <summary>
        /// Starts false.
        /// </summary>
        bool isPickingUpDrugs = false;

        //Stash House
        Vector3 stashHouseDoor = new Vector3(351.4391f, 3404.046f, 36.51723f);
        // The exit and stash are inside the interior the door leads to: the old stash point lay within 30 m of the door.
        Vector3 stashdoorexit = new Vector3(266.0f, -1007.5f, -99.00864f);
        /// <summary>
        /// stashLocation and stashdoorexit share one height and lie about 7.3 m apart on the ground
        /// plane: dx 6.3 and dy 3.6 give the square root of 52.65, which is about 7.26.
        /// </summary>
        Vector3 stashLocation = new Vector3(259.7f, -1003.9f, -99.00864f);

        //Sale Dealing
        private List<Tuple<string, int>> SaleNames = new List<Tuple<string, int>>
        {
            new Tuple<string, int>("THE_LOST_MC_MALE_01", 1),
            new Tuple<string, int>("THE_LOST_MC_MALE_01", 1),
            new Tuple<string, int>("GANG_AGENCY_01", 2),
            new Tuple<string, int>("BIKER_MOWNHEAD_01", 4),
            new Tuple<string, int>("GOOFY_MEXICAN_02", 4),
            new Tuple<string, int>("BIKER_CLUBHOUSE_01", 5),
            new Tuple<string, int>("THE_LOST_MC_MALE_01", 6),
            new Tuple<string, int>("GOOFY_MEXICAN_02", 7),
            new Tuple<string, int>("GOOFY_MEXICAN_02", 8),
            new Tuple<string, int>("BIKER_CLUBHOUSE_01", 8),
            new Tuple<string, int>("THE_LOST_MC_MALE_01", 9),
            new Tuple<string, int>("GANG_AGENCY_01", 10),
            new Tuple<string, int>("GOOFY_MEXICAN_02", 10),
            new Tuple<string, int>("GOOFY_MEXICAN_03", 11),
            new Tuple<string, int>("THE_LOST_MC_MALE_02", 11),
            new Tuple<string, int>("BIKER_PINUP_01", 15),
            new Tuple<string, int>("THE_LOST_MC_MALE_01", 16),
            new Tuple<string, int>("BIKER_OFFICE_02", 15),
            new Tuple<string, int>("BIKER_OFFICE_02", 15),
            new Tuple<string, int>("BIKER_OFFICE_02", 15),
            new Tuple<string, int>("COOK_01", 15),
            new Tuple<string, int>("CUSTOMER_DAVE_NORMAL", 17),
            new Tuple<string, int>("CUSTOMER_DAVE_NORMAL", 17),
            new Tuple<string, int>("GANG_AGENCY_01", 17),
            new Tuple<string, int>("CUSTOMER_KAREN_NORMAL", 18),
            new Tuple<string, int>("BIKER_OFFICE_02", 20),
            new Tuple<string, int>("BIKER_OFFICE_02", 20),
            new Tuple<string, int>("BIKER_OFFICE_02", 20),
            new Tuple<string, int>("CUSTOMER_DAVE_NORMAL", 20),
            new Tuple<string, int>("PA_CORPSE_01", 22),
            new Tuple<string, int>("PA_CORPSE_01", 22),
            new Tuple<string, int>("PA_CORPSE_01", 22),
        };

        /// <summary>
        /// Twenty-nine ped models, several repeated, all kept in a List. SaleNames above holds 32
        /// pairs whose ints run from 1 to 22, so the two lists do not line up index for index.
        /// </summary>
        private List<PedHash> pedHashes = new List<PedHash>
        {
            PedHash.BikeHire01,
            PedHash.CarBuyerCutscene,
            PedHash.BikeHire01,
            PedHash.Car3Guy1,
            PedHash.Car3Guy2,
            PedHash.BevHills01M,
            PedHash.BankTeller01,
            PedHash.Hacker01,
            PedHash.BoatStaff01M,
            PedHash.Car3Guy2,
            PedHash.Car3Guy1,
            PedHash.CarBuyerCutscene,
            PedHash.BoatStaff01M,
            PedHash.Casey01,
            PedHash.CarBuyerCutscene,
            PedHash.Abigail,
            PedHash.Cyclist01,
            PedHash.CInemaBox01M,
            PedHash.Car3Guy1,
            PedHash.BevHills01M,
            PedHash.Car3Guy2,
            PedHash.LosIxtatraLige01GMY,
            PedHash.CarBuyerCutscene,
            PedHash.Car3Guy1,
            PedHash.BevHills01M,
            PedHash.CarBuyerCutscene,
            PedHash.Zimbor,
            PedHash.Zimbor,
            PedHash.Zimbor,
        };

        /// <summary>
        /// Starts null.
        /// </summary>
        Blip stashhouseblip;

        /// <summary>
        /// The sale amounts start at zero.
        /// </summary>
        int weedToSell = 0;
        int cokeToSell = 0;
        int pillsToSell = 0;
        /// <summary>
        /// timeBeforeDrugOrder and deleteSalePedTimer start at zero.
        /// </summary>
        int timeBeforeDrugOrder = 0;
        int deleteSalePedTimer = 0;
        /// <summary>
        /// Starts false.
        /// </summary>
        bool isDrugSaleWaitingForAnswer = false;

        // Create a random number generator
        Random rnd = new Random();
        /// <summary>
        /// rnd above is one shared generator, so successive draws come from one sequence instead of
        /// from fresh instances seeded alike. locationName, location and salePed start empty, zero
        /// and null.
        /// </summary>
        string locationName = "";
        Vector3 location = Vector3.Zero;
        Ped salePed = null;

        /// <summary>
        /// doingDrugSale starts false. The SaleList declared next is a Dictionary initializer keyed
        /// by exact positions, so a repeated position would throw when the instance is built. Each
        /// value list has three ints.
        /// </summary>
        bool doingDrugSale = false;

        //list to determine what each location wants, list item is price
        Dictionary<Vector3, List<int>> SaleList = new Dictionary<Vector3, List<int>>
        {            
              //The Array Contains the Price per gram they pay (respectively)
			  { new Vector3(-268.6224f, 903.6276f, 231.7877f), new List<int> { 130, 140, 450 } }, //xero
			  { new Vector3(4.91f, -1263.13f, 29.55f), new List<int> { 40, 0, 450 } }, //vanilla
			  { new Vector3(-31.03f, 89.51f, 71.71f), new List<int> { 45, 40, 0 } }, //Dinner-1
			  { new Vector3(-256.41f, 27.26f, 53.98f), new List<int> { 45, 0, 501 } }, //Tequilla La
			  { new Vector3(65.87f, -1000.80f, 29.53f), new List<int> { 140, 125, 500 } }, //itsu mission row (9 am to 6pm)
			  { new Vector3(-618.55f, -716.96f, 31.26f), new List<int> { 0, 115, 400 } }, //Tattoo Parlour ARCADIUS 
			  { new Vector3(229.6748f, -903.4453f, 30.03329f), new List<int> { 130, 120, 500 } }, //divine dine
			  { new Vector3(926.2719f, -3020.588f, 6.164083f), new List<int> { 100, 0, 400 } }, //shenanigans
			  { new Vector3(820.9468f, -3231.582f, 5.943646f), new List<int> { 0, 125, 308 } }, //dockside
			  { new Vector3(1052.619f, -2285.875f, 30.60513f), new List<int> { 80, 80, 308 } }, //profit streeet
			  { new Vector3(1332.918f, -2576.988f, 47.444f), new List<int> { 80, 0, 269 } }, //Commodattion 
			  { new Vector3(1294.684f, -2546.328f, 46.91107f), new List<int> { 0, 45, 470 } }, //Private Kitchen
			  { new Vector3(1177.649f, -2812.566f, 9.04326f), new List<int> { 127, 125, 420 } }, //Plush Banging 
			  { new Vector3(114.4139f, -1276.918f, 29.75693f), new List<int> { 60, 150, 400 } }, //Taco Bomb 
			  { new Vector3(-1106.427f, -1376.067f, 5.517936f), new List<int> { 60, 60, 280 } }, //Bistro
			  { new Vector3(-1070.17f, -1229.93f, 5.41f), new List<int> { 60, 60, 400 } }, //Scotts
			  { new Vector3(-1067.53f, -1255.87f, 5.41f), new List<int> { 60, 45, 470 } }, //Alba Townsplaza
			  { new Vector3(-1100.47f, -1299.97f, 5.41f), new List<int> { 60, 30, 301 } }, //Scotts West
			  { new Vector3(-1117.44f, -1343.94f, 5.08f), new List<int> { 60, 0, 450 } }, //Sindicate
			  { new Vector3(-1089.23f, -1368.28f, 5.43f), new List<int> { 0, 100, 250 } }, //Diamond Casino Hotel
			  { new Vector3(-1097.07f, -1405.49f, 5.36f), new List<int> { 50, 125, 390 } }, //Morningwood Plaza
			  { new Vector3(-1091.88f, -1493.74f, 4.63f), new List<int> { 50, 100, 320 } }, //Devin Weston
			  { new Vector3(-1316.34f, -1381.41f, 4.09f), new List<int> { 30, 104, 100 } }, //Laid Back Salon
			  { new Vector3(-1344.20f, -1366.61f, 4.41f), new List<int> { 25, 130, 201 } }, //Pitchers
			  { new Vector3(-1405.55f, -1491.81f, 1.97f), new List<int> { 35, 130, 420 } }, //epsilon Clothing
			  { new Vector3(-1385.73f, -1611.22f, 4.85f), new List<int> { 35, 100, 120 } }, //Tequillala West Vespucci North
			  { new Vector3(-1418.63f, -1635.67f, 4.92f), new List<int> { 60, 0, 260 } }, //Naughty Bingo
			  { new Vector3(-1370.09f, -1635.91f, 2.68f), new List<int> { 60, 100, 360 } }, //Money Bank West
			  { new Vector3(-1258.25f, -1627.17f, 4.01f), new List<int> { 40, 0, 150 } }, //Blanilet Bar
			  { new Vector3(-1216.69f, -1714.01f, 3.92f), new List<int> { 0, 125, 420 } }, //Tequi shop w/ arcade 1
			  { new Vector3(-1172.12f, -1629.09f, 3.62f), new List<int> { 0, 125, 420 } }, //Ywyth
			  { new Vector3(-1187.39f, -1537.65f, 3.38f), new List<int> { 0, 45, 310 } }, //Rayan Building
			  { new Vector3(-1320.27f, -1481.63f, 4.00f), new List<int> { 100, 0, 280 } }, //Lirian Studios 
			  { new Vector3(-1323.34f, -1490.73f, 4.05f), new List<int> { 60, 86, 320 } }, //UwU Pharm
			  { new Vector3(-1305.85f, -1540.46f, 4.15f), new List<int> { 60, 50, 210 } }, //Carion Building
			  { new Vector3(-1318.23f, -1519.02f, 4.04f), new List<int> { 60, 120, 430 } }, //Cadia Building
			  { new Vector3(-1382.37f, -1277.33f, 3.76f), new List<int> { 0, 80, 370 } }, //Big Seoul
			  { new Vector3(-1362.04f, -1259.03f, 4.47f), new List<int> { 50, 0, 270 } }, //The24/7s
			  { new Vector3(-1356.11f, -1236.96f, 4.37f), new List<int> { 0, 130, 350 } }, //Daisye (CLOSED TUR - SAT 6PM-2AM)
			  { new Vector3(-1350.26f, -1191.22f, 4.46f), new List<int> { 50, 40, 250 } }, //Hin'n'Nya
			  { new Vector3(-1452.30f, -1144.26f, 3.93f), new List<int> { 0, 105, 340 } }, //Maibatsu Jexel
			  { new Vector3(-1567.82f, -1143.54f, 3.21f), new List<int> { 0, 130, 350 } }, //VCSD Station
			  { new Vector3(-1586.12f, -1193.07f, 1.81f), new List<int> { 20, 0, 250 } }, //Vespucci Beach
			  { new Vector3(-1496.88f, -1201.11f, 2.21f), new List<int> { 10, 110, 270 } }, //Lucky Plucker (CLOSED TUE 7pm-12am)
			  { new Vector3(-1564.57f, -1198.21f, 1.23f), new List<int> { 20, 125, 410 } }, //Vespucci canals
			  { new Vector3(-1484.91f, -1224.97f, 2.29f), new List<int> { 0, 70, 150 } }, //casa know 
			  { new Vector3(-1481.27f, -1252.56f, 2.97f), new List<int> { 0, 100, 230 } }, //Trilightz Bank
			  { new Vector3(-1482.12f, -1251.85f, 2.97f), new List<int> { 0, 105, 240 } }, //Human ress
			  { new Vector3(-1493.69f, -1280.33f, 2.32f), new List<int> { 0, 115, 340 } }, //Prego
			  { new Vector3(-1505.88f, -1252.52f, 2.13f), new List<int> { 0, 85, 250 } }, //NorthWest Power Station
			  { new Vector3(-1473.19f, -1247.02f, 2.50f), new List<int> { 50, 655, 270 } }, //LifeInvader
			  { new Vector3(-1529.14f, -1258.64f, 1.72f), new List<int> { 25, 0, 330 } }, //Vespucci Movie Studio
			  { new Vector3(-1508.49f, -1192.21f, 3.48f), new List<int> { 20, 105, 400 } }, //The hen house
			  { new Vector3(-1558.43f, -1237.1f, 1.42f), new List<int> { 0, 100, 350 } }, //Vespucci Beachfront
			  { new Vector3(-1686.67f, -1072.89f, 13.02f), new List<int> { 30, 120, 230 } }, //Suburban
			  { new Vector3(-1672.36f, -1124.90f, 13.06f), new List<int> { 0, 90, 350 } }, //Boars Head
			  { new Vector3(-1681.61f, -1113.37f, 12.85f), new List<int> { 30, 107, 400 } }, //RealEstate
			  { new Vector3(-1682.56f, -1097.02f, 13.09f), new List<int> { 0, 70, 220 } }, //Cafe Franzic
			  { new Vector3(-1690.68f, -1028.72f, 13.16f), new List<int> { 30, 120, 240 } }, //ECola
			  { new Vector3(-1709.08f, -1109.71f, 13.15f), new List<int> { 40, 50, 200 } }, //Portal
			  { new Vector3(-1803.43f, -1213.44f, 13.95f), new List<int> { 30, 85, 150 } }, //Unior Jiberishjes
			  { new Vector3(-1730.93f, -1160.33f, 13.04f), new List<int> { 30, 70, 250 } }, //Tequlala West Vespucci
			  { new Vector3(-1784.98f, -1222.56f, 13.09f), new List<int> { 40, 120, 110 } }, //Tattoo Parlour Sweat Itc
			  { new Vector3(-1791.64f, -1192.49f, 13.08f), new List<int> { 30, 0, 220 } }, //Jrockinakros
			  { new Vector3(-1771.38f, -1192.81f, 13.09f), new List<int> { 0, 65, 220 } }, //Comdotys
			  { new Vector3(-1760.72f, -1178.37f, 13.10f), new List<int> { 60, 90, 270 } }, //Krakenm
			  { new Vector3(-1833.06f, -1192.91f, 13.72f), new List<int> { 0, 50, 350 } }, //nemohospital
			  { new Vector3(-1805.96f, -1129.50f, 13.16f), new List<int> { 0, 70, 180 } }, //Shut Up & Take My Yen
			  { new Vector3(-1820.05f, -1154.27f, 13.77f), new List<int> { 50, 80, 350 } }, //Vespucci Fire Station
			  { new Vector3(-1837.51f, -1216.12f, 13.05f), new List<int> { 0, 90, 350 } }, //Post OP
			  { new Vector3(-1842.67f, -1224.88f, 13.40f), new List<int> { 0, 20, 350 } }, //DadA Dough
			  { new Vector3(-1860.06f, -1226.39f, 13.02f), new List<int> { 0, 70, 230 } }, //Wigword
			  { new Vector3(-1870.30f, -1196.89f, 13.13f), new List<int> { 0, 35, 270 } }, //HiLIfe (DECEMBER = Willi Weedos)
			  { new Vector3(-1879.30f, -1161.26f, 4.29f), new List<int> { 30, 0, 150 } }, //Marlodoos Mart Pier 
			  { new Vector3(-1879.65f, -1179.20f, 13.05f), new List<int> { 60, 0, 180 } }, //tequilla
			  { new Vector3(-1861.88f, -1227.99f, 13.34f), new List<int> { 65, 95, 180 } }, //dada
			  { new Vector3(-1897.72f, -1240.20f, 4.33f), new List<int> { 35, 80, 300 } }, //Import/Export 
			  { new Vector3(-1891.30f, -1273.767f, 29.14768f), new List<int> { 55, 95, 421 } }, //Tequilla Vespucci Beach
			  { new Vector3(-1891.40f, -1273.751f, 29.14768f), new List<int> { 55, 80, 421 } }, //Derp da hotel
			  { new Vector3(-1756.043f, -880.2104f, 9.047377f), new List<int> { 140, 135, 400 } }, //Wind Forest
			  { new Vector3(-1789.25f, -938.72f, 2.45f), new List<int> { 65, 105, 180 } }, //vespucci Funground
			  { new Vector3(-1793.55f, -941.16f, 2.72f), new List<int> { 65, 45, 190 } }, //Plagie & Moses
			  { new Vector3(-1831.22f, -930.66f, 8.24f), new List<int> { 65, 105, 180 } }, //Jovani spa
			  { new Vector3(-1834.04f, -947.73f, 13.02f), new List<int> { 60, 0, 170 } }, //Robins Dick
			  { new Vector3(-1840.81f, -943.67f, 9.01f), new List<int> { 65, 130, 140 } }, //Altered Art In Vespucci
			  { new Vector3(-1635.43f, -889.32f, 9.02f), new List<int> { 80, 105, 200 } }, //Boozy
			  { new Vector3(-1642.86f, -874.45f, 9.01f), new List<int> { 65, 95, 190 } }, //Milly
			  { new Vector3(-1676.45f, -875.19f, 9.01f), new List<int> { 65, 60, 210 } }, //NorthCo
			  { new Vector3(-1770.22f, -979.46f, 3.90f), new List<int> { 65, 0, 180 } }, //Show Proud
			  { new Vector3(-1795.437f, -943.5391f, 9.094301f), new List<int> { 65, 40, 250 } }, //Beachcomer
			  { new Vector3(-1830.92f, -933.77f, 8.25f), new List<int> { 65, 40, 260 } }, //wigwam
			  { new Vector3(-1833.62f, -947.97f, 13.03f), new List<int> { 65, 40, 280 } }, //Spare
			  { new Vector3(-1398.79f, -1391.07f, 3.74f), new List<int> { 70, 0, 300 } }, //Magellans
			  { new Vector3(-1397.07f, -1368.88f, 4.20f), new List<int> { 80, 0, 400 } }, //Alltertas
			  { new Vector3(-1430.57f, -1360.08f, 3.79f), new List<int> { 80, 0, 400 } }, //Sagittariuss
			  { new Vector3(-1341.08f, -1306.64f, 3.97f), new List<int> { 80, 0, 400 } }, //Slowpokes
			  { new Vector3(-1326.22f, -1276.33f, 4.51f), new List<int> { 80, 0, 300 } }, //Cafeto west
			  { new Vector3(-1291.54f, -1355.20f, 4.73f), new List<int> { 75, 0, 190 } }, //Managin'
			  { new Vector3(-1306.35f, -1340.50f, 4.31f), new List<int> { 0, 80, 180 } }, //Launch Canla
			  { new Vector3(-1318.32f, -1337.80f, 4.19f), new List<int> { 0, 0, 400 } }, //Katheton
			  { new Vector3(-1371.81f, -1318.53f, 3.94f), new List<int> { 65, 0, 180 } }, //Tequilla West Vespucci South
			  { new Vector3(-1438.01f, -1289.27f, 3.73f), new List<int> { 50, 0, 200 } }, //Soclues Auto
			  { new Vector3(-1418.94f, -1269.92f, 3.85f), new List<int> { 50, 90, 180 } }, //Gerbera
			  { new Vector3(-1402.15f, -1263.80f, 3.93f), new List<int> { 55, 75, 0 } }, //Hill valley (+ weed)
			  { new Vector3(-1727.793f, -1151.704f, 13.02022f), new List<int> { 55, 0, 0 } }, //Singletons
			  { new Vector3(-1662.66f, -1114.75f, 13.07f), new List<int> { 55, 0, 0 } }, //Gibbons PD
			  { new Vector3(-1600.14f, -919.96f, 9.02f), new List<int> { 55, 0, 0 } }, //vespucci police station
			  { new Vector3(-1582.85f, -956.30f, 4.02f), new List<int> { 55, 0, 0 } }, //Calebee
			  { new Vector3(-1671.29f, -1113.20f, 13.02f), new List<int> { 55, 0, 0 } }, //Gibbons
      };

        /// <summary>
        /// Starts unset until an animation asset is assigned.
        /// </summary>
        GTA.CrClipAsset drugDeal;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool hasProductToSell = false;

        /// <summary>
        /// The reputation bar is a back rectangle, a fill rectangle and a text element, all null at
        /// start.
        /// </summary>
        ScaledRectangle DrugRepBarBack;
        ScaledRectangle DrugRepBar;
        ScaledText RepAmountText;

        /// <summary>
        /// The heat bar mirrors the reputation bar's three elements.
        /// </summary>
        ScaledRectangle HeatLevelBack;
        ScaledRectangle HeatLevelBar;
        ScaledText HeatAmountText;

        /// <summary>
        /// dealingReputation and HeatReputation start at zero. They are separate from
        /// DealingReputationLevel and DealingReputationProgress above.
        /// </summary>
        int dealingReputation = 0;
        int HeatReputation = 0;
        /// <summary>
        /// reputationTimerDecrease and timeToLowerHeat start at zero.
        /// </summary>
        int reputationTimerDecrease = 0;
        int timeToLowerHeat = 0;

        /// <summary>
        /// The three order caps start at zero until set.
        /// </summary>
        int maxWeedOrder = 0;
        int maxCokeOrder = 0;
        int MaxPillsOrder = 0;

        #endregion

        #region Urinate
        /// <summary>
        /// isPeeing and peeTimer start cleared.
        /// </summary>
        bool isPeeing = false;
        int peeTimer = 0;
        #endregion Urinate

        #region Police Job

        //pulling player over for speeding crashing
        Dictionary<string, int> StreetNames = new Dictionary<string, int>();

        /// <summary>
        /// isSpeeding and isInChase start false. CopCar and cop start null, and positionBehind
        /// reads Vector3.Zero.
        /// </summary>
        private bool isSpeeding = false;
        bool isInChase = false;
        Vehicle CopCar;
        Ped cop;
        Vector3 positionBehind;

        /// <summary>
        /// Starts empty. violationsOnRecord is a separate int, so it and the list's Count only
        /// agree where both are updated together.
        /// </summary>
        private List<TrafficViolation> violations = new List<TrafficViolation>();
        private int violationsOnRecord = 0;
        /// <summary>
        /// isLicenseSuspended starts false and fineAmount zero. impoundedVehicle starts null.
        /// </summary>
        bool isLicenseSuspended = false;
        int fineAmount = 0;
        Vehicle impoundedVehicle;

        /// <summary>
        /// Unlike the other state fields, this one starts at PullOverStates.Started rather than
        /// Off.
        /// </summary>
        private PullOverStates pullOverStates = PullOverStates.Started;

        /// <summary>
        /// timerEnd and cooldownOnBeingPulled pair with isOnCooldownOnBeingPulled.
        /// </summary>
        int timerEnd = 0;
        int cooldownOnBeingPulled = 0;
        bool isOnCooldownOnBeingPulled = false;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool canBeChased = false;

        /// <summary>
        /// usingLSPDFR has no initializer, so it is false. tailgatingCounter and HornCounter are 0.
        /// </summary>
        bool usingLSPDFR;
        int tailgatingCounter;
        int HornCounter;

        /// <summary>
        /// isCarInImpound and clearViolationsTimer start cleared.
        /// </summary>
        bool isCarInImpound = false;
        int clearViolationsTimer = 0;
        #endregion Police Job

        #region Get In Vehicle frame work and things like that

        /// <summary>
        /// Three relative paths: a vehicle save file and two sound files, all resolved against the
        /// working directory.
        /// </summary>
        string carSavePath = "./scripts/ProjectIxtatra/Settings/SavedVehicles.xml";
        string unlockSound = "./scripts/ProjectIxtatra/Sounds/Unlock.wav";
        string lockSound = "./scripts/ProjectIxtatra/Sounds/Lock.wav";

        /// <summary>
        /// doingCarFobAnim goes with carAnimtimer.
        /// </summary>
        bool doingCarFobAnim = false;
        int carAnimtimer = 0;
        /// <summary>
        /// startingBool goes with startingTimer.
        /// </summary>
        bool startingBool = false;
        int startingTimer = 0;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        int timetosavevehciles = 0;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool justGotInVehicle = false;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        int timeTillCanPullVOver = 0;

        /// <summary>
        /// Starts empty and holds Vehicle references that can outlive the entities they point to.
        /// </summary>
        List<Vehicle> spawnedVehicles = new List<Vehicle>();
        #endregion Get In Vehicle frame work and things like that

        #region ASI Vehicle Notifications

        /// <summary>
        /// Starts at zero.
        /// </summary>
        int amountOfScratchcards = 0;

        /// <summary>
        /// ShopLocations starts empty. shopBlips below is keyed by exact position and is separate
        /// from shopBlipss further down.
        /// </summary>
        List<Vector3> ShopLocations = new List<Vector3>();
        Dictionary<Vector3, Blip> shopBlips = new Dictionary<Vector3, Blip>();

        /// <summary>
        /// The vending machine fields have no initializer and read Vector3.Zero until assigned.
        /// </summary>
        Vector3 vendingmachine1;
        Vector3 vendingmachine2;
        Vector3 vendingmachine3;
        Vector3 vendingmachine4;
        Vector3 vendingmachine5;
        Vector3 vendingmachine6;
        Vector3 vendingmachine7;
        Vector3 vendingmachine8;
        Vector3 vendingmachine9;
        Vector3 vendingmachine10;
        Vector3 vendingmachine11;
        Vector3 vendingmachine12;
        Vector3 vendingmachine13;

        /// <summary>
        /// Starts empty.
        /// </summary>
        List<Vector3> FruitStandLocations = new List<Vector3>();

        /// <summary>
        /// The shop positions read Vector3.Zero until assigned.
        /// </summary>
        Vector3 shop1;
        Vector3 shop2;
        Vector3 shop3;
        Vector3 shop4;
        Vector3 shop5;
        Vector3 shop6;
        Vector3 shop7;
        Vector3 shop8;
        Vector3 shop9;
        Vector3 shop10;
        Vector3 shop11;
        Vector3 shop12;
        Vector3 shop13;
        Vector3 shop14;
        Vector3 shop15;
        Vector3 shop16;
        Vector3 shop17;
        Vector3 shop18;
        Vector3 shop19;
        Vector3 shop20;


        /// <summary>
        /// BankBalance is public, while BankDebt is private. Both start at zero.
        /// </summary>
        public int BankBalance = 0;
        int BankDebt = 0;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool HasGainedInterest = false;
        #endregion ASI Vehicle Notifications

        #region Graphics Stuff

        /// <summary>
        /// Starts unset.
        /// </summary>
        GTA.Graphics.TextureAsset MazeBank;

        #endregion

        #region FoodStands

        /// <summary>
        /// Both stand lists start empty.
        /// </summary>
        List<Vector3> BurgerStands = new List<Vector3>();
        List<Vector3> HotdogStands = new List<Vector3>();

        /// <summary>
        /// The burger stand fields read Vector3.Zero until assigned.
        /// </summary>
        Vector3 burgerstand_1;
        Vector3 burgerstand_2;
        Vector3 burgerstand_3;
        Vector3 burgerstand_4;
        Vector3 burgerstand_5;
        Vector3 burgerstand_6;
        Vector3 burgerstand_7;
        Vector3 burgerstand_8;
        Vector3 burgerstand_9;

        /// <summary>
        /// The hotdog stand fields read Vector3.Zero until assigned.
        /// </summary>
        Vector3 hotdogstand_1;
        Vector3 hotdogstand_2;
        Vector3 hotdogstand_3;
        Vector3 hotdogstand_4;
        Vector3 hotdogstand_5;
        Vector3 hotdogstand_6;
        Vector3 hotdogstand_7;
        Vector3 hotdogstand_8;
        Vector3 hotdogstand_9;
        Vector3 hotdogstand_10;
        Vector3 hotdogstand_11;
        Vector3 hotdogstand_12;
        Vector3 hotdogstand_13;
        Vector3 hotdogstand_14;
        #endregion Food Stands

        #region smoking/grass Stuff

        /// <summary>
        /// One counter per spliff strain plus cigarettes, all at zero.
        /// </summary>
        int AmountOfSpliffHeadcrusher = 0;
        int AmountOfSpliffCandyCane = 0;
        int AmountOfSpliffExocticFruits = 0;
        int AmountOfSpliffLTGChronic = 0;
        int AmountOfSpliffKyklopes = 0;
        int AmountOfSpliffZoZo = 0;
        int AmountOfSpliffReaper = 0;
        int AmountOfCigs = 0;

        /// <summary>
        /// SmokingAnimTimer, StonedAmount and StonedTimer start at zero, with three flags beside
        /// them.
        /// </summary>
        int SmokingAnimTimer = 0;
        int StonedAmount = 0;
        int StonedTimer = 0;
        bool SmokingAnimBool = false;
        bool isPlayerStoned = false;
        bool hasBlewSmoke = false;
        #endregion

        #region Food And Drink

        #region Eating
        //Food Variables
        public int FoodAmount = 0;
        /// <summary>
        /// FoodAmount above is public. Regions have no effect in C#, so DrinkDepleteTimer sits here
        /// among the food fields and FoodDepleteTimer sits among the drink fields without changing
        /// anything.
        /// </summary>
        bool FoodTimerBool = false;
        int FoodAnimTime = 0;
        int DrinkDepleteTimer = 0;

        /// <summary>
        /// The older hunger bar elements start null. They are separate from the HungerIconNew set
        /// declared earlier.
        /// </summary>
        ScaledRectangle hungerRect;
        ScaledRectangle FoodBar;
        ScaledRectangle OuterBoxFood;
        ScaledTexture HungerIcon;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        int foodDrainRate = 0;

        /// <summary>
        /// One counter per food item, all at zero.
        /// </summary>
        int AmountOfBurger = 0;
        int AmountOfSandwich = 0;
        int AmountOfTaco = 0;
        int AmountOfChocoBar = 0;
        int AmountOfFries = 0;
        int AmountOfDonut = 0;
        int AmountOfHotdog = 0;
        int AmountOfLime = 0;
        int AmountOfApple = 0;
        int AmountOfOrange = 0;
        int AmountOfChickenLeg = 0;
        int AmountOfBagel = 0;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        int SavedHunger = 0;
        #endregion

        #region Drinkings

        /// <summary>
        /// Public, like FoodAmount.
        /// </summary>
        public int DrinkAmount = 0;
        bool DrinkTimerBool = false;
        int DrinkAnimTime = 0;
        int FoodDepleteTimer = 0;

        /// <summary>
        /// The older hydration elements are separate from HydrationIconNew and HydrationProgressBar
        /// declared earlier.
        /// </summary>
        ScaledTexture HydrationIcon;
        ScaledRectangle hydrationRect;
        ScaledRectangle DrinkBar;
        ScaledRectangle OuterBoxWater;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        int drinkDrainRate = 0;

        /// <summary>
        /// One counter per drink, all at zero.
        /// </summary>
        int amountOfWater = 0;
        int amountOfCoffee = 0;
        int AmountOfCola = 0;
        int AmountOfWine = 0;
        int AmountOfWhiskey = 0;
        int AmountOfJunkEnergyDrinks = 0;
        int AmountOfMilk = 0;
        int AmountOfTequila = 0;
        int AmountOfRum = 0;
        int AmountOfVodka = 0;
        int AmountOfBeer = 0;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        int SavedHydration = 0;
        #endregion

        #region Alcohol

        /// <summary>
        /// isPlayerDrunk goes with DrunkTimer and DrunkAmount.
        /// </summary>
        bool isPlayerDrunk = false;
        int DrunkTimer = 0;
        int DrunkAmount = 0;

        /// <summary>
        /// boostTimer goes with hasEnegyBurst.
        /// </summary>
        int boostTimer = 0;
        bool hasEnegyBurst = false;
        #endregion

        /// <summary>
        /// Starts null.
        /// </summary>
        Prop heldProp;
        /// <summary>
        /// Starts at PassingOutState.Off, alongside the isPassingOut flag.
        /// </summary>
        private PassingOutState passingOutState = PassingOutState.Off;
        bool isPassingOut = false;

        #endregion

        #region Progress Bars
        /// <summary>
        /// isShowingProgressBar starts false, and the three timers start at zero.
        /// </summary>
        bool isShowingProgressBar = false;
        int passingOutTimer = 0;
        int progressBarTimer = 0;
        int timeToComplete = 0;

        /// <summary>
        /// The border rectangle, inner rectangle and text start null.
        /// </summary>
        ScaledRectangle ProgressBorderBox;
        ScaledRectangle ProgressBorderInner;
        ScaledText ProgressBarText;

        /// <summary>
        /// A float step, starting at 0.
        /// </summary>
        float incrementBarValue = 0;

        /// <summary>
        /// Starts empty.
        /// </summary>
        string barName = "";
        #endregion

        #region Custom Notifications
        /// <summary>
        /// There are two independent notification slots, each with its own outer box, inner box,
        /// text, active flag and timer.
        /// </summary>
        ScaledRectangle CustomNotiOuter;
        ScaledRectangle CustomNotiinner;
        ScaledText CustomNotiText;

        bool CustomNotiActive = false;
        /// <summary>
        /// No initializer, so it reads 0.
        /// </summary>
        int customNotiTimer;

        ScaledRectangle CustomNotiOuter2;
        ScaledRectangle CustomNotiinner2;
        ScaledText CustomNotiText2;
        bool CustomNotiActive2 = false;
        int customNotiTimer2;


        #endregion Custome Notifications

        #region LEMON UI stuff

        /// <summary>
        /// Starts empty. String keys compare case-sensitively by default.
        /// </summary>
        Dictionary<string, Vector3> locationDictionary = new Dictionary<string, Vector3>();

        /// <summary>
        /// The three armour sizes start at zero.
        /// </summary>
        int amountOfArmorSmall = 0;
        int amountOfArmorMedium = 0;
        int amountOfArmorLarge = 0;

        //first time player load
        GTA.UI.TextElement WelcomeText;
        /// <summary>
        /// WelcomeText and DescriptionText are ScriptHookVDotNet text elements, not LemonUI ones.
        /// Both start null.
        /// </summary>
        GTA.UI.TextElement DescriptionText;
        /// <summary>
        /// IsFirstEverTime and isEnteringName start false.
        /// </summary>
        bool IsFirstEverTime = false;
        bool isEnteringName = false;
        /// <summary>
        /// This field starts at Entry, the step that runs once on a first start.
        /// </summary>
        private FirstTimeSetupStates firstTimeSetupStates = FirstTimeSetupStates.Entry;
        #endregion

        #region Ped Variation

        /// <summary>
        /// isActivityActive and isPlayingEquipAnim start false. timerForArmorEquip starts at zero.
        /// </summary>
        bool isActivityActive = false;
        bool isPlayingEquipAnim = false;
        int timerForArmorEquip = 0;

        /// <summary>
        /// cam2 starts null. armorBuySpots starts empty.
        /// </summary>
        Camera cam2;
        List<Vector3> armorBuySpots = new List<Vector3>();

        #endregion

        #region Hydration + Happiness

        /// <summary>
        /// Starts at 100, a float.
        /// </summary>
        float Happiness = 100f;

        #endregion

        #endregion




        #region KEY BINDS
        /// <summary>
        /// Keys comes from System.Windows.Forms. The menu key starts as F9 and the inventory key as
        /// I.
        /// </summary>
        Keys OpenMenuKey = Keys.F9;
        Keys OpenInventoryKey = Keys.I;
        #endregion


        #region BlipCreator
        /// <summary>
        /// The three stand blips start null.
        /// </summary>
        Blip HotDogStandBlip;
        Blip BurgerStandBlip;
        Blip FruitStandBlip;
        #endregion

        #region Phone
        /// <summary>
        /// cam starts null and AllowedToOpenMenu false.
        /// </summary>
        Camera cam;
        bool AllowedToOpenMenu = false;
        #endregion

        #region Flatbed
        /// <summary>
        /// Both flatbed references start null.
        /// </summary>
        Vehicle vehicleToAttach;
        Vehicle flatbed;
        #endregion

        /// <summary>
        /// shopBlipss and fuelBlipss are two more position-keyed blip dictionaries, separate from
        /// shopBlips above.
        /// </summary>
        Dictionary<Vector3, Blip> shopBlipss = new Dictionary<Vector3, Blip>();
        Dictionary<Vector3, Blip> fuelBlipss = new Dictionary<Vector3, Blip>();

        #region ImportantIni Stuff

        /// <summary>
        /// None of these flags has an initializer, so each is false until set.
        /// </summary>
        bool playingLSPDFRINI;
        bool HideReticleINI;
        bool AllowVehicleAirControlINI;
        bool ShowRadarOnFootIni;
        bool UsingAzertyINI;
        bool ToggleSpeedoVisualINI;
        bool ToggleCarInstructionINI;
        bool ToggleFuelBarVisualINI;
        bool UseSpeedoKPHINI;
        bool usingBennys;

        #endregion

        #region Hospital Stuff

        /// <summary>
        /// isCrouched, justDied and waitforrespawn start false.
        /// </summary>
        bool isCrouched = false;
        bool justDied = false;
        bool waitforrespawn = false;

        /// <summary>
        /// paramedic and ambulance start null.
        /// </summary>
        Ped paramedic;
        Vehicle ambulance;
        /// <summary>
        /// timeForEMS and timeToCheckPedHandle start at zero.
        /// </summary>
        int timeForEMS = 0;
        int timeToCheckPedHandle = 0;

        /// <summary>
        /// playerLastLocation and outPos read Vector3.Zero until set.
        /// </summary>
        Vector3 playerLastLocation;

        Vector3 outPos;

        #endregion


        #region Inventory

        /// <summary>
        /// Built together with the Main instance, so it exists before any method reads it.
        /// </summary>
        Inventory playerInventory = new Inventory();

        #endregion Inventory
    }
}
