// Stand-in for the program that loads the mod in the game (ScriptHookVDotNet's host): it creates the script
// (`new Main()`), raises Tick every frame and KeyDown/KeyUp for keys, and takes the player's commands from
// standard input, one a line, until the input ends. What a player would see (menus, notifications, subtitles,
// help text) is printed by the stand-ins as it appears. Run it with the game folder as its working directory
// and MONO_IOMAP=all. `help` lists the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

namespace Host
{
    public static class Program
    {
        const string Help =
@"frames N              let N frames pass
wait MS               let MS milliseconds of frames pass
key KEY               press and release a keyboard key (e.g. key F11, key I, key Z)
control NAME          press a game control for one frame (e.g. control Context, control FrontendDown)
hold NAME / release NAME   hold a game control down / let it go
cursor X Y            move the cursor (0..1 of the screen)
click                 click where the cursor is
type TEXT             the text typed into the next on-screen keyboard
goto X Y Z [HEADING]  move the player there
vehicle MODEL         get into a new vehicle of that model
enter / exit          get into the nearest vehicle / get out
arm WEAPON            give the nearest ped a weapon and have it in hand
shoot BONE            the player hits the nearest ped on that bone (e.g. SkelRightHand) with the weapon in hand
door MODEL            place a locked (frozen) door prop of that model (name or hash) 1 m in front of the player
peds / props          list the peds / props near the player
ped MODEL / prop MODEL   place a new ped / prop of that model 1 m in front of the player
weapon NAME [AMMO]    give the player a weapon (e.g. weapon Knife) and hold it
kill                  kill the nearest ped with the weapon the player holds
attach                back the current vehicle onto the nearest other vehicle (a trailer) and hook it
traffic MODEL X Y Z [HEADING]   a vehicle of that model with a driver, there
speed S               set the current vehicle's speed (m/s)
money N               set the player's cash
time HH:MM            set the game clock's time of day
health N              set the player's health (0 dies)
wanted N              set the player's wanted level
street NAME           the street the game names where the player is
damage N              your vehicle (on foot: the nearest one) takes N damage
extras ID...          the extras the current vehicle has (e.g. extras 1 2)
waypoint X Y Z        set the map waypoint
follow                go where the GPS route leads (the newest blip showing a route, else the waypoint)
call NAME             call a phone contact
state                 show the player's state
look                  show the player's model, walk, clothing, weapons, face and the camera
blips                 list the blips on the map
# ...                 a comment";

        public static void Main(string[] args)
        {
            Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Run(line);
            }
        }

        public static void Start()
        {
            HostBridge.Reset();
            new ProjectIxtatra.Main();
            HostBridge.Tick();
        }

