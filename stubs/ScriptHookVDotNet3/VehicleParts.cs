// Stand-in for ScriptHookVDotNet v3's vehicle parts: VehicleModCollection / VehicleMod / VehicleToggleMod,
// VehicleDoorCollection / VehicleDoor and VehicleWindowCollection / VehicleWindow. The state lives on the
// vehicle (VehicleParts) so the natives (SET_VEHICLE_MOD, GET_VEHICLE_DOOR_ANGLE_RATIO …) see the same values.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GTA
{
	// The state of one vehicle's parts.
	internal sealed class VehicleParts
	{
		internal readonly Dictionary<int, int> Mods = new Dictionary<int, int>();
		internal readonly Dictionary<int, bool> Toggles = new Dictionary<int, bool>();
		internal readonly Dictionary<int, float> DoorAngles = new Dictionary<int, float>();
		internal readonly HashSet<int> BrokenDoors = new HashSet<int>();
		internal readonly HashSet<int> RolledDownWindows = new HashSet<int>();
		internal readonly HashSet<int> SmashedWindows = new HashSet<int>();
		internal readonly HashSet<int> Neons = new HashSet<int>();
		internal readonly Dictionary<int, bool> Extras = new Dictionary<int, bool>();
		internal readonly HashSet<int> BurstTyres = new HashSet<int>();
		internal int PrimaryColor;
		internal int SecondaryColor;
		internal int PearlescentColor;
		internal int RimColor;
		internal Color? CustomPrimary;
		internal Color? CustomSecondary;
		internal int WheelType;
		internal int Livery = -1;
		internal int WindowTint = -1;
		internal string Plate = "";
		internal bool CustomTires;
		internal bool DriftTyres;
		internal int XenonColor = 255;

		internal int GetMod(int type) => Mods.TryGetValue(type, out int v) ? v : -1;

		internal void SetMod(int type, int index)
		{
			if (index < 0)
				Mods.Remove(type);
			else
				Mods[type] = index;
		}

		// Another wheel type puts the stock wheels back on, as the game does.
		internal void SetWheelType(int type)
		{
			if (type != WheelType)
			{
				Mods.Remove((int)VehicleModType.FrontWheel);
				Mods.Remove((int)VehicleModType.RearWheel);
			}
			WheelType = type;
		}

		internal float DoorAngle(int door) => DoorAngles.TryGetValue(door, out float v) ? v : 0f;
	}

	public sealed class VehicleModCollection
	{
		readonly Vehicle vehicle;

		internal VehicleModCollection(Vehicle vehicle)
		{
			this.vehicle = vehicle;
		}

		internal VehicleParts Parts => vehicle.Parts;

		public VehicleMod this[VehicleModType modType] => new VehicleMod(vehicle, (int)modType);
		public VehicleToggleMod this[VehicleToggleModType modType] => new VehicleToggleMod(vehicle, (int)modType);

		/// <summary>
		/// Does nothing in this stub, so mods set below take effect without it, while in the game
		/// mods set before the kit is installed have no effect.
		/// </summary>
		public void InstallModKit()
		{
		}

		/// <summary>
		/// Empty in this stub; nothing is loaded for mod names.
		/// </summary>
		public void RequestAdditionTextFile(int timeout = 1000)
		{
		}

		public VehicleColor PrimaryColor
		{
			get => (VehicleColor)Parts.PrimaryColor;
			set => Parts.PrimaryColor = (int)value;
		}

		public VehicleColor SecondaryColor
		{
			get => (VehicleColor)Parts.SecondaryColor;
			set => Parts.SecondaryColor = (int)value;
		}

		public VehicleColor PearlescentColor
		{
			get => (VehicleColor)Parts.PearlescentColor;
			set => Parts.PearlescentColor = (int)value;
		}

		public VehicleColor RimColor
		{
			get => (VehicleColor)Parts.RimColor;
			set => Parts.RimColor = (int)value;
		}

		public Color CustomPrimaryColor
		{
			get => Parts.CustomPrimary ?? Color.Black;
			set => Parts.CustomPrimary = value;
		}

		public Color CustomSecondaryColor
		{
			get => Parts.CustomSecondary ?? Color.Black;
			set => Parts.CustomSecondary = value;
		}

		public bool IsPrimaryColorCustom => Parts.CustomPrimary.HasValue;
		public bool IsSecondaryColorCustom => Parts.CustomSecondary.HasValue;

		public bool IsNeonLightsOn(VehicleNeonLight light) => Parts.Neons.Contains((int)light);

		public void SetNeonLightsOn(VehicleNeonLight light, bool on)
		{
			if (on)
				Parts.Neons.Add((int)light);
			else
				Parts.Neons.Remove((int)light);
		}

		public VehicleWheelType WheelType
		{
			get => (VehicleWheelType)Parts.WheelType;
			set => Parts.SetWheelType((int)value);
		}

		public int Livery
		{
			get => Parts.Livery;
			set => Parts.Livery = value;
		}

		public VehicleWindowTint WindowTint
		{
			get => (VehicleWindowTint)Parts.WindowTint;
			set => Parts.WindowTint = (int)value;
		}

		public string LicensePlate
		{
			get => Parts.Plate;
			set => Parts.Plate = value ?? "";
		}
	}

	public sealed class VehicleMod
	{
		readonly Vehicle vehicle;

		internal VehicleMod(Vehicle vehicle, int type)
		{
			this.vehicle = vehicle;
			Type = (VehicleModType)type;
		}

		public VehicleModType Type { get; }

		public int Index
		{
			get => vehicle.Parts.GetMod((int)Type);
			set => vehicle.Parts.SetMod((int)Type, value);
		}
	}

	public sealed class VehicleToggleMod
	{
		readonly Vehicle vehicle;

		internal VehicleToggleMod(Vehicle vehicle, int type)
		{
			this.vehicle = vehicle;
			Type = (VehicleToggleModType)type;
		}

		public VehicleToggleModType Type { get; }

		public bool IsInstalled
		{
			get => vehicle.Parts.Toggles.TryGetValue((int)Type, out bool v) && v;
			set => vehicle.Parts.Toggles[(int)Type] = value;
		}
	}

	public sealed class VehicleDoorCollection : IEnumerable<VehicleDoor>
	{
		readonly Vehicle vehicle;

		internal VehicleDoorCollection(Vehicle vehicle)
		{
			this.vehicle = vehicle;
		}

		public VehicleDoor this[VehicleDoorIndex index] => new VehicleDoor(vehicle, index);

		public VehicleDoor[] ToArray()
		{
			var list = new List<VehicleDoor>();
			foreach (VehicleDoorIndex i in Enum.GetValues(typeof(VehicleDoorIndex)))
				list.Add(this[i]);
			return list.ToArray();
		}

		public IEnumerator<VehicleDoor> GetEnumerator() => ((IEnumerable<VehicleDoor>)ToArray()).GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class VehicleDoor
	{
		readonly Vehicle vehicle;

		internal VehicleDoor(Vehicle vehicle, VehicleDoorIndex index)
		{
			this.vehicle = vehicle;
			Index = index;
		}

		public VehicleDoorIndex Index { get; }

		public float AngleRatio
		{
			get => vehicle.Parts.DoorAngle((int)Index);
			set => vehicle.Parts.DoorAngles[(int)Index] = value;
		}

		public bool IsOpen => AngleRatio > 0f;
		public bool IsBroken => vehicle.Parts.BrokenDoors.Contains((int)Index);

		/// <summary>
		/// The ratio jumps to 1 at once and both arguments are ignored, while in the game the door
		/// swings open unless told to open instantly.
		/// </summary>
		public void Open(bool loose = false, bool instantly = false) => AngleRatio = 1f;
		/// <summary>
		/// Jumps to 0 at once, ignoring instantly, where the game swings the door shut.
		/// </summary>
		public void Close(bool instantly = false) => AngleRatio = 0f;
	}

	public sealed class VehicleWindowCollection
	{
		readonly Vehicle vehicle;

		internal VehicleWindowCollection(Vehicle vehicle)
		{
			this.vehicle = vehicle;
		}

		public VehicleWindow this[VehicleWindowIndex index] => new VehicleWindow(vehicle, index);

		public bool AreAllWindowsIntact => vehicle.Parts.SmashedWindows.Count == 0;
		public bool AllWindowsIntact => AreAllWindowsIntact;
	}

	public sealed class VehicleWindow
	{
		readonly Vehicle vehicle;

		internal VehicleWindow(Vehicle vehicle, VehicleWindowIndex index)
		{
			this.vehicle = vehicle;
			Index = index;
		}

		public VehicleWindowIndex Index { get; }
		public bool IsRolledDown => vehicle.Parts.RolledDownWindows.Contains((int)Index);
	}

	public enum VehicleModType
	{
		Spoilers = 0,
		FrontBumper = 1,
		RearBumper = 2,
		SideSkirt = 3,
		Exhaust = 4,
		Frame = 5,
		Grille = 6,
		Hood = 7,
		Fender = 8,
		RightFender = 9,
		Roof = 10,
		Engine = 11,
		Brakes = 12,
		Transmission = 13,
		Horns = 14,
		Suspension = 15,
		Armor = 16,
		FrontWheel = 23,
		RearWheel = 24,
		PlateHolder = 25,
		VanityPlates = 26,
		TrimDesign = 27,
		Ornaments = 28,
		Dashboard = 29,
		DialDesign = 30,
		DoorSpeakers = 31,
		Seats = 32,
		SteeringWheels = 33,
		ColumnShifterLevers = 34,
		Plaques = 35,
		Speakers = 36,
		Trunk = 37,
		Hydraulics = 38,
		EngineBlock = 39,
		AirFilter = 40,
		Struts = 41,
		ArchCover = 42,
		Aerials = 43,
		Trim = 44,
		Tank = 45,
		Windows = 46,
		Livery = 48,
	}

	public enum VehicleToggleModType
	{
		Turbo = 18,
		TireSmoke = 20,
		XenonHeadlights = 22,
	}

	public enum VehicleNeonLight
	{
		Left = 0,
		Right = 1,
		Front = 2,
		Back = 3,
	}

	// The code only casts numbers to it.
	public enum VehicleWheelType
	{
	}

	public enum VehicleWindowTint
	{
		Invalid = -1,
		None = 0,
		PureBlack = 1,
		DarkSmoke = 2,
		LightSmoke = 3,
		Stock = 4,
		Limo = 5,
		Green = 6,
	}

	public enum VehicleDoorIndex
	{
		FrontLeftDoor = 0,
		FrontRightDoor = 1,
		BackLeftDoor = 2,
		BackRightDoor = 3,
		Hood = 4,
		Trunk = 5,
	}

	public enum VehicleWindowIndex
	{
		FrontLeftWindow = 0,
		FrontRightWindow = 1,
		BackLeftWindow = 2,
		BackRightWindow = 3,
	}

	public enum VehicleColor
	{
		MetallicBlack = 0,
		MatteBlack = 12,
		MetallicGreen = 50,
	}
}
