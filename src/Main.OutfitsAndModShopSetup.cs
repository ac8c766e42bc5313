/*
 * Applies, reads and lists the player character's outfits, and sets up the tuning shop locations
 * and shop menu data. LoadOutfitNames fills an outfit list item with the names in PedOutfits.xml
 * and hooks its activation to SetOutfitMenu. SetOutfitMenu passes the playerOutfits field's
 * selected name to LoadOutFitFromXml, which sets each clothing slot, and then stores that name in
 * UltimateConfig. LoadOutfitNumbers works the other way: it copies the character's current slot
 * indices into the shop list items. CustomMain builds the tuning spot file and the
 * CustomDoorLocation list from it, adds a menu item that calls SaveTuningSpot with the player's
 * position, and fills the colour tables, check boxes and instructional buttons the shop menus use.
 */
using System;
using LemonUI;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GTA;
using LemonUI.Menus;
using GTA.Native;
using Control = GTA.Control;
using Font = GTA.UI.Font;
using HudColor = GTA.UI.HudColor;
using GTA.Math;
using System.Collections.Generic;
using iFruitAddon2;
using System.Windows;
using System.IO;
using System.Xml.Linq;


namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Finds the first Outfit element whose Name attribute equals outfitName, then sets
        /// fourteen slots on the player character: five props (anchors 0, 1, 2, 6, 7) and nine
        /// components (1, 11, 4, 5, 6, 7, 8, 9, 3). The relative path is resolved against the
        /// process working directory. A missing file and a missing outfit each show a red
        /// notification and return before anything changes.
        /// </summary>
        private void LoadOutFitFromXml(string outfitName)
        {
            string xmlPath = "scripts/ProjectIxtatra/Settings/PedOutfits.xml";

            if (!File.Exists(xmlPath))
            {
                ShowCustomNoti2("Outfit file does not exist!", Color.Red);

                return;
            }

            XElement xmlLoad = XElement.Load(xmlPath);
            // With duplicate names the first matching element wins. An Outfit with no Name
            // attribute casts to null, so it never matches a non-null outfitName.
            XElement outfit = xmlLoad.Elements("Outfit").FirstOrDefault(element => (string)element.Attribute("Name") == outfitName);
            
            if (outfit == null)
            {
                ShowCustomNoti("Outfit not found!", Color.Red);
                return;
            }

            // Hat Values
            int hatDrawable = (int)outfit.Element("Hat").Element("Drawable");
            // Every slot element needs Drawable and Texture children holding integers. All
            // twenty-eight values are read before any slot is applied, so a missing or non-numeric
            // child throws here and leaves the character unchanged.
            int hatTexture = (int)outfit.Element("Hat").Element("Texture");
            // Mask Values
            int maskDrawable = (int)outfit.Element("Mask").Element("Drawable");
            int maskTexture = (int)outfit.Element("Mask").Element("Texture");
            // Glasses Values
            int glassesDrawable = (int)outfit.Element("Glasses").Element("Drawable");
            int glassesTexture = (int)outfit.Element("Glasses").Element("Texture");
            // Ears Values
            int earsDrawable = (int)outfit.Element("Ear").Element("Drawable");
            int earsTexture = (int)outfit.Element("Ear").Element("Texture");
            // Watches Values
            int watchesDrawable = (int)outfit.Element("Watches").Element("Drawable");
            int watchesTexture = (int)outfit.Element("Watches").Element("Texture");
            // Bangles Values
            int banglesDrawable = (int)outfit.Element("Bangle").Element("Drawable");
            int banglesTexture = (int)outfit.Element("Bangle").Element("Texture");
            // Top Values
            int topDrawable = (int)outfit.Element("Top").Element("Drawable");
            int topTexture = (int)outfit.Element("Top").Element("Texture");
            // Pants Values
            int pantsDrawable = (int)outfit.Element("Pants").Element("Drawable");
            int pantsTexture = (int)outfit.Element("Pants").Element("Texture");
            // Bag Values
            int bagDrawable = (int)outfit.Element("Bag").Element("Drawable");
            int bagTexture = (int)outfit.Element("Bag").Element("Texture");
            // Shoes Values
            int shoesDrawable = (int)outfit.Element("Shoes").Element("Drawable");
            int shoesTexture = (int)outfit.Element("Shoes").Element("Texture");
            // Jewelry Values
            int jewelryDrawable = (int)outfit.Element("Jewelry").Element("Drawable");
            int jewelryTexture = (int)outfit.Element("Jewelry").Element("Texture");
            // Undershirt Values
            int undershirtDrawable = (int)outfit.Element("Undershirt").Element("Drawable");
            int undershirtTexture = (int)outfit.Element("Undershirt").Element("Texture");
            // Vest Values
            int vestDrawable = (int)outfit.Element("Vest").Element("Drawable");
            int vestTexture = (int)outfit.Element("Vest").Element("Texture");
            // Top 2 Values
            int top2Drawable = (int)outfit.Element("Top2").Element("Drawable");
            int top2Texture = (int)outfit.Element("Top2").Element("Texture");


            // Hats
            if (hatDrawable == 0 || hatDrawable == 1)
            {
                // A Drawable of 0 or 1 counts as empty for every slot. For props this clears the
                // anchor instead of setting it, so a stored 0 or 1 never reaches
                // SET_PED_PROP_INDEX. For example, Hat Drawable 1 with Texture 3 clears anchor 0
                // and ignores the 3.
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
            }
            else
            {
                // Props use the same anchor numbers that LoadOutfitNumbers reads back with
                // GET_PED_PROP_INDEX. That keeps a saved outfit and the shop lists aligned slot
                // for slot.
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, hatDrawable, hatTexture, true);
            }
            // Masks
            if (maskDrawable == 0 || maskDrawable == 1)
            {
                // The empty case for the mask component passes drawable -1 with texture 0. The
                // final argument 2 is the palette value that all component calls here pass, except
                // the shoes.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 1, -1, 0, 2);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 1, maskDrawable, maskTexture, 2);
            }
            // Glasses
            if (glassesDrawable == 0 || glassesDrawable == 1)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
            }
            else
            {
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, glassesDrawable, glassesTexture, true);
            }
            // Ears
            if (earsDrawable == 0 || earsDrawable == 1)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 2);
            }
            else
            {
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 2, earsDrawable, earsTexture, true);
            }
            // Watches
            if (watchesDrawable == 0 || watchesDrawable == 1)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 6);
            }
            else
            {
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 6, watchesDrawable, watchesTexture, true);
            }
            // Bangles
            if (banglesDrawable == 0 || banglesDrawable == 1)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 7);
            }
            else
            {
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 7, banglesDrawable, banglesTexture, true);
            }
            // Top
            if (topDrawable == 0 || topDrawable == 1)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 11, -1, 0, 2);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 11, topDrawable, topTexture, 2);
            }
            // Pants
            if (pantsDrawable == 0 || pantsDrawable == 1)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, -1, 0, 2);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, pantsDrawable, pantsTexture, 2);
            }
            // Bag
            if (bagDrawable == 0 || bagDrawable == 1)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, -1, 0, 2);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, bagDrawable, bagTexture, 2);
            }
            // Shoes
            if (shoesDrawable == 0 || shoesDrawable == 1)
            {
                // The shoes differ from the other components. The empty case sets drawable 1
                // rather than -1, and both branches pass palette 0 instead of 2.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 6, 1, 0, 0);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 6, shoesDrawable, shoesTexture, 0);
            }
            // Jewelry
            if (jewelryDrawable == 0 || jewelryDrawable == 1)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 7, -1, 0, 2);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 7, jewelryDrawable, jewelryTexture, 2);
            }
            // Undershirt
            if (undershirtDrawable == 0 || undershirtDrawable == 1)
            {
                // The undershirt's empty case sets drawable 0, not -1, on component 8.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 0, 2);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, undershirtDrawable, undershirtTexture, 2);
            }
            // Vest
            if (vestDrawable == 0 || vestDrawable == 1)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, -1, 0, 2);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, vestDrawable, vestTexture, 2);
            }
            // Top 2
            if (top2Drawable == 0 || top2Drawable == 1)
            {
                // The second top's empty case sets drawable 1 on component 3, like the shoes but
                // with palette 2.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 2);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, top2Drawable, top2Texture, 2);
            }


        }

        /// <summary>
        /// Copies the drawable and texture currently on each of the same fourteen slots into
        /// SelectedIndex of the matching shop list item, so the shop menus open on what the
        /// character wears. Each index is used directly as a list position, so item i of a list
        /// must stand for drawable or texture i.
        /// </summary>
        private void LoadOutfitNumbers()
        {
            // Hats
            int hatDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 0);
            // Props are read with GET_PED_PROP_INDEX and GET_PED_PROP_TEXTURE_INDEX. Components
            // (masks, shoes and so on below) use GET_PED_DRAWABLE_VARIATION and
            // GET_PED_TEXTURE_VARIATION.
            ListHatsShop.SelectedIndex = hatDrawable;
            int hatTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, Game.Player.Character, 0);
            ListHatsColors.SelectedIndex = hatTexture;
            // Masks
            int maskDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 1);
            ListMasksShop.SelectedIndex = maskDrawable;
            int maskTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 1);
            ListMaskColors.SelectedIndex = maskTexture;
            // Glasses
            int glassesDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 1);
            ListGlassesShop.SelectedIndex = glassesDrawable;
            int glassesTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, Game.Player.Character, 1);
            ListGlassesColor.SelectedIndex = glassesTexture;
            // Ears
            int earsDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 2);
            ListEarsShop.SelectedIndex = earsDrawable;
            int earsTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, Game.Player.Character, 2);
            ListEarsColor.SelectedIndex = earsTexture;
            // Watches
            int watchesDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 6);
            ListWatchesShop.SelectedIndex = watchesDrawable;
            int watchesTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, Game.Player.Character, 6);
            ListWatchesColor.SelectedIndex = watchesTexture;
            // Bangles
            int banglesDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 7);
            ListBanglesShop.SelectedIndex = banglesDrawable;
            int banglesTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, Game.Player.Character, 7);
            ListBanglesColor.SelectedIndex = banglesTexture;
            // Shoes
            int shoesDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 6);
            ListShoesShop.SelectedIndex = shoesDrawable;
            int shoesTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 6);
            ListShoesColor.SelectedIndex = shoesTexture;
            // Pants
            int pantsDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 4);
            ListPantsShop.SelectedIndex = pantsDrawable;
            int pantsTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 4);
            ListPantsColor.SelectedIndex = pantsTexture;
            // Bags
            int bagDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 5);
            ListBagsShop.SelectedIndex = bagDrawable;
            int bagtexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 5);
            ListBagsColor.SelectedIndex = bagtexture;
            // Vest
            int vestDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 9);
            ListVestShop.SelectedIndex = vestDrawable;
            int vestTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 9);
            ListVestColors.SelectedIndex = vestTexture;
            // Undershirt
            int undershirtDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 8);
            // The undershirt lists use the field names listUndeshirtShops and listUndeshirtColors
            // as they stand.
            listUndeshirtShops.SelectedIndex = undershirtDrawable;
            int undershirtTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 8);
            listUndeshirtColors.SelectedIndex = undershirtTexture;
            // Top
            int topDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 11);
            ListTopsShop.SelectedIndex = topDrawable;
            int topTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 11);
            ListTopsColor.SelectedIndex = topTexture;
            // Top 2
            int top2Drawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 3);
            ListTops2Shop.SelectedIndex = top2Drawable;
            int top2Texture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 3);
            ListTopsColor2.SelectedIndex = top2Texture;
            // Jewelry  
            int jewelryDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 7);
            ListJewelryShop.SelectedIndex = jewelryDrawable;
            int jewelryTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 7);
            ListJewelryColor.SelectedIndex = jewelryTexture;

        }


        /// <summary>
        /// Rebuilds the given list item from the Name attributes in PedOutfits.xml. The list is
        /// cleared first, so a repeated call starts from nothing. When the file is missing, the
        /// list stays empty and is not added to Clothing.
        /// </summary>
        public void LoadOutfitNames(NativeListItem<string> playerOutfits)
        {
            string xmlPath = "scripts/ProjectIxtatra/Settings/PedOutfits.xml";

            playerOutfits.Items.Clear();

            if (!File.Exists(xmlPath))
                return;

            // Any exception from loading or parsing is caught and ignored. The list then keeps
            // whatever names were added before the failure.
            try
            {
                XElement xmlLoad = XElement.Load(xmlPath);

                // Names that are missing or empty are dropped before the loop, so every list entry
                // is a usable key for LoadOutFitFromXml.
                IEnumerable<string> outfitNames = xmlLoad.Elements("Outfit")
                                                        .Select(x => (string)x.Attribute("Name"))
                                                        .Where(name => !string.IsNullOrEmpty(name));

                foreach (var name in outfitNames)
                {
                    // The Contains check keeps a name that appears on several Outfit elements from
                    // being listed twice. LoadOutFitFromXml would load the first of them anyway.
                    if (!playerOutfits.Items.Contains(name))
                    {
                        playerOutfits.Items.Add(name);
                        playerOutfits.Activated += SetOutfitMenu;
                    }
                }
                // Selects the first name after the list is filled.
                playerOutfits.SelectedIndex = 0;
                // The Contains check lets LoadOutfitNames run again, for example after the file
                // changes, without adding the same item to Clothing twice.
                if (!Clothing.Contains(playerOutfits))
                {
                    Clothing.Add(playerOutfits);
                }

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Handles activation of the outfit list. It reads the selection from the playerOutfits
        /// field, not from sender. The name is saved to the "Persistent Settings" section as "Last
        /// Outfit Name" and the config is written at once. This happens even if LoadOutFitFromXml
        /// returned early because the file or the outfit was missing.
        /// </summary>
        private void SetOutfitMenu(object sender, EventArgs e)
        {
            LoadOutFitFromXml(playerOutfits.SelectedItem);
            lastOutfitName = playerOutfits.SelectedItem;
            UltimateConfig.SetValue("Persistent Settings", "Last Outfit Name", lastOutfitName);
            UltimateConfig.Save();
        }


        /// <summary>
        /// Appends the given position to the tuning shop XML file as a Location with integer X, Y
        /// and Z attributes, unless a Location with the same rounded coordinates already exists.
        /// Only the file changes here; CustomDoorLocation is built from the file in CustomMain.
        /// </summary>
        private void SaveTuningSpot(Vector3 newSpot)
        {
            // Ensure the directory exists
            string dir = Path.GetDirectoryName(tuningShopPath);
            // Creating the directory first lets doc.Save below write to a folder that does not
            // exist yet.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // Validate or initialize the XML structure
            if (File.Exists(tuningShopPath))
            {
                FileInfo fileInfo = new FileInfo(tuningShopPath);
                // A zero-length file is deleted because XDocument.Load throws on empty input. The
                // code below then builds a fresh document instead.
                if (fileInfo.Length == 0)
                {
                    File.Delete(tuningShopPath);
                }

            }

            // doc ends up holding either the parsed file or a new document whose only content is
            // an empty TuningShopLocations root.
            XDocument doc;
            try
            {
                if (File.Exists(tuningShopPath))
                {
                    doc = XDocument.Load(tuningShopPath);
                }
                else
                {
                    doc = new XDocument(
                        new XDeclaration("1.0", "utf-8", "yes"),
                        new XElement("TuningShopLocations")
                    );
                }
            }
            catch (System.Xml.XmlException)
            {
                // If loading fails (malformed or empty), reset the file
                File.Delete(tuningShopPath);
                // When the file cannot be parsed, it is deleted and replaced by an empty document.
                // The locations it held are not carried over, so after the next save the file
                // holds only the new spot.
                doc = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("TuningShopLocations")
                );
            }

            XElement root = doc.Element("TuningShopLocations");
            if (root == null)
            {
                root = new XElement("TuningShopLocations");
                doc.Add(root);
            }

            // Convert the vector to integers
            int newX = (int)Math.Round(newSpot.X);
            int newY = (int)Math.Round(newSpot.Y);
            int newZ = (int)Math.Round(newSpot.Z);

            // Check if this spot already exists
            bool spotExists = root.Elements("Location")
                .Any(loc =>
                    int.TryParse(loc.Attribute("X")?.Value, out int x) &&
                    int.TryParse(loc.Attribute("Y")?.Value, out int y) &&
                    int.TryParse(loc.Attribute("Z")?.Value, out int z) &&
                    x == newX && y == newY && z == newZ
                );

            if (!spotExists)
            {
                // Add new location element
                XElement newLocElement = new XElement(
                    "Location",
                    new XAttribute("X", newX),
                    new XAttribute("Y", newY),
                    new XAttribute("Z", newZ)
                );

                root.Add(newLocElement);

                try
                {
                    // The file is written only when a spot is added. The deletes above happen on
                    // every call, even when the spot turns out to be a duplicate.
                    doc.Save(tuningShopPath);
                    ShowCustomNoti2("Tuning spot saved successfully.", Color.Aqua);
                }
                catch (Exception)
                {
                    ShowCustomNoti2("Failed to save tuning spot.", Color.Red);
                }
            }
            else
            {
                ShowCustomNoti2("This tuning spot already exists.", Color.Gray);
            }



        }


        /// <summary>
        /// Sets up the tuning shop and menu data. It writes the default spot file if it is absent,
        /// loads the spots, adds the save item to GameplaySettings, registers LsMenu and
        /// CustomiseMenu in MenuPool, then builds the colour tables, check boxes, badge and
        /// instructional buttons that the shop menus read.
        /// </summary>
        private void CustomMain()
        {
            // Spots
            if (!File.Exists(tuningShopPath))
            {
                // These five default spots are written only when the file is missing. An existing
                // file, even one with no Location elements, is left as it is.
                XElement newFile = new XElement(
                    "TuningShopLocations",
                    new XElement("Location", new XAttribute("X", -340), new XAttribute("Y", -137), new XAttribute("Z", 38)),
                    new XElement("Location", new XAttribute("X", 731), new XAttribute("Y", -1088), new XAttribute("Z", 22)),
                    new XElement("Location", new XAttribute("X", 1175), new XAttribute("Y", 2640), new XAttribute("Z", 38)),
                    new XElement("Location", new XAttribute("X", 111), new XAttribute("Y", 6627), new XAttribute("Z", 32)),
                    new XElement("Location", new XAttribute("X", -48), new XAttribute("Y", -1077), new XAttribute("Z", 26))
                );
                // XElement.Save writes this element as the document root, in the same
                // TuningShopLocations/Location form that SaveTuningSpot reads and appends to.
                newFile.Save(tuningShopPath);
            }

            List<Vector3> modShops = new List<Vector3>();
            if (File.Exists(tuningShopPath))
            {
                XElement doc = XElement.Load(tuningShopPath);
                foreach (XElement loc in doc.Elements("Location"))
                {
                    // A Location with any missing or non-integer coordinate is skipped, so one bad
                    // entry does not stop the others from loading.
                    if (int.TryParse(loc.Attribute("X")?.Value, out int x) &&
                        int.TryParse(loc.Attribute("Y")?.Value, out int y) &&
                        int.TryParse(loc.Attribute("Z")?.Value, out int z))
                    {
                        modShops.Add(new Vector3(x, y, z));
                    }
                }
            }

            // Replaces CustomDoorLocation with a new list on every call, so it holds exactly the
            // spots read from the file at this moment.
            CustomDoorLocation = modShops;
            SaveTuningLocation = new NativeItem("Save Tuning Spot", "~b~Save where you stand as a tuning spot");
            GameplaySettings.Add(SaveTuningLocation);

            SaveTuningLocation.Activated += (sender, args) =>
            {
                // The position is read when the item is activated, not when the menu is built, so
                // the save uses wherever the player stands at that moment.
                SaveTuningSpot(Game.Player.Character.Position);
            };
            MenuPool.Add(LsMenu);
            MenuPool.Add(CustomiseMenu);

            // The part names, colour lists, check boxes and the owned badge the shop menus read.
            PartNames = new Dictionary<string, string>();
            // Each table maps a game colour index to its display name. MetallicColors is built
            // from its own literal with the same pairs as ClassicColors, so the two tables are
            // independent.
            ClassicColors = new Dictionary<int, string> { { 0, "Black" }, { 27, "Red" }, { 50, "Green" }, { 64, "Blue" }, { 88, "Yellow" }, { 111, "White" } };
            MetallicColors = new Dictionary<int, string> { { 0, "Black" }, { 27, "Red" }, { 50, "Green" }, { 64, "Blue" }, { 88, "Yellow" }, { 111, "White" } };
            MatteColors = new Dictionary<int, string> { { 12, "Black" }, { 13, "Gray" }, { 14, "Light Gray" } };
            MetalsColors = new Dictionary<int, string> { { 117, "Brushed Steel" }, { 120, "Chrome" } };
            UtilColors = new Dictionary<int, string> { { 15, "Black" } };
            // wheelColorNames and wheelColorIDs are parallel lists: position i of one pairs with
            // position i of the other. For example, position 3 gives "Blue" and 64, matching the
            // ClassicColors entry. Both lists must stay the same length and order.
            wheelColorNames = new List<string> { "Black", "Red", "Green", "Blue", "Yellow", "White" };
            wheelColorIDs = new List<int> { 0, 27, 50, 64, 88, 111 };
            CustomColorsList = new Dictionary<string, Color> { { "White", Color.White }, { "Red", Color.Red }, { "Green", Color.Lime }, { "Blue", Color.Blue }, { "Yellow", Color.Yellow } };
            // The Dictionary copy constructor gives each of these three its own copy of the
            // ClassicColors entries. Adding to or removing from interiorColorList later leaves
            // ClassicColors unchanged.
            interiorColorList = new Dictionary<int, string>(ClassicColors);
            DashboardColorList = new Dictionary<int, string>(ClassicColors);
            pearlescentColors = new Dictionary<int, string>(ClassicColors);
            wheelCategories = new Dictionary<int, string> { { 0, "Sport" }, { 1, "Muscle" }, { 2, "Lowrider" }, { 3, "SUV" }, { 4, "Offroad" }, { 5, "Tuner" }, { 6, "Bike" }, { 7, "High End" } };
            // Each check box carries its price as description text. Nothing here ties that text to
            // a charge.
            turboUpgrade = new NativeCheckboxItem("Turbo", "$500");
            zenonUpgrade = new NativeCheckboxItem("Xenon Lights", "$200");
            bulletProofTires = new NativeCheckboxItem("Bulletproof Tires", "$200");
            driftTires = new NativeCheckboxItem("Drift Tires", "$200");
            // The red, green and blue list items start with no items; this method adds no values
            // to them.
            redValue = new NativeListItem<int>("Red");
            greenValue = new NativeListItem<int>("Green");
            blueValue = new NativeListItem<int>("Blue");
            WheelMenuSep = new NativeSeparatorItem();
            // The badge takes its textures from the "commonmenu" dictionary and uses the same tick
            // texture for both of its states.
            newbadge = new BadgeSet("commonmenu", "shop_tick_icon", "shop_tick_icon");


            // !USING BENNYS CHECK!
            if (usingBennys)
            {
            }
            // Scaleform Bullshit
            openDoors = new LemonUI.Scaleform.InstructionalButton("Open Doors", GTA.Control.Jump);
            // Camera is bound to GTA.Control.NextCamera and Open Doors to GTA.Control.Jump. The
            // prompts show these controls, but nothing here handles the key presses.
            cameraModes = new LemonUI.Scaleform.InstructionalButton("Camera", GTA.Control.NextCamera);
            // openDoors and cameraModes must be created before this line, because the group is
            // built from their current values.
            modShopButton = new LemonUI.Scaleform.InstructionalButtons(openDoors, cameraModes);
        }
    }
}
