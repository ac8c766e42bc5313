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
speed S               set the current vehicle's speed (m/s)
prop MODEL            place a prop of that model where the player stands (a fuel pump, …)
weapon NAME AMMO      give the player a weapon with ammo and hold it (e.g. weapon PetrolCan 1000)
extras ID...          the extras the current vehicle has (e.g. extras 1 2)
waypoint X Y Z        set the map waypoint
call NAME             call a phone contact
state                 show the player's state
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
                    case "click": HostBridge.PressControl(GTA.Control.CursorAccept); HostBridge.Tick(); return;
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
                    case "exit": HostBridge.TakePlayerOutOfVehicle(); HostBridge.Tick(); return;
                    case "speed": HostBridge.SetVehicleSpeed(player.CurrentVehicle, Number(words[1])); HostBridge.Tick(); return;
                    case "prop": World.CreateProp(new Model(words[1]), player.Position, false, false); HostBridge.Tick(); return;
                    case "weapon": player.Weapons.Give(Parse<WeaponHash>(words[1]), int.Parse(words[2]), true, true); HostBridge.Tick(); return;
                    case "extras": HostBridge.SetVehicleExtras(player.CurrentVehicle, words.Skip(1).Select(int.Parse).ToArray()); HostBridge.Tick(); return;
                    case "waypoint": HostBridge.SetWaypoint(new Vector3(Number(words[1]), Number(words[2]), Number(words[3]))); return;
                    case "call":
                        if (!iFruitAddon2.CustomiFruit.CallContact(rest)) { Console.WriteLine("[host] no contact " + rest); return; }
                        HostBridge.Tick();
                        return;
                    case "state": State(); return;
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
