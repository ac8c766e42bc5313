/*
 * Turns a finished cast into a result, and runs the fishing shop that sells gear and buys fish
 * back. GenerateCatch draws a name from PossibleCatches and sets its weight. Its list index then
 * sends it to one of three branches: fish kept in storage, junk props thrown at the player, or
 * sharks spawned near the player, with a reroll while sharks are not allowed. Each catch ends in
 * StopFishingAnim, which removes the rod and may break it. Species counts, rods, bait, lifetime
 * catches and the bank balance live in the FISHING and MONEY sections of UltimateConfig, and most
 * steps reread a value, change it, set it and Save right away. CheckForFishPromo turns the
 * lifetime total into a storage limit and the shark permission.
 */
using System.Drawing;
using GTA;
using GTA.UI;
using GTA.Native;
using GTA.Math;
using System.Xml.Serialization;
using System;
using System.Windows.Forms;
using Control = GTA.Control;
using Font = GTA.UI.Font;
using Screen = GTA.UI.Screen;
using LemonUI;
using LemonUI.Menus;
using LemonUI.TimerBars;
using LemonUI.Elements;
using LemonUI.Scaleform;

namespace ProjectIxtatra
{
    // This class extends the 'Script' class, which is the base class for GTA V scripts made with ScriptHookVDotNet.
    public partial class Main : Script
    {
        #region Generate Catch
        /// <summary>
        /// Created once and shared by every instance, and used only to pick which entry of
        /// PossibleCatches comes up; the weights below draw from their own new Random objects
        /// instead.
        /// </summary>
        private static readonly Random catchRandom = new Random();

