// Stand-in for ScriptHookVDotNet v3's GTA.World: creating, finding and searching the entities of the in-memory
// world, blips, checkpoints, cameras, the waypoint, weather and street / zone names.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA.Math;

namespace GTA
{
	public static class World
	{
		static IEnumerable<T> All<T>() where T : Entity => GameState.Entities.Values.OfType<T>().Where(e => e.Exists());

		static T[] Near<T>(Vector3 position, float radius, Model[] models) where T : Entity
		{
			return All<T>()
				.Where(e => e.Position.DistanceTo(position) <= radius && (models == null || models.Length == 0 || models.Contains(e.Model)))
				.OrderBy(e => e.Position.DistanceTo(position))
				.ToArray();
		}

		static T Closest<T>(Vector3 position, float radius, Model[] models) where T : Entity => Near<T>(position, radius, models).FirstOrDefault();

		public static Ped CreatePed(Model model, Vector3 position, float heading = 0f)
		{
			if (!model.IsValid)
				return null;
			return new Ped(model, position, heading);
		}

		public static Ped CreateRandomPed(Vector3 position)
		{
			return new Ped(new Model(PedHash.Business01AMY), position, 0f);
		}

		public static Vehicle CreateVehicle(Model model, Vector3 position, float heading = 0f)
		{
			if (!model.IsValid)
				return null;
			// The game gives every vehicle it makes a plate of its own, 8 characters long.
			var vehicle = new Vehicle(model, position, heading);
			vehicle.Mods.LicensePlate = Plates.Next(100000000).ToString("D8");
			return vehicle;
		}

		static readonly Random Plates = new Random();

		public static Prop CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround)
		{
			if (!model.IsValid)
				return null;
			return new Prop(model, position, 0f);
		}

