// Stand-in for ScriptHookVDotNet v3's GTA.Camera and GameplayCamera: scripted cameras keep their position,
// rotation, field of view, what they point at and whether they render.
using GTA.Math;

namespace GTA
{
	public sealed class Camera : PoolObject
	{
		bool exists = true;

		internal Camera(Vector3 position, Vector3 rotation, float fieldOfView)
			: base(GameState.NewHandle())
		{
			Position = position;
			Rotation = rotation;
			FieldOfView = fieldOfView;
			GameState.Cameras.Add(this);
		}

		public static Camera Create(string name, bool active)
		{
			var camera = new Camera(Vector3.Zero, Vector3.Zero, 50f);
			camera.IsActive = active;
			return camera;
		}

		public Vector3 Position { get; set; }
		public Vector3 Rotation { get; set; }
		public float FieldOfView { get; set; }
		public bool IsActive { get; set; }
		public Entity PointedAtEntity { get; private set; }
		public Vector3 PointedAtPosition { get; private set; }
		public Entity AttachedEntity { get; private set; }
		public Vector3 Direction => (PointedAtEntity != null ? PointedAtEntity.Position : PointedAtPosition) - Position;

		public void PointAt(Entity target, Vector3 offset = default)
		{
			PointedAtEntity = target;
		}

		public void PointAt(Vector3 target)
		{
			PointedAtEntity = null;
			PointedAtPosition = target;
		}

		public void StopPointing()
		{
			PointedAtEntity = null;
		}

		public void AttachTo(Entity entity, Vector3 offset)
		{
			AttachedEntity = entity;
			Position = entity.GetOffsetPosition(offset);
		}

		public void Detach()
		{
			AttachedEntity = null;
		}

		public void InterpTo(Camera to, int duration, int easePosition, int easeRotation)
		{
		}

		public void Shake(CameraShake shakeType, float amplitude)
		{
		}

		public void StopShaking()
		{
		}

		public override bool Exists() => exists;

		public override void Delete()
		{
			exists = false;
			IsActive = false;
			GameState.Cameras.Remove(this);
			if (GameState.RenderingCamera == this)
				GameState.RenderingCamera = null;
		}
	}

	public enum CameraShake
	{
		Hand = 0,
		SmallExplosion = 1,
		MediumExplosion = 2,
		LargeExplosion = 3,
		Jolt = 4,
		VibrateShake = 5,
		RoadVibration = 6,
		Drunk = 7,
		SkyDiving = 8,
		FamilyDrugTrip = 9,
		DeathFail = 10,
	}

	public static class ScriptCameraDirector
	{
		public static void StartRendering(bool ease = false, int easeTime = 3000)
		{
			GameState.ScriptCamerasRendering = true;
		}

		public static void StopRendering(bool ease = false, int easeTime = 3000)
		{
			GameState.ScriptCamerasRendering = false;
			GameState.RenderingCamera = null;
		}

		public static void StopRenderingWithInterp(int easeTime = 3000, bool easeCoordsAsDistanceLerp = true, bool easeFovAsDistanceLerp = false)
		{
			StopRendering();
		}
	}

	public static class GameplayCamera
	{
		public static Vector3 Position => GameState.Player.Character.GetOffsetPosition(new Vector3(0f, -3f, 1f));
		public static Vector3 Rotation => new Vector3(0f, 0f, GameState.Player.Character.Heading);
		public static Vector3 Direction => GameState.Player.Character.ForwardVector;
		public static float RelativeHeading { get; set; }
		public static float RelativePitch { get; set; }
		public static float FieldOfView => 50f;
		public static bool IsRendering => !GameState.ScriptCamerasRendering;

		public static void Shake(CameraShake shakeType, float amplitude)
		{
		}

		public static void StopShaking(bool stopImmediately = true)
		{
		}
	}
}
