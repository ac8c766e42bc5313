// Stand-in for ScriptHookVDotNet v3's GTA.Vehicle: a vehicle in the in-memory world. It keeps what is set on it
// (engine, speed, lock state, fuel, seats and who sits in them, doors, windows, mods, colours, plate …); its horn
// sounds while the player drives it and holds the horn control.
using System;
using System.Collections.Generic;
using System.Linq;
using GTA.Math;

namespace GTA
{
	public sealed class Vehicle : Entity
	{
		VehicleModCollection mods;
		VehicleDoorCollection doors;
		VehicleWindowCollection windows;
		internal float speed;
		internal readonly VehicleParts Parts = new VehicleParts();

		internal Vehicle(Model model, Vector3 position, float heading)
			: base(model, position, heading)
		{
			Health = MaxHealth = 1000;
			EngineHealth = 1000f;
			BodyHealth = 1000f;
			FuelLevel = 65f;
			LockStatus = VehicleLockStatus.Unlocked;
		}

		public override float Speed
		{
			get => speed;
			set => speed = value;
		}

		public bool IsStopped => speed == 0f;
		public bool IsEngineRunning { get; set; }
		public bool IsSirenActive { get; set; }
		public bool AreLightsOn { get; set; }
		public bool AreBrakeLightsOn { get; set; }
		public bool IsLeftIndicatorLightOn { get; set; }
		public bool IsRightIndicatorLightOn { get; set; }
		public bool IsBurnoutForced { get; set; }
		public bool CanTiresBurst { get; set; } = true;
		public bool IsConsideredDestroyed => Health <= 0;
		public override bool IsDead => Health <= 0;
		public float EngineHealth { get; set; }
		public float BodyHealth { get; set; }
		public float FuelLevel { get; set; }
		public float OilLevel { get; set; }
		public float DirtLevel { get; set; }
		public float CurrentRPM { get; set; }
		public int CurrentGear { get; set; } = 1;
		public VehicleLockStatus LockStatus { get; set; }
		public RadioStation RadioStation { get; set; }
		public string DisplayName => Model.DisplayName;
		public VehicleClass ClassType => Model.VehicleClass;
		public VehicleType Type => Model.VehicleType;
		public int PassengerCapacity => Model.SeatCount - 1;

		public VehicleModCollection Mods => mods ?? (mods = new VehicleModCollection(this));
		public VehicleDoorCollection Doors => doors ?? (doors = new VehicleDoorCollection(this));
		public VehicleWindowCollection Windows => windows ?? (windows = new VehicleWindowCollection(this));

		IEnumerable<Ped> Inside => GameState.Entities.Values.OfType<Ped>().Where(p => p.CurrentVehicle == this);

		public Ped Driver => GetPedOnSeat(VehicleSeat.Driver);

		public Ped GetPedOnSeat(VehicleSeat seat) => Inside.FirstOrDefault(p => p.seat == seat);

		public bool IsSeatFree(VehicleSeat seat)
		{
			if (seat == VehicleSeat.Any)
				return FirstFreeSeat() != VehicleSeat.None;
			return (int)seat < Model.SeatCount - 1 && GetPedOnSeat(seat) == null;
		}

		internal VehicleSeat FirstFreeSeat()
		{
			for (int s = -1; s < Model.SeatCount - 1; s++)
			{
				if (GetPedOnSeat((VehicleSeat)s) == null)
					return (VehicleSeat)s;
			}
			return VehicleSeat.None;
		}

		public Ped CreatePedOnSeat(VehicleSeat seat, Model model)
		{
			Ped ped = World.CreatePed(model, Position);
			ped.SetIntoVehicle(this, seat);
			return ped;
		}

		/// <summary>
		/// Always the same ped model in this stub, where the game picks a random one.
		/// </summary>
		public Ped CreateRandomPedOnSeat(VehicleSeat seat) => CreatePedOnSeat(seat, new Model(PedHash.Business01AMY));

		public void Repair()
		{
			Health = MaxHealth;
			EngineHealth = 1000f;
			BodyHealth = 1000f;
		}

		/// <summary>
		/// Does nothing in this stub, unlike the game, which sets the vehicle down on the ground
		/// beneath it.
		/// </summary>
		public void PlaceOnGround()
		{
		}

		/// <summary>
		/// Reports success without moving the vehicle in this stub, where the game moves it to the
		/// nearest road.
		/// </summary>
		public bool PlaceOnNextStreet()
		{
			return true;
		}

