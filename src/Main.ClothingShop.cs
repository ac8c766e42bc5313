/*
 * Handles weapon attachment purchases for the rifle, the cash balances, and the clothing and
 * barber shop menus for the player character. Cash goes two ways: for pedHandle 0, 1 or 2 it
 * changes the game's own money, and otherwise it changes dirtyCash, which is written to
 * UltimateConfig and shown in CashValue. ClothingShopMain builds the menu tree and subscribes the
 * color handlers once; the drawable lists stay empty until the shop menu opens, when LoadClothing
 * fills them from the current character's variation counts. Choosing a drawable puts it on the ped
 * and rebuilds the matching color list from that drawable's texture count; choosing a color
 * reapplies whatever drawable the ped is wearing with the new texture. ClothingShopTick draws the
 * shop markers and opens the menus, and it blocks and later restores player control around the
 * clothing menu through the clothesMenuOpen flag.
 */
using GTA;
using GTA.Native;
using UI = GTA.UI;
using GTA.Math;
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using iFruitAddon2;
using LemonUI;
using LemonUI.Menus;

namespace ProjectIxtatra
{
    public partial class Main : GTA.Script
    {
        /// <summary>
        /// Works on whatever weapon is current, so LoadAssaultRifleMk2 must have selected the rifle
        /// first. The component is switched on only if it is not already active, so the
        /// notification shows once per attachment.
        /// </summary>
        private void BuyScope1ARMk2(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtScopeMacroMk2].Active)
            {
                Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtScopeMacroMk2].Active = true;
                ShowCustomNoti("Purchased Macro Sight for $100", Color.Aqua);
            }
        }

        /// <summary>
        /// Follows the same pattern as BuyScope1ARMk2 with the medium Mk2 scope component.
        /// </summary>
        private void BuyScope2ARMk2(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtScopeMediumMk2].Active)
            {
                Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtScopeMediumMk2].Active = true;
                ShowCustomNoti("Purchased Scoped Sight for $300", Color.Aqua);
            }
        }

        /// <summary>
        /// Follows the same pattern with the AtSights component.
        /// </summary>
        private void BuyScope3ARMk2(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtSights].Active)
            {
                Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtSights].Active = true;
                ShowCustomNoti("Purchased Holo Sight for $200", Color.Aqua);
            }
        }

        /// <summary>
        /// Follows the same pattern with the first rifle grip component.
        /// </summary>
        private void BuyGrip1ARMk2(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtArAfGrip].Active)
            {
                Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtArAfGrip].Active = true;
                ShowCustomNoti("Purchased regular grip for $100", Color.Aqua);
            }
        }

        /// <summary>
        /// Follows the same pattern with the second rifle grip component.
        /// </summary>
        private void BuyGrip2ARMk2(object sender, EventArgs e)
        {
            if (!Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtArAfGrip2].Active)
            {
                Game.Player.Character.Weapons.Current.Components[WeaponComponentHash.AtArAfGrip2].Active = true;
                ShowCustomNoti("Purchased regular grip for $100", Color.Aqua);
            }
        }

        /// <summary>
        /// Selects the rifle so the attachment handlers act on it. The AssaultrifleMk2 item accepts
        /// input only when the player owns that weapon, which keeps the attachment options from
        /// being used without it.
        /// </summary>
        private void LoadAssaultRifleMk2(object sender, EventArgs e)
        {
            if (Game.Player.Character.Weapons.HasWeapon(WeaponHash.AssaultrifleMk2))
            {
                Game.Player.Character.Weapons.Select(WeaponHash.AssaultrifleMk2); AssaultrifleMk2.AcceptsInput = true;
            }
            else
            {
                AssaultrifleMk2.AcceptsInput = false;
            }
        }

        /// <summary>
        /// Runs when the contact is answered on the phone. It starts OrderGuns and then closes
        /// NewPhone.
        /// </summary>
        private void AnsweredArmsDealer(iFruitContact i)
        {
            OrderGuns();
            NewPhone.Close();
        }

        /// <summary>
        /// On startup the dirty cash balance is loaded through LoadCash, which reads the settings
        /// file.
        /// </summary>
        private void DirtyCashMain()
        {

            LoadCash();

        }

        private void DirtyCashTick()
        {


        }

        /// <summary>
        /// Reads nothing here directly, so dirtyCash gets its stored value from LoadSettingsFile.
        /// </summary>
        private void LoadCash()
        {
            LoadSettingsFile();
        }

        /// <summary>
        /// Stores dirtyCash under section "MONEY", key "Dirty Cash", and saves the config file at
        /// once, so every call writes to disk.
        /// </summary>
        private void SaveCash()
        {

            UltimateConfig.SetValue("MONEY", "Dirty Cash", dirtyCash);
            UltimateConfig.Save();

        }

        /// <summary>
        /// Adds to one of two balances depending on pedHandle. Zero or negative amounts change
        /// nothing, but the label is still refreshed, and the dirty cash branch still saves.
        /// </summary>
        private void IncreaseCash(int amount)
        {
            // For pedHandle 0, 1 or 2 the game's own money is used; any other handle uses
            // dirtyCash.
            if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
            {
                if (amount > 0)
                {
                    Game.Player.Money += amount;
                }
                CashValue.Text = FormatMoney(Game.Player.Money);
            }
            else
            {
                if (amount > 0)
                {
                    dirtyCash += amount;

                }
                // Saves after every call, so the file always matches the in-memory dirtyCash.
                SaveCash();
                CashValue.Text = FormatMoney(dirtyCash);
            }
        }

        /// <summary>
        /// Subtracts only when the amount is positive and no greater than the balance; otherwise
        /// the balance stays as it is. For example, with dirtyCash 500 and an amount of 700,
        /// nothing is taken and the label still shows 500.
        /// </summary>
        private void DecreaseCash(int amount)
        {
            if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
            {
                if (amount > 0)
                {
                    if (amount <= Game.Player.Money)
                    {
                        Game.Player.Money -= amount;
                    }
                }
                // Both branches call SaveCash, which writes dirtyCash, even when only the game's
                // money changed.
                SaveCash();
                CashValue.Text = FormatMoney(Game.Player.Money);
            }
            else
            {
                if (amount > 0)
                {
                    if (amount <= dirtyCash)
                    {
                        dirtyCash -= amount;
                        // Writes and saves immediately, and SaveCash below writes the same value
                        // again.
                        UltimateConfig.SetValue("MONEY", "Dirty Cash", dirtyCash);
                        UltimateConfig.Save();
                    }
                }
                SaveCash();
                CashValue.Text = FormatMoney(dirtyCash);
            }
        }

        /// <summary>
        /// Must run once, at startup. It creates every list item, places the shop and barber
        /// markers, registers the menus in MenuPool and wires up the handlers. The color lists each
        /// start with the single entry 0 until a drawable is chosen.
        /// </summary>
        private void ClothingShopMain()
        {
            saveOutfitCloths = new NativeItem("Save Outfit", "Save what you are wearing as an outfit");
            playerOutfits = new NativeListItem<string>("Outfits", "");
            ListHatsShop = new NativeListItem<int>("Hats", "");
            ListHatsColors = new NativeListItem<int>("Hat Color", "", 0);
            ListMasksShop = new NativeListItem<int>("Masks", "");
            ListMaskColors = new NativeListItem<int>("Mask Color", "", 0);
            ListGlassesShop = new NativeListItem<int>("Glasses", "");
            ListGlassesColor = new NativeListItem<int>("Glasses Color", "", 0);
            ListEarsShop = new NativeListItem<int>("Ears", "");
            ListEarsColor = new NativeListItem<int>("Ears Color", "", 0);
            ListWatchesShop = new NativeListItem<int>("Watches", "");
            ListWatchesColor = new NativeListItem<int>("Watch Color", "", 0);
            ListBanglesShop = new NativeListItem<int>("Bangles", "");
            ListBanglesColor = new NativeListItem<int>("Bangles Color", "", 0);
            ListJewelryShop = new NativeListItem<int>("Jewelry", "");
            ListJewelryColor = new NativeListItem<int>("Jewelry Color", "", 0);
            ListShoesShop = new NativeListItem<int>("Shoes", "");
            ListShoesColor = new NativeListItem<int>("Shoes Color", "", 0);
            ListPantsShop = new NativeListItem<int>("Pants", "");
            ListPantsColor = new NativeListItem<int>("Pants Color", "", 0);
            ListBagsShop = new NativeListItem<int>("Bags", "");
            ListBagsColor = new NativeListItem<int>("Bags Color", "", 0);
            ListVestShop = new NativeListItem<int>("Vests", "");
            ListVestColors = new NativeListItem<int>("Vest Color", "", 0);
            listUndeshirtShops = new NativeListItem<int>("Undershirts", "");
            listUndeshirtColors = new NativeListItem<int>("Undershirt Color", "", 0);
            ListTopsShop = new NativeListItem<int>("Tops", "");
            ListTopsColor = new NativeListItem<int>("Top Color", "", 0);
            ListTops2Shop = new NativeListItem<int>("Jackets", "");
            ListTopsColor2 = new NativeListItem<int>("Jacket Color", "", 0);
            // The clothing shops are Binco and Ponsonbys (the cab drop-offs name them); the barber is Herr Kutz in Davis.
            BuyClothesMarkers.Add(new Vector3(411.3398f, -807.0402f, 29.15782f));
            BuyClothesMarkers.Add(new Vector3(-723.8438f, -159.672f, 36.90239f));
            BarberMarkers.Add(new Vector3(136.826f, -1708.373f, 29.291f));

            // Every menu has to be in MenuPool so that MenuPool.AreAnyVisible in ClothingShopTick
            // sees it.
            MenuPool.Add(ClothingShopMenu);

            MenuPool.Add(HeadMenu);
            MenuPool.Add(TorsoMenu);
            MenuPool.Add(LegsMenu);
            MenuPool.Add(ShoesMenu);
            MenuPool.Add(AccessoriesMenu);

            // Adding a submenu to ClothingShopMenu makes it an entry that opens that submenu.
            ClothingShopMenu.Add(HeadMenu);
            ClothingShopMenu.Add(TorsoMenu);
            ClothingShopMenu.Add(LegsMenu);
            ClothingShopMenu.Add(ShoesMenu);
            ClothingShopMenu.Add(AccessoriesMenu);
            ClothingShopMenu.Add(saveOutfitCloths);
            ClothingShopMenu.Add(playerOutfits);

            HeadMenu.Add(ListHatsShop);
            HeadMenu.Add(ListHatsColors);
            HeadMenu.Add(ListMasksShop);
            HeadMenu.Add(ListMaskColors);

            AccessoriesMenu.Add(ListBagsShop);
            AccessoriesMenu.Add(ListBagsColor);
            AccessoriesMenu.Add(ListJewelryShop);
            AccessoriesMenu.Add(ListJewelryColor);
            AccessoriesMenu.Add(ListGlassesShop);
            AccessoriesMenu.Add(ListGlassesColor);
            AccessoriesMenu.Add(ListEarsShop);
            AccessoriesMenu.Add(ListEarsColor);
            AccessoriesMenu.Add(ListWatchesShop);
            AccessoriesMenu.Add(ListWatchesColor);
            AccessoriesMenu.Add(ListBanglesShop);
            AccessoriesMenu.Add(ListBanglesColor);

            ShoesMenu.Add(ListShoesShop);
            ShoesMenu.Add(ListShoesColor);

            LegsMenu.Add(ListPantsShop);
            LegsMenu.Add(ListPantsColor);

            TorsoMenu.Add(ListTops2Shop);
            TorsoMenu.Add(ListTopsColor2);
            TorsoMenu.Add(ListTopsShop);
            TorsoMenu.Add(ListTopsColor);
            TorsoMenu.Add(ListVestShop);
            TorsoMenu.Add(ListVestColors);
            TorsoMenu.Add(listUndeshirtShops);
            TorsoMenu.Add(listUndeshirtColors);

            // Color handlers are subscribed once here. Drawable handlers are subscribed in
            // LoadClothing instead, because their lists are rebuilt.
            ListHatsColors.ItemChanged += ChangeHatColor;
            ListMaskColors.ItemChanged += ChangeMaskColor;
            ListGlassesColor.ItemChanged += ChangeGlassesColor;
            ListEarsColor.ItemChanged += ChangeEarColor;
            ListWatchesColor.ItemChanged += ChangeWatchColor;
            ListBanglesColor.ItemChanged += ChangeBanglesolor;
            ListShoesColor.ItemChanged += ChangeShoesColor;
            ListPantsColor.ItemChanged += ChangePantsColor;
            ListBagsColor.ItemChanged += ChangeBagsColor;
            ListVestColors.ItemChanged += ChangeVestColor;
            listUndeshirtColors.ItemChanged += ChangeUndershirtColor;
            ListTopsColor.ItemChanged += ChangeTopColor;
            ListTopsColor2.ItemChanged += ChangeTopColor2;
            ListJewelryColor.ItemChanged += ChangeJewelryColor;
            saveOutfitCloths.Activated += SaveOutFits;
            // Drawable lists are filled lazily on each opening through LoadClothing, rather than
            // here.
            ClothingShopMenu.Opening += OpenMenuCloth;
            LoadOutfitNames(playerOutfits);
        }

        /// <summary>
        /// Runs every frame. The shop and barber markers only appear when pedHandle is 3 or 4, but
        /// the control-restoring block at the end runs for any pedHandle.
        /// </summary>
        private void ClothingShopTick()
        {


            if (pedHandle == 3 || pedHandle == 4)
            {
                foreach (Vector3 l in BuyClothesMarkers)
                {
                    // Markers are drawn within 15 units, and the prompt appears within 1 unit.
                    // While the clothing menu is open, the shop marker is not drawn.
                    if (Game.Player.Character.Position.DistanceTo(l) <= 15.0f && !clothesMenuOpen)
                    {
                        DrawMarker(1, l, 1f, 0, 255, 255, 255, false, false);

                        if (Game.Player.Character.Position.DistanceTo(l) <= 1.0f)
                        {
                            // Neither shop can be opened while the player has a wanted level.
                            if (Game.Player.WantedLevel <= 0)
                            {
                                UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse the shop", false);

                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    // This check keeps a second menu from opening over one that is
                                    // already visible.
                                    if (!MenuPool.AreAnyVisible)
                                    {
                                        clothesMenuOpen = true;
                                        ClothingShopMenu.Visible = true;
                                        // Player control is turned off right away. Each later tick
                                        // reapplies it with the camera left free, for as long as
                                        // clothesMenuOpen is set.
                                        Game.Player.SetControlState(false, SetPlayerControlFlags.None);
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (Vector3 l in BarberMarkers)
                {
                    if (Game.Player.Character.Position.DistanceTo(l) <= 15.0f)
                    {
                        DrawMarker(1, l, 1f, 0, 255, 255, 255, false, false);

                        if (Game.Player.Character.Position.DistanceTo(l) <= 1.0f)
                        {
                            if (Game.Player.WantedLevel <= 0)
                            {
                                UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse the shop", false);

                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    if (!MenuPool.AreAnyVisible)
                                    {

                                        // The barber path does not set clothesMenuOpen, so the
                                        // control-restoring block below does not run for it.
                                        BarbersMenu.Visible = true;
                                        Game.Player.SetControlState(false, SetPlayerControlFlags.LeaveCameraControlOn);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reapplied every frame, because a single call does not keep control disabled while
            // the menu is open.
            if (clothesMenuOpen)
            {

                Game.Player.SetControlState(false, SetPlayerControlFlags.LeaveCameraControlOn);

            }

            // Control is given back once, on the first frame after every menu is closed, and then
            // the flag is cleared.
            if (!MenuPool.AreAnyVisible)
            {
                if (clothesMenuOpen)
                {
                    clothesMenuOpen = false;

                    Game.Player.SetControlState(true, SetPlayerControlFlags.None);
                }
            }
        }

        /// <summary>
        /// Runs on each opening of ClothingShopMenu. LoadClothing decides whether the lists really
        /// need to be filled.
        /// </summary>
        private void OpenMenuCloth(object sender, EventArgs e)
        {
            LoadClothing();
        }

        /// <summary>
        /// Holds the model hash of the character whose variation counts are in the drawable lists;
        /// LoadClothing compares it to decide whether to refill.
        /// </summary>
        private int clothingLoadedModelHash;

        /// <summary>
        /// Unsubscribes the handler once per item and then empties the list. LoadClothing
        /// subscribes the handler once per drawable, and the list has one more item than that
        /// because of the -1 entry. Removing a delegate that is not subscribed to a C# event does
        /// nothing, so the extra removal is harmless.
        /// </summary>
        private void ResetClothingList(NativeListItem<int> list, ItemChangedEventHandler<int> handler)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                list.ItemChanged -= handler;
            }
            list.Items.Clear();
        }

        /// <summary>
        /// Each list gets -1 first and then the drawable indices from 0 to count minus 1. For
        /// example, a drawable count of 3 gives -1, 0, 1, 2. Prop slots use the prop variation
        /// native, and body component slots use the drawable variation native.
        /// </summary>
        private void LoadClothing()
        {

            // The lists are filled from the character present when the shop opens and refilled
            // when a character with a different model opens it later.
            if (justLoadedClothing && Game.Player.Character.Model.Hash != clothingLoadedModelHash)
            {
                ResetClothingList(ListHatsShop, SetHatOnPed);
                ResetClothingList(ListMasksShop, SetMaskOnPed);
                ResetClothingList(ListGlassesShop, SetGlassesOnPed);
                ResetClothingList(ListEarsShop, SetEarsOnPed);
                ResetClothingList(ListWatchesShop, SetWatchesOnPed);
                ResetClothingList(ListBanglesShop, SetBanglesOnPed);
                ResetClothingList(ListShoesShop, SetShoesOnPed);
                ResetClothingList(ListPantsShop, SetPantsOnPed);
                ResetClothingList(ListBagsShop, SetBagOnPed);
                ResetClothingList(ListVestShop, SetVestOnPed);
                ResetClothingList(listUndeshirtShops, SetUndershirtOnPed);
                ResetClothingList(ListTopsShop, SetTopOnPed);
                ResetClothingList(ListTops2Shop, SetTopOnPed2);
                ResetClothingList(ListJewelryShop, SetJewelryOnPed);
                justLoadedClothing = false;
            }
            // Also runs on the first opening, because justLoadedClothing starts out false in the
            // code shown here.
            if (!justLoadedClothing)
            {
                Ped playerPed = Game.Player.Character;
                clothingLoadedModelHash = playerPed.Model.Hash;
                // Prop slot 0 feeds the hats list. Its drawable indices are what SetHatOnPed
                // passes to SET_PED_PROP_INDEX.
                int drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, playerPed, 0);
                ListHatsShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListHatsShop.Add(i);
                    // The handler is added again on each pass of the loop, once per drawable, and
                    // ResetClothingList relies on that count.
                    ListHatsShop.ItemChanged += SetHatOnPed;
                }
                // Component slot 1 feeds the masks list, which is set with
                // SET_PED_COMPONENT_VARIATION rather than as a prop.
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 1);
                ListMasksShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListMasksShop.Add(i);
                    ListMasksShop.ItemChanged += SetMaskOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, playerPed, 1);
                ListGlassesShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListGlassesShop.Add(i);
                    ListGlassesShop.ItemChanged += SetGlassesOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, playerPed, 2);
                ListEarsShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListEarsShop.Add(i);
                    ListEarsShop.ItemChanged += SetEarsOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, playerPed, 6);
                ListWatchesShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListWatchesShop.Add(i);
                    ListWatchesShop.ItemChanged += SetWatchesOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, playerPed, 7);
                ListBanglesShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListBanglesShop.Add(i);
                    ListBanglesShop.ItemChanged += SetBanglesOnPed;
                }
                // From here on, each list is filled from a body component slot: 6 for shoes, 4 for
                // pants, 5 for bags, 9 for vests, 8 for undershirts, 11 for tops, 3 for jackets
                // and 7 for jewelry.
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 6);
                ListShoesShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListShoesShop.Add(i);
                    ListShoesShop.ItemChanged += SetShoesOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 4);
                ListPantsShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListPantsShop.Add(i);
                    ListPantsShop.ItemChanged += SetPantsOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 5);
                ListBagsShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListBagsShop.Add(i);
                    ListBagsShop.ItemChanged += SetBagOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 9);
                ListVestShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListVestShop.Add(i);
                    ListVestShop.ItemChanged += SetVestOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 8);
                listUndeshirtShops.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    listUndeshirtShops.Add(i);
                    listUndeshirtShops.ItemChanged += SetUndershirtOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 11);
                ListTopsShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListTopsShop.Add(i);
                    ListTopsShop.ItemChanged += SetTopOnPed;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 3);
                ListTops2Shop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListTops2Shop.Add(i);
                    ListTops2Shop.ItemChanged += SetTopOnPed2;
                }
                drawableCount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerPed, 7);
                ListJewelryShop.Add(-1);
                for (int i = 0; i < drawableCount; i++)
                {
                    ListJewelryShop.Add(i);
                    ListJewelryShop.ItemChanged += SetJewelryOnPed;
                }

                // Setting this flag stops later openings from adding duplicates, until a model
                // change clears it.
                justLoadedClothing = true;
            }
        }

        /// <summary>
        /// Reads the list's SelectedItem instead of the event arguments. Both -1 and 0 remove the
        /// hat through CLEAR_PED_PROP, so drawable 0 is never put on.
        /// </summary>
        private void SetHatOnPed(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListHatsShop.SelectedItem;
            if (item == -1 || item == 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
                item = -1;
            }
            else
            {

                // Puts the hat on with texture 0, so a new drawable always starts at its first
                // color, whatever the color list shows.
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, item, 0, 1);
                int texturecount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, Game.Player.Character, 0, item);
                // The color list is rebuilt only when the texture count differs. For example,
                // going from a drawable with 4 textures to another with 4 keeps the old list and
                // its selection, while a drawable with 2 textures clears it and refills it with 0
                // and 1.
                if (ListHatsColors.Items.Count != texturecount)
                {
                    ListHatsColors.Items.Clear();
                    for (int i = 0; i < texturecount; i++)
                    {

                        ListHatsColors.Add(i);


                    }
                }


            }
        }

        /// <summary>
        /// Takes the drawable index from the ped instead of from ListHatsShop, so the color goes
        /// onto whatever hat is actually being worn.
        /// </summary>
        private void ChangeHatColor(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListHatsColors.SelectedItem;
            int DrawableID = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 0);
            Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, DrawableID, item, 1);
        }

        /// <summary>
        /// Follows the hat pattern, but for component slot 1. Clearing it sets the drawable to -1
        /// rather than removing a prop, and it is applied with palette 2.
        /// </summary>
        private void SetMaskOnPed(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListMasksShop.SelectedItem;
            if (item == -1 || item == 0)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 1, -1, 0, 2);
                item = -1;
            }
            else
            {

                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 1, item, 0, 2);
                int texturecount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, Game.Player.Character, 1, item);
                // Compares texture counts the same way SetHatOnPed does; for example, a mask with
                // 3 textures refills the color list with 0, 1 and 2.
                if (ListMaskColors.Items.Count != texturecount)
                {
                    ListMaskColors.Items.Clear();
                    for (int i = 0; i < texturecount; i++)
                    {

                        ListMaskColors.Add(i);


                    }
                }

            }
        }

        /// <summary>
        /// Reapplies the ped's current mask drawable with the chosen texture, using palette 0.
        /// </summary>
        private void ChangeMaskColor(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListMaskColors.SelectedItem;
            int DrawableID = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 1, DrawableID, item, 0);
        }

        /// <summary>
        /// Follows the hat pattern on prop slot 1.
        /// </summary>
        private void SetGlassesOnPed(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListGlassesShop.SelectedItem;
            if (item == -1 || item == 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
                item = -1;
            }
            else
            {

                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, item, 0, 1);
                int texturecount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, Game.Player.Character, 1, item);
                if (ListGlassesColor.Items.Count != texturecount)
                {
                    ListGlassesColor.Items.Clear();
                    for (int i = 0; i < texturecount; i++)
                    {

                        ListGlassesColor.Add(i);


                    }
                }


            }
        }

        /// <summary>
        /// Reads prop slot 1 from the ped and reapplies it with the selected texture.
        /// </summary>
        private void ChangeGlassesColor(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListGlassesColor.SelectedItem;
            int DrawableID = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 1);
            Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, DrawableID, item, 1);
        }

        /// <summary>
        /// Follows the hat pattern on prop slot 2.
        /// </summary>
        private void SetEarsOnPed(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListEarsShop.SelectedItem;
            if (item == -1 || item == 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 2);
                item = -1;
            }
            else
            {

                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 2, item, 0, 1);
                int texturecount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, Game.Player.Character, 2, item);
                if (ListEarsColor.Items.Count != texturecount)
                {
                    ListEarsColor.Items.Clear();
                    for (int i = 0; i < texturecount; i++)
                    {

                        ListEarsColor.Add(i);


                    }
                }

            }
        }

        /// <summary>
        /// Reads prop slot 2 from the ped and reapplies it with the selected texture.
        /// </summary>
        private void ChangeEarColor(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListEarsColor.SelectedItem;
            int DrawableID = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 2);
            Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 2, DrawableID, item, 1);
        }

        /// <summary>
        /// Follows the hat pattern on prop slot 6.
        /// </summary>
        private void SetWatchesOnPed(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListWatchesShop.SelectedItem;
            if (item == -1 || item == 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 6);
                item = -1;
            }
            else
            {

                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 6, item, 0, 1);
                int texturecount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, Game.Player.Character, 6, item);
                if (ListWatchesColor.Items.Count != texturecount)
                {
                    ListWatchesColor.Items.Clear();
                    for (int i = 0; i < texturecount; i++)
                    {

                        ListWatchesColor.Add(i);


                    }
                }


            }
        }

        /// <summary>
        /// Reads prop slot 6 from the ped and reapplies it with the selected texture.
        /// </summary>
        private void ChangeWatchColor(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListWatchesColor.SelectedItem;
            int DrawableID = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 6);
            Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 6, DrawableID, item, 1);
        }

        /// <summary>
        /// Follows the hat pattern on prop slot 7.
        /// </summary>
        private void SetBanglesOnPed(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListBanglesShop.SelectedItem;
            if (item == -1 || item == 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 7);
                item = -1;
            }
            else
            {

                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 7, item, 0, 1);
                int texturecount = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, Game.Player.Character, 7, item);
                if (ListBanglesColor.Items.Count != texturecount)
                {
                    ListBanglesColor.Items.Clear();
                    for (int i = 0; i < texturecount; i++)
                    {

                        ListBanglesColor.Add(i);


                    }
                }



            }
        }

        /// <summary>
        /// Reads prop slot 7 from the ped and reapplies it with the selected texture.
        /// </summary>
        private void ChangeBanglesolor(object sender, ItemChangedEventArgs<int> e)
        {
            int item = ListBanglesColor.SelectedItem;
            int DrawableID = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 7);
            Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 7, DrawableID, item, 1);
        }
    }
}
