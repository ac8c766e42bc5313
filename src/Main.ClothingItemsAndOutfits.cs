/*
 * Lets the player dress their character from menu lists and save the current look as a named
 * outfit in an XML file. Each Set*OnPed handler puts the drawable picked in a shop list onto one
 * ped component slot with texture 0, then rebuilds that slot's colour list so it offers one entry
 * per texture the new drawable has. The matching Change*Color handler reads back whichever
 * drawable the ped is wearing in that slot and applies the colour list's selected index as its
 * texture, so a colour change always follows the shop change. SaveOutFits reads five prop slots
 * and nine component slots from the ped, and SaveOutfitXML writes them under the entered name,
 * replacing any outfit with the same name. It then refreshes the outfit list and stores the name
 * as the last outfit.
 */
using GTA;
using GTA.Native;
using LemonUI;
using LemonUI.Menus;
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Media;
using System.Xml.Linq;
using System.IO;
namespace ProjectIxtatra
{
    public partial class Main : Script
    {

        #region Helper Methods
        /// <summary>
        /// Applies the shoe-list selection to component 6 and refills the shoe colour list to match
        /// the textures of the chosen drawable; ChangeShoesColor depends on that list holding valid
        /// texture indices.
        /// </summary>
        private void SetShoesOnPed(object sender, ItemChangedEventArgs<int> e)
        {
            int playerShoesShop = ListShoesShop.SelectedItem;
            // Both -1 and 0 count as "no shoes" here, so drawable 0 can never be picked from this
            // list.
            if (playerShoesShop == -1 || playerShoesShop == 0)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 6, -1, 0, 0);
                playerShoesShop = -1;
            }
            else
            {
                // A new drawable always starts on texture 0, whatever the colour list currently
                // shows; the player must move the colour list to change it.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 6, playerShoesShop, 0, 2);
                // Despite its name, this holds the texture count of the chosen drawable, not a
                // drawable count.
                int drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, Game.Player.Character, 6, playerShoesShop);
                // Only update ListShoesColor.Items when the count changes
                if (ListShoesColor.Items.Count != drawableCount)
                {
                    ListShoesColor.Items.Clear();
                    // For example, a drawable with 3 textures gives colour items 0, 1 and 2; a
                    // count of 0 leaves the list empty. If the count equals the old one, the list
                    // and its current selection are kept as they are.
                    for (int i = 0; i < drawableCount; i++)
                    {
                        ListShoesColor.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs with SetShoesOnPed: it takes the drawable from the ped rather than from the shop
        /// list, so it recolours whatever is actually worn in component 6.
        /// </summary>
        private void ChangeShoesColor(object sender, ItemChangedEventArgs<int> e)
        {
            int playerTexture = ListShoesColor.SelectedItem;
            // Reading the worn drawable keeps the texture change from swapping the shoe model back
            // to the list's value.
            int drawableShoes = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 6);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 6, drawableShoes, playerTexture, 2);
        }

