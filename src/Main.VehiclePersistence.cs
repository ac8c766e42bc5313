/*
 * Keeps the player's vehicles in an XML file so they can be saved, respawned later, and locked or
 * unlocked with a key fob. SaveVehicle writes one Vehicle element per plate, and LoadAllVehicles
 * reads those elements back, spawning each vehicle that is not already in the world.
 * PersistenceMain arms a timer so that PersistenceTick runs the first load 3000 ms later, and it
 * also calls UpdateAllSavedVehicles on exit and every 10 seconds. Vehicles are matched between the
 * file and the world by trimmed plate text plus model hash. Most methods reload the file from
 * carSavePath rather than keeping it in memory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using LemonUI;
using LemonUI.Elements;
using LemonUI.Menus;
using Font = GTA.UI.Font;
using Pickup = GTA.Pickup;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Steps back from the character's current position along its forward vector; playerpos is
        /// not read. For example, at (10,10,0) facing (0,1,0) with distance 3, the result is
        /// (10,7,0). The result is also kept in positionBehind.
        /// </summary>
        public Vector3 GetPositionBehind(Vector3 playerpos, float distance)
        {
            Vector3 forwardVec = Game.Player.Character.ForwardVector;
            this.positionBehind = Game.Player.Character.Position - forwardVec * distance;
            return this.positionBehind;
        }

        /// <summary>
        /// Run once at setup, before PersistenceTick starts using the timers set here.
        /// </summary>
        private void PersistenceMain()
        {
            this.EnsureXMLExists();
            if (!File.Exists(this.carSavePath))
            {
                new XElement("Vehicles").Save(this.carSavePath);
            }
            // startingBool and startingTimer arm the single delayed LoadAllVehicles in
            // PersistenceTick. timetosavevehciles starts the first 10-second periodic update
            // window from now.
            this.startingTimer = Game.GameTime;
            this.startingBool = true;
            this.timetosavevehciles = Game.GameTime;
        }

        /// <summary>
        /// Writes or replaces the file entry for one vehicle and gives it a blip. A null vehicle
        /// does nothing.
        /// </summary>
        private void SaveVehicle(Vehicle vehicle)
        {
            if (!(vehicle == null))
            {
                // The file is reloaded on each save, so entries written since the last read are
                // kept. A missing file starts from an empty Vehicles root.
                XElement root = File.Exists(this.carSavePath) ? XElement.Load(this.carSavePath) : new XElement("Vehicles");
                // The plate is trimmed because this trimmed text is the key that the load, lookup
                // and delete code compare against.
                string plate = Function.Call<string>(Hash.GET_VEHICLE_NUMBER_PLATE_TEXT, vehicle.Handle).Trim();
                VehicleLockStatus lockStatus = vehicle.LockStatus;
                // Every existing entry with the same plate is removed before the new one is added,
                // whatever its model, so a plate has at most one entry after a save.
                root.Elements("Vehicle").Where(v => v.Element("Registration").Value == plate).Remove();
                // These element names are what LoadAllVehicles reads, so renaming one here breaks
                // loading of that value. Enum values such as colours, lock status, wheel type and
                // tint are stored as their int casts. Floats are written by XElement in invariant
                // form. Extras cover indices 0 to 14, which is 15 entries.
                XElement content = new XElement("Vehicle", new object[]
                {
                    new XElement("Model", vehicle.Model.Hash),
                    new XElement("DisplayName", vehicle.DisplayName),
                    new XElement("Registration", plate),
                    new XElement("FuelLevel", vehicle.FuelLevel),
                    new XElement("OilLevel", vehicle.OilLevel),
                    new XElement("DirtLevel", vehicle.DirtLevel),
                    new XElement("EngineHealth", vehicle.EngineHealth),
                    new XElement("BodyHealth", vehicle.BodyHealth),
                    new XElement("LockStatus", (int)vehicle.LockStatus),
                    new XElement("Position", new object[]
                    {
                        new XElement("X", vehicle.Position.X),
                        new XElement("Y", vehicle.Position.Y),
                        new XElement("Z", vehicle.Position.Z)
                    }),
                    new XElement("Heading", vehicle.Heading),
                    new XElement("PrimaryColor", (int)vehicle.Mods.PrimaryColor),
                    new XElement("SecondaryColor", (int)vehicle.Mods.SecondaryColor),
                    new XElement("PearlescentColor", (int)vehicle.Mods.PearlescentColor),
                    new XElement("WheelColor", (int)vehicle.Mods.RimColor),
                    new XElement("Livery", vehicle.Mods.Livery),
                    new XElement("WheelType", (int)vehicle.Mods.WheelType),
                    new XElement("WindowTint", (int)vehicle.Mods.WindowTint),
                    new XElement("Mods", new object[]
                    {
                        new XElement("FrontBumper", vehicle.Mods[VehicleModType.FrontBumper].Index),
                        new XElement("RearBumper", vehicle.Mods[VehicleModType.RearBumper].Index),
                        new XElement("Spoiler", vehicle.Mods[VehicleModType.Spoilers].Index),
                        new XElement("Hood", vehicle.Mods[VehicleModType.Hood].Index),
                        new XElement("Exhaust", vehicle.Mods[VehicleModType.Exhaust].Index),
                        new XElement("Skirts", vehicle.Mods[VehicleModType.SideSkirt].Index),
                        new XElement("Grille", vehicle.Mods[VehicleModType.Grille].Index),
                        new XElement("Roof", vehicle.Mods[VehicleModType.Roof].Index),
                        new XElement("Fenders", vehicle.Mods[VehicleModType.Fender].Index),
                        new XElement("RightFender", vehicle.Mods[VehicleModType.RightFender].Index),
                        new XElement("Frame", vehicle.Mods[VehicleModType.Frame].Index),
                        new XElement("Arches", vehicle.Mods[VehicleModType.ArchCover].Index),
                        new XElement("Brakes", vehicle.Mods[VehicleModType.Brakes].Index),
                        new XElement("Engine", vehicle.Mods[VehicleModType.Engine].Index),
                        new XElement("Suspension", vehicle.Mods[VehicleModType.Suspension].Index),
                        new XElement("Trans", vehicle.Mods[VehicleModType.Transmission].Index),
                        new XElement("FrontWheels", vehicle.Mods[VehicleModType.FrontWheel]?.Index ?? -1),
                        new XElement("RearWheels", vehicle.Mods[VehicleModType.RearWheel]?.Index ?? -1)
                    }),
                    new XElement("Extras", from i in Enumerable.Range(0, 15)
                    select new XElement("Extra", new object[]
                    {
                        new XAttribute("Index", i),
                        new XAttribute("Enabled", vehicle.IsExtraOn(i))
                    }))
                });
                // The entire document is written back, so the file always holds the full list and
                // never only this entry.
                root.Add(content);
                root.Save(this.carSavePath);
                // A blip is added only when the vehicle has none, so saving repeatedly does not
                // stack blips. Here it is always blue, even if the vehicle is locked.
                if (vehicle.AttachedBlip == null)
                {
                    vehicle.AddBlip();
                    vehicle.AttachedBlip.Sprite = (BlipSprite)227;
                    vehicle.AttachedBlip.Color = BlipColor.Blue;
                    vehicle.AttachedBlip.Name = (vehicle.DisplayName ?? "");
                    vehicle.AttachedBlip.IsShortRange = true;
                }
                this.ShowCustomNoti(string.Concat(new string[]
                {
                    "Your ~y~~h~",
                    vehicle.DisplayName,
                    "~h~ ~s~with plate: ~b~~h~",
                    plate,
                    "~h~ ~n~~s~has been ~g~saved"
                }), Color.Green);
            }
        }

        /// <summary>
        /// Builds a mod element named after the enum text, with -1 when the mod slot is null. For
        /// example, Spoilers produces a "Spoilers" tag, not the "Spoiler" tag that SaveVehicle
        /// writes and LoadModSafely is asked for.
        /// </summary>
        private XElement SaveMod(Vehicle vehicle, VehicleModType modType)
        {
            return new XElement(modType.ToString(), vehicle.Mods[modType]?.Index ?? -1);
        }

        /// <summary>
        /// Spawns every saved vehicle not already present and restores its stored state, then
        /// reports how many were created.
        /// </summary>
        private void LoadAllVehicles()
        {
            if (!File.Exists(this.carSavePath))
            {
                Screen.ShowSubtitle("No saved vehicles found!", 3000);
            }
            else
            {
                XElement root;
                // If the whole file cannot be parsed, loading stops with a subtitle and no
                // vehicles are created.
                try
                {
                    root = XElement.Load(this.carSavePath);
                }
                catch (Exception ex)
                {
                    Screen.ShowSubtitle("Error loading XML: " + ex.Message, 5000);
                    return;
                }
                int loadedCount = 0;
                // Each entry has its own try, so a malformed entry is reported and skipped while
                // later entries still load. loadedCount counts only vehicles that reached the end
                // of setup.
                foreach (XElement vehicleElement in root.Elements("Vehicle"))
                {
                    try
                    {
                        if (vehicleElement.Element("Model") == null || vehicleElement.Element("Position") == null)
                        {
                            Screen.ShowSubtitle("Error: Missing model or position data!", 3000);
                        }
                        else
                        {
                            // A missing Model value becomes 0 and the entry is skipped silently.
                            // Non-numeric text throws into the per-entry catch.
                            int modelHash = int.Parse(vehicleElement.Element("Model")?.Value ?? "0");
                            if (!(modelHash == 0))
                            {
                                XElement positionElement = vehicleElement.Element("Position");
                                // Floats are parsed invariantly, the way XElement writes them, so
                                // a comma-decimal culture reads them the same.
                                float x = float.Parse(positionElement.Element("X")?.Value ?? "0", CultureInfo.InvariantCulture);
                                float y = float.Parse(positionElement.Element("Y")?.Value ?? "0", CultureInfo.InvariantCulture);
                                float z = float.Parse(positionElement.Element("Z")?.Value ?? "0", CultureInfo.InvariantCulture);
                                float heading = float.Parse(vehicleElement.Element("Heading")?.Value ?? "0", CultureInfo.InvariantCulture);
                                // Missing name or plate fall back to "UNKNOWN", and that text then
                                // becomes the spawned vehicle's plate.
                                string displayName = vehicleElement.Element("DisplayName")?.Value ?? "UNKNOWN";
                                string plate = vehicleElement.Element("Registration")?.Value.Trim() ?? "UNKNOWN";
                                // An entry is skipped, and not counted, when a live vehicle of the
                                // same model has a matching plate. The live plate is trimmed and
                                // upper-cased, and the stored plate is compared as read.
                                if (!World.GetAllVehicles().Any(v => v.Exists() && v.Model.Hash == modelHash && v.Mods.LicensePlate.Trim().ToUpperInvariant() == plate))
                                {
                                    Model model = new Model(modelHash);
                                    // Request waits up to 10000 ms. If the model is still not
                                    // loaded, the entry is skipped with no message and is not
                                    // counted.
                                    model.Request(10000);
                                    if (model.IsLoaded)
                                    {
                                        Vehicle vehicle = World.CreateVehicle(model, new Vector3(x, y, z), heading);
                                        // The mod kit is installed before any mod index is set
                                        // below, because those indices depend on it.
                                        vehicle.Mods.LicensePlate = plate;
                                        vehicle.Mods.InstallModKit();
                                        if (vehicleElement.Element("WindowTint") != null)
                                        {
                                            vehicle.Mods.WindowTint = (VehicleWindowTint)int.Parse(vehicleElement.Element("WindowTint").Value);
                                        }
                                        // Missing colour elements default to 0. A present but
                                        // non-numeric value throws, and the vehicle already
                                        // spawned stays in the world uncounted.
                                        vehicle.Mods.PrimaryColor = (VehicleColor)int.Parse(vehicleElement.Element("PrimaryColor")?.Value ?? "0");
                                        vehicle.Mods.SecondaryColor = (VehicleColor)int.Parse(vehicleElement.Element("SecondaryColor")?.Value ?? "0");
                                        vehicle.Mods.PearlescentColor = (VehicleColor)int.Parse(vehicleElement.Element("PearlescentColor")?.Value ?? "0");
                                        vehicle.Mods.RimColor = (VehicleColor)int.Parse(vehicleElement.Element("WheelColor")?.Value ?? "0");
                                        // Defaults for missing values are 1000 health, 100 fuel
                                        // and oil, and 0 dirt. Parsing is invariant to match how
                                        // SaveVehicle wrote them.
                                        vehicle.EngineHealth = float.Parse(vehicleElement.Element("EngineHealth")?.Value ?? "1000", CultureInfo.InvariantCulture);
                                        vehicle.BodyHealth = float.Parse(vehicleElement.Element("BodyHealth")?.Value ?? "1000", CultureInfo.InvariantCulture);
                                        vehicle.FuelLevel = float.Parse(vehicleElement.Element("FuelLevel")?.Value ?? "100", CultureInfo.InvariantCulture);
                                        vehicle.OilLevel = float.Parse(vehicleElement.Element("OilLevel")?.Value ?? "100", CultureInfo.InvariantCulture);
                                        vehicle.DirtLevel = float.Parse(vehicleElement.Element("DirtLevel")?.Value ?? "0", CultureInfo.InvariantCulture);
                                        if (vehicleElement.Element("Livery") != null)
                                        {
                                            vehicle.Mods.Livery = int.Parse(vehicleElement.Element("Livery").Value);
                                        }
                                        if (vehicleElement.Element("LockStatus") != null)
                                        {
                                            // The stored int is cast back first. Stored values 1
                                            // and 2 are then set explicitly to Unlocked and
                                            // Locked, which overrides the cast for those two
                                            // values.
                                            vehicle.LockStatus = (VehicleLockStatus)int.Parse(vehicleElement.Element("LockStatus").Value);
                                            if (int.Parse(vehicleElement.Element("LockStatus").Value) == 1)
                                            {
                                                vehicle.LockStatus = VehicleLockStatus.Unlocked;
                                            }
                                            if (int.Parse(vehicleElement.Element("LockStatus").Value) == 2)
                                            {
                                                vehicle.LockStatus = VehicleLockStatus.Locked;
                                            }
                                        }
                                        // The blip and IsPersistent are set only inside this
                                        // branch, so they depend on the entry having a Mods
                                        // element.
                                        XElement mods = vehicleElement.Element("Mods");
                                        if (mods != null)
                                        {
                                            // Each tag string must match what SaveVehicle wrote
                                            // inside Mods. The enum argument picks the slot on the
                                            // live vehicle.
                                            this.LoadModSafely(vehicle, mods, VehicleModType.FrontBumper, "FrontBumper");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.RearBumper, "RearBumper");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Spoilers, "Spoiler");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Hood, "Hood");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Exhaust, "Exhaust");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.SideSkirt, "Skirts");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Grille, "Grille");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Roof, "Roof");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Fender, "Fenders");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.RightFender, "RightFender");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Frame, "Frame");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.ArchCover, "Arches");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Brakes, "Brakes");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Engine, "Engine");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Suspension, "Suspension");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.Transmission, "Trans");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.FrontWheel, "FrontWheels");
                                            this.LoadModSafely(vehicle, mods, VehicleModType.RearWheel, "RearWheels");
                                            // Wheel type is applied after the wheel mods have been
                                            // loaded, and the two wheel indices are written again
                                            // afterwards, so the stored indices are the final
                                            // values.
                                            if (vehicleElement.Element("WheelType") != null)
                                            {
                                                vehicle.Mods.WheelType = (VehicleWheelType)int.Parse(vehicleElement.Element("WheelType").Value);
                                            }
                                            // FrontWheels and RearWheels are read from Mods,
                                            // where SaveVehicle writes them.
                                            if (mods.Element("FrontWheels") != null && vehicle.Mods[VehicleModType.FrontWheel] != null)
                                            {
                                                // Unlike LoadModSafely, these two assignments also
                                                // apply negative stored values such as -1, and they
                                                // are guarded only by a null check on the slot.
                                                vehicle.Mods[VehicleModType.FrontWheel].Index = int.Parse(mods.Element("FrontWheels").Value);
                                            }
                                            if (mods.Element("RearWheels") != null && vehicle.Mods[VehicleModType.RearWheel] != null)
                                            {
                                                vehicle.Mods[VehicleModType.RearWheel].Index = int.Parse(mods.Element("RearWheels").Value);
                                            }
                                            // The blip is red when the restored lock status is
                                            // Locked and blue otherwise, matching the colours
                                            // CheckNearbySavedVehicles uses when toggling the
                                            // lock.
                                            vehicle.AddBlip();
                                            vehicle.AttachedBlip.Sprite = (BlipSprite)227;
                                            if (vehicle.LockStatus == VehicleLockStatus.Locked)
                                            {
                                                vehicle.AttachedBlip.Color = BlipColor.Red;
                                            }
                                            else
                                            {
                                                vehicle.AttachedBlip.Color = BlipColor.Blue;
                                            }
                                            vehicle.AttachedBlip.Name = (vehicle.DisplayName ?? "");
                                            vehicle.AttachedBlip.IsShortRange = true;
                                            // IsPersistent keeps the spawned vehicle from being
                                            // cleaned up by the game when the player moves away.
                                            vehicle.IsPersistent = true;
                                        }
                                        // Extras are restored after mods. A missing Index
                                        // attribute gives -1 and that extra is skipped, while a
                                        // missing Enabled attribute turns the extra off.
                                        XElement extras = vehicleElement.Element("Extras");
                                        if (extras != null)
                                        {
                                            foreach (XElement extraElement in extras.Elements("Extra"))
                                            {
                                                int extraIndex = int.Parse(extraElement.Attribute("Index")?.Value ?? "-1");
                                                bool extraEnabled = bool.Parse(extraElement.Attribute("Enabled")?.Value ?? "false");
                                                if (extraIndex >= 0)
                                                {
                                                    vehicle.ToggleExtra(extraIndex, extraEnabled);
                                                }
                                            }
                                        }
                                        loadedCount++;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex2)
                    {
                        Screen.ShowSubtitle(" Error loading vehicle: " + ex2.Message, 3000);
                    }
                }
                // Shown even when the count is 0, for example when every saved vehicle already
                // exists in the world.
                this.ShowCustomNoti(string.Format("Loaded {0} vehicles!", loadedCount), Color.Green);
            }
        }

        /// <summary>
        /// Sets one mod index from a tag inside Mods. A missing tag or a negative value leaves the
        /// slot unchanged. A non-numeric value throws to the caller's per-entry catch, which stops
        /// the rest of that vehicle's setup.
        /// </summary>
        private void LoadModSafely(Vehicle vehicle, XElement mods, VehicleModType modType, string xmlTag)
        {
            if (mods.Element(xmlTag) != null)
            {
                int modIndex = int.Parse(mods.Element(xmlTag)?.Value ?? "-1");
                if (modIndex >= 0)
                {
                    vehicle.Mods[modType].Index = modIndex;
                }
            }
        }

        /// <summary>
        /// Creates an empty Vehicles file the first time and tells the player. An existing file is
        /// left untouched.
        /// </summary>
        private void EnsureXMLExists()
        {
            if (!File.Exists(this.carSavePath))
            {
                new XElement("Vehicles").Save(this.carSavePath);
                Screen.ShowSubtitle("Vehicle save file created!", 3000);
            }
        }

        /// <summary>
        /// Per-tick driver for persistence. It handles the timed flag reset, the nearby lock
        /// prompt, removing the fob prop, the one-time delayed load, entry and exit handling, and
        /// the 10-second periodic update.
        /// </summary>
        private void PersistenceTick()
        {
            // justGotInVehicle is cleared 10000 ms after timeTillCanPullVOver, which is stamped
            // when the player gets seated below.
            if (this.justGotInVehicle)
            {
                if (Game.GameTime >= this.timeTillCanPullVOver + 10000)
                {
                    this.justGotInVehicle = false;
                    if (!Game.Player.Character.IsInVehicle())
                    {
                        this.justGotInVehicle = false;
                    }
                }
            }
            // Runs on every tick, and through GetNearbySavedVehicle it reads and parses the save
            // file each time.
            this.CheckNearbySavedVehicles();
            if (this.doingCarFobAnim)
            {
                // 1500 ms matches the duration passed to PlayAnimation for the fob click. After
                // that, the held prop is deleted and the reference cleared.
                if (Game.GameTime >= this.carAnimtimer + 1500)
                {
                    this.doingCarFobAnim = false;
                    this.heldProp?.Delete();
                    this.heldProp = null;
                }
            }
            if (this.startingBool)
            {
                // The first load happens here, 3000 ms after PersistenceMain, and startingBool is
                // cleared first so it runs only once.
                if (Game.GameTime >= this.startingTimer + 3000)
                {
                    this.startingBool = false;
                    this.LoadAllVehicles();
                }
            }
            if (Game.Player.Character.IsEnteringVehicle)
            {
                // Wait pauses this script for 1500 ms so that entering can finish. Fuel is loaded
                // and the timer stamped only if the character is then inside a vehicle.
                Script.Wait(1500);
                if (Game.Player.Character.IsInVehicle())
                {
                    this.LoadFuel(Game.Player.Character.CurrentVehicle);
                    this.justGotInVehicle = true;
                    this.timeTillCanPullVOver = Game.GameTime;
                }
            }
            if (Game.Player.Character.IsExitingVehicle)
            {
                // On exit, the vehicle just left is recorded and the saved vehicles are written at
                // once, without waiting for the periodic update.
                this.lastEnteredVehicle = Game.Player.Character.LastVehicle;
                this.UpdateAllSavedVehicles();
            }
            // Periodic update every 10000 ms of game time. The stamp is reset after each run, so
            // the interval is measured from the last update.
            if (Game.GameTime >= this.timetosavevehciles + 10000)
            {
                this.UpdateAllSavedVehicles();
                this.timetosavevehciles = Game.GameTime;
            }
        }

        /// <summary>
        /// Acts on the vehicle the character is currently in, replacing the passed argument, and
        /// does nothing on foot. It removes the file entry and the blip. The vehicle entity itself
        /// is not deleted here.
        /// </summary>
        private void DeleteVehicleInGame(Vehicle lastVehicle)
        {
            lastVehicle = Game.Player.Character.CurrentVehicle;
            if (!(lastVehicle == null))
            {
                string plate = Function.Call<string>(Hash.GET_VEHICLE_NUMBER_PLATE_TEXT, lastVehicle.Handle).Trim();
                int modelHash = lastVehicle.Model.Hash;
                if (File.Exists(this.carSavePath))
                {
                    XElement root = XElement.Load(this.carSavePath);
                    // Both plate and model must match, and only the first matching entry is
                    // removed. A missing Model value counts as 0.
                    XElement savedEntry = root.Elements("Vehicle").FirstOrDefault(v => ((v.Element("Registration")?.Value == plate) && (int.Parse(v.Element("Model")?.Value ?? "0") == modelHash)));
                    if (savedEntry != null)
                    {
                        savedEntry.Remove();
                        root.Save(this.carSavePath);
                        if (lastVehicle.AttachedBlip != null)
                        {
                            lastVehicle.AttachedBlip.Delete();
                        }
                        this.ShowCustomNoti("Vehicle [" + plate + "] deleted from world.", Color.Red);
                    }
                    else
                    {
                        this.ShowCustomNoti("Vehicle not found in save file, cannot delete!", Color.Red);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a lock or unlock prompt when the character is on foot within 3 units of a saved
        /// vehicle. Pressing Context plays the fob animation and sound, flips the lock and writes
        /// the state.
        /// </summary>
        private void CheckNearbySavedVehicles()
        {
            Vehicle nearbySavedVehicle = this.GetNearbySavedVehicle(3f);
            if (nearbySavedVehicle != null)
            {
                if (!Game.Player.Character.IsInVehicle())
                {
                    if (nearbySavedVehicle.LockStatus == VehicleLockStatus.Unlocked)
                    {
                        // No prompt appears while the current weapon is the petrol can.
                        if (!(Game.Player.Character.Weapons.Current.Hash == WeaponHash.PetrolCan))
                        {
                            Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to lock ~y~~h~" + nearbySavedVehicle.DisplayName, false);
                            if (Game.IsControlJustPressed(GTA.Control.Context))
                            {
                                this.RequestModel(this.heldProp, "lr_prop_carkey_fob");
                                // heldProp is attached to the right-hand bone after RequestModel,
                                // and PersistenceTick deletes it once doingCarFobAnim expires.
                                this.heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_R_Hand], new Vector3(0f, 0f, 0f), Vector3.Zero);
                                Game.Player.Character.Task.PlayAnimation("anim@mp_player_intmenu@key_fob@", "fob_click_fp", 10f, 1500, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.AllowRotation);
                                this.PlaySound(this.lockSound);
                                // The new lock state is written straight away through
                                // UpdateAllSavedVehicles, so the next load restores it.
                                nearbySavedVehicle.LockStatus = VehicleLockStatus.Locked;
                                this.UpdateAllSavedVehicles();
                                // A locked vehicle without a blip gets a red one. An existing blip
                                // is only recoloured red.
                                if (nearbySavedVehicle.AttachedBlip == null)
                                {
                                    nearbySavedVehicle.AddBlip();
                                    nearbySavedVehicle.AttachedBlip.Sprite = (BlipSprite)227;
                                    nearbySavedVehicle.AttachedBlip.Color = BlipColor.Red;
                                    nearbySavedVehicle.AttachedBlip.Name = (nearbySavedVehicle.DisplayName ?? "");
                                }
                                else
                                {
                                    if (nearbySavedVehicle.AttachedBlip != null)
                                    {
                                        if (nearbySavedVehicle.AttachedBlip.Color != BlipColor.Red)
                                        {
                                            nearbySavedVehicle.AttachedBlip.Color = BlipColor.Red;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (nearbySavedVehicle.LockStatus == VehicleLockStatus.Locked)
                        {
                            if (!(Game.Player.Character.Weapons.Current.Hash == WeaponHash.PetrolCan))
                            {
                                // Same flow as locking, but it plays the unlock sound, sets
                                // Unlocked and turns an existing blip blue. No blip is created on
                                // this path.
                                Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to unlock the your ~y~~h~" + nearbySavedVehicle.DisplayName, false);
                                if (Game.IsControlJustPressed(GTA.Control.Context))
                                {
                                    this.RequestModel(this.heldProp, "lr_prop_carkey_fob");
                                    this.heldProp.AttachTo(Game.Player.Character.Bones[Bone.PH_R_Hand], new Vector3(0f, 0f, 0f), Vector3.Zero);
                                    Game.Player.Character.Task.PlayAnimation("anim@mp_player_intmenu@key_fob@", "fob_click_fp", 10f, 1500, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.AllowRotation);
                                    nearbySavedVehicle.LockStatus = VehicleLockStatus.Unlocked;
                                    this.PlaySound(this.unlockSound);
                                    this.UpdateAllSavedVehicles();
                                    if (nearbySavedVehicle.AttachedBlip != null)
                                    {
                                        if (nearbySavedVehicle.AttachedBlip.Color != BlipColor.Blue)
                                        {
                                            nearbySavedVehicle.AttachedBlip.Color = BlipColor.Blue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the closest live vehicle whose trimmed plate and model hash match some file
        /// entry and that lies strictly within maxDistance. It returns null if the file is missing
        /// or nothing is close enough.
        /// </summary>
        private Vehicle GetNearbySavedVehicle(float maxDistance = 5f)
        {
            Vehicle result;
            if (!File.Exists(this.carSavePath))
            {
                result = null;
            }
            else
            {
                XElement root = XElement.Load(this.carSavePath);
                Vector3 position = Game.Player.Character.Position;
                Vehicle closestVehicle = null;
                // Starting at maxDistance means a vehicle exactly at that distance is excluded.
                // For example, with a max of 3, matches at 2.0 and 2.5 return the one at 2.0.
                float closestDistance = maxDistance;
                // Every world vehicle is checked against every saved entry, so the work grows with
                // both counts.
                foreach (Vehicle candidate in World.GetAllVehicles())
                {
                    string plate = candidate.Mods.LicensePlate.Trim();
                    int hash = candidate.Model.Hash;
                    foreach (XElement savedEntry in root.Elements("Vehicle"))
                    {
                        string savedPlate = savedEntry.Element("Registration")?.Value.Trim();
                        int savedModelHash = int.Parse(savedEntry.Element("Model")?.Value ?? "0");
                        if (!(savedPlate != plate || hash != savedModelHash))
                        {
                            float distance = position.DistanceTo(candidate.Position);
                            if (distance < closestDistance)
                            {
                                closestDistance = distance;
                                closestVehicle = candidate;
                            }
                        }
                    }
                }
                result = closestVehicle;
            }
            return result;
        }

        /// <summary>
        /// Menu handler. It saves the vehicle only while the character is seated in it, then stamps
        /// savedCarTimer and disables the two fuel items.
        /// </summary>
        private void SaveVehicleTrigger(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsSittingInVehicle())
            {
                this.SaveVehicle(Game.Player.Character.CurrentVehicle);
                this.isSavingCar = true;
                this.savedCarTimer = Game.GameTime;
                SaveFuelForVehicle.Enabled = false;
                DeleteFuelForVehicle.Enabled = false;
            }
        }

        /// <summary>
        /// Menu handler that deletes the saved entry of the vehicle the character is seated in.
        /// </summary>
        private void DeleteVehicleTrigger(object sender, EventArgs e)
        {
            if (Game.Player.Character.IsSittingInVehicle())
            {
                this.DeleteVehicleInGame(Game.Player.Character.CurrentVehicle);
            }
        }
    }
}
