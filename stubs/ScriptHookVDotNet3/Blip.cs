// Stand-in for ScriptHookVDotNet v3's GTA.Blip: a map marker kept in the world's blip list (on an entity or a
// position) with the sprite, colour, name and route set on it.
using GTA.Math;

namespace GTA
{
	public sealed class Blip : PoolObject
	{
		bool exists = true;
		Vector3 position;

		internal Blip(Vector3 position, float radius)
			: base(GameState.NewHandle())
		{
			this.position = position;
			Sprite = radius > 0f ? BlipSprite.BigCircle : BlipSprite.Standard;
			Color = BlipColor.White;
			Alpha = 255;
			Scale = 1f;
			GameState.Blips.Add(this);
		}

		internal Blip(Entity entity)
			: this(Vector3.Zero, 0f)
		{
			Entity = entity;
		}

		public Entity Entity { get; }

		public Vector3 Position
		{
			get => Entity != null && Entity.Exists() ? Entity.Position : position;
			set => position = value;
		}

		public BlipSprite Sprite { get; set; }
		public BlipColor Color { get; set; }
		public int Alpha { get; set; }
		public float Scale { get; set; }
		public string Name { get; set; } = "";
		public bool ShowRoute { get; set; }
		public bool IsShortRange { get; set; }

		public override bool Exists() => exists;

		public override void Delete()
		{
			exists = false;
			ShowRoute = false;
			GameState.Blips.Remove(this);
		}
	}

	public enum BlipColor
	{
		White = 0,
		Red = 1,
		Green = 2,
		Blue = 3,
		Yellow = 5,
		Black = 40,
		GoldenrodBright = 46,
	}

	public enum BlipSprite
	{
		Standard = 1,
		Waypoint = 8,
		BigCircle = 9,
		PoliceCarDot = 56,
		PoliceStation = 60,
		GetawayCar = 229,
		Safehouse = 40,
		House = 40,
		Shop = 52,
		Arms = 110,
		GasStation = 361,
		Truck = 477,
		Trailer = 479,
		PersonalVehicleCar = 225,
		PersonalVehicleBike = 226,
		Cannabis = 496,
	}
}
