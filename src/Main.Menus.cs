/*
 * Builds the shared LemonUI objects for the mod's interface as static fields of the script class:
 * menus, inventory entries, shop and sell items, quantity pickers, setting checkboxes, a blacklist
 * of weapon hashes, a colour-name table, an empty drop-location list and the object pool. Every
 * initializer runs once, when the type is first initialized. If any one of them throws, the whole
 * Main type fails with a TypeInitializationException. No field here adds an item to a menu, links
 * a submenu or registers a menu with the pool. The declarations only construct each object with
 * its text, banner or value list.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using LemonUI;
using LemonUI.Menus;
using LemonUI.Elements;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using iFruitAddon2;

namespace ProjectIxtatra
{
	public partial class Main : Script
	{
		/// <summary>
		/// Inventory-style entry built as LemonUI NativeItem(title, description, altTitle), where
		/// the third argument is the text drawn at the right of the row. It starts as the string
		/// "1". Any code that treats it as a number has to parse that text and write a string back.
		/// The hydration amount lives only in the description text.
		/// </summary>
		static NativeItem propWaterBottle = new NativeItem("Water Bottle", "Provides 20 hydration", "1");

		/// <summary>
		/// Unlike the water bottle, the drink entries from here on start with an empty right-hand
		/// label, so nothing is drawn beside the name. The hydration figure and the speed-boost
		/// note are description text only.
		/// </summary>
		static NativeItem propCoffeeCup = new NativeItem("Coffee Cup", "Provides 12 hydration and temp speed boost!", "");
		/// <summary>
		/// The hydration amounts in these drink descriptions range from 10 to 16. They are plain
		/// strings, so changing one changes only what the player reads.
		/// </summary>
		static NativeItem propBurgerShotCola = new NativeItem("Burger Shot Cola", "Provides 11 hydration", "");
		static NativeItem propWineBottle = new NativeItem("Wine Bottle", "Provides 11 hydration", "");
		static NativeItem propWhiskeyBottle = new NativeItem("Whiskey Bottle", "Provides 10  hydration", "");
		static NativeItem propTequilaBottle = new NativeItem("Tequila Bottle", "Provides 11 hydration", "");
		static NativeItem propVodkaBottle = new NativeItem("Vodka Bottle", "Provides 12 hydration", "");

		/// <summary>
		/// Rum, beer, energy drink and milk follow the same pattern as the other drinks: display
		/// title, effect text and an empty right-hand label.
		/// </summary>
		static NativeItem propRumBottle = new NativeItem("Rum Bottle", "Provides 12 hydration", "");
		static NativeItem propBeerBottle = new NativeItem("Beer Bottle", "Provides 10 hydration", "");
		/// <summary>
		/// This and the coffee cup are the only two drink entries whose description mentions a
		/// speed boost. The text makes no link to any effect.
		/// </summary>
		static NativeItem propJunkEnergyCan = new NativeItem("Junk Energy", "Provides 14 hydration and temp speed boost!", "");
		static NativeItem propMilkCarton = new NativeItem("Milk Carton", "Provides 16 hydration", "");

		/// <summary>
		/// Food entries, from this one through the bagel, all start with right-hand text "1". Each
		/// description states a hunger figure, ranging from 8 for the lime to 25 for the sandwich.
		/// </summary>
		static NativeItem propBurger = new NativeItem("Burger", "Provides 20 Hunger", "1");
		static NativeItem propSandwich = new NativeItem("BLT Sandwich", "Provides 25 Hunger", "1");
		static NativeItem propTaco = new NativeItem("Taco", "Provides 16 Hunger", "1");
		static NativeItem propChocoBar = new NativeItem("Chocolate Bar", "Provides 11 Hunger", "1");
		static NativeItem propFries = new NativeItem("Fries", "Provides 14 Hunger", "1");
		static NativeItem propDonut = new NativeItem("Donut", "Provides 12 Hunger", "1");
		static NativeItem propHotdog = new NativeItem("Hot-dog", "Provides 15 Hunger", "1");
		/// <summary>
		/// Declared like the other foods. The field name is lower-case, so any code that refers to
		/// it must use that exact spelling.
		/// </summary>
		static NativeItem proplime = new NativeItem("Lime", "Provides 8 Hunger", "1");
		static NativeItem propApple = new NativeItem("Apple", "Provides 10 Hunger", "1");
		static NativeItem propOrange = new NativeItem("Orange", "Provides 9 Hunger", "1");
		static NativeItem propChickenLeg = new NativeItem("Chicken Leg", "Provides 13 Hunger", "1");
		static NativeItem propBagel = new NativeItem("Bagel", "Provides 10 Hunger", "1");
		/// <summary>
		/// Declared with the food entries and given the same starting right-hand text "1". Its
		/// description names no hunger amount.
		/// </summary>
		static NativeItem propCigarette = new NativeItem("Cigarette", "For the nicotine junkies!", "1");

		/// <summary>
		/// Strain entries. The title starts with ~y~, a game text colour token, so it renders in
		/// yellow. Any comparison against a plain name has to include that prefix. In the
		/// descriptions, ~g~, ~y~ and ~b~ colour each segment, and ~s~ returns to the default
		/// colour between them.
		/// </summary>
		static NativeItem propSpliffHeadcrusherHaze = new NativeItem("~y~Head Crusher Haze", "~g~THC: 18% ~s~| ~y~CBD: 0.3% ~s~| Effects: ~b~Strong head buzz, mild euphoria ~s~| Flavor: Earthy, Citrus", "1");
		static NativeItem propSpliffCandyCaneKush = new NativeItem("~y~Candy Cane Haze", "~g~THC: 20% ~s~| ~y~CBD: 0.5% ~s~| Effects: ~b~Uplifting, creative boost ~s~| Flavor: Sweet, Peppermint", "1");
		/// <summary>
		/// THC figures rise across these seven entries, from 18% to 35%. The numbers exist only
		/// inside the description string and are not stored as values anywhere here.
		/// </summary>
		static NativeItem propSpliffExocticFruits = new NativeItem("~y~Exotic Fruits", "~g~THC: 23% ~s~| ~y~CBD: 0.7% ~s~| Effects: ~b~Relaxing, euphoric, sensory-enhancing ~s~| Flavor: Tropical, Mango, Pineapple", "1");
		static NativeItem propSpliffLTGChronic = new NativeItem("~y~LTG Chronic", "~g~THC: 25% ~s~| ~y~CBD: 1.0% ~s~| Effects: ~b~Long-lasting relaxation, couch-lock ~s~| Flavor: Woody, Diesel", "1");
		static NativeItem propSpliffZoZoKush = new NativeItem("~y~ZoZo Kush", "~g~THC: 27% ~s~| ~y~CBD: 0.8% ~s~| Effects: ~b~Deep relaxation, giggles, mild hallucinations ~s~| Flavor: Berry, Floral", "1");
		static NativeItem propSpliffKyklopes = new NativeItem("~y~Kyklopes Haze", "~g~THC: 30% ~s~| ~y~CBD: 0.6% ~s~| Effects: ~b~Intense euphoria, creative inspiration, heavy body buzz ~s~| Flavor: Herbal, Spicy", "1");
		/// <summary>
		/// Last of the seven strain entries. Like the others, it starts with right-hand text "1".
		/// </summary>
		static NativeItem propSpliffJMCReaper = new NativeItem("~y~ZENRETIX Reaper", "~g~THC: 35% ~s~| ~y~CBD: 0.2% ~s~| Effects: ~b~Knockout strength, time-warping high, not for beginners ~s~| Flavor: Pungent, Skunky, Gasoline", "1");

		/// <summary>
		/// Scrap materials start with right-hand text "0". The CPU chip, radio and phone below
		/// start at "1" instead.
		/// </summary>
		static NativeItem propTinCans = new NativeItem("Tin Cans", "Can be scrapped for money", "0");
		static NativeItem propScrapMetal = new NativeItem("Scrap Metal", "Can be scrapped for money", "0");
		static NativeItem propGlassBottle = new NativeItem("Glass Bottle", "Can be scrapped for money", "0");

		/// <summary>
		/// The descriptions here say "sold", while the three entries above say "scrapped". Both
		/// groups use the same NativeItem shape, with a number as right-hand text.
		/// </summary>
		static NativeItem propElectricalWires = new NativeItem("Electrical Wires", "Can be sold for money", "0");
		static NativeItem propRubberPipe = new NativeItem("Rubber Pipe", "Can be sold for money", "0");
		static NativeItem propCopperPipe = new NativeItem("Copper Pipe", "Can be sold for money", "0");
		/// <summary>
		/// These three electronics entries start at "1", not "0". A fresh row therefore reads 1
		/// until the text is overwritten.
		/// </summary>
		static NativeItem propCPUChip = new NativeItem("CPU chip", "Can be sold for money", "1");
		static NativeItem propRadio = new NativeItem("Radio", "Can be sold for money", "1");
		static NativeItem propPhone = new NativeItem("Old Phone", "Can be sold for money", "1");

		/// <summary>
		/// Computed once, during type initialization, by hashing the fixed string "appInternet"
		/// with Game.GenerateHash. The resulting int can be compared directly against other hashes
		/// of the same string, without rehashing every frame.
		/// </summary>
		public static int appInternetHash = Game.GenerateHash("appInternet");


		/// <summary>
		/// Each menu's banner is looked up by the texture dictionary "ProjectIxtatra" plus a texture
		/// name. A name that does not exist in that dictionary leaves the banner without its image.
		/// Every menu here is static, so it is built once and shared by all script instances.
		/// </summary>
		static NativeMenu CarMenu = new NativeMenu("", "Vehicle Menu", "~b~For stuff car related.", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CarBanner"));
		/// <summary>
		/// The door, window and feature submenus reuse the vehicle banner texture. All of the
		/// vehicle menus therefore share one look, and each depends on the same "CarBanner" texture
		/// being present in the dictionary.
		/// </summary>
		static NativeMenu CarDoorMenu = new NativeMenu("", "Doors", "~b~Open Or Shut Doors", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CarBanner"));
		static NativeMenu CarWindowsMenu = new NativeMenu("", "Windows", "~b~Open Or Shut Windows", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CarBanner"));
		static NativeMenu CarFeatures = new NativeMenu("", "Features", "~b~Driving Features", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CarBanner"));

		/// <summary>
		/// One item per door. Each description reads "Open/Close", so a single selection stands for
		/// both directions. The current door state has to be read at the time of selection rather
		/// than kept in the item.
		/// </summary>
		static NativeItem OpenDriverDoor = new NativeItem("Front Left Side", "Open/Close door");
		static NativeItem OpenPassengerDoor = new NativeItem("Front Right Side", "Open/Close door");
		static NativeItem OpenRearPassengerDoor = new NativeItem("Rear Right Side", "Open/Close door");
		static NativeItem OpenRearDriverDoor = new NativeItem("Rear Left Side", "Open/Close door");
		static NativeItem OpenHoodDoor = new NativeItem("Hood", "Open/Close Hood door");
		static NativeItem OpenTrunkDoor = new NativeItem("Trunk", "Open/Close Trunk door");

		/// <summary>
		/// Opening and closing are split into two separate menus, each with its own set of items.
		/// This avoids a single toggling item per window.
		/// </summary>
		static NativeMenu OpenWindowsMenu = new NativeMenu("", "OPEN", "~b~Open Windows", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CarBanner"));
		static NativeMenu CloseWindowsMenu = new NativeMenu("", "CLOSE", "~b~Close Windows", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CarBanner"));

		/// <summary>
		/// The titles "Driver", "Driver Rear", "Passenger" and "Passenger Rear" are used again for
		/// the close items below. Code that tells open from close must compare the item objects
		/// themselves, not their titles.
		/// </summary>
		static NativeItem WindowDriverOpen = new NativeItem("Driver", "Open Driver Window");
		static NativeItem WindowDriverRearOpen = new NativeItem("Driver Rear", "Open Driver Rear Window");
		static NativeItem WindowPassengerOpen = new NativeItem("Passenger", "Open Passenger Window");
		static NativeItem WindowPassengerRearOpen = new NativeItem("Passenger Rear", "Open Passenger Rear Window");

		/// <summary>
		/// These close items mirror the open items above, title for title. Only their descriptions
		/// and their field references differ.
		/// </summary>
		static NativeItem WindowDriverClose = new NativeItem("Driver", "Close Driver Window");
		static NativeItem WindowDriverRearClose = new NativeItem("Driver Rear", "Close Driver Rear Window");
		static NativeItem WindowPassengerClose = new NativeItem("Passenger", "Close Passenger Window");
		static NativeItem WindowPassengerRearClose = new NativeItem("Passenger Rear", "Close Passenger Rear Window");

		/// <summary>
		/// These three rows start with an empty right-hand label. There is room to show a state
		/// beside each title, but nothing here fills it in.
		/// </summary>
		static NativeItem CarEngineState = new NativeItem("Engine Status", "Turn the engine on or off.", "");
		static NativeItem CarSeatbeltState = new NativeItem("Seatbelt", "Put On/Off your seatbelt.", "");
		static NativeItem CarCruiseState = new NativeItem("Cruise Control", "Activate/Deactivate cruise control", "");
		/// <summary>
		/// Separator rows are headings written in yellow (~y~). They exist to split item groups
		/// visually.
		/// </summary>
		static NativeSeparatorItem SettingsSeparatorCar = new NativeSeparatorItem("~y~Settings");
		static NativeSeparatorItem ControlsSeparatorCar = new NativeSeparatorItem("~y~Controls");

		/// <summary>
		/// Shop items carry their price only as right-hand text, for example "$25". The fishing rod
		/// shares its title with the inventory entry propFishingRod. Matching by title would
		/// therefore mix up the shop row and the inventory row.
		/// </summary>
		static NativeItem BuyFishingRod = new NativeItem("Fishing Rod", "Used for fishing? lol.", "$25");
		static NativeItem BuyFishingBait = new NativeItem("Fishing Bait", "Here fishy fishy! (Pack Of 10)", "$2");

		/// <summary>
		/// Fish inventory submenu. It uses the animal banner rather than a separate fishing
		/// texture.
		/// </summary>
		static NativeMenu FishInventory = new NativeMenu("", "Fish", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));

		/// <summary>
		/// Gear and catch entries all start with right-hand text "0". These are the same fields
		/// later grouped under the Gear, Fish and Shark separators declared below.
		/// </summary>
		static NativeItem propFishingRod = new NativeItem("Fishing Rod", "Used for fishing", "0");
		static NativeItem propFishingBait = new NativeItem("Fishing Bait", "Used for fishing", "0");
		/// <summary>
		/// Twenty-one fish entries run from Tuna to Stingray. Each of them has a matching sell item
		/// further down, declared in the same order.
		/// </summary>
		static NativeItem propTuna = new NativeItem("Tuna", "Can be sold", "0");
		static NativeItem propSalmon = new NativeItem("Salmon", "Can be sold", "0");
		static NativeItem propBarracuda = new NativeItem("Barracuda", "Can be sold", "0");
		static NativeItem propMarlin = new NativeItem("Marlin", "Can be sold", "0");
		static NativeItem propHalibut = new NativeItem("Halibut", "Can be sold", "0");
		static NativeItem propWhiteSeabass = new NativeItem("White Seabass", "Can be sold", "0");
		static NativeItem propRockfish = new NativeItem("Rockfish", "Can be sold", "0");
		static NativeItem propMahiMahi = new NativeItem("Mahi-Mahi", "Can be sold", "0");
		static NativeItem propBonito = new NativeItem("Bonito", "Can be sold", "0");
		static NativeItem propSheepshead = new NativeItem("Sheepshead", "Can be sold", "0");
		static NativeItem propYellowtail = new NativeItem("Yellowtail", "Can be sold", "0");
		static NativeItem propSwordfish = new NativeItem("Swordfish", "Can be sold", "0");
		static NativeItem propLingcod = new NativeItem("Lingcod", "Can be sold", "0");
		static NativeItem propOpah = new NativeItem("Opah", "Can be sold", "0");
		static NativeItem propBlackSeabass = new NativeItem("Black Seabass", "Can be sold", "0");
		static NativeItem propSculpin = new NativeItem("Sculpin", "Can be sold", "0");
		static NativeItem propCalicoBass = new NativeItem("Calico Bass", "Can be sold", "0");
		static NativeItem propSandBass = new NativeItem("Sand Bass", "Can be sold", "0");
		static NativeItem propFlyingFish = new NativeItem("Flying Fish", "Can be sold", "0");
		static NativeItem propAnchovy = new NativeItem("Anchovy", "Can be sold", "0");
		static NativeItem propStingray = new NativeItem("Stingray", "Can be sold", "0");
		/// <summary>
		/// Shark catches are split into meat and teeth, two entries per species. Their sell items
		/// sit apart from the fish sell block.
		/// </summary>
		static NativeItem propTigerSharkMeat = new NativeItem("Tiger Shark Meat", "Can be sold", "0");
		static NativeItem propTigerSharkTeeth = new NativeItem("Tiger Shark Teeth", "Can be sold", "0");
		static NativeItem propHammerheadMeat = new NativeItem("Hammerhead Meat", "Can be sold", "0");
		static NativeItem propHammerheadTeeth = new NativeItem("Hammerhead Teeth", "Can be sold", "0");

		/// <summary>
		/// Section headings for the fish inventory. Gear is drawn in yellow, while the Fish and
		/// Shark headings use ~b~.
		/// </summary>
		static NativeSeparatorItem fishMenuGearSeperator = new NativeSeparatorItem("~y~Gear");
		static NativeSeparatorItem fishMenuSeperator = new NativeSeparatorItem("~b~Fish");
		static NativeSeparatorItem sharkMenuSeperator = new NativeSeparatorItem("~b~Shark");


		/// <summary>
		/// Sell rows, one for each fish entry from Tuna to Stingray, in the same order. The price
		/// is green display text, ~g~ followed by an amount. Example: the Swordfish row reads $60
		/// and the Anchovy row reads $2. Nothing here stores those amounts as numbers.
		/// </summary>
		static NativeItem sellTuna = new NativeItem("Tuna", "The carcass of a tuna", "~g~$20");
		static NativeItem sellSalmon = new NativeItem("Salmon", "The carcass of a salmon", "~g~$15");
		static NativeItem sellBarracuda = new NativeItem("Barracuda", "The carcass of a barracuda", "~g~$10");
		static NativeItem sellMarlin = new NativeItem("Marlin", "The carcass of a marlin", "~g~$50");
		static NativeItem sellHalibut = new NativeItem("Halibut", "The carcass of a halibut", "~g~$30");
		static NativeItem sellWhiteSeabass = new NativeItem("White Seabass", "The carcass of a white seabass", "~g~$25");
		static NativeItem sellRockfish = new NativeItem("Rockfish", "The carcass of a rockfish", "~g~$8");
		static NativeItem sellMahiMahi = new NativeItem("Mahi-Mahi", "The carcass of a mahi-mahi", "~g~$18");
		static NativeItem sellBonito = new NativeItem("Bonito", "The carcass of a bonito", "~g~$12");
		static NativeItem sellSheepshead = new NativeItem("Sheepshead", "The carcass of a sheepshead", "~g~$10");
		static NativeItem sellYellowtail = new NativeItem("Yellowtail", "The carcass of a yellowtail", "~g~$22");
		static NativeItem sellSwordfish = new NativeItem("Swordfish", "The carcass of a swordfish", "~g~$60");
		static NativeItem sellLingcod = new NativeItem("Lingcod", "The carcass of a lingcod", "~g~$20");
		static NativeItem sellOpah = new NativeItem("Opah", "The carcass of an opah", "~g~$40");
		static NativeItem sellBlackSeabass = new NativeItem("Black Seabass", "The carcass of a black seabass", "~g~$35");
		static NativeItem sellSculpin = new NativeItem("Sculpin", "The carcass of a sculpin", "~g~$5");
		static NativeItem sellCalicoBass = new NativeItem("Calico Bass", "The carcass of a calico bass", "~g~$7");
		static NativeItem sellSandBass = new NativeItem("Sand Bass", "The carcass of a sand bass", "~g~$6");
		static NativeItem sellFlyingFish = new NativeItem("Flying Fish", "The carcass of a flying fish", "~g~$4");
		static NativeItem sellAnchovy = new NativeItem("Anchovy", "The carcass of an anchovy", "~g~$2");
		/// <summary>
		/// Stingray is the last fish sell row. The shark meat and teeth rows are declared
		/// separately, with the pelt sell items.
		/// </summary>
		static NativeItem sellStingray = new NativeItem("Stingray", "The carcass of a stingray", "~g~$12");

		/// <summary>
		/// Pawn-side scrap menu. The two separators that follow give it a "Misc Parts" heading and
		/// an "Electric Parts" heading.
		/// </summary>
		static NativeMenu ScrapMenuPawn = new NativeMenu("", "Scrap", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ScrapBanner"));
		static NativeSeparatorItem JunkSeperator = new NativeSeparatorItem("~y~Misc Parts");
        static NativeSeparatorItem ElectricPartSep = new NativeSeparatorItem("~y~Electric Parts");

		/// <summary>
		/// Quantity pickers. NativeListItem&lt;int&gt; cycles through 1, 5 and 10, and it starts on
		/// the first value, so 1 is selected until the player scrolls. The per-unit price, "~$1
		/// each", appears only in the description text.
		/// </summary>
		static NativeListItem<int> sellTinCans = new NativeListItem<int>("Tin Cans", "How many would you like to sell: ~$1 each", new int[] { 1, 5, 10 });
		static NativeListItem<int> sellElectricalWire = new NativeListItem<int>("Electrical Wire", "How many would you like to sell: ~$7 each", new int[] { 1, 5, 10 });
		static NativeListItem<int> sellScrapMetal = new NativeListItem<int>("Scrap Metal", "How many would you like to sell: ~$5 each", new int[] { 1, 5, 10 });
		static NativeListItem<int> sellGlassBottle = new NativeListItem<int>("Glass Bottle", "How many would you like to sell: ~$1 each", new int[] { 1, 5, 10 });

		/// <summary>
		/// The electronics pickers use the same 1/5/10 choices. Their descriptions list higher
		/// per-unit figures, such as ~$55 for a CPU chip against ~$1 for a tin can.
		/// </summary>
		static NativeListItem<int> sellCPUChip = new NativeListItem<int>("CPU Chip", "How many would you like to sell: ~$55 each", new int[] { 1, 5, 10 });
		static NativeListItem<int> sellOldPhone = new NativeListItem<int>("Old Phone", "How many would you like to sell: ~$30 each", new int[] { 1, 5, 10 });
		static NativeListItem<int> sellRadio = new NativeListItem<int>("Radio", "How many would you like to sell: ~$15 each", new int[] { 1, 5, 10 });
		static NativeListItem<int> sellRubberPipe = new NativeListItem<int>("Rubber Pipe", "How many would you like to sell: ~$3 each", new int[] { 1, 5, 10 });
		static NativeListItem<int> sellCopperPipe = new NativeListItem<int>("Copper Pipe", "How many would you like to sell: ~$12 each", new int[] { 1, 5, 10 });


		/// <summary>
		/// Menus for the scrap-parts pawn counter and for recycling. The recycling menu has an
		/// empty subtitle, so only its banner and description identify it.
		/// </summary>
		static NativeMenu SellScrapPartsPawn = new NativeMenu("", "Scrap Parts", "What would you like to sell?", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));

		static NativeMenu RecyclingMenu = new NativeMenu("", "", "What would you like to sell?", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ScrapCentreBanner"));

		/// <summary>
		/// The black market and the weapon categories below all share the "ArmsDealerBanner"
		/// texture. They are ordinary menus, and which of them nest under which is not set by these
		/// declarations.
		/// </summary>
		static NativeMenu BlackMarketMenu = new NativeMenu("", "Black Market", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu BMWeaponsMenu = new NativeMenu("", "Weapons/Ammo", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu upgradeMenu = new NativeMenu("", "Upgrade Weapons", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu Sniper = new NativeMenu("", "Sniper", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu Melee = new NativeMenu("", "Melee", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu AssaultRifles = new NativeMenu("", "Assault Rifles", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu Pistols = new NativeMenu("", "Pistols", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu Rifles = new NativeMenu("", "Rifles", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu HeavyMachineGuns = new NativeMenu("", "Heavy Machine Guns", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu Shotguns = new NativeMenu("", "Shotguns", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu SMGs = new NativeMenu("", "SMGs", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu Misc = new NativeMenu("", "Misc", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));
		static NativeMenu Throwables = new NativeMenu("", "Throwables", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));

		/// <summary>
		/// Ammunation menu. It reuses the arms dealer banner instead of having a texture of its
		/// own.
		/// </summary>
		static NativeMenu AmmunationMenu = new NativeMenu("", "Ammunation", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmsDealerBanner"));

		/// <summary>
		/// A set of weapon hashes built from raw int literals. unchecked lets each negative literal
		/// convert bit-for-bit into the enum instead of being rejected as out of range. Being a
		/// HashSet, a literal entered twice is stored only once, and membership tests do not depend
		/// on the order of the list.
		/// </summary>
		static HashSet<WeaponHash> BlacklistedWeapons = new HashSet<WeaponHash>
		{
			unchecked((WeaponHash)(-102323637)),
			unchecked((WeaponHash)(-1951375401)),
			unchecked((WeaponHash)(-1168940174)),
			unchecked((WeaponHash)(2138347493)),
			unchecked((WeaponHash)(101631238)),
			unchecked((WeaponHash)(600439132)),
			unchecked((WeaponHash)(1703483498)),
			unchecked((WeaponHash)(406929569)),
			unchecked((WeaponHash)(1141786504)),

			unchecked((WeaponHash)(1317494643)),
			unchecked((WeaponHash)(-610080759)),
			unchecked((WeaponHash)(-1491061156)),

			unchecked((WeaponHash)(883325847)),
			unchecked((WeaponHash)(-22923932)),
			unchecked((WeaponHash)(126349499)),
			unchecked((WeaponHash)(62870901)),
			unchecked((WeaponHash)(1171102963)),
			unchecked((WeaponHash)(-1355376991)),
			unchecked((WeaponHash)(-1569615261)),
			unchecked((WeaponHash)(-1810795771)),
			unchecked((WeaponHash)(419712736))
		};

		/// <summary>
		/// Per-weapon info menus. Unlike most menus in this file, these pass the weapon name as the
		/// title as well as the subtitle, and each uses the "InfoBanner" texture. One field exists
		/// per weapon, grouped by category.
		/// </summary>
		static NativeMenu Pistol = new NativeMenu("Pistol", "Pistol", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu PistolMk2 = new NativeMenu("Pistol Mk2", "Pistol Mk2", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu CombatPistol = new NativeMenu("Combat Pistol", "Combat Pistol", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu APPistol = new NativeMenu("AP Pistol", "AP Pistol", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu StunGun = new NativeMenu("Stun Gun", "Stun Gun", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu Pistol50 = new NativeMenu("Pistol .50", "Pistol .50", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu SNSPistol = new NativeMenu("SNS Pistol", "SNS Pistol", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu SNSPistolMk2 = new NativeMenu("SNS Pistol Mk2", "SNS Pistol Mk2", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu HeavyPistol = new NativeMenu("Heavy Pistol", "Heavy Pistol", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu VintagePistol = new NativeMenu("Vintage Pistol", "Vintage Pistol", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));

		/// <summary>
		/// SMG group. The field named SMG is a single weapon's menu, and it is distinct from the
		/// SMGs category menu declared earlier.
		/// </summary>
		static NativeMenu MicroSMG = new NativeMenu("Micro SMG", "Micro SMG", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu SMG = new NativeMenu("SMG", "SMG", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu SMGMk2 = new NativeMenu("SMG Mk2", "SMG Mk2", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu AssaultSMG = new NativeMenu("Assault SMG", "Assault SMG", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu CombatPDW = new NativeMenu("Combat PDW", "Combat PDW", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu MachinePistol = new NativeMenu("Machine Pistol", "Machine Pistol", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu MiniSMG = new NativeMenu("Mini SMG", "Mini SMG", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));

		/// <summary>
		/// Shotgun group, with seven info menus declared in the same pattern as the pistol group.
		/// </summary>
		static NativeMenu PumpShotgun = new NativeMenu("Pump Shotgun", "Pump Shotgun", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu PumpShotgunMk2 = new NativeMenu("Pump Shotgun Mk2", "Pump Shotgun Mk2", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu SawnOffShotgun = new NativeMenu("Sawn-Off Shotgun", "Sawn-Off Shotgun", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu AssaultShotgun = new NativeMenu("Assault Shotgun", "Assault Shotgun", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu BullpupShotgun = new NativeMenu("Bullpup Shotgun", "Bullpup Shotgun", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu HeavyShotgun = new NativeMenu("Heavy Shotgun", "Heavy Shotgun", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu CombatShotgun = new NativeMenu("Combat Shotgun", "Combat Shotgun", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));

		/// <summary>
		/// Rifle group. The field AssaultrifleMk2 uses a lower-case "r", so any reference to it
		/// must match that spelling exactly.
		/// </summary>
		static NativeMenu AssaultRifle = new NativeMenu("Assault Rifle", "Assault Rifle", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu AssaultrifleMk2 = new NativeMenu("Assault Rifle Mk2", "Assault Rifle Mk2", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu CarbineRifle = new NativeMenu("Carbine Rifle", "Carbine Rifle", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu CarbineRifleMk2 = new NativeMenu("Carbine Rifle Mk2", "Carbine Rifle Mk2", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu AdvancedRifle = new NativeMenu("Advanced Rifle", "Advanced Rifle", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu SpecialCarbine = new NativeMenu("Special Carbine", "Special Carbine", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu SpecialCarbineMk2 = new NativeMenu("Special Carbine Mk2", "Special Carbine Mk2", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu BullpupRifle = new NativeMenu("Bullpup Rifle", "Bullpup Rifle", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu BullpupRifleMk2 = new NativeMenu("Bullpup Rifle Mk2", "Bullpup Rifle Mk2", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));

		/// <summary>
		/// Machine gun and sniper info menus. They close the set of per-weapon info menus.
		/// </summary>
		static NativeMenu MG = new NativeMenu("MG", "MG", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu CombatMG = new NativeMenu("Combat MG", "Combat MG", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu Gusenberg = new NativeMenu("Gusenberg", "Gusenberg", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));

		static NativeMenu SniperRifle = new NativeMenu("Sniper Rifle", "Sniper Rifle", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu HeavySniper = new NativeMenu("Heavy Sniper", "Heavy Sniper", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeMenu HeavySniperMk2 = new NativeMenu("Heavy Sniper Mk2", "Heavy Sniper Mk2", "",  new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));

		/// <summary>
		/// Clothing shop menu and its body-area submenus, all using the clothing banner.
		/// </summary>
		static NativeMenu ClothingShopMenu = new NativeMenu("", "Clothing", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));
		static NativeMenu HeadMenu = new NativeMenu("", "Head Menu", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));
		static NativeMenu TorsoMenu = new NativeMenu("", "Torso", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));
		static NativeMenu LegsMenu = new NativeMenu("", "Legs", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));
		static NativeMenu ShoesMenu = new NativeMenu("", "Shoes", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));
		static NativeMenu AccessoriesMenu = new NativeMenu("", "Accessories", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));

		/// <summary>
		/// Shares the subtitle "Customize" with CustomMenu below, but uses the placeholder banner.
		/// The two can only be told apart by their field names.
		/// </summary>
		static NativeMenu CustomiseMenu = new NativeMenu("", "Customize", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PlaceholderBanner"));

		/// <summary>
		/// Maps numeric ids to colour names. The keys are sparse, jumping for example from 26 to 46
		/// to 58, so an id missing from the table throws KeyNotFoundException through the indexer,
		/// while TryGetValue returns false. A duplicate key in this initializer would throw during
		/// type initialization.
		/// </summary>
		static Dictionary<int, string> WornColors = new Dictionary<int, string>
		{
			{ 21, "Black" },
			{ 22, "Graphite" },
			{ 23, "SilverGrey" },
			{ 24, "Silver" },
			{ 25, "BlueSilver" },
			{ 26, "ShadowSilver" },

			{ 46, "Red" },
			{ 47, "GoldenRed" },
			{ 48, "DarkRed" },

			{ 58, "DarkGreen" },
			{ 59, "Green" },
			{ 60, "SeaWash" },

			{ 85, "DarkBlue" },
			{ 86, "Blue" },
			{ 87, "BabyBlue" },

			{ 113, "HoneyBeige" },
			{ 114, "Brown" },
			{ 115, "DarkBrown" },
			{ 116, "StrawBeige" },

			{ 121, "OffWhite" },

			{ 123, "Orange" },
			{ 124, "LightOrange" },

			{ 126, "TaxiYellow" },

			{ 130, "PaleOrange" },

			{ 132, "White" },
			{ 133, "ArmyOliveGreen" }
		};

		/// <summary>
		/// LS Customs and plastic surgeon menus, both using the placeholder banner.
		/// </summary>
		static NativeMenu LsMenu = new NativeMenu("", "LS Customs", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PlaceholderBanner"));
		static NativeMenu PlasticSurgeonMenu = new NativeMenu("", "Plastic Surgeon", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PlaceholderBanner"));

		/// <summary>
		/// Creator-banner menus for features, appearance, character swap, customizing, faces and
		/// sculpting.
		/// </summary>
		static NativeMenu FeaturesP = new NativeMenu("", "Features", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CreatorBanner"));
		/// <summary>
		/// The description tells the player to scroll onto each value that starts at -1 so that it
		/// is saved. ~y~ and ~h~ highlight the "-1" in the text, and ~s~ resets the styling
		/// afterwards.
		/// </summary>
		static NativeMenu AppearanceP = new NativeMenu("", "Appearance", "I would suggest setting each value that starts at ~y~~h~-1~h~, ~s~So it saves correctly, To set a value you just need to scroll on it", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CreatorBanner"));
		static NativeMenu SwapSkinMenu = new NativeMenu("", "Character Swap", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CreatorBanner"));
		static NativeMenu CustomMenu = new NativeMenu("", "Customize", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CreatorBanner"));
		static NativeMenu FaceMenu = new NativeMenu("", "Faces", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CreatorBanner"));
		static NativeMenu SculptingMenu = new NativeMenu("", "Face Sculpting", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CreatorBanner"));

		/// <summary>
		/// A second Features/Appearance pair with the same subtitles and the same description as
		/// FeaturesP and AppearanceP. Only the field references distinguish the two sets.
		/// </summary>
		static NativeMenu Features = new NativeMenu("", "Features", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CreatorBanner"));
		static NativeMenu Appearance = new NativeMenu("", "Appearance", "I would suggest setting each value that starts at ~y~~h~-1~h~, ~s~So it saves correctly, To set a value you just need to scroll on it", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CreatorBanner"));
		static NativeMenu Heritage = new NativeMenu("", "Heritage", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "CreatorBanner"));
		static NativeMenu Clothing = new NativeMenu("", "Clothing", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));
		static NativeMenu Accessories = new NativeMenu("", "Accessories", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));

		/// <summary>
		/// The barber menu's banner texture is named "BarberMenu", unlike the other banners, which
		/// end in "Banner". That exact name has to exist in the dictionary. The Head, Torso, Legs
		/// and Shoes menus declared with it reuse the clothing banner.
		/// </summary>
		static NativeMenu BarbersMenu = new NativeMenu("", "Barbers", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "BarberMenu"));
		static NativeMenu Head = new NativeMenu("", "Head", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));
		static NativeMenu Torso = new NativeMenu("", "Torso", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));
		static NativeMenu Legs = new NativeMenu("", "Legs", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));
		static NativeMenu Shoes = new NativeMenu("", "Shoes", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ClothingBanner"));

		/// <summary>
		/// License shop. The buy row shows its price as "~g~$500" text. The ownership row starts
		/// with the right-hand text "False", a string rather than a bool, so any code reading it
		/// has to compare or parse that text.
		/// </summary>
		static NativeMenu WeaponLicenseMenu = new NativeMenu("", "What license you need?", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "WeaponLicenseBanner"));
		static NativeItem buyHuntingLicense = new NativeItem("Buy Hunting License", "Purchase a license for hunting animals", "~g~$500");
		static NativeItem ownsHuntingLicense = new NativeItem("Hunting License", "", "False");

		static NativeMenu GunLicenseMenu = new NativeMenu("", "Weapon Licenses", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PlayerLicenseBanner"));

		/// <summary>
		/// Per-animal submenus with pelt and meat entries. For these entries the right-hand text
		/// starts at the same figure as the matching sell price. Example: the poor coyote pelt
		/// shows "5" and its sell row shows ~g~$5, while coyote meat shows "8" and its sell row
		/// shows ~g~$8.
		/// </summary>
		static NativeMenu AnimalsMenu = new NativeMenu("", "Land Animals", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));

		static NativeMenu CoyoteMenu = new NativeMenu("", "Coyote", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propCoyotePoor = new NativeItem("Poor Coyote Pelt", "Sells for a low price", "5");
		static NativeItem propCoyoteGood = new NativeItem("Good Coyote Pelt", "Sells for a decent price", "7");
		static NativeItem propCoyotePerfect = new NativeItem("Perfect Coyote Pelt", "Sells for a great price", "12");
		static NativeItem propCoyoteMeat = new NativeItem("Coyote Meat", "Sells for a price", "8");

		/// <summary>
		/// Boar figures follow the same pairing: pelts 4, 6 and 10 match their sell rows at $4, $6
		/// and $10, and meat "12" matches the $12 sell row.
		/// </summary>
		static NativeMenu BoarMenu = new NativeMenu("", "Boar", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propBoarPoor = new NativeItem("Poor Boar Pelt", "Sells for a low price", "4");
		static NativeItem propBoarGood = new NativeItem("Good Boar Pelt", "Sells for a decent price", "6");
		static NativeItem propBoarPerfect = new NativeItem("Perfect Boar Pelt", "Sells for a great price", "10");
		static NativeItem propBoarMeat = new NativeItem("Boar Meet", "Sells for a price", "12");

		/// <summary>
		/// Birds add a feathers entry. Each has its own sell row whose price matches it, for
		/// example feathers "3" and ~g~$3 for the chicken hawk.
		/// </summary>
		static NativeMenu ChickenHawkMenu = new NativeMenu("", "Chicken Hawk", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propChickenHawkPoor = new NativeItem("Poor Chicken Hawk Pelt", "Sells for a low price", "2");
		static NativeItem propChickenHawkGood = new NativeItem("Good Chicken Hawk Pelt", "Sells for a decent price", "4");
		static NativeItem propChickenHawkPerfect = new NativeItem("Perfect Chicken Hawk Pelt", "Sells for a great price", "7");
		static NativeItem propChickenHawkMeat = new NativeItem("Chicken Hawk Meet", "Sells for a price", "4");
		static NativeItem propChickenHawkFeathers = new NativeItem("Chicken Hawk Feathers", "Sells for a price", "3");
		static NativeItem sellChickenHawkFeathers = new NativeItem("Sell ChickenHawk Feathers", "", "~g~$3");

		static NativeMenu CormorantMenu = new NativeMenu("", "Cormorant", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propCormorantPoor = new NativeItem("Poor Cormorant Pelt", "Sells for a low price", "3");
		static NativeItem propCormorantGood = new NativeItem("Good Cormorant Pelt", "Sells for a decent price", "5");
		static NativeItem propCormorantPerfect = new NativeItem("Perfect Cormorant Pelt", "Sells for a great price", "9");
		static NativeItem propCormorantMeat = new NativeItem("Cormorant Meet", "Sells for a price", "5");
		static NativeItem propCormorantFeathers = new NativeItem("CormorantFeathers", "Sells for a price", "4");
		static NativeItem sellCormorantFeathers = new NativeItem("Sell Cormorant Feathers", "", "~g~$4");

		static NativeMenu CowMenu = new NativeMenu("", "Cow", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propCowPoor = new NativeItem("Poor Cow Pelt", "Sells for a low price", "7");
		static NativeItem propCowGood = new NativeItem("Good Cow Pelt", "Sells for a decent price", "11");
		static NativeItem propCowPerfect = new NativeItem("Perfect Cow Pelt", "Sells for a great price", "17");
		static NativeItem propCowMeat = new NativeItem("Cow Meat", "Sells for a price", "21");

		/// <summary>
		/// Crow and hen have feathers but no meat entry. Of the eleven animals, only nine appear
		/// among the meat sell rows.
		/// </summary>
		static NativeMenu CrowMenu = new NativeMenu("", "Crow", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propCrowPoor = new NativeItem("Poor Crow Pelt", "Sells for a poor price", "3");
		static NativeItem propCrowGood = new NativeItem("Good Crow Pelt", "Sells for a decent price", "7");
		static NativeItem propCrowPerfect = new NativeItem("Perfect Crow Pelt", "Sells for a great price", "11");
		static NativeItem propCrowFeathers = new NativeItem("Crow Feathers", "Sells for a price", "4");
		static NativeItem sellCrowFeathers = new NativeItem("Sell Crow Feathers", "", "~g~$4");

		/// <summary>
		/// Deer, hen, mountain lion, pig and rabbit repeat the pelt-quality pattern: poor, good and
		/// perfect, with prices rising between the tiers.
		/// </summary>
		static NativeMenu DeerMenu = new NativeMenu("", "Deer", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propDeerPoor = new NativeItem("Poor Deer Pelt", "Sells for a low price", "5");
		static NativeItem propDeerGood = new NativeItem("Good Deer Pelt", "Sells for a decent price", "8");
		static NativeItem propDeerPerfect = new NativeItem("Perfect Deer Pelt", "Sells for a great price", "14");
		static NativeItem propDeerMeat = new NativeItem("Deer Meat", "Sells for a price", "15");

		static NativeMenu HenMenu = new NativeMenu("", "Hen", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propHenPoor = new NativeItem("Poor Hen Pelt", "Sells for a low price", "3");
		static NativeItem propHenGood = new NativeItem("Good Hen Pelt", "Sells for a decent price", "6");
		static NativeItem propHenPerfect = new NativeItem("Perfect Hen Pelt", "Sells for a great price", "11");
		static NativeItem propHenFeathers = new NativeItem("Hen Feathers", "Sells for a price", "3");
		static NativeItem sellHenFeathers = new NativeItem("Sell Hen Feathers", "", "~g~$3");

		static NativeMenu MtLionMenu = new NativeMenu("", "Mt Lion", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propMtLionPoor = new NativeItem("Poor Mt Lion Pelt", "Sells for a low price", "6");
		static NativeItem propMtLionGood = new NativeItem("Good Mt Lion Pelt", "Sells for a decent price", "10");
		static NativeItem propMtLionPerfect = new NativeItem("Perfect Mt Lion Pelt", "Sells for a great price", "17");
		static NativeItem propMtLionMeat = new NativeItem("Mt Lion Meat", "Sells for a price", "18");

		static NativeMenu PigMenu = new NativeMenu("", "Pig", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propPigPoor = new NativeItem("Poor Pig Pelt", "Sells for a low price", "6");
		static NativeItem propPigGood = new NativeItem("Good Pig Pelt", "Sells for a decent price", "11");
		static NativeItem propPigPerfect = new NativeItem("Perfect Pig Pelt", "Sells for a great price", "15");
		static NativeItem propPigMeat = new NativeItem("Pig Meat", "Sells for a price", "15");

		static NativeMenu RabbitMenu = new NativeMenu("", "Rabbit", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "AnimalBanner"));
		static NativeItem propRabbitPoor = new NativeItem("Poor Rabbit Pelt", "Sells for a low price", "4");
		static NativeItem propRabbitGood = new NativeItem("Good Rabbit Pelt", "Sells for a decent price", "8");
		static NativeItem propRabbitPerfect = new NativeItem("Perfect Rabbit Pelt", "Sells for a great price", "11");
		static NativeItem propRabbitMeat = new NativeItem("Rabbit Meat", "Sells for a price", "3");

		/// <summary>
		/// The butcher menu has an empty title, subtitle and description, so only its banner
		/// identifies it. The meat sell rows below cover nine animals.
		/// </summary>
		static NativeMenu ButcherMenu = new NativeMenu("", "", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ButcherBanner"));

		/// <summary>
		/// Meat sell rows. Each price matches the right-hand figure on the animal's meat entry, for
		/// example rabbit meat "3" and $3, or cow meat "21" and $21.
		/// </summary>
		static NativeItem sellRabbitMeat = new NativeItem("Sell Raw Rabbit Meat", "Sells for a low price", "~g~$3");
		static NativeItem sellPigMeat = new NativeItem("Sell Raw Pig Meat", "Sells for a alright price", "~g~$15");
		static NativeItem sellMtLionMeat = new NativeItem("Sell Raw Mt Lion Meat", "Sells for a low price", "~g~$18");
		static NativeItem sellDeerMeat = new NativeItem("Sell Raw Deer Meat", "Sells for a low price", "~g~$15");
		static NativeItem sellCowMeat = new NativeItem("Sell Raw Cow Meat", "Sells for a low price", "~g~$21");
		static NativeItem sellChickenHawkMeat = new NativeItem("Sell Raw Chicken Hawk Meat", "Sells for a low price", "~g~$3");
		static NativeItem sellCormorantMeat = new NativeItem("Sell Raw Cormorant Meat", "Sells for a low price", "~g~$4");
		static NativeItem sellBoarMeat = new NativeItem("Sell Raw Boar Meat", "Sells for a low price", "~g~$12");
		static NativeItem sellCoyoteMeat = new NativeItem("Sell Raw Coyote Meat", "Sells for a low price", "~g~$8");

		/// <summary>
		/// Pawn shop root with buy and sell branches. The root has an empty subtitle.
		/// </summary>
		static NativeMenu PawnShopMenu = new NativeMenu("", "", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu PawnBuyMenu = new NativeMenu("", "Buy", "What would you like to buy", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu PawnSellMenu = new NativeMenu("", "Sell", "What would you like to sell", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));

		/// <summary>
		/// Sell menus split by part type: pelts, feathers and teeth.
		/// </summary>
		static NativeMenu SellAnimalPartsMenus = new NativeMenu("", "Animal Parts", "What would you like to sell?", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsMenu = new NativeMenu("", "Pelts", "What would you like to sell?", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellFeathersMenu = new NativeMenu("", "Feathers", "What would you like to sell?", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellTeethMenu = new NativeMenu("", "Teeth", "What would you like to sell?", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));

		/// <summary>
		/// Every pelt sell row is titled "Poor Pelt", "Good Pelt" or "Perfect Pelt" whatever the
		/// animal. Eleven rows share each title, so telling them apart requires comparing item
		/// references.
		/// </summary>
		static NativeItem sellPeltCoyotePoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$5");
		static NativeItem sellPeltCoyoteGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$7");
		static NativeItem sellPeltCoyotePerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$12");

		static NativeItem sellPeltRabbitPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$4");
		static NativeItem sellPeltRabbitGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$8");
		static NativeItem sellPeltRabbitPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$11");

		static NativeItem sellPeltBoarPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$4");
		static NativeItem sellPeltBoarGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$6");
		static NativeItem sellPeltBoarPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$10");

		static NativeItem sellPeltChickenHawkPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$2");
		static NativeItem sellPeltChickenHawkGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$4");
		static NativeItem sellPeltChickenHawkPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$7");

		static NativeItem sellPeltCormorantPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$3");
		static NativeItem sellPeltCormorantGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$5");
		static NativeItem sellPeltCormorantPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$9");

		static NativeItem sellPeltCowPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$7");
		static NativeItem sellPeltCowGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$11");
		static NativeItem sellPeltCowPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$17");

		static NativeItem sellPeltPigPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$6");
		static NativeItem sellPeltPigGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$11");
		static NativeItem sellPeltPigPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$15");

		static NativeItem sellPeltCrowPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$3");
		static NativeItem sellPeltCrowGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$7");
		static NativeItem sellPeltCrowPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$11");

		static NativeItem sellPeltDeerPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$5");
		static NativeItem sellPeltDeerGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$8");
		static NativeItem sellPeltDeerPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$14");

		static NativeItem sellPeltHenPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$3");
		static NativeItem sellPeltHenGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$6");
		static NativeItem sellPeltHenPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$11");

		static NativeItem sellPeltMtLionPoor = new NativeItem("Poor Pelt", "Poor quality pelt", "~g~$6");
		static NativeItem sellPeltMtLionGood = new NativeItem("Good Pelt", "Decent quality pelt", "~g~$10");
		static NativeItem sellPeltMtLionPerfect = new NativeItem("Perfect Pelt", "Top quality pelt", "~g~$17");

		/// <summary>
		/// Shark part sell rows. Meat is priced above teeth for both species, at $20 against $8 for
		/// tiger shark.
		/// </summary>
		static NativeItem sellTigerSharkMeat = new NativeItem("Tiger Shark Meat", "Meat from a deadly sea monster", "~g~$20");
		static NativeItem sellTigerSharkTeeth = new NativeItem("Tiger Shark Teeth", "Teeth from a deadly sea monster", "~g~$8");
		static NativeItem sellHammerheadMeat = new NativeItem("Hammerhead Meat", "Meat from a deadly sea monster", "~g~$18");
		static NativeItem sellHammerheadTeeth = new NativeItem("Hammerhead Teeth", "Teeth from a deadly sea monster", "~g~$7");

		/// <summary>
		/// One trade-in menu for each of the eleven animals, all using the pawn banner. Their
		/// subtitles name the animal, which the pelt rows' own titles do not.
		/// </summary>
		static NativeMenu SellPeltsForBoarMenu = new NativeMenu("", "Trade in boar pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForChickenHawkMenu = new NativeMenu("", "Trade in chicken hawk pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForCormorantMenu = new NativeMenu("", "Trade in cormorant pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForCowMenu = new NativeMenu("", "Trade in cow pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForPigMenu = new NativeMenu("", "Trade in pig pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForCrowMenu = new NativeMenu("", "Trade in crow pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForDeerMenu = new NativeMenu("", "Trade in deer pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForHenMenu = new NativeMenu("", "Trade in hen pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForMtLionMenu = new NativeMenu("", "Trade in mountain lion pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForRabbitMenu = new NativeMenu("", "Trade in rabbit pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));
		static NativeMenu SellPeltsForCoyoteMenu = new NativeMenu("", "Trade in coyote pelts", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PawnBanner"));

		/// <summary>
		/// Setting checkboxes built with only a title and a description. A LemonUI
		/// NativeCheckboxItem created this way starts unchecked.
		/// </summary>
		static NativeCheckboxItem ToggleSpeedoMenu = new NativeCheckboxItem("Toggle Speedometer Visual", "~b~Turn on or off the speedometer so you can use your own");
		static NativeCheckboxItem ToggleHelperCarMenu = new NativeCheckboxItem("Toggle Car Button Visual", "~b~Turn on or off the visuals at the bottom right which tell you which button to use for seatbelt ect");
		/// <summary>
		/// Settings menus for the root, for the UI and for the speedometer visuals, all sharing the
		/// "SettingsBanner" texture.
		/// </summary>
		static NativeMenu SettingsMenu = new NativeMenu("", "Settings", "~b~All settings related to my mod", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "SettingsBanner"));
		static NativeMenu SettingUiMenu = new NativeMenu("", "UI", "~b~Visual Settings", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "SettingsBanner"));
		static NativeMenu SpeedoUiMenu = new NativeMenu("", "Speedometer Visuals", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "SettingsBanner"));

		static NativeMenu GameplaySettings = new NativeMenu("", "Game Setting", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "SettingsBanner"));
		static NativeMenu PedOptions = new NativeMenu("", "Ped Settings", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "SettingsBanner"));

		/// <summary>
		/// Gameplay setting checkboxes. Each one, like the two above, starts unchecked when
		/// constructed.
		/// </summary>
		static NativeCheckboxItem AllowInAirControl = new NativeCheckboxItem("Vehicle Control", "~b~Turn on or off the ability to control you vehicle in air and when flipped upside down");
		static NativeCheckboxItem ShowRadarOnFoot = new NativeCheckboxItem("Show Map On Foot", "~b~Turn on or off map while on foot");
		static NativeCheckboxItem DisableReticle = new NativeCheckboxItem("Toggle Reticle", "~b~Turn on or off your gun reticle");
		static NativeCheckboxItem UseImperailUnit = new NativeCheckboxItem("Swap Mph/Kph", "~b~Change Mph to Kph and vice versa");
		static NativeCheckboxItem UsingLSPDFR = new NativeCheckboxItem("Using LSPDFR", "~b~Turn this on if you using LSPDFR to avoid being pulled by the police");
		static NativeCheckboxItem UsingAzertyKeyboard = new NativeCheckboxItem("Using Azerty", "~b~Turning this on will allow you to drive on an azerty keyboard, Seatbelt swaps from Z to N");
		static NativeCheckboxItem ToggleBennys = new NativeCheckboxItem("Load Bennys", "~b~This will load/unload the mp map for singeplayer allowing you to use bennys");
		/// <summary>
		/// Plain action rows for vehicle persistence and fuel use. They have no right-hand text,
		/// and each pair is split into two separate items for on and off.
		/// </summary>
		static NativeItem SaveFuelForVehicle = new NativeItem("Save Vehicle Persistence", "~b~Save vehicle so it saves mods/fuel/location and more between game loads");
		static NativeItem DeleteFuelForVehicle = new NativeItem("Delete Vehicle Persistence", "~b~Delete vehicle so it no longer saves mods/fuel/location and more between game loads");
		static NativeItem MakeVehicleUseNoFuel = new NativeItem("Set Vehicle Use No Fuel", "~b~This will make the vehicle your sat in no longer use petrol, this is persistent");
		static NativeItem MakeVehicleUseFuel = new NativeItem("Set Vehicle Uses Fuel", "~b~This will make the vehicle your sat in use petrol, this is persistent");

		/// <summary>
		/// Starts empty. Each entry pairs a name with a world position as a Tuple, and reading a
		/// value means using Item1 for the name and Item2 for the position.
		/// </summary>
		static List<Tuple<string, Vector3>> dropLocations = new List<Tuple<string, Vector3>>();


        /// <summary>
        /// Dealer root menu with an empty subtitle, together with the drug-ordering submenu.
        /// </summary>
        static NativeMenu DealerMenu = new NativeMenu("", "", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "DrugDealingBanner"));
		static NativeMenu BuyDrugsMenu = new NativeMenu("", "Order Drugs", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "DrugDealingBanner"));

		/// <summary>
		/// Stash root menu with its Put Away and Take Out submenus.
		/// </summary>
		static NativeMenu StashMenuHouse = new NativeMenu("", "", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "StashBanner"));
		static NativeMenu StashMenuHouseGive = new NativeMenu("", "Put Away", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "StashBanner"));
		static NativeMenu StashMenuHouseTake = new NativeMenu("", "Take Out", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "StashBanner"));

		/// <summary>
		/// Order pickers. Weed and coke cycle through 1, 5 and 10. Pills cycle through 10, 50 and
		/// 100, which fits the "Per 10" wording, so a fresh pills picker starts at 10. Prices are
		/// description text only.
		/// </summary>
		static NativeListItem<int> BuyWeedOz = new NativeListItem<int>("Weed (Click to add to order)", "Per 1 oz: ~g~$180", new int[] { 1, 5, 10 });
		static NativeListItem<int> BuyCokeOz = new NativeListItem<int>("Coke ((Click to add to order)", "Per 1 oz: ~g~$1200", new int[] { 1, 5, 10 });
		static NativeListItem<int> BuyPills = new NativeListItem<int>("Pills ((Click to add to order)", "Per 10: $50", new int[] { 10, 50, 100 });
		/// <summary>
		/// Confirm and cancel rows for a drug order. Each is a plain item with an empty right-hand
		/// label.
		/// </summary>
		static NativeItem DrugOrderConfirm = new NativeItem("Confirm Order", "Will confirm this order for pickup", "");
		static NativeItem DrugOrderCancel = new NativeItem("Cancel Order", "Will cancel this order", "");

		/// <summary>
		/// Stash and take pickers for drugs. Each starts on its first value, 1.
		/// </summary>
		static NativeListItem<int> stashWeedAmountHouse = new NativeListItem<int>("Stash Weed", "Put your weed away", new int[] { 1, 5, 10 });
		static NativeListItem<int> stashCokeAmountHouse = new NativeListItem<int>("Stash Coke", "Put your coke away", new int[] { 1, 5, 10 });
		static NativeListItem<int> stashPillsAmountHouse = new NativeListItem<int>("Stash Pills", "Put your pills away", new int[] { 1, 5, 10 });
		static NativeListItem<int> stashMoneyAmountHouse = new NativeListItem<int>("Stash Money", "Put your cash away", new int[] { 10, 10000, 10 });
		static NativeListItem<int> takeWeedAmountHouse = new NativeListItem<int>("Take Weed", "Take your weed", new int[] { 1, 5, 10 });
		static NativeListItem<int> takeCokeAmountHouse = new NativeListItem<int>("Take Coke", "Take your coke", new int[] { 1, 5, 10 });
		static NativeListItem<int> takePillsAmountHouse = new NativeListItem<int>("Take Pills", "Take your pills", new int[] { 1, 5, 10 });
		static NativeListItem<int> takeMoneyAmountHouse = new NativeListItem<int>("Take Money", "Take your cash", new int[] { 1, 10000, 10 });
		/// <summary>
		/// The right-hand text "~g~~h~START" renders as bold green. It is a plain string, so
		/// showing a different state means replacing the whole text.
		/// </summary>
		static NativeItem sellToggle = new NativeItem("Start Selling", "Start selling your drugs", "~g~~h~START");


		/// <summary>
		/// Smoke shop menu. Its subtitle is the shop's tagline.
		/// </summary>
		static NativeMenu WeedShopMenu = new NativeMenu("", "Only the finest sold here", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "SmokeShopBanner"));
		/// <summary>
		/// Buy rows for the seven strains, priced $7 to $18. Their titles name a 1g spliff and
		/// differ from the yellow inventory titles, so the pairing between a buy row and an
		/// inventory entry cannot rely on text.
		/// </summary>
		static NativeItem BuySpliffHC = new NativeItem("1g Spliff of Headcrusher Haze", "A potent powerful kick that breaks your skull", "$7");
		static NativeItem BuySpliffCCK = new NativeItem("1g Spliff of CandyCane Kush", "Santa drops this when he eats your candy canes!", "$8");
		static NativeItem BuySpliffEF = new NativeItem("1g Spliff of Exotic Fruits", "Drop your lynx Africa, The only fruit you need is here and it ready to knock the hairs out your nostrils.", "$10");
		static NativeItem BuySpliffLTG = new NativeItem("1g Spliff of LTG Chronic", "For when you are a wannabe Youtuber who loves getting high", "$12");
		static NativeItem BuySpliffZoZo = new NativeItem("1g Spliff of ZoZoKush", "Pink bud made with fairy dust, Perfect for a passenger princess.", "$15");
		static NativeItem BuyspliffKyklopes = new NativeItem("1g Spliff of Kyklopes", "Straight from Greece this strain is smoked by Zeus himself! One spliff and you might start throwing lightning bolts!.", "$16");
		static NativeItem BuySpliffJmcReaper = new NativeItem("1g Spliff of ZENRETIX Reaper", "Designed to reap its victims, This strain will fuck the living soul out of you when you pass out.", "$18");


		/// <summary>
		/// Grocery root menu with drink, food, smoke and miscellaneous submenus, all using the shop
		/// banner.
		/// </summary>
		static NativeMenu GroceryShopMenu = new NativeMenu("", "What do you need?", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ShopBanner"));
		static NativeMenu ShopMenuDrinks = new NativeMenu("", "Drinks Menu", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ShopBanner"));
		static NativeMenu ShopMenuFood = new NativeMenu("", "Food Menu", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ShopBanner"));
		static NativeMenu ShopMenuSmokes = new NativeMenu("", "Smoke Menu", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ShopBanner"));
		static NativeMenu ShopMenuMisc = new NativeMenu("", "Miscellaneous Menu", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ShopBanner"));

		/// <summary>
		/// Drink buy rows. Shop titles differ from the inventory titles (this row versus "Water
		/// Bottle"), so the two cannot be matched by name. ~n~ in the description starts a new
		/// line.
		/// </summary>
		static NativeItem BuyWaterBottle = new NativeItem("Mt Chilliad Water", "Fresh mountain water from chilliad itself. ~n~(may contain human urine)", "$4");
		static NativeItem BuyCoffeeCup = new NativeItem("Bean Machine Coffee", "For when you need that morning kick!, Warning: Do not pleasure yourself! ", "$3");
		static NativeItem BuyColaCup = new NativeItem("Burger Shot Cola", "Dive into the crisp, bold flavor of our cola drink.", "$3");
		static NativeItem BuyWineBottle = new NativeItem("Red Wine", "The liquid courage for when you need to impress your in-laws, survive a family reunion, or simply make it through another office party without losing your sanity. ", "$12");
		static NativeItem BuyBeerBottle = new NativeItem("The midlife crisis", "A famous beer among middle ages married men!", "$4");
		static NativeItem BuyWhiskeyBottle = new NativeItem("The Mount", "Saddle up your wife, Get your lasso and enjoy the ride of our whiskey.", "$15");
		static NativeItem BuyTequilaBottle = new NativeItem("Slinger Tequila", "Get ready to run naked in the mall after drinking this!", "$13");
		static NativeItem BuyRumBottle = new NativeItem("Ragga Rum", "Di essence of di tropics, blessed by Jah's vibes, sweet like reggae melodies.", "$13");
		static NativeItem BuyVodkaBottle = new NativeItem("Tease & Tingle Vodka", "A sip of this bad boy will have you tingling in the right places!", "$16");
		static NativeItem BuyMilkCarton = new NativeItem("Milk Carton", "A delicious milk made from big betty the cow herself!", "$4");
		static NativeItem BuyJunkEC = new NativeItem("Junk Energy", "is that kid just not shutting up? Your getting no sleep? Have a can of our energy drink and your be ready to smack them asleep!", "$3");

		/// <summary>
		/// This row shares the title "BLT Sandwich" with the inventory entry propSandwich, even
		/// though the field is named for ham.
		/// </summary>
		static NativeItem BuyHamSandwich = new NativeItem("BLT Sandwich", "The classic Bacon lettuce tomato combo!", "$4");
		static NativeItem BuyChocoBar = new NativeItem("Chocolate Bar", "Its chocolate... as a bar.", "$2");
		static NativeItem BuyDonut = new NativeItem("Iced Donut", "We have a special technique for making our holes!", "$2");
		static NativeItem BuyApple = new NativeItem("Apple", "A guy called Adam collects these.", "$1");
		static NativeItem BuyOrange = new NativeItem("Orange", "What an original name.", "$1");
		static NativeItem BuyLime = new NativeItem("Lime", "Not the disease!", "$1");
		static NativeItem BuyBagel = new NativeItem("Bagel", "All kneel to the mighty bagel", "$2");
		/// <summary>
		/// The description says this row is a pack of 20. The price, $13, is text only.
		/// </summary>
		static NativeItem BuyCigerattes = new NativeItem("Cigarettes", "This is a pack of 20", "$13");
		static NativeItem BuyJerryCan = new NativeItem("Full Jerry Can", "This is jerry can full of fuel so you can fill up away from a station", "$45");
		static NativeItem BuyScratchcard = new NativeItem("$5 Scratchcard", "Have you got your lucky socks on?", "$5");

		/// <summary>
		/// The inventory entry for scratchcards. It shares its title with the buy row above and has
		/// an empty right-hand label.
		/// </summary>
		static NativeItem propScratchCard = new NativeItem("$5 Scratchcard", "", "");

		static NativeMenu FruitShopMenu = new NativeMenu("", "What do you need?", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "FruitStandBanner"));

		/// <summary>
		/// Amount pickers. The withdraw list offers seven values in the listed order, and a fresh
		/// picker starts on 1.
		/// </summary>
		static NativeListItem<int> WithdrawList = new NativeListItem<int>("Withdraw Money", "How much would you like to withdraw?", new int[] { 1, 100, 1000, 5000, 25000, 100000, 0 });
		static NativeListItem<int> DepositList = new NativeListItem<int>("Deposit Money", "How much would you like to deposit?", new int[] { 1, 100, 1000, 10000, 100000, 1000000, 0 });
		/// <summary>
		/// Created without right-hand text, using the two-argument constructor. The balance figure
		/// has to be set onto the item before it shows anything.
		/// </summary>
		static NativeItem CheckBalance = new NativeItem("Bank Balance:", "");
		static NativeItem PayDebt = new NativeItem("Pay Debt", "Here you can pay your debt", "");
		/// <summary>
		/// Banking root with deposit and withdraw submenus. All three use the "BankBanner" texture.
		/// </summary>
		static NativeMenu BankingMenu = new NativeMenu("", "What do you need?", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "BankBanner"));
		static NativeMenu DepositMoney = new NativeMenu("", "Deposit", "For putting money into your account", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "BankBanner"));
		static NativeMenu WithdrawMoney = new NativeMenu("", "Withdraw", "For taking money out your account", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "BankBanner"));

		/// <summary>
		/// Burger and hot dog stand items. Their titles ("Fatty Patty", "Meaty Weiner") differ from
		/// the inventory titles.
		/// </summary>
		static NativeItem BuyBurger = new NativeItem("Fatty Patty", "Every meat you can think of! Beef, Chicken, Pork, Bacon, Turkey, Dog and more!.", "$7");
		static NativeItem BuyHotdog = new NativeItem("Meaty Weiner", "A classic Meaty Weiner for your mouth.", "$5");
		static NativeItem BuyFries = new NativeItem("French Fries", "Who decided these are French?", "$3");

		/// <summary>
		/// Stand menus, plus category menus for smokes, foods and drinks. Each category uses its
		/// own banner texture.
		/// </summary>
		static NativeMenu HotDogStandMenu = new NativeMenu("", "What do you need?", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "HotdogBanner"));
		static NativeMenu BurgerStandMenu = new NativeMenu("", "What do you need?", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "BurgerBanner"));
		static NativeMenu SmokesCategory = new NativeMenu("", "Smokes", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "SmokeBanner"));
		static NativeMenu FoodsCategory = new NativeMenu("", "Foods", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "FoodBanner"));
		static NativeMenu DrinksCategory = new NativeMenu("", "Drinks", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "DrinkBanner"));

		/// <summary>
		/// Yellow headings that split drinks into non-alcoholic and alcoholic groups.
		/// </summary>
		static NativeSeparatorItem DrinkSepartorNon = new NativeSeparatorItem("~y~Non Alcoholic");
		static NativeSeparatorItem DrinkSepartorAlcholic = new NativeSeparatorItem("~y~Alcoholic");

		/// <summary>
		/// Yellow headings for survival items and animal parts.
		/// </summary>
		static NativeSeparatorItem separatorSurvival = new NativeSeparatorItem("~y~Survival");
		static NativeSeparatorItem separatorAnimalParts = new NativeSeparatorItem("~y~Animal Parts");

		/// <summary>
		/// Player information menu. The name row starts with empty right-hand text.
		/// </summary>
		static NativeMenu PlayerInfoMenu = new NativeMenu("", "Player Information", "~b~Find information about your character.", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InfoBanner"));
		static NativeItem PlayerName = new NativeItem("Player Name:", "", "");

		/// <summary>
		/// Fixed display text: "~g~False" for warrants and "~g~80%" for happiness, both green. They
		/// are strings, not values tracked by these fields.
		/// </summary>
		static NativeItem PlayerWanted = new NativeItem("Has Warrants:", "Feature Coming Soon (WIP)", "~g~False");
		static NativeItem PlayerHappiness = new NativeItem("Player Happiness:", "Will effect your performance during certain jobs", "~g~80%");
		/// <summary>
		/// Inventory, work-skill, license and healing menus for the player.
		/// </summary>
		static NativeMenu TheInventoryMenu = new NativeMenu("", "Player Inventory", "~b~Take a look at your inventory.", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InventoryBanner"));
		static NativeMenu TheWorkMenu = new NativeMenu("", "Work Skills", "~b~Check your level of skill for each job ~y~(coming soon)", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "InventoryBanner"));
		static NativeMenu TheLicenseMenu = new NativeMenu("", "License Menu", "~b~Check your owned licenses here.", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PlayerLicenseBanner"));
		static NativeMenu TheHealingMenu = new NativeMenu("", "Healing", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "HealingBanner"));

		/// <summary>
		/// Armor shop. Plates are sold at $400, $1000 and $1800.
		/// </summary>
		static NativeMenu TheArmorMenuShop = new NativeMenu("", "Armor", "", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "ArmorBanner"));
		static NativeItem BuyArmorPlatesSmall = new NativeItem("Armor Plate Small", "~b~When you value life but only a little bit", "~g~$400");
		static NativeItem BuyArmorPlatesMedium = new NativeItem("Armor Plate Medium", "~b~This is not cheap but it will do a decent job!", "~g~$1000");
		static NativeItem BuyArmorPlatesLarge = new NativeItem("Armor Plate Large", "~b~The best of the best worn be Swat teams", "~g~$1800");
		static NativeSeparatorItem ArmorSeperator = new NativeSeparatorItem("~y~Armor");
		/// <summary>
		/// Armor inventory entries that start with right-hand text "0". The ArmorSeperator heading
		/// above groups them.
		/// </summary>
		static NativeItem propArmorSmall = new NativeItem("Small", "~b~Provides Okay Protection", "0");
		static NativeItem propArmorMedium = new NativeItem("Medium", "~b~Provides Decent Protection", "0");
		static NativeItem propArmorLarge = new NativeItem("Large", "~b~Provides The Best Protection", "0");
		/// <summary>
		/// Built from a title alone, so the row has neither a description nor right-hand text.
		/// </summary>
		static NativeItem LoadCustomPed = new NativeItem("Load Your Custom Ped");

		/// <summary>
		/// LemonUI pool. A menu is only drawn and receives input once it has been added here and
		/// the pool is processed each tick.
		/// </summary>
		static ObjectPool MenuPool = new ObjectPool();

		/// <summary>
		/// Root menu with the "PSBANNER" texture. The subtitle is padded with leading spaces, which
		/// pushes its text toward the middle of the subtitle bar.
		/// </summary>
		static NativeMenu TheMainMenu = new NativeMenu("", "               Created By ZALROREN ", "Created By ZENRETIX ", new ScaledTexture(PointF.Empty, new SizeF(0f, 128f), "ProjectIxtatra", "PSBANNER"));

	}
}