        public static void Run(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                return;
            }
            string rest = line.Trim().Substring(words[0].Length).Trim();
            Ped player = Game.Player.Character;
            try
            {
                switch (words[0].ToLowerInvariant())
                {
                    case "frames": HostBridge.Tick(int.Parse(words[1])); return;
                    case "wait": HostBridge.Tick(Math.Max(1, int.Parse(words[1]) / HostBridge.FrameMs)); return;
                    case "key": HostBridge.PressKey(Parse<Keys>(words[1])); HostBridge.Tick(); return;
                    case "control": HostBridge.PressControl(Parse<GTA.Control>(words[1])); HostBridge.Tick(); return;
                    case "hold": HostBridge.HoldControl(Parse<GTA.Control>(words[1])); HostBridge.Tick(); return;
                    case "release": HostBridge.ReleaseControl(Parse<GTA.Control>(words[1])); HostBridge.Tick(); return;
                    case "cursor": HostBridge.SetCursor(Number(words[1]), Number(words[2])); HostBridge.Tick(); return;
                    case "click":
                        // The left mouse button is bound to both of these game controls.
                        HostBridge.PressControl(GTA.Control.CursorAccept);
                        HostBridge.PressControl(GTA.Control.VehicleMouseControlOverride);
                        HostBridge.Tick();
                        return;
                    case "type": HostBridge.QueueUserInput(rest); return;
                    case "goto":
                        HostBridge.MovePlayer(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])), words.Length > 4 ? Number(words[4]) : player.Heading);
                        HostBridge.Tick();
                        return;
                    case "vehicle": HostBridge.PutPlayerInNewVehicle(new Model(words[1])); HostBridge.Tick(); return;
                    case "enter":
                        Vehicle nearest = World.GetClosestVehicle(player.Position, 10f);
                        if (nearest == null) { Console.WriteLine("[host] no vehicle nearby"); return; }
                        HostBridge.PutPlayerInVehicle(nearest, nearest.IsSeatFree(VehicleSeat.Driver) ? VehicleSeat.Driver : VehicleSeat.Any);
                        HostBridge.Tick();
                        return;
                    case "attach":
                        Vehicle towing = player.CurrentVehicle;
                        Vehicle hooked = towing == null ? null : World.GetNearbyVehicles(towing.Position, 15f).Where(v => v != towing).OrderBy(v => v.Position.DistanceTo(towing.Position)).FirstOrDefault();
                        if (hooked == null) { Console.WriteLine("[host] nothing to attach"); return; }
                        hooked.AttachTo(towing, new Vector3(0f, -8f, 0f));
                        HostBridge.Tick();
                        return;
                    case "traffic":
                        Vehicle traffic = World.CreateVehicle(new Model(words[1]), new Vector3(Number(words[2]), Number(words[3]), Number(words[4])), words.Length > 5 ? Number(words[5]) : 0f);
                        traffic.CreateRandomPedOnSeat(VehicleSeat.Driver);
                        HostBridge.Tick();
                        return;
                    case "exit": HostBridge.TakePlayerOutOfVehicle(); HostBridge.Tick(); return;
                    case "ped": World.CreatePed(new Model(words[1]), player.FrontPosition, player.Heading); HostBridge.Tick(); return;
                    case "arm":
                    case "shoot":
                        Ped target = World.GetNearbyPeds(player, 10f).OrderBy(p => p.Position.DistanceTo(player.Position)).FirstOrDefault();
                        if (target == null) { Console.WriteLine("[host] no ped nearby"); return; }
                        if (words[0] == "arm") target.Weapons.Give(Parse<WeaponHash>(words[1]), 100, true, true);
                        else HostBridge.Damage(target, player.Weapons.Current.Hash, Parse<Bone>(words[1]), 10);
                        HostBridge.Tick();
                        return;
                    case "door":
                        World.CreateProp(int.TryParse(words[1], out int hash) ? new Model(hash) : new Model(words[1]), player.FrontPosition, false, false).IsPositionFrozen = true;
                        HostBridge.Tick();
                        return;
                    case "peds":
                        foreach (Ped near in World.GetNearbyPeds(player, 50f))
                        {
                            Console.WriteLine($"[ped] {near.Model.Hash} at {near.Position} health {near.Health} weapon {near.Weapons.Current.Hash}");
                        }
                        return;
                    case "props":
                        foreach (Prop near in World.GetNearbyProps(player.Position, 50f))
                        {
                            Console.WriteLine($"[prop] {near.Model.Hash} at {near.Position} {(near.IsPositionFrozen ? "frozen" : "free")}");
                        }
                        return;
                    case "prop": World.CreateProp(new Model(words[1]), player.FrontPosition, false, false); HostBridge.Tick(); return;
                    case "weapon": player.Weapons.Give(Parse<WeaponHash>(words[1]), words.Length > 2 ? int.Parse(words[2]) : 0, true, true); HostBridge.Tick(); return;
                    case "kill":
                        Ped victim = World.GetNearbyPeds(player, 10f).FirstOrDefault();
                        if (victim == null) { Console.WriteLine("[host] no ped nearby"); return; }
                        HostBridge.KillPed(victim, player.Weapons.Current.Hash);
                        HostBridge.Tick();
                        return;
                    case "speed": HostBridge.SetVehicleSpeed(player.CurrentVehicle, Number(words[1])); HostBridge.Tick(); return;
                    case "money": Game.Player.Money = int.Parse(words[1]); return;
                    case "time": World.CurrentTimeOfDay = TimeSpan.Parse(words[1], CultureInfo.InvariantCulture); return;
                    case "health": player.Health = int.Parse(words[1]); HostBridge.Tick(); return;
                    case "wanted": Game.Player.WantedLevel = int.Parse(words[1]); HostBridge.Tick(); return;
                    case "street": HostBridge.SetStreetName(rest); HostBridge.Tick(); return;
                    case "damage":
                        Vehicle damaged = player.CurrentVehicle ?? World.GetClosestVehicle(player.Position, 10f);
                        if (damaged == null) { Console.WriteLine("[host] no vehicle nearby"); return; }
                        damaged.Health -= int.Parse(words[1]);
                        damaged.BodyHealth -= int.Parse(words[1]);
                        HostBridge.Tick();
                        return;
                    case "extras": HostBridge.SetVehicleExtras(player.CurrentVehicle, words.Skip(1).Select(int.Parse).ToArray()); HostBridge.Tick(); return;
                    case "waypoint": HostBridge.SetWaypoint(new Vector3(Number(words[1]), Number(words[2]), Number(words[3]))); return;
                    case "follow":
                        Blip route = World.GetAllBlips().LastOrDefault(b => b.ShowRoute);
                        if (route == null && World.WaypointPosition == Vector3.Zero) { Console.WriteLine("[host] no route"); return; }
                        HostBridge.MovePlayer(route != null ? route.Position : World.WaypointPosition);
                        HostBridge.Tick();
                        return;
                    case "call":
                        if (!iFruitAddon2.CustomiFruit.CallContact(rest)) { Console.WriteLine("[host] no contact " + rest); return; }
                        HostBridge.Tick();
                        return;
                    case "state": State(); return;
                    case "look":
                        foreach (string look in HostBridge.PlayerLook().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            Console.WriteLine("[ped] " + look);
                        }
                        return;
                    case "blips":
                        foreach (Blip blip in World.GetAllBlips())
                        {
                            Console.WriteLine($"[blip] {blip.Name} at {blip.Position}");
                        }
                        return;
                    case "help": Console.WriteLine(Help); return;
                }
                Console.WriteLine("[host] unknown command: " + words[0] + " (help lists them)");
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("[host] cannot read: " + line.Trim());
            }
        }

        static void State()
        {
            Ped player = Game.Player.Character;
            ScriptSettings settings = ScriptSettings.Load("./scripts/ProjectIxtatra/Settings/PS.ini");
            Console.WriteLine($"[state] position {player.Position} heading {player.Heading:F1}");
            Console.WriteLine($"[state] cash {Game.Player.Money} bank {settings.GetValue("MONEY", "Bank Balance", 0)} debt {settings.GetValue("MONEY", "Bank Debt", 0)}");
            Console.WriteLine($"[state] health {player.Health} armor {player.Armor} wanted {Game.Player.WantedLevel} control {Game.Player.CanControlCharacter}");
            Console.WriteLine($"[state] radar {(GTA.UI.Hud.IsRadarVisible ? "shown" : "hidden")} hair {player.Style[PedComponentType.Hair].Index}");
            Vehicle vehicle = player.CurrentVehicle;
            Console.WriteLine(vehicle == null ? "[state] on foot" : $"[state] in vehicle {vehicle.Model.Hash} speed {vehicle.Speed:F1} engine {(vehicle.IsEngineRunning ? "on" : "off")}");
            Vehicle car = vehicle ?? player.LastVehicle;
            if (car != null)
            {
                VehicleModCollection mods = car.Mods;
                string fitted = string.Join(" ", Enum.GetValues(typeof(VehicleModType)).Cast<VehicleModType>().Where(t => mods[t].Index >= 0).Select(t => t + "=" + mods[t].Index));
                string toggles = string.Join(" ", Enum.GetValues(typeof(VehicleToggleModType)).Cast<VehicleToggleModType>().Where(t => mods[t].IsInstalled).Select(t => t.ToString()));
                string neons = string.Join(" ", Enum.GetValues(typeof(VehicleNeonLight)).Cast<VehicleNeonLight>().Where(mods.IsNeonLightsOn).Select(n => n.ToString()));
                string extras = string.Join(" ", Enumerable.Range(0, 16).Where(car.IsExtraOn));
                Console.WriteLine($"[state] car plate '{mods.LicensePlate}' fuel {car.FuelLevel:F0} lock {car.LockStatus} doors open [{string.Join(" ", car.Doors.Where(d => d.IsOpen).Select(d => d.Index))}] windows down [{string.Join(" ", Enum.GetValues(typeof(VehicleWindowIndex)).Cast<VehicleWindowIndex>().Where(w => car.Windows[w].IsRolledDown))}]");
                Console.WriteLine($"[state] car mods [{fitted}] toggles [{toggles}] colours {(int)mods.PrimaryColor}/{(int)mods.SecondaryColor} pearl {(int)mods.PearlescentColor} rims {(int)mods.RimColor} tint {mods.WindowTint} neon [{neons}] extras on [{extras}] bulletproof {!car.CanTiresBurst} xenon {Function.Call<int>(GTA.Native.Hash.GET_VEHICLE_XENON_LIGHTS_COLOUR, car)} drift {Function.Call<bool>(GTA.Native.Hash.GET_DRIFT_TYRES_SET, car)}");
            }
        }

        static T Parse<T>(string name) where T : struct => (T)Enum.Parse(typeof(T), name, true);

        static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
    }
}