        /// <summary>
        /// Same pattern as the shoe handler for component 4, with -1 and 0 both clearing the slot.
        /// The local keeps the shoe-style name but holds the pants selection.
        /// </summary>
        private void SetPantsOnPed(object sender, ItemChangedEventArgs<int> e)
        {

            int playerShoesShop = ListPantsShop.SelectedItem;
            if (playerShoesShop == -1 || playerShoesShop == 0)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, -1, 0, 2);
                playerShoesShop = -1;
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, playerShoesShop, 0, 2);
                int drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, Game.Player.Character, 4, playerShoesShop);
                // Only update ListPantsColor.Items when the count changes
                if (ListPantsColor.Items.Count != drawableCount)
                {
                    ListPantsColor.Items.Clear();
                    for (int i = 0; i < drawableCount; i++)
                    {
                        ListPantsColor.Add(i);
                    }
                }
            }

        }

        /// <summary>
        /// Recolours the drawable currently worn in component 4 using the index chosen in the pants
        /// colour list.
        /// </summary>
        private void ChangePantsColor(object sender, ItemChangedEventArgs<int> e)
        {
            int playerPantsColor = ListPantsColor.SelectedItem;
            int playerPantsShop = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 4);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, playerPantsShop, playerPantsColor, 2);
        }

        /// <summary>
        /// Same pattern for component 5, where -1 and 0 both clear the slot and any other value
        /// fills ListBagsColor with one entry per texture.
        /// </summary>
        private void SetBagOnPed(object sender, ItemChangedEventArgs<int> e)
        {

            int playerBagShop = ListBagsShop.SelectedItem;
            if (playerBagShop == -1 || playerBagShop == 0)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, -1, 0, 2);
                playerBagShop = -1;
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, playerBagShop, 0, 2);
                int drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, Game.Player.Character, 5, playerBagShop);
                // Only update ListBagsColor.Items when the count changes
                if (ListBagsColor.Items.Count != drawableCount)
                {
                    ListBagsColor.Items.Clear();
                    for (int i = 0; i < drawableCount; i++)
                    {
                        ListBagsColor.Add(i);
                    }
                }
            }
 
        }

        /// <summary>
        /// Recolours the drawable worn in component 5; picking an index the drawable lacks is
        /// prevented only by SetBagOnPed having sized the list.
        /// </summary>
        private void ChangeBagsColor(object sender, ItemChangedEventArgs<int> e)
        {
            int playerBagColor = ListBagsColor.SelectedItem;
            int drawableBag = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 5);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, drawableBag, playerBagColor, 2);
        }


        /// <summary>
        /// Same pattern for component 9, where -1 and 0 both clear the slot, feeding
        /// ListVestColors.
        /// </summary>
        private void SetVestOnPed(object sender, ItemChangedEventArgs<int> e)
        {

            int playerVestShop = ListVestShop.SelectedItem;
            if (playerVestShop == -1 || playerVestShop == 0)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, -1, 0, 2);
                playerVestShop = -1;
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, playerVestShop, 0, 2);
                int drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, Game.Player.Character, 9, playerVestShop);
                // Only update ListVestColors.Items when the count changes
                if (ListVestColors.Items.Count != drawableCount)
                {
                    ListVestColors.Items.Clear();
                    for (int i = 0; i < drawableCount; i++)
                    {
                        ListVestColors.Add(i);
                    }
                }
            }

        }

        /// <summary>
        /// Recolours the drawable worn in component 9 with the index chosen in ListVestColors.
        /// </summary>
        private void ChangeVestColor(object sender, ItemChangedEventArgs<int> e)
        {
            int playerVestColor = ListVestColors.SelectedItem;
            int drawableVest = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 9);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, drawableVest, playerVestColor, 2);
        }

        /// <summary>
        /// Same pattern for component 8, driven by listUndeshirtShops and feeding
        /// listUndeshirtColors. These field names are used as they stand.
        /// </summary>
        private void SetUndershirtOnPed(object sender, ItemChangedEventArgs<int> e)
        {

            int playerTopShop = listUndeshirtShops.SelectedItem;
            if (playerTopShop == -1 || playerTopShop == 0)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, -1, 0, 2);
                playerTopShop = -1;
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, playerTopShop, 0, 2);
                int drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, Game.Player.Character, 8, playerTopShop);
                // Only update listUndeshirtColors.Items when the count changes
                if (listUndeshirtColors.Items.Count != drawableCount)
                {
                    listUndeshirtColors.Items.Clear();
                    for (int i = 0; i < drawableCount; i++)
                    {
                        listUndeshirtColors.Add(i);
                    }
                }
            }

        }

        /// <summary>
        /// Recolours the drawable worn in component 8 with the index chosen in listUndeshirtColors.
        /// </summary>
        private void ChangeUndershirtColor(object sender, ItemChangedEventArgs<int> e)
        {
            int playerTopColor = listUndeshirtColors.SelectedItem;
            int drawableTop = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 8);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, drawableTop, playerTopColor, 2);
        }

        /// <summary>
        /// Same pattern for component 11, where -1 and 0 both clear the slot, feeding
        /// ListTopsColor.
        /// </summary>
        private void SetTopOnPed(object sender, ItemChangedEventArgs<int> e)
        {
            int playerTopShop = ListTopsShop.SelectedItem;
            if (playerTopShop == -1 || playerTopShop == 0)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 11, -1, 0, 2);
                playerTopShop = -1;
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 11, playerTopShop, 0, 2);
                int drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, Game.Player.Character, 11, playerTopShop);
                // Only update ListTopsColor.Items when the count changes
                if (ListTopsColor.Items.Count != drawableCount)
                {
                    ListTopsColor.Items.Clear();
                    for (int i = 0; i < drawableCount; i++)
                    {
                        ListTopsColor.Add(i);
                    }
                }
            }

        }
        /// <summary>
        /// Recolours the drawable worn in component 11 with the index chosen in ListTopsColor.
        /// </summary>
        private void ChangeTopColor(object sender, ItemChangedEventArgs<int> e)
        {
            int playerTopColor = ListTopsColor.SelectedItem;
            int drawableTop = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 11);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 11, drawableTop, playerTopColor, 2);
        }

        /// <summary>
        /// Handles component 3. Unlike most slots above, only -1 clears it, so selecting 0 applies
        /// drawable 0 as a real choice.
        /// </summary>
        private void SetTopOnPed2(object sender, ItemChangedEventArgs<int> e)
        {

            int playerTopShop = ListTops2Shop.SelectedItem;

            if (playerTopShop == -1)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, -1, 0, 2);
                playerTopShop = -1;
            }
            else
            {

                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, playerTopShop, 0, 2);
                // The texture count of the chosen component 3 drawable decides how many entries
                // ListTopsColor2 offers.
                int drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, Game.Player.Character, 3, playerTopShop);
                // Only update ListTopsColor2.Items when the count changes
                if (ListTopsColor2.Items.Count != drawableCount)
                {
                    ListTopsColor2.Items.Clear();
                    for (int i = 0; i < drawableCount; i++)
                    {
                        ListTopsColor2.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// Recolours the drawable worn in component 3 with the index chosen in ListTopsColor2.
        /// </summary>
        private void ChangeTopColor2(object sender, ItemChangedEventArgs<int> e)
        {
            int playerTopColor = ListTopsColor2.SelectedItem;
            int drawableTop = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 3);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, drawableTop, playerTopColor, 2);
        }

        /// <summary>
        /// Handles component 7. As with SetTopOnPed2, only -1 clears the slot and 0 is applied as
        /// drawable 0.
        /// </summary>
        private void SetJewelryOnPed(object sender, ItemChangedEventArgs<int> e)
        {
            int playerJewelryShop = ListJewelryShop.SelectedItem;

            if (playerJewelryShop == -1)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 7, -1, 0, 2);
                playerJewelryShop = -1;
            }
            else
            {

                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 7, playerJewelryShop, 0, 2);
                int drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, Game.Player.Character, 7, playerJewelryShop);

                if (ListJewelryColor.Items.Count != drawableCount)
                {
                    ListJewelryColor.Items.Clear();
                    for (int i = 0; i < drawableCount; i++)
                    {
                        ListJewelryColor.Add(i);
                    }
                }
            }
        }
        /// <summary>
        /// Recolours the drawable worn in component 7 with the index chosen in ListJewelryColor.
        /// </summary>
        private void ChangeJewelryColor(object sender, ItemChangedEventArgs<int> e)
        {
            int playerJewelryColor = ListJewelryColor.SelectedItem;
            int drawableTop = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 7);
            // This call passes 0 as the last argument, while the other colour handlers pass 2.
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 7, drawableTop, playerJewelryColor, 0);
        }

        #endregion

        #region SavePedOutfit
        /// <summary>
        /// Captures the ped's current clothing under a name the player types in, then hands every
        /// value to SaveOutfitXML, which does the writing.
        /// </summary>
        private void SaveOutFits(object sender, EventArgs e)
        {
            // An empty or cancelled entry saves nothing.
            string outfitName = Game.GetUserInput("");
            if (string.IsNullOrWhiteSpace(outfitName)) return;
            Ped player = Game.Player.Character;

            // Glasses, ear, watch, bangle and hat come from prop anchors 1, 2, 6, 7 and 0 through
            // the prop natives, not from component slots.
            int glassDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 1);
            int glassTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, player, 1);

            int earDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 2);
            int earTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, player, 2);

            int watchDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 6);
            int watchTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, player, 6);

            int bangleDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 7);
            int bangleTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, player, 7);

            int hatDrawable = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 0);
            int hatTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, player, 0);

            // The remaining pieces are component slots 1, 11, 4, 5, 6, 7, 8, 9 and 3, read with
            // the drawable and texture variation natives.
            int maskDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 1);
            int maskTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, player, 1);

            int topDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 11);
            int topTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, player, 11);

            int pantsDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 4);
            int pantsTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, player, 4);

            int bagDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 5);
            int bagTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, player, 5);

            int shoesDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 6);
            int shoesTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, player, 6);

            int jewelryDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 7);
            int jewelryTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, player, 7);

            int undershirtDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 8);
            int undershirtTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, player, 8);

            int vestDrawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 9);
            int vestTexture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, player, 9);

            int topDrawable2 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 3);
            int topTexture2 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, player, 3);

            // Arguments are passed in this exact order to match SaveOutfitXML's parameter list.
            // All are ints, so a swapped pair would still compile and would silently store values
            // under the wrong element.
            SaveOutfitXML(
                outfitName,
                glassDrawable, glassTexture,
                earDrawable, earTexture,
                watchDrawable, watchTexture,
                bangleDrawable, bangleTexture,
                hatDrawable, hatTexture,
                maskDrawable, maskTexture,
                topDrawable, topTexture,
                pantsDrawable, pantsTexture,
                bagDrawable, bagTexture,
                shoesDrawable, shoesTexture,
                jewelryDrawable, jewelryTexture,
                undershirtDrawable, undershirtTexture,
                vestDrawable, vestTexture,
                topDrawable2, topTexture2
            );
        }

        /// <summary>
        /// Writes one outfit entry and returns the same name. The name must be non-null, because it
        /// becomes an XAttribute value. Drawable and texture values are stored as given, without
        /// any range check.
        /// </summary>
        public string SaveOutfitXML(
            string outfitName,
            int glassDrawable, int glassTexture,
            int earDrawable, int earTexture,
            int watchDrawable, int watchTexture,
            int bangleDrawable, int bangleTexture,
            int hatDrawable, int hatTexture,
            int maskDrawable, int maskTexture,
            int topDrawable, int topTexture,
            int pantsDrawable, int pantsTexture,
            int bagDrawable, int bagTexture,
            int shoesDrawable, int shoesTexture,
            int jewelryDrawable, int jewelryTexture,
            int undershirtDrawable, int undershirtTexture,
            int vestDrawable, int vestTexture,
            int topDrawable2, int topTexture2)
        {
            // The relative path is resolved against the process's working directory, not the
            // script's own location.
            string filePath = "scripts/ProjectIxtatra/Settings/PedOutfits.xml";
            string directoryPath = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(directoryPath)) Directory.CreateDirectory(directoryPath);
            // Creates an empty Outfits root on first use, so the Load below always finds a file to
            // read.
            if (!File.Exists(filePath)) new XElement("Outfits").Save(filePath);
            XElement xmlDoc = XElement.Load(filePath);
            // Names are compared with exact, case-sensitive string equality, so "Work" and "work"
            // become two entries. Only the first match is taken, which is enough as long as every
            // save goes through this remove-then-add path.
            XElement existing = xmlDoc.Elements("Outfit").FirstOrDefault(o => (string)o.Attribute("Name") == outfitName);
            // Saving under an existing name overwrites it. Because the new element is added at the
            // end, the replaced outfit moves to the last position in the file.
            if (existing != null) existing.Remove();
            // Each piece is stored as a child element holding Drawable and Texture elements. The
            // child element names are what any reader of this file has to look up.
            var newOutfit = new XElement("Outfit",
                new XAttribute("Name", outfitName),
                new XElement("Hat", new XElement("Drawable", hatDrawable), new XElement("Texture", hatTexture)),
                new XElement("Mask", new XElement("Drawable", maskDrawable), new XElement("Texture", maskTexture)),
                new XElement("Glasses", new XElement("Drawable", glassDrawable), new XElement("Texture", glassTexture)),
                new XElement("Ear", new XElement("Drawable", earDrawable), new XElement("Texture", earTexture)),
                new XElement("Watches", new XElement("Drawable", watchDrawable), new XElement("Texture", watchTexture)),
                new XElement("Bangle", new XElement("Drawable", bangleDrawable), new XElement("Texture", bangleTexture)),
                new XElement("Top", new XElement("Drawable", topDrawable), new XElement("Texture", topTexture)),
                new XElement("Pants", new XElement("Drawable", pantsDrawable), new XElement("Texture", pantsTexture)),
                new XElement("Bag", new XElement("Drawable", bagDrawable), new XElement("Texture", bagTexture)),
                new XElement("Shoes", new XElement("Drawable", shoesDrawable), new XElement("Texture", shoesTexture)),
                new XElement("Jewelry", new XElement("Drawable", jewelryDrawable), new XElement("Texture", jewelryTexture)),
                new XElement("Undershirt", new XElement("Drawable", undershirtDrawable), new XElement("Texture", undershirtTexture)),
                new XElement("Vest", new XElement("Drawable", vestDrawable), new XElement("Texture", vestTexture)),
                new XElement("Top2", new XElement("Drawable", topDrawable2), new XElement("Texture", topTexture2))
            );
            // The whole document is written back in one save, so every outfit in the file is
            // rewritten each time.
            xmlDoc.Add(newOutfit);
            xmlDoc.Save(filePath);
            // The outfit list is reloaded only after the file is saved, so it can pick up the new
            // name.
            LoadOutfitNames(playerOutfits);
            lastOutfitName = outfitName;
            // The name is stored under "Persistent Settings" and the config is saved right away,
            // so it outlasts the session.
            UltimateConfig.SetValue("Persistent Settings", "Last Outfit Name", lastOutfitName);
            UltimateConfig.Save();
            ShowCustomNoti("Saved Outfit ~b~" + lastOutfitName, System.Drawing.Color.Aqua);
            // Returns the name it was given; SaveOutFits ignores this return value.
            return outfitName;
        }
        #endregion



    }
}
