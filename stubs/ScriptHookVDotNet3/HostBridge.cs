// Stand-in for what ScriptHookVDotNet itself does as the host of scripts, for a console program or a test that
// plays the game's part. Everything a host does goes through this one class:
//
//   Running scripts
//     new ProjectIxtatra.Main()          a Script registers itself when constructed (no game needed).
//     HostBridge.Tick() / Tick(n)         one frame: raises Tick on every running script, then closes the frame
//                                         (controls pressed for one frame are let go, "just pressed" becomes
//                                         "held", disabling ends, game time advances by FrameMs = 16 ms).
//     HostBridge.KeyDown(keys) / KeyUp(keys) / PressKey(keys)
//                                         raise KeyDown / KeyUp (System.Windows.Forms.KeyEventArgs) on every
//                                         running script.
//                                         An exception in a script's event is written as an "[error] …" line and
//                                         aborts that script, as the real host does.
//   Input
//     PressControl(c)                     pressed for the next frame only (just pressed in it, released after).
//     HoldControl(c) / ReleaseControl(c)  held from the next frame on / let go from the next frame on.
//     SetCursor(x, y)                     the cursor position as normals 0..1 (controls CursorX 239 / CursorY 240).
//     QueueUserInput(text)                what the next Game.GetUserInput returns (queued in order).
//   World
//     MovePlayer(position[, heading])     moves the player (with the car they drive).
//     PutPlayerInVehicle(vehicle[, seat]) / TakePlayerOutOfVehicle()   the player gets in / out: entering / exiting in
//                                         the next frame, seated / out once it has passed.
//     PutPlayerInNewVehicle(model, …)     the player seated at once in a new vehicle.
//     SetVehicleSpeed(vehicle, speed)     a vehicle's speed (m/s).
//     Damage(entity, weapon, bone, amount)   a hit: takes health, and the entity remembers weapon and bone.
//     KillPed(ped, weapon)                kills a ped; the weapon becomes its cause of death.
//     SetWaypoint(position).
//     SetStreetName(name)                 what World.GetStreetName answers.
//     SetVehicleExtras(vehicle, ids…)     the extras a vehicle has (DOES_EXTRA_EXIST).
//     PlayerLook()                        the player ped's model, walk, clothing, weapons and face, and the camera seen
//                                         through, as text lines.
//     Reset()                             a fresh game: empties the world, new player, time 0, input cleared,
//                                         running scripts forgotten (for starting another Main in one process).
//
// What a player would see (notifications, subtitles, help text) is written to Console.Out by GTA.UI with the
// prefixes [notification], [subtitle] and [help].
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA.Math;

namespace GTA
{
	public static class HostBridge
	{
		public const int FrameMs = GameState.FrameMs;

		public static void Reset()
		{
			foreach (Script script in Script.Running.ToArray())
				script.Stop();
			Script.Running.Clear();
			Input.Reset();
			GTA.UI.Display.Reset();
			Native.NativeState.Reset();
			GameState.Reset();
		}

		public static void Tick()
		{
			foreach (Script script in Script.Running.ToArray())
				Run(script, s => s.RaiseTick());
			GameState.EndFrame();
		}

		public static void Tick(int frames)
		{
			for (int i = 0; i < frames; i++)
				Tick();
		}

		public static void KeyDown(Keys keyData)
		{
			var e = new KeyEventArgs(keyData);
			foreach (Script script in Script.Running.ToArray())
				Run(script, s => s.RaiseKeyDown(e));
		}

		public static void KeyUp(Keys keyData)
		{
			var e = new KeyEventArgs(keyData);
			foreach (Script script in Script.Running.ToArray())
				Run(script, s => s.RaiseKeyUp(e));
		}

		public static void PressKey(Keys keyData)
		{
			KeyDown(keyData);
			KeyUp(keyData);
		}

		static void Run(Script script, Action<Script> action)
		{
			try
			{
				action(script);
			}
			catch (Exception ex)
			{
				Console.Out.WriteLine("[error] " + script.Name + ": " + ex);
				script.Abort();
			}
		}

		public static void PressControl(Control control) => Input.Press((int)control, false);
		public static void HoldControl(Control control) => Input.Press((int)control, true);
		public static void ReleaseControl(Control control) => Input.Release((int)control);

