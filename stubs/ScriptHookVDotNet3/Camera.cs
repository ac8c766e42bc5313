// Stand-in for ScriptHookVDotNet v3's GTA.Camera, ScriptCameraDirector and GameplayCamera: scripted cameras keep
// their position and rotation; whether script cameras render is kept in the game state. GameplayCamera is only
// imported (using static).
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
			GameState.Cameras.Add(this);
		}

		public static Camera Create(string name, bool active) => new Camera(Vector3.Zero, Vector3.Zero, 50f);

		public Vector3 Position { get; set; }
		public Vector3 Rotation { get; set; }

		/// <summary>
		/// Both PointAt overloads do nothing here, so Rotation stays as it was; in the game the
		/// camera turns toward the target.
		/// </summary>
		public void PointAt(Entity target, Vector3 offset = default)
		{
		}

		public void PointAt(Vector3 target)
		{
		}

		public void AttachTo(Entity entity, Vector3 offset)
		{
			// The offset point is copied once, while in the game the camera stays attached and
			// follows the entity.
			Position = entity.GetOffsetPosition(offset);
		}

		public override bool Exists() => exists;

		public override void Delete()
		{
			exists = false;
			GameState.Cameras.Remove(this);
			if (GameState.RenderingCamera == this)
				GameState.RenderingCamera = null;
		}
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
	}
}