        /// <summary>
        /// Picks one catch, applies its effects to the config, the menu items and the world, then
        /// ends fishing. It calls itself again when a shark is drawn but not yet allowed, so each
        /// call still finishes with exactly one StopFishingAnim.
        /// </summary>
        private void GenerateCatch()
        {
            // Next(Count) returns 0 to Count - 1, so every entry is equally likely;
            // PossibleCatches must hold at least one entry for the lookup to succeed.
            string PossibleCatch = PossibleCatches[catchRandom.Next(PossibleCatches.Count)];

            // IndexOf returns the first position of the name. This index, not the name, chooses
            // the fish, junk or shark branch below, so the list order must match those ranges.
            int CatchIndex = PossibleCatches.IndexOf(PossibleCatch);

            // Settings are loaded before any config value is read or written in this method.
            LoadSettingsFile();

            // Weight depends only on the name. A name not listed keeps the weight of the previous
            // catch, and the junk names never change it.
            if (PossibleCatch == "Tuna")
            {
                // Random.Next(min, max) excludes max, so a tuna weighs 10 to 299 lbs; the same
                // holds for every range below, e.g. Anchovy's Next(1, 2) always gives 1.
                weight = new Random().Next(10, 300);
            }
            else if (PossibleCatch == "Salmon")
            {
                weight = new Random().Next(5, 50);
            }
            else if (PossibleCatch == "Barracuda")
            {
                weight = new Random().Next(2, 30);
            }
            else if (PossibleCatch == "Marlin")
            {
                weight = new Random().Next(100, 500);
            }
            else if (PossibleCatch == "Halibut")
            {
                weight = new Random().Next(10, 400);
            }
            else if (PossibleCatch == "White Seabass")
            {
                weight = new Random().Next(10, 80);
            }
            else if (PossibleCatch == "Rockfish")
            {
                weight = new Random().Next(1, 15);
            }
            else if (PossibleCatch == "Mahi-Mahi")
            {
                weight = new Random().Next(5, 50);
            }
            else if (PossibleCatch == "Bonito")
            {
                weight = new Random().Next(3, 25);
            }
            else if (PossibleCatch == "Sheepshead")
            {
                weight = new Random().Next(2, 35);
            }
            else if (PossibleCatch == "Yellowtail")
            {
                weight = new Random().Next(10, 80);
            }
            else if (PossibleCatch == "Swordfish")
            {
                weight = new Random().Next(50, 1000);
            }
            else if (PossibleCatch == "Lingcod")
            {
                weight = new Random().Next(5, 80);
            }
            else if (PossibleCatch == "Opah")
            {
                weight = new Random().Next(50, 200);
            }
            else if (PossibleCatch == "Black Seabass")
            {
                weight = new Random().Next(100, 600);
            }
            else if (PossibleCatch == "Sculpin")
            {
                weight = new Random().Next(1, 5);
            }
            else if (PossibleCatch == "Calico Bass")
            {
                weight = new Random().Next(1, 15);
            }
            else if (PossibleCatch == "Sand Bass")
            {
                weight = new Random().Next(1, 10);
            }
            else if (PossibleCatch == "Flying Fish")
            {
                weight = new Random().Next(1, 5);
            }
            else if (PossibleCatch == "Anchovy")
            {
                weight = new Random().Next(1, 2);
            }
            else if (PossibleCatch == "Stingray")
            {
                weight = new Random().Next(15, 40);
            }
            else if (PossibleCatch == "Tiger Shark")
            {
                // Shark weights are set here even if the shark branch later rerolls; the reroll
                // draws a new name and overwrites weight.
                weight = new Random().Next(850, 1400);
            }
            else if (PossibleCatch == "Hammerhead Shark")
            {
                weight = new Random().Next(400, 950);
            }
            else if (PossibleCatch == "Old Rusted Bike")
            {
                // Junk gets no weight. Instead it raises readyToDespawnJunk and records the start
                // time from Game.GameTime, in milliseconds, for whatever reads junkDepspawnTimer.
                readyToDespawnJunk = true;
                junkDepspawnTimer = Game.GameTime;
            }
            else if (PossibleCatch == "Cone")
            {
                readyToDespawnJunk = true;
                junkDepspawnTimer = Game.GameTime;
            }
            else if (PossibleCatch == "Rubber Tire")
            {
                readyToDespawnJunk = true;
                junkDepspawnTimer = Game.GameTime;
            }

            // The lifetime total is reread from the config, 0 if missing, so the increment below
            // starts from the saved value rather than from the field.
            fishCaughtLifetime = UltimateConfig.GetValue<int>("FISHING", "Fish Caught Lifetime", 0);

            // Dispay There weights
            if (CatchIndex <= 20) // Tuna to Stingray
            {
                // The lifetime total goes up even when storage is full. That branch saves the new
                // total but skips the promotion check.
                fishCaughtLifetime++;

                // A pedHandle of 0, 1 or 2 uses the player character's own speech call; any other
                // value goes through the PlayAmbientSpeech helper with 0 as its first argument.
                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                {
                    Game.Player.Character.PlayAmbientSpeech("GENERIC_YES");
                }
                else
                {
                    PlayAmbientSpeech(0, "GENERIC_YES");
                }

                // Adding fish if it there is still room
                if (fishInStorageIni < fishStorageSize)
                {
                    // fishInStorageIni counts every stored fish together, not per species. With a
                    // limit of 20 and 19 stored, this catch makes 20 and the note says 0 more can
                    // be carried.
                    fishInStorageIni++;
                    // Shows the raw new storage count as help text, alongside the notification
                    // below.
                    Screen.ShowHelpText($"{fishInStorageIni}");
                    int FishLeftToCatch = fishStorageSize - fishInStorageIni;
                    ShowCustomNoti($"You caught a ~h~~y~{PossibleCatch}~h~ ~s~weighing ~g~~h~{weight}~h~ ~s~lbs~n~You can carry ~y~{FishLeftToCatch}~s~ more in storage. ", Color.Yellow);
                    UltimateConfig.SetValue<int>("FISHING", "Fish In Storage", fishInStorageIni);
                    UltimateConfig.SetValue<int>("FISHING", "Fish Caught Lifetime", fishCaughtLifetime);
                    UltimateConfig.Save();
                    // Reloading the per-species counts here makes the increment below start from
                    // the saved value, so the field and its config key agree after the write.
                    LoadFishInventory();

                    // Each branch raises one species field, writes it under the same key as the
                    // name (Stingray's field is amountOfStingrayMeat but its key is "Stingray"),
                    // and sets the matching shop menu item's AltTitle to the new count.
                    if (PossibleCatch == "Tuna")
                    {
                        amountOfTuna++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfTuna);
                        propTuna.AltTitle = $"{amountOfTuna}";
                    }
                    else if (PossibleCatch == "Salmon")
                    {
                        amountOfSalmon++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfSalmon);
                        propSalmon.AltTitle = $"{amountOfSalmon}";
                    }
                    else if (PossibleCatch == "Barracuda")
                    {
                        amountOfBarracuda++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfBarracuda);
                        propBarracuda.AltTitle = $"{amountOfBarracuda}";
                    }
                    else if (PossibleCatch == "Marlin")
                    {
                        amountOfMarlin++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfMarlin);
                        propMarlin.AltTitle = $"{amountOfMarlin}";
                    }
                    else if (PossibleCatch == "Halibut")
                    {
                        amountOfHalibut++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfHalibut);
                        propHalibut.AltTitle = $"{amountOfHalibut}";
                    }
                    else if (PossibleCatch == "White Seabass")
                    {
                        amountOfWhiteSeabass++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfWhiteSeabass);
                        propWhiteSeabass.AltTitle = $"{amountOfWhiteSeabass}";
                    }
                    else if (PossibleCatch == "Rockfish")
                    {
                        amountOfRockfish++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfRockfish);
                        propRockfish.AltTitle = $"{amountOfRockfish}";
                    }
                    else if (PossibleCatch == "Mahi-Mahi")
                    {
                        amountOfMahiMahi++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfMahiMahi);
                        propMahiMahi.AltTitle = $"{amountOfMahiMahi}";
                    }
                    else if (PossibleCatch == "Bonito")
                    {
                        amountOfBonito++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfBonito);
                        propBonito.AltTitle = $"{amountOfBonito}";
                    }
                    else if (PossibleCatch == "Sheepshead")
                    {
                        amountOfSheepshead++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfSheepshead);
                        propSheepshead.AltTitle = $"{amountOfSheepshead}";
                    }
                    else if (PossibleCatch == "Yellowtail")
                    {
                        amountOfYellowtail++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfYellowtail);
                        propYellowtail.AltTitle = $"{amountOfYellowtail}";
                    }
                    else if (PossibleCatch == "Swordfish")
                    {
                        amountOfSwordfish++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfSwordfish);
                        propSwordfish.AltTitle = $"{amountOfSwordfish}";
                    }
                    else if (PossibleCatch == "Lingcod")
                    {
                        amountOfLingcod++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfLingcod);
                        propLingcod.AltTitle = $"{amountOfLingcod}";
                    }
                    else if (PossibleCatch == "Opah")
                    {
                        amountOfOpah++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfOpah);
                        propOpah.AltTitle = $"{amountOfOpah}";
                    }
                    else if (PossibleCatch == "Black Seabass")
                    {
                        amountOfBlackSeabass++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfBlackSeabass);
                        propBlackSeabass.AltTitle = $"{amountOfBlackSeabass}";
                    }
                    else if (PossibleCatch == "Sculpin")
                    {
                        amountOfSculpin++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfSculpin);
                        propSculpin.AltTitle = $"{amountOfSculpin}";
                    }
                    else if (PossibleCatch == "Calico Bass")
                    {
                        amountOfCalicoBass++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfCalicoBass);
                        propCalicoBass.AltTitle = $"{amountOfCalicoBass}";
                    }
                    else if (PossibleCatch == "Sand Bass")
                    {
                        amountOfSandBass++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfSandBass);
                        propSandBass.AltTitle = $"{amountOfSandBass}";
                    }
                    else if (PossibleCatch == "Flying Fish")
                    {
                        amountOfFlyingFish++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfFlyingFish);
                        propFlyingFish.AltTitle = $"{amountOfFlyingFish}";
                    }
                    else if (PossibleCatch == "Anchovy")
                    {
                        amountOfAnchovy++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfAnchovy);
                        propAnchovy.AltTitle = $"{amountOfAnchovy}";
                    }
                    else if (PossibleCatch == "Stingray")
                    {
                        amountOfStingrayMeat++;
                        UltimateConfig.SetValue<int>("FISHING", PossibleCatch, amountOfStingrayMeat);
                        propStingray.AltTitle = $"{amountOfStingrayMeat}";
                    }
                    // One Save covers whichever species key was set above. The storage check has
                    // already run, so a larger limit set by CheckForFishPromo applies from the
                    // next catch.
                    UltimateConfig.Save();
                    // Skill  Promo Check 
                    CheckForFishPromo(fishCaughtLifetime);


                }
                else
                {
                    // Nothing is stored and no species count changes, but the raised lifetime
                    // total is still saved.
                    ShowCustomNoti($"You caught a ~h~~y~{PossibleCatch}~h~ ~s~weighing ~g~~h~{weight}~h~ ~s~lbs~n~But your storage is full", Color.Red);
                    UltimateConfig.SetValue<int>("FISHING", "Fish Caught Lifetime", fishCaughtLifetime);
                    UltimateConfig.Save();
                }
            }

            else if (CatchIndex >= 21 && CatchIndex <= 23) // Junk
            {
                // Junk earns nothing and never touches storage or the lifetime total.
                ShowCustomNoti("You caught a ~h~~y~" + PossibleCatch + "~h~ ~s~ which has no value", Color.Yellow);

                if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                {
                    Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED");
                }
                else
                {
                    PlayAmbientSpeech(0, "GENERIC_CURSE_MED");
                }

                if (PossibleCatch == "Old Rusted Bike")
                {
                    // Spawns the prop 20 units ahead of the player's facing, then pushes it back
                    // toward the player along the unit vector to the player plus one unit up,
                    // times 30. A level direction of (1,0,0) becomes a force of (30,0,30).
                    Vector3 savedPlayerPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 20f;
                    Prop junker = World.CreateProp("prop_rub_bike_01", savedPlayerPosition, true, false);
                    // Only a created prop is added to JunkProps and pushed.
                    if (junker != null)
                    {
                        JunkProps.Add(junker);
                        Vector3 directionToPlayer = (Game.Player.Character.Position - junker.Position).Normalized;
                        Vector3 forceToPlayer = (directionToPlayer + new Vector3(0f, 0f, 1f)) * 30f;
                        junker.ApplyForce(forceToPlayer, Vector3.Zero, ForceType.MaxForceRot);
                    }
                }

                if (PossibleCatch == "Cone")
                {
                    Vector3 savedPlayerPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 20f;
                    Prop junker = World.CreateProp("prop_roadcone02c", savedPlayerPosition, true, false);
                    if (junker != null)
                    {
                        JunkProps.Add(junker);
                        Vector3 directionToPlayer = (Game.Player.Character.Position - junker.Position).Normalized;
                        Vector3 forceToPlayer = (directionToPlayer + new Vector3(0f, 0f, 1f)) * 30f;
                        junker.ApplyForce(forceToPlayer, Vector3.Zero, ForceType.MaxForceRot);
                    }
                }

                if (PossibleCatch == "Rubber Tire")
                {
                    Vector3 savedPlayerPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 20f;
                    Prop junker = World.CreateProp("prop_rub_tyre_02", savedPlayerPosition, true, false);
                    JunkProps.Add(junker);
                    if (junker != null)
                    {
                        Vector3 directionToPlayer = (Game.Player.Character.Position - junker.Position).Normalized;
                        Vector3 forceToPlayer = (directionToPlayer + new Vector3(0f, 0f, 1f)) * 30f;
                        junker.ApplyForce(forceToPlayer, Vector3.Zero, ForceType.MaxForceRot);
                    }
                }

            }
            else if (CatchIndex >= 24) // Sharks
            {
                // CheckForFishPromo sets allowedToCatchShark once the lifetime total is 50 or
                // more; until then a shark draw leads to the reroll below.
                if (allowedToCatchShark)
                {

                    // Sharks raise the lifetime total and trigger the promotion check, but they
                    // are not added to fish storage or to any species count.
                    fishCaughtLifetime++;

                    ShowCustomNoti($"You caught a ~h~~y~{PossibleCatch}~h~ ~s~weighing ~g~~h~{weight}~h~ ~s~lbs", Color.Yellow);
                    UltimateConfig.SetValue<int>("FISHING", "Fish Caught Lifetime", fishCaughtLifetime);
                    UltimateConfig.Save();
                    // Skill  Promo Check 
                    CheckForFishPromo(fishCaughtLifetime);


                    if (pedHandle == 0 || pedHandle == 1 || pedHandle == 2)
                    {
                        Game.Player.Character.PlayAmbientSpeech("GENERIC_CURSE_MED");
                    }
                    else
                    {
                        PlayAmbientSpeech(0, "GENERIC_CURSE_MED");
                    }

                    // The shark spawns 20 units ahead as a ped, then is pushed toward the player
                    // with a smaller lift than junk but a larger scale: direction plus 0.3 up,
                    // times 70. A level (1,0,0) gives (70,0,21).
                    Vector3 savedPlayerPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 20f;

                    if (PossibleCatch == "Tiger Shark")
                    {
                        Ped shark = World.CreatePed((Model)PedHash.TigerShark, savedPlayerPosition);
                        if (shark != null)
                        {
                            Vector3 directionToPlayer = (Game.Player.Character.Position - shark.Position).Normalized;
                            Vector3 forceToPlayer = (directionToPlayer + new Vector3(0f, 0f, 0.3f)) * 70f;
                            shark.ApplyForce(forceToPlayer, Vector3.Zero, ForceType.MaxForceRot);
                        }
                    }
                    else if (PossibleCatch == "Hammerhead Shark")
                    {
                        Ped hammerHead = World.CreatePed((Model)PedHash.HammerShark, savedPlayerPosition);
                        if (hammerHead != null)
                        {
                            Vector3 directionToPlayer = (Game.Player.Character.Position - hammerHead.Position).Normalized;
                            Vector3 forceToPlayer = (directionToPlayer + new Vector3(0f, 0f, 0.3f)) * 70f;
                            hammerHead.ApplyForce(forceToPlayer, Vector3.Zero, ForceType.MaxForceRot);
                        }
                    }

                }
                else
                {
                    // Rerolls until a non-shark is drawn. The nested call runs StopFishingAnim
                    // itself, so this one returns without it.
                    GenerateCatch(); // lets keep generating random catch if they are not allowed to catch sharks
                    return;
                }
            }

            // Runs after all notifications, saves and spawns for this catch, to end fishing and
            // roll for rod breakage.
            StopFishingAnim();
        }
        #endregion

        /// <summary>
        /// Ends the fishing state. It clears the player's tasks, removes the rod prop, resets
        /// isFishing, then rolls once to see whether the rod breaks.
        /// </summary>
        private void StopFishingAnim()
        {

            Game.Player.Character.Task.ClearAll();
            if (fishingRod != null)
            {
                // The reference is cleared after Delete, so a later call finds null and does not
                // touch the removed prop again.
                fishingRod.Delete();
                fishingRod = null;
            }

            isFishing = false;

            // Next(1, 99) gives 1 to 98, and the rod breaks when the roll exceeds rodWearAmount.
            // With rodWearAmount at 90, rolls 91 to 98 break it, 8 chances in 98; at 98 or more it
            // never breaks.
            int RodWear = new Random().Next(1, 99);
            if (RodWear > rodWearAmount)
            {
                ShowCustomNoti2("Your Fishing Rod Broke", Color.Red);
                // The rod count is read fresh, 100 if the key is missing, and one rod is taken
                // off.
                rodsInInventory = UltimateConfig.GetValue<int>("FISHING", "Rods In Inventory", 100);
                rodsInInventory--;
                UltimateConfig.SetValue<int>("FISHING", "Rods In Inventory", rodsInInventory);
                // reset durabilty to 100 so it doest keep breaking
                UltimateConfig.SetValue<int>("FISHING", "Rod Durability", 100);
                // Writes the reduced rod count and the durability reset to disk together.
                UltimateConfig.Save();
            }
        }


        #region Fishing Shop
        /// <summary>
        /// Rebuilds each sell item's description from the in-memory amountOf fields, after loading
        /// settings. It does not reread the counts from the config, so the text is only as current
        /// as the last write to those fields.
        /// </summary>
        private void UpdateSellDescriptions()
        {
            LoadSettingsFile();

            sellTuna.Description = $"You have: {amountOfTuna} in inventory";
            sellSalmon.Description = $"You have: {amountOfSalmon} in inventory";
            sellBarracuda.Description = $"You have: {amountOfBarracuda} in inventory";
            sellMarlin.Description = $"You have: {amountOfMarlin} in inventory";
            sellHalibut.Description = $"You have: {amountOfHalibut} in inventory";
            sellWhiteSeabass.Description = $"You have: {amountOfWhiteSeabass} in inventory";
            sellRockfish.Description = $"You have: {amountOfRockfish} in inventory";
            sellMahiMahi.Description = $"You have: {amountOfMahiMahi} in inventory";
            sellBonito.Description = $"You have: {amountOfBonito} in inventory";
            sellSheepshead.Description = $"You have: {amountOfSheepshead} in inventory";
            sellYellowtail.Description = $"You have: {amountOfYellowtail} in inventory";
            sellSwordfish.Description = $"You have: {amountOfSwordfish} in inventory";
            sellLingcod.Description = $"You have: {amountOfLingcod} in inventory";
            sellOpah.Description = $"You have: {amountOfOpah} in inventory";
            sellBlackSeabass.Description = $"You have: {amountOfBlackSeabass} in inventory";
            sellSculpin.Description = $"You have: {amountOfSculpin} in inventory";
            sellCalicoBass.Description = $"You have: {amountOfCalicoBass} in inventory";
            sellSandBass.Description = $"You have: {amountOfSandBass} in inventory";
            sellFlyingFish.Description = $"You have: {amountOfFlyingFish} in inventory";
            sellAnchovy.Description = $"You have: {amountOfAnchovy} in inventory";
            sellStingray.Description = $"You have: {amountOfStingrayMeat} in inventory";


        }

        /// <summary>
        /// Maps the lifetime total in fishCaughtLifetime to notices, a storage limit and the shark
        /// permission. Notices fire only on exact totals (10, 25, 50, 75, 100), which works because
        /// the total rises by one per counted catch. The limit and permission below are recomputed
        /// from ranges on every call.
        /// </summary>
        private void CheckForFishPromo(int total)
        {
            if (fishCaughtLifetime == 10)
            {
                ShowCustomNoti2("~g~Your fishing skill increased, ~n~~s~You can now carry more fish", Color.Green);
            }

            if (fishCaughtLifetime == 25)
            {
                ShowCustomNoti2("~g~Your fishing skill increased, ~n~~s~You can now carry more fish", Color.Green);
            }

            if (fishCaughtLifetime == 50)
            {
                ShowCustomNoti2("~g~Your fishing skill increased, ~n~~s~You can now carry more fish", Color.Green);
            }

            if (fishCaughtLifetime == 50)
            {
                ShowCustomNoti2("~g~Your fishing skill increased, ~n~~s~You can now carry more fish and catch sharks", Color.Green);
                allowedToCatchShark = true;
            }

            if (fishCaughtLifetime == 75)
            {
                ShowCustomNoti2("~g~Your fishing skill increased, ~n~~s~You can now carry more fish", Color.Green);
                allowedToCatchShark = true;
            }

            if (fishCaughtLifetime == 100)
            {
                ShowCustomNoti2("~g~Your fishing skill is now maxed, ~n~~s~You can now carry more fish", Color.Green);
                allowedToCatchShark = true;
            }

            // Storage limits by lifetime total: up to 9 gives 20, 10–24 gives 25, 25–49 gives 30,
            // 50–74 gives 35, 75–99 gives 40, and 100 or more gives 50. For example, a total of 60
            // sets 35 and allows sharks. The ranges don't overlap, so exactly one applies.
            if (fishCaughtLifetime <= 9)
            {
                fishStorageSize = 20;
            }
            if (fishCaughtLifetime >= 10 && fishCaughtLifetime <= 24)
            {
                fishStorageSize = 25;
            }

            if (fishCaughtLifetime >= 25 && fishCaughtLifetime <= 49)
            {
                fishStorageSize = 30;
            }

            if (fishCaughtLifetime >= 50 && fishCaughtLifetime <= 74)
            {
                fishStorageSize = 35;
                allowedToCatchShark = true;
            }
            if (fishCaughtLifetime >= 75 && fishCaughtLifetime <= 99)
            {
                fishStorageSize = 40;
                allowedToCatchShark = true;
            }

            if (fishCaughtLifetime >= 100)
            {
                fishStorageSize = 50;
                allowedToCatchShark = true;
            }

        }

        /// <summary>
        /// Pulls every species count, plus the shark meat and teeth counts, from the FISHING
        /// section, using 0 for any key not yet saved. GenerateCatch calls it before raising a
        /// count, so the field starts from the saved value.
        /// </summary>
        private void LoadFishInventory()
        {
            LoadSettingsFile();

            amountOfTuna = UltimateConfig.GetValue<int>("FISHING", "Tuna", 0);
            amountOfSalmon = UltimateConfig.GetValue<int>("FISHING", "Salmon", 0);
            amountOfBarracuda = UltimateConfig.GetValue<int>("FISHING", "Barracuda", 0);
            amountOfMarlin = UltimateConfig.GetValue<int>("FISHING", "Marlin", 0);
            amountOfHalibut = UltimateConfig.GetValue<int>("FISHING", "Halibut", 0);
            amountOfWhiteSeabass = UltimateConfig.GetValue<int>("FISHING", "White Seabass", 0);
            amountOfRockfish = UltimateConfig.GetValue<int>("FISHING", "Rockfish", 0);
            amountOfMahiMahi = UltimateConfig.GetValue<int>("FISHING", "Mahi-Mahi", 0);
            amountOfBonito = UltimateConfig.GetValue<int>("FISHING", "Bonito", 0);
            amountOfSheepshead = UltimateConfig.GetValue<int>("FISHING", "Sheepshead", 0);
            amountOfYellowtail = UltimateConfig.GetValue<int>("FISHING", "Yellowtail", 0);
            amountOfSwordfish = UltimateConfig.GetValue<int>("FISHING", "Swordfish", 0);
            amountOfLingcod = UltimateConfig.GetValue<int>("FISHING", "Lingcod", 0);
            amountOfOpah = UltimateConfig.GetValue<int>("FISHING", "Opah", 0);
            amountOfBlackSeabass = UltimateConfig.GetValue<int>("FISHING", "Black Seabass", 0);
            amountOfSculpin = UltimateConfig.GetValue<int>("FISHING", "Sculpin", 0);
            amountOfCalicoBass = UltimateConfig.GetValue<int>("FISHING", "Calico Bass", 0);
            amountOfSandBass = UltimateConfig.GetValue<int>("FISHING", "Sand Bass", 0);
            amountOfFlyingFish = UltimateConfig.GetValue<int>("FISHING", "Flying Fish", 0);
            amountOfAnchovy = UltimateConfig.GetValue<int>("FISHING", "Anchovy", 0);
            amountOfStingrayMeat = UltimateConfig.GetValue<int>("FISHING", "Stingray", 0);
            // Shark parts have their own keys; GenerateCatch and SellFish never write them.
            amountOfTigerSharkMeat = UltimateConfig.GetValue<int>("FISHING", "Tiger Shark Meat", 0);
            amountOfTigerSharkTeeth = UltimateConfig.GetValue<int>("FISHING", "Tiger Shark Teeth", 0);
            amountOfHammerheadMeat = UltimateConfig.GetValue<int>("FISHING", "Hammerhead Meat", 0);
            amountOfHammerheadTeeth = UltimateConfig.GetValue<int>("FISHING", "Hammerhead Teeth", 0);
        }


        #region Action Menu Operations
        /// <summary>
        /// Menu handler that buys one rod for $25. The bank is tried first and the wallet only when
        /// the bank holds under $25. With $30 in the bank and 10 rods, the purchase is refused even
        /// if the wallet has money. LoadCash is called before BankBalance and dirtyCash are
        /// compared.
        /// </summary>
        private void BuyFishingRodShop(object sender, EventArgs e)
        {
            LoadCash();
            // A missing rod key defaults to 100 here, which is over the limit of 10 and so blocks
            // purchases until the key holds a lower value.
            rodsInInventory = UltimateConfig.GetValue<int>("FISHING", "Rods In Inventory", 100);

            if (BankBalance >= 25)
            {
                if (rodsInInventory < 10)
                {
                    // The bank balance is written and saved before the rod count, each with its
                    // own Save.
                    BankBalance -= 25;
                    UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();
                    // Update Inventory

                    rodsInInventory++;
                    UltimateConfig.SetValue<int>("FISHING", "Rods In Inventory", rodsInInventory);
                    UltimateConfig.Save();

                    // The note shows the count after the increment, out of the limit of 10.
                    ShowCustomNoti($"You purchased a ~y~fishing rod ~s~for ~g~$25~n~~y~{rodsInInventory} ~s~out of ~y~10 ~s~in inventory", Color.Green);
                    propFishingRod.AltTitle = $"{rodsInInventory}";
                }
                else
                {
                    ShowCustomNoti("~r~Max amount in inventory", Color.Red);
                }
            }
            else if (dirtyCash >= 25)
            {
                if (rodsInInventory < 10)
                {
                    // Wallet path: DecreaseCash takes the $25, and the bank balance is left as it
                    // is.
                    DecreaseCash(25);
                    ShowCustomNoti($"You purchased a ~y~fishing rod ~s~for ~g~$25~n~~y~{rodsInInventory} ~s~out of ~y~10 ~s~in inventory", Color.Green);
                    rodsInInventory++;
                    UltimateConfig.SetValue<int>("FISHING", "Rods In Inventory", rodsInInventory);
                    UltimateConfig.Save();
                    propFishingRod.AltTitle = $"{rodsInInventory}";
                }
                else
                {
                    ShowCustomNoti("~r~Max amount in inventory", Color.Red);
                }
            }
            else
            {
                ShowCustomNoti("Not enough funds in banks or wallet", Color.Red);
            }

        }

        /// <summary>
        /// Menu handler that buys bait: $2 from the bank buys 10 bait, capped at 100. It uses the
        /// BankBalance field as currently held, without calling LoadCash, and never falls back to
        /// the wallet.
        /// </summary>
        private void BuyFishingBaitShop(object sender, EventArgs e)
        {
            // A missing bait key counts as 0, so the first purchase always has room.
            fishingBaitInventory = UltimateConfig.GetValue<int>("FISHING", "Bait In Inventory", 0);

            if (BankBalance >= 2)
            {
                if (fishingBaitInventory < 100)
                {
                    BankBalance -= 2;
                    UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                    UltimateConfig.Save();
                    // Update Inventory

                    fishingBaitInventory += 10;

                    // The cap trims the last pack: at 95 bait a purchase gives 105, which is
                    // stored as 100, and the full $2 is still charged.
                    if (fishingBaitInventory > 100)
                    {
                        fishingBaitInventory = 100;
                    }

                    UltimateConfig.SetValue<int>("FISHING", "Bait In Inventory", fishingBaitInventory);
                    UltimateConfig.Save();

                    ShowCustomNoti($"You purchased ~y~fish bait ~s~for ~g~$2~n~~y~{fishingBaitInventory} ~s~out of ~y~100 ~s~in inventory", Color.Green);
                    propFishingBait.AltTitle = $"{fishingBaitInventory}";
                }
                else
                {
                    ShowCustomNoti("~r~Max amount in inventory", Color.Red);
                }
            }
            else
            {
                ShowCustomNoti("~r~Not enough funds in banks", Color.Red);
            }
        }

        #endregion

        /// <summary>
        /// Each sell handler passes the species key, its in-memory count, its menu item and a fixed
        /// price per fish; the price does not depend on the weight of the catch.
        /// </summary>
        private void SellTuna(object sender, EventArgs e)
        {
            SellFish("Tuna", amountOfTuna, sellTuna, 20);
        }

        private void SellSalmon(object sender, EventArgs e)
        {
            SellFish("Salmon", amountOfSalmon, sellSalmon, 15);
        }

        private void SellBarracuda(object sender, EventArgs e)
        {
            SellFish("Barracuda", amountOfBarracuda, sellBarracuda, 10);
        }

        private void SellMarlin(object sender, EventArgs e)
        {
            SellFish("Marlin", amountOfMarlin, sellMarlin, 50);
        }

        private void SellHalibut(object sender, EventArgs e)
        {
            SellFish("Halibut", amountOfHalibut, sellHalibut, 30);
        }

        private void SellWhiteSeabass(object sender, EventArgs e)
        {
            SellFish("White Seabass", amountOfWhiteSeabass, sellWhiteSeabass, 25);
        }

        private void SellRockfish(object sender, EventArgs e)
        {
            SellFish("Rockfish", amountOfRockfish, sellRockfish, 8);
        }

        private void SellMahiMahi(object sender, EventArgs e)
        {
            SellFish("Mahi-Mahi", amountOfMahiMahi, sellMahiMahi, 18);
        }

        private void SellBonito(object sender, EventArgs e)
        {
            SellFish("Bonito", amountOfBonito, sellBonito, 12);
        }

        private void SellSheepshead(object sender, EventArgs e)
        {
            SellFish("Sheepshead", amountOfSheepshead, sellSheepshead, 10);
        }

        private void SellYellowtail(object sender, EventArgs e)
        {
            SellFish("Yellowtail", amountOfYellowtail, sellYellowtail, 22);
        }

        private void SellSwordfish(object sender, EventArgs e)
        {
            SellFish("Swordfish", amountOfSwordfish, sellSwordfish, 60);
        }

        private void SellLingcod(object sender, EventArgs e)
        {
            SellFish("Lingcod", amountOfLingcod, sellLingcod, 20);
        }

        private void SellOpah(object sender, EventArgs e)
        {
            SellFish("Opah", amountOfOpah, sellOpah, 40);
        }

        private void SellBlackSeabass(object sender, EventArgs e)
        {
            SellFish("Black Seabass", amountOfBlackSeabass, sellBlackSeabass, 35);
        }

        private void SellSculpin(object sender, EventArgs e)
        {
            SellFish("Sculpin", amountOfSculpin, sellSculpin, 5);
        }

        private void SellCalicoBass(object sender, EventArgs e)
        {
            SellFish("Calico Bass", amountOfCalicoBass, sellCalicoBass, 7);
        }

        private void SellSandBass(object sender, EventArgs e)
        {
            SellFish("Sand Bass", amountOfSandBass, sellSandBass, 6);
        }

        private void SellFlyingFish(object sender, EventArgs e)
        {
            SellFish("Flying Fish", amountOfFlyingFish, sellFlyingFish, 4);
        }

        private void SellAnchovy(object sender, EventArgs e)
        {
            SellFish("Anchovy", amountOfAnchovy, sellAnchovy, 2);
        }

        private void SellStingray(object sender, EventArgs e)
        {
            SellFish("Stingray", amountOfStingrayMeat, sellStingray, 12);
        }

        /// <summary>
        /// Sells one fish of the named species and pays price into the bank. The species key must
        /// match the key GenerateCatch writes, or the count read below is 0.
        /// </summary>
        private void SellFish(string fishName, int amountOfWhat, NativeItem theProp, int price)
        {
            // The count comes from the config under fishName, so the saved value decides whether a
            // sale happens. The caller's field is an int passed by value, so the decrement below
            // does not change it.
            amountOfWhat = UltimateConfig.GetValue<int>("FISHING", fishName, 0);
            if (amountOfWhat >= 1)
            {
                amountOfWhat--;
                // Only this menu item's description is updated right away, from the decremented
                // config count.
                theProp.Description = $"You have: {amountOfWhat} in inventory";
                UltimateConfig.SetValue<int>("FISHING", fishName, amountOfWhat);
                UltimateConfig.Save();

                // The balance is reread from the config, 0 if missing, before the price is added
                // and saved. For example, a saved 100 plus one Tuna at 20 gives 120.
                BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
                BankBalance += price;
                UltimateConfig.SetValue<int>("MONEY", "Bank Balance", BankBalance);
                UltimateConfig.Save();
                ShowCustomNoti($"You sold a ~h~~y~{fishName}~h~~s~ for ~g~${price}", Color.Green);

            }
            else
            {
                ShowCustomNoti($"You have no {fishName} left to sell!", Color.Red);
            }

        }
        #endregion


    }
}