		public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround)
		{
			Prop prop = CreateProp(model, position, dynamic, placeOnGround);
			if (prop != null)
				prop.Rotation = rotation;
			return prop;
		}

		public static Prop CreatePropNoOffset(Model model, Vector3 position, bool dynamic) => CreateProp(model, position, dynamic, false);

		public static Prop CreatePropNoOffset(Model model, Vector3 position, Vector3 rotation, bool dynamic) => CreateProp(model, position, rotation, dynamic, false);

		public static Blip CreateBlip(Vector3 position) => new Blip(position, 0f);

		public static Blip CreateBlip(Vector3 position, float radius) => new Blip(position, radius);

		public static Checkpoint CreateCheckpoint(CheckpointIcon icon, Vector3 position, Vector3 pointTo, float radius, Color color)
		{
			var checkpoint = new Checkpoint(icon, position, pointTo, radius, color);
			GameState.Checkpoints.Add(checkpoint);
			return checkpoint;
		}

		public static Camera CreateCamera(Vector3 position, Vector3 rotation, float fieldOfView)
		{
			var camera = new Camera(position, rotation, fieldOfView);
			return camera;
		}

		public static Camera RenderingCamera
		{
			get => GameState.RenderingCamera != null && GameState.RenderingCamera.Exists() ? GameState.RenderingCamera : null;
			set
			{
				GameState.RenderingCamera = value;
				GameState.ScriptCamerasRendering = value != null;
			}
		}

		public static void DestroyAllCameras()
		{
			foreach (Camera camera in GameState.Cameras.ToList())
				camera.Delete();
			GameState.RenderingCamera = null;
			GameState.ScriptCamerasRendering = false;
		}

		public static Ped[] GetAllPeds(params Model[] models) => Near<Ped>(Vector3.Zero, float.MaxValue, models);
		public static Vehicle[] GetAllVehicles(params Model[] models) => Near<Vehicle>(Vector3.Zero, float.MaxValue, models);
		public static Prop[] GetAllProps(params Model[] models) => Near<Prop>(Vector3.Zero, float.MaxValue, models);
		public static Entity[] GetAllEntities() => All<Entity>().ToArray();

		public static Blip[] GetAllBlips(params BlipSprite[] sprites)
		{
			return GameState.Blips.Where(b => b.Exists() && (sprites == null || sprites.Length == 0 || sprites.Contains(b.Sprite))).ToArray();
		}

		public static Ped[] GetNearbyPeds(Ped ped, float radius, params Model[] models)
		{
			return Near<Ped>(ped.Position, radius, models).Where(p => p != ped).ToArray();
		}

		public static Ped[] GetNearbyPeds(Vector3 position, float radius, params Model[] models) => Near<Ped>(position, radius, models);

		public static Vehicle[] GetNearbyVehicles(Ped ped, float radius, params Model[] models)
		{
			return Near<Vehicle>(ped.Position, radius, models).Where(v => v != ped.CurrentVehicle).ToArray();
		}

		public static Vehicle[] GetNearbyVehicles(Vector3 position, float radius, params Model[] models) => Near<Vehicle>(position, radius, models);

		public static Prop[] GetNearbyProps(Vector3 position, float radius, params Model[] models) => Near<Prop>(position, radius, models);

		public static Entity[] GetNearbyEntities(Vector3 position, float radius) => Near<Entity>(position, radius, null);

		public static Ped GetClosestPed(Vector3 position, float radius, params Model[] models) => Closest<Ped>(position, radius, models);
		public static Vehicle GetClosestVehicle(Vector3 position, float radius, params Model[] models) => Closest<Vehicle>(position, radius, models);
		public static Prop GetClosestProp(Vector3 position, float radius, params Model[] models) => Closest<Prop>(position, radius, models);

		public static T GetClosest<T>(Vector3 position, params T[] entities) where T : Entity
		{
			return entities.Where(e => e != null).OrderBy(e => e.Position.DistanceTo(position)).FirstOrDefault();
		}

		// The game finds the nearest road node; without a road map the given point is the answer.
		public static Vector3 GetNextPositionOnStreet(Vector3 position, bool unoccupied = false) => position;

		public static Vector3 GetNextPositionOnSidewalk(Vector3 position) => position;

		public static Vector3 GetSafeCoordForPed(Vector3 position, bool sidewalk = true, int flags = 0) => position;

		public static float GetGroundHeight(Vector3 position) => 0f;

		public static string GetStreetName(Vector3 position) => GameState.StreetName;

		public static string GetStreetName(Vector3 position, out string crossingRoad)
		{
			crossingRoad = "";
			return GameState.StreetName;
		}

		public static string GetZoneLocalizedName(Vector3 position) => GameState.ZoneName;

		public static string GetZoneDisplayName(Vector3 position) => GameState.ZoneName;

		public static Vector3 WaypointPosition
		{
			get => GameState.WaypointActive ? GameState.Waypoint : Vector3.Zero;
			set
			{
				GameState.Waypoint = value;
				GameState.WaypointActive = true;
			}
		}

		public static Blip WaypointBlip
		{
			get
			{
				if (!GameState.WaypointActive)
					return null;
				if (GameState.WaypointBlip == null || !GameState.WaypointBlip.Exists())
				{
					GameState.WaypointBlip = new Blip(GameState.Waypoint, 0f) { Sprite = BlipSprite.Waypoint };
				}
				GameState.WaypointBlip.Position = GameState.Waypoint;
				return GameState.WaypointBlip;
			}
		}

		public static void RemoveWaypoint()
		{
			GameState.WaypointActive = false;
		}

		public static Weather Weather
		{
			get => GameState.Weather;
			set => GameState.Weather = value;
		}

		public static Weather NextWeather
		{
			get => GameState.Weather;
			set => GameState.Weather = value;
		}

		public static void TransitionToWeather(Weather weather, float duration) => GameState.Weather = weather;

		public static DateTime CurrentDate
		{
			get => GameState.Clock;
			set => GameState.Clock = value;
		}

		public static TimeSpan CurrentTimeOfDay
		{
			get => GameState.Clock.TimeOfDay;
			set => GameState.Clock = GameState.Clock.Date + value;
		}

		public static bool IsClockPaused
		{
			get => GameState.ClockPaused;
			set
			{
				DateTime now = GameState.Clock;
				GameState.ClockPaused = value;
				GameState.Clock = now;
			}
		}

		public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color, bool bobUpAndDown = false, bool faceCamera = false, bool rotateY = false, string textueDict = null, string textureName = null, bool drawOnEntity = false)
		{
		}

		public static void DrawLightWithRange(Vector3 position, Color color, float range, float intensity)
		{
		}

		public static void AddExplosion(Vector3 position, ExplosionType type, float radius, float cameraShake, Ped owner = null, bool isAudible = true, bool isInvisible = false)
		{
		}

		public static RaycastResult Raycast(Vector3 source, Vector3 target, IntersectFlags options, Entity ignoreEntity = null) => new RaycastResult(target);

		public static RaycastResult Raycast(Vector3 source, Vector3 direction, float maxDistance, IntersectFlags options, Entity ignoreEntity = null) => new RaycastResult(source + direction * maxDistance);

		public static void ClearArea(Vector3 position, float radius)
		{
		}

		public static void SetBlackout(bool enable)
		{
		}
	}

	public struct RaycastResult
	{
		internal RaycastResult(Vector3 end)
		{
			HitPosition = end;
			DidHit = false;
			HitEntity = null;
			SurfaceNormal = Vector3.WorldUp;
			MaterialHash = 0;
		}

		public bool DidHit { get; }
		public Entity HitEntity { get; }
		public Vector3 HitPosition { get; }
		public Vector3 SurfaceNormal { get; }
		public int MaterialHash { get; }
	}

	[Flags]
	public enum IntersectFlags
	{
		None = 0,
		Map = 1,
		MissionEntities = 2,
		Peds = 12,
		Objects = 16,
		Water = 32,
		Foliage = 256,
		Everything = -1,
	}

	public enum Weather
	{
		Unknown = -1,
		ExtraSunny = 0,
		Clear = 1,
		Clouds = 2,
		Smog = 3,
		Foggy = 4,
		Overcast = 5,
		Raining = 6,
		ThunderStorm = 7,
		Clearing = 8,
		Neutral = 9,
		Snowing = 10,
		Blizzard = 11,
		Snowlight = 12,
		Christmas = 13,
		Halloween = 14,
	}

	public enum MarkerType
	{
		UpsideDownCone = 0,
		VerticalCylinder = 1,
		ThickChevronUp = 2,
		ThinChevronUp = 3,
		CheckeredFlagRect = 4,
		CheckeredFlagCircle = 5,
		VerticleCircle = 6,
		PlaneModel = 7,
		LostMCDark = 8,
		LostMCLight = 9,
		Number0 = 10,
		HorizontalCircleFat = 23,
		HorizontalCircleSkinny = 25,
		HorizontalSplitArrowCircle = 26,
		DebugSphere = 28,
		DollarSign = 29,
		HorizontalBars = 30,
		WolfHead = 31,
	}

	public enum ExplosionType
	{
		Grenade = 0,
		Car = 7,
	}

	public enum CheckpointIcon
	{
		CylinderSingleArrow = 0,
		CylinderDoubleArrow = 1,
		CylinderTripleArrow = 2,
		CylinderCycleArrow = 3,
		CylinderCheckerboard = 4,
		Standard = 47,
	}

	public class Checkpoint : PoolObject
	{
		bool exists = true;

		internal Checkpoint(CheckpointIcon icon, Vector3 position, Vector3 pointTo, float radius, Color color)
			: base(GameState.NewHandle())
		{
			Icon = icon;
			Position = position;
			TargetPosition = pointTo;
			Radius = radius;
			Color = color;
		}

		Vector3 position;

		public CheckpointIcon Icon { get; set; }
		// A deleted checkpoint is gone from the world: its position reads as zero and cannot be set.
		public Vector3 Position
		{
			get => exists ? position : Vector3.Zero;
			set
			{
				if (exists)
					position = value;
			}
		}
		public Vector3 TargetPosition { get; set; }
		public float Radius { get; set; }
		public Color Color { get; set; }

		public override bool Exists() => exists;

		public override void Delete()
		{
			exists = false;
			GameState.Checkpoints.Remove(this);
		}
	}
}
