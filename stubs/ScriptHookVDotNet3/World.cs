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

		/// <summary>
		/// Always the same ped model in this stub, where the game picks a random one.
		/// </summary>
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

		/// <summary>
		/// The dynamic and placeOnGround arguments are ignored, and the prop always has heading 0.
		/// </summary>
		public static Prop CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround)
		{
			if (!model.IsValid)
				return null;
			return new Prop(model, position, 0f);
		}

		public static Blip CreateBlip(Vector3 position) => new Blip(position, 0f);

		/// <summary>
		/// The icon, radius and colour are ignored in this stub.
		/// </summary>
		public static Checkpoint CreateCheckpoint(CheckpointIcon icon, Vector3 position, Vector3 pointTo, float radius, Color color)
		{
			var checkpoint = new Checkpoint(position, pointTo);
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

		public static Ped[] GetAllPeds(params Model[] models) => Near<Ped>(Vector3.Zero, float.MaxValue, models);
		public static Vehicle[] GetAllVehicles(params Model[] models) => Near<Vehicle>(Vector3.Zero, float.MaxValue, models);

		public static Blip[] GetAllBlips(params BlipSprite[] sprites)
		{
			return GameState.Blips.Where(b => b.Exists() && (sprites == null || sprites.Length == 0 || sprites.Contains(b.Sprite))).ToArray();
		}

		public static Ped[] GetNearbyPeds(Ped ped, float radius, params Model[] models)
		{
			return Near<Ped>(ped.Position, radius, models).Where(p => p != ped).ToArray();
		}

		public static Vehicle[] GetNearbyVehicles(Ped ped, float radius, params Model[] models)
		{
			return Near<Vehicle>(ped.Position, radius, models).Where(v => v != ped.CurrentVehicle).ToArray();
		}

		public static Vehicle[] GetNearbyVehicles(Vector3 position, float radius, params Model[] models) => Near<Vehicle>(position, radius, models);

		public static Prop[] GetNearbyProps(Vector3 position, float radius, params Model[] models) => Near<Prop>(position, radius, models);

		public static Vehicle GetClosestVehicle(Vector3 position, float radius, params Model[] models) => Closest<Vehicle>(position, radius, models);
		public static Prop GetClosestProp(Vector3 position, float radius, params Model[] models) => Closest<Prop>(position, radius, models);

		// The game finds the nearest road node; without a road map the given point is the answer.
		public static Vector3 GetNextPositionOnStreet(Vector3 position, bool unoccupied = false) => position;

		/// <summary>
		/// The same name for any position in this stub, where the game looks up the street at that
		/// point.
		/// </summary>
		public static string GetStreetName(Vector3 position) => GameState.StreetName;

		public static string GetZoneLocalizedName(Vector3 position) => GameState.ZoneName;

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

		public static Weather Weather
		{
			get => GameState.Weather;
			set => GameState.Weather = value;
		}

		public static TimeSpan CurrentTimeOfDay
		{
			get => GameState.Clock.TimeOfDay;
			set => GameState.Clock = GameState.Clock.Date + value;
		}

		/// <summary>
		/// Draws nothing in this stub.
		/// </summary>
		public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color, bool bobUpAndDown = false, bool faceCamera = false, bool rotateY = false, string textueDict = null, string textureName = null, bool drawOnEntity = false)
		{
		}

		/// <summary>
		/// Always an empty result with no hit entity in this stub; the game traces the ray through
		/// the world.
		/// </summary>
		public static RaycastResult Raycast(Vector3 source, Vector3 direction, float maxDistance, IntersectFlags options, Entity ignoreEntity = null) => new RaycastResult();
	}

	public struct RaycastResult
	{
		public Entity HitEntity { get; }
	}

	[Flags]
	public enum IntersectFlags
	{
	}

	public enum Weather
	{
		ExtraSunny = 0,
		Raining = 6,
	}

	public enum MarkerType
	{
		VerticalCylinder = 1,
		ThickChevronUp = 2,
		DollarSign = 29,
		HorizontalBars = 30,
	}

	public enum CheckpointIcon
	{
		Standard = 47,
	}

	public class Checkpoint : PoolObject
	{
		bool exists = true;

		internal Checkpoint(Vector3 position, Vector3 pointTo)
			: base(GameState.NewHandle())
		{
			Position = position;
			TargetPosition = pointTo;
		}

		Vector3 position;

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

		public override bool Exists() => exists;

		public override void Delete()
		{
			exists = false;
			GameState.Checkpoints.Remove(this);
		}
	}
}