		public static void SetCursor(float x, float y)
		{
			Input.Value[(int)Control.CursorX] = x;
			Input.Value[(int)Control.CursorY] = y;
		}

		public static void QueueUserInput(string text) => Input.UserInput.Enqueue(text ?? "");

		public static void MovePlayer(Vector3 position)
		{
			Ped ped = GameState.Player.Character;
			Vehicle vehicle = ped.CurrentVehicle;
			if (vehicle != null && ped.seat == VehicleSeat.Driver)
				vehicle.Position = position;
			else
				ped.Position = position;
		}

		public static void MovePlayer(Vector3 position, float heading)
		{
			MovePlayer(position);
			Ped ped = GameState.Player.Character;
			if (ped.CurrentVehicle != null && ped.seat == VehicleSeat.Driver)
				ped.CurrentVehicle.Heading = heading;
			else
				ped.Heading = heading;
		}

		public static void PutPlayerInVehicle(Vehicle vehicle, VehicleSeat seat = VehicleSeat.Driver)
		{
			GameState.Player.Character.entering = vehicle;
			GameState.Player.Character.enteringSeat = seat;
		}

		public static Vehicle PutPlayerInNewVehicle(Model model)
		{
			Ped ped = GameState.Player.Character;
			Vehicle vehicle = World.CreateVehicle(model, ped.Position, ped.Heading);
			ped.SetIntoVehicle(vehicle, VehicleSeat.Driver);
			return vehicle;
		}

		public static void TakePlayerOutOfVehicle()
		{
			GameState.Player.Character.leaving = true;
		}

		public static void SetVehicleSpeed(Vehicle vehicle, float speed)
		{
			if (vehicle != null)
				vehicle.Speed = speed;
		}

		public static void Damage(Entity entity, WeaponHash weapon, Bone bone, int amount)
		{
			entity.Health -= amount;
			entity.lastDamageWeapon = weapon;
			entity.lastDamagedBone = (int)bone;
		}

		public static void KillPed(Ped ped, WeaponHash weapon)
		{
			ped.Health = 0;
			ped.CauseOfDeath = weapon;
		}

		public static void SetWaypoint(Vector3 position)
		{
			GameState.Waypoint = position;
			GameState.WaypointActive = true;
		}

		public static void SetStreetName(string name) => GameState.StreetName = name ?? "";
		public static void SetVehicleExtras(Vehicle vehicle, params int[] extraIds)
		{
			vehicle.Parts.Extras.Clear();
			foreach (int id in extraIds)
				vehicle.Parts.Extras[id] = false;
		}

		public static string PlayerLook()
		{
			Ped ped = GameState.Player.Character;
			var text = new System.Text.StringBuilder();
			text.Append("model ").Append(ModelInfo.Get(ped.Model.Hash)?.Name ?? ped.Model.ToString()).Append(" walk ").Append(ped.Walk == "" ? "default" : ped.Walk);
			text.Append(" camera ").Append(GameState.ScriptCamerasRendering ? "script" : "gameplay").AppendLine();
			text.Append("clothes");
			foreach (var c in ped.components)
				text.Append(" c").Append(c.Key).Append('=').Append(c.Value[0]).Append('/').Append(c.Value[1]);
			foreach (var p in ped.props)
				text.Append(" p").Append(p.Key).Append('=').Append(p.Value[0]).Append('/').Append(p.Value[1]);
			text.AppendLine();
			text.Append("weapons");
			foreach (Weapon w in ped.Weapons)
				text.Append(' ').Append(w.Hash).Append('=').Append(w.Ammo);
			text.AppendLine();
			text.Append("face blend ").Append(ped.HeadBlend).Append(" hair colour ").Append(ped.HairColor).Append(" eye colour ").Append(ped.EyeColor);
			foreach (var f in ped.FaceFeatures)
				if (f.Value != 0f)
					text.Append(" f").Append(f.Key).Append('=').Append(f.Value.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
			foreach (var o in ped.Overlays)
				text.Append(" o").Append(o.Key).Append('=').Append(o.Value[0]).Append('/').Append(o.Value[1]);
			return text.ToString();
		}
	}
}
