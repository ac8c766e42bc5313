// Stand-in for the running game itself: one in-memory world (player, entities, blips, checkpoints, cameras),
// game time, clock, weather, waypoint and stats. Everything else in this stand-in reads and writes it.
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
	internal static class GameState
	{
		/// <summary>
		/// Every frame advances game time by exactly this many milliseconds, whereas in the game
		/// the step follows the real frame rate.
		/// </summary>
		internal const int FrameMs = 16;

		internal static int GameTime;
		internal static int FrameCount;
		internal static int NextHandle;
		internal static Player Player;
		internal static readonly Dictionary<int, Entity> Entities = new Dictionary<int, Entity>();
		internal static readonly List<Blip> Blips = new List<Blip>();
		internal static readonly List<Checkpoint> Checkpoints = new List<Checkpoint>();
		internal static readonly List<Camera> Cameras = new List<Camera>();
		internal static readonly Dictionary<uint, long> Stats = new Dictionary<uint, long>();
		internal static bool WaypointActive;
		internal static Vector3 Waypoint;
		internal static Blip WaypointBlip;
		internal static Weather Weather;
		internal static Camera RenderingCamera;
		internal static bool ScriptCamerasRendering;
		internal static string StreetName;
		internal static string ZoneName;

		// The clock: the time of day in game milliseconds (one game minute passes every two seconds of game time).
		internal static DateTime ClockStart;
		internal static int ClockStartGameTime;

		static GameState()
		{
			Reset();
		}

		internal static int NewHandle() => ++NextHandle;

		internal static void Reset()
		{
			GameTime = 0;
			FrameCount = 0;
			NextHandle = 0;
			Entities.Clear();
			Blips.Clear();
			Checkpoints.Clear();
			Cameras.Clear();
			Stats.Clear();
			WaypointActive = false;
			Waypoint = Vector3.Zero;
			WaypointBlip = null;
			Weather = Weather.ExtraSunny;
			RenderingCamera = null;
			ScriptCamerasRendering = false;
			StreetName = "";
			ZoneName = "";
			ClockStart = new DateTime(2013, 9, 16, 12, 0, 0);
			ClockStartGameTime = 0;
			Player = new Player();
		}

		internal static void Register(Entity entity)
		{
			Entities[entity.Handle] = entity;
		}

		internal static void Unregister(Entity entity)
		{
			Entities.Remove(entity.Handle);
		}

		internal static Entity Find(int handle)
		{
			Entities.TryGetValue(handle, out Entity entity);
			return entity;
		}

		internal static DateTime Clock
		{
			get => ClockStart.AddMinutes((GameTime - ClockStartGameTime) / 2000);
			set
			{
				ClockStart = value;
				ClockStartGameTime = GameTime;
			}
		}

		internal static void AdvanceTime(int ms)
		{
			GameTime += ms;
			foreach (Entity entity in new List<Entity>(Entities.Values))
				entity.Advance(ms);
		}

		internal static void EndFrame()
		{
			FrameCount++;
			Input.EndFrame();
			GTA.UI.Display.EndFrame();
			AdvanceTime(FrameMs);
		}
	}
}