		public void SetScriptedLightSetting(ScriptedVehicleLightSetting setting)
		{
		}

		public bool IsBoat => Model.IsBoat;
		public bool IsBike => Model.IsBike;
		public bool IsBicycle => Model.IsBicycle;
		bool hornActive;
		// The horn also sounds while the player drives this vehicle and holds the horn control.
		public bool IsHornActive
		{
			get => hornActive || (Driver == GameState.Player.Character && Input.IsPressed((int)Control.VehicleHorn, false));
			set => hornActive = value;
		}
		/// <summary>
		/// Always false in this stub; the game reports whether the vehicle is waiting at a red
		/// light.
		/// </summary>
		public bool IsStoppedAtTrafficLights => false;
		public bool IsLeftHeadLightBroken { get; set; }
		public bool IsRightHeadLightBroken { get; set; }
		public bool IsFrontBumperBrokenOff { get; set; }
		public bool IsRearBumperBrokenOff { get; set; }

		public VehicleWheelCollection Wheels => new VehicleWheelCollection(this);

		public bool IsExtraOn(int extra) => Parts.Extras.TryGetValue(extra, out bool on) && on;

		public void ToggleExtra(int extra, bool toggle)
		{
			if (Parts.Extras.ContainsKey(extra))
				Parts.Extras[extra] = toggle;
		}

		/// <summary>
		/// Speed drops to zero at once here; the stopping distance and time are ignored, while the
		/// game slows the vehicle over that distance.
		/// </summary>
		public void BringToHalt(float stoppingDistance, int timeToStopFor, bool controlVerticalVelocity = false)
		{
			speed = 0f;
		}

		internal override void OnDeleted()
		{
			foreach (Ped ped in Inside.ToList())
				ped.LeaveVehicleNow();
		}
	}

	// The code only casts numbers to it.
	public enum ScriptedVehicleLightSetting
	{
	}

	// Stand-in for GTA.VehicleWheelCollection / VehicleWheel: a vehicle's wheels and whether their tyres are burst.
	public sealed class VehicleWheelCollection : IEnumerable<VehicleWheel>
	{
		readonly Vehicle vehicle;

		internal VehicleWheelCollection(Vehicle vehicle)
		{
			this.vehicle = vehicle;
		}

		public int Count => vehicle.Model.IsBike || vehicle.Model.IsBicycle ? 2 : 4;

		public VehicleWheel this[int index] => new VehicleWheel(vehicle, index);

		public VehicleWheel this[ScriptVehicleWheelIndex index] => new VehicleWheel(vehicle, (int)index);

		public IEnumerator<VehicleWheel> GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class VehicleWheel
	{
		readonly Vehicle vehicle;

		internal VehicleWheel(Vehicle vehicle, int index)
		{
			this.vehicle = vehicle;
			Index = index;
		}

		public int Index { get; }
		public bool IsBursted => vehicle.Parts.BurstTyres.Contains(Index);
		public bool IsPunctured => IsBursted;
		/// <summary>
		/// Always true in this stub, whatever the wheel rests on.
		/// </summary>
		public bool IsTouchingSurface => true;
	}

	public enum ScriptVehicleWheelIndex
	{
		BikeFrontWheel = 0,
		BikeRearWheel = 4,
	}

	public enum VehicleSeat
	{
		None = -3,
		Any = -2,
		Driver = -1,
		Passenger = 0,
		LeftRear = 1,
		RightRear = 2,
	}

	public enum VehicleLockStatus
	{
		None = 0,
		Unlocked = 1,
		Locked = 2,
		LockedForPlayer = 3,
		StickPlayerInside = 4,
		CanBeBrokenInto = 7,
		CanBeBrokenIntoPersist = 8,
		CannotBeTriedToEnter = 10,
	}

	public enum RadioStation
	{
		RadioOff = 255,
	}

	public enum VehicleClass
	{
		Sedans = 1,
		Motorcycles = 8,
		Vans = 12,
		Cycles = 13,
		Boats = 14,
		Helicopters = 15,
		Planes = 16,
		Emergency = 18,
	}

	public enum VehicleType
	{
		Automobile = 0,
		Plane = 1,
		Trailer = 2,
		QuadBike = 3,
		Quadbike = 3,
		Heli = 8,
		Blimp = 9,
		Bike = 11,
		Bicycle = 12,
		Boat = 13,
		Train = 14,
		Submarine = 15,
	}
}
