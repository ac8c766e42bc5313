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
			PetrolTankHealth = 1000f;
			FuelLevel = 65f;
			LockStatus = VehicleLockStatus.Unlocked;
		}

		public override EntityType EntityType => EntityType.Vehicle;

		public override float Speed
		{
			get => speed;
			set => speed = value;
		}

		public float ForwardSpeed
		{
			get => speed;
			set => speed = value;
		}

		public bool IsStopped => speed == 0f;
		public bool IsEngineRunning { get; set; }
		public bool IsEngineStarting => false;
		public bool IsDriveable { get; set; } = true;
		public bool IsDamaged { get; set; }
		public bool IsWanted { get; set; }
		public bool IsStolen { get; set; }
		public bool IsSirenActive { get; set; }
		public bool IsSirenSilent { get; set; }
		public bool AreLightsOn { get; set; }
		public bool AreHighBeamsOn { get; set; }
		public bool AreBrakeLightsOn { get; set; }
		public bool IsLeftIndicatorLightOn { get; set; }
		public bool IsRightIndicatorLightOn { get; set; }
		public bool IsInteriorLightOn { get; set; }
		public bool IsSearchLightOn { get; set; }
		public bool IsTaxiLightOn { get; set; }
		public bool IsHandbrakeForcedOn { get; set; }
		public bool IsBurnoutForced { get; set; }
		public bool IsRadioEnabled { get; set; } = true;
		public bool IsConvertible => false;
		public bool IsOnAllWheels => true;
		public bool CanTiresBurst { get; set; } = true;
		public bool CanWheelsBreak { get; set; } = true;
		public bool CanBeVisiblyDamagedFlag { get; set; } = true;
		public bool NeedsToBeHotwired { get; set; }
		public bool PreviouslyOwnedByPlayer { get; set; }
		public bool IsConsideredDestroyed => Health <= 0;
		public override bool IsDead => Health <= 0;
		public float EngineHealth { get; set; }
		public float BodyHealth { get; set; }
		public float PetrolTankHealth { get; set; }
		public float FuelLevel { get; set; }
		public float OilLevel { get; set; }
		public float DirtLevel { get; set; }
		public float CurrentRPM { get; set; }
		public int CurrentGear { get; set; } = 1;
		public int HighGear { get; set; } = 5;
		public float Throttle { get; set; }
		public float Steering { get; set; }
		public float SteeringAngle { get; set; }
		public float EnginePowerMultiplier { get; set; } = 1f;
		public float EngineTorqueMultiplier { get; set; } = 1f;
		public float MaxSpeed { get; set; }
		public float LightsMultiplier { get; set; } = 1f;
		public VehicleLockStatus LockStatus { get; set; }
		public VehicleRoofState RoofState { get; set; }
		public VehicleLandingGearState LandingGearState { get; set; }
		public RadioStation RadioStation { get; set; }
		public string DisplayName => Model.DisplayName;
		public string LocalizedName => Model.DisplayName;
		public string ClassDisplayName => ClassType.ToString();
		public string ClassLocalizedName => ClassType.ToString();
		public VehicleClass ClassType => Model.VehicleClass;
		public VehicleType Type => Model.VehicleType;
		public int PassengerCapacity => Model.SeatCount - 1;

		public VehicleModCollection Mods => mods ?? (mods = new VehicleModCollection(this));
		public VehicleDoorCollection Doors => doors ?? (doors = new VehicleDoorCollection(this));
		public VehicleWindowCollection Windows => windows ?? (windows = new VehicleWindowCollection(this));

		IEnumerable<Ped> Inside => GameState.Entities.Values.OfType<Ped>().Where(p => p.CurrentVehicle == this);

		public Ped Driver => GetPedOnSeat(VehicleSeat.Driver);
		public Ped[] Occupants => Inside.OrderBy(p => (int)p.seat).ToArray();
		public Ped[] Passengers => Inside.Where(p => p.seat != VehicleSeat.Driver).OrderBy(p => (int)p.seat).ToArray();
		public int PassengerCount => Passengers.Length;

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

		public Ped CreateRandomPedOnSeat(VehicleSeat seat) => CreatePedOnSeat(seat, new Model(PedHash.Business01AMY));

		public void Repair()
		{
			Health = MaxHealth;
			EngineHealth = 1000f;
			BodyHealth = 1000f;
			PetrolTankHealth = 1000f;
			IsDamaged = false;
		}

		public void Wash()
		{
			DirtLevel = 0f;
		}

		public void Explode()
		{
			Health = 0;
			EngineHealth = -4000f;
		}

		public void PlaceOnGround()
		{
		}

		public bool PlaceOnNextStreet()
		{
			return true;
		}

		public void SoundHorn(int duration)
		{
		}

		public void StartAlarm()
		{
		}

		public void SetScriptedLightSetting(ScriptedVehicleLightSetting setting)
		{
		}

		public void ApplyDamage(Vector3 position, float damageAmount, float radius)
		{
			BodyHealth -= damageAmount;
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
		public bool IsStoppedAtTrafficLights => false;
		public bool IsLeftHeadLightBroken { get; set; }
		public bool IsRightHeadLightBroken { get; set; }
		public bool IsFrontBumperBrokenOff { get; set; }
		public bool IsRearBumperBrokenOff { get; set; }

		public VehicleWheelCollection Wheels => new VehicleWheelCollection(this);

		public bool ExtraExists(int extra) => Parts.Extras.ContainsKey(extra);
		public bool IsExtraOn(int extra) => Parts.Extras.TryGetValue(extra, out bool on) && on;

		public void ToggleExtra(int extra, bool toggle)
		{
			if (Parts.Extras.ContainsKey(extra))
				Parts.Extras[extra] = toggle;
		}

		public void BringToHalt(float stoppingDistance, int timeToStopFor, bool controlVerticalVelocity = false)
		{
			speed = 0f;
		}

		internal override void OnDeleted()
		{
			foreach (Ped ped in Inside.ToList())
				ped.LeaveVehicleNow();
		}

		public static new Vehicle FromHandle(int handle) => GameState.Find(handle) as Vehicle;
	}

	public enum ScriptedVehicleLightSetting
	{
		NoOverride = 0,
		Off = 1,
		On = 2,
		SetVehicleLightsOn = 3,
		SetVehicleLightsOff = 4,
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
		public bool IsTouchingSurface => true;

		public void Burst() => vehicle.Parts.BurstTyres.Add(Index);
		public void Fix() => vehicle.Parts.BurstTyres.Remove(Index);
	}

	public enum ScriptVehicleWheelIndex
	{
		CarFrontLeftWheel = 0,
		CarFrontRightWheel = 1,
		CarMidLeftWheel = 2,
		CarMidRightWheel = 3,
		CarRearLeftWheel = 4,
		CarRearRightWheel = 5,
		BikeFrontWheel = 0,
		BikeRearWheel = 4,
	}

	public enum VehicleSeat
	{
		None = -3,
		Any = -2,
		Driver = -1,
		Passenger = 0,
		LeftFront = -1,
		RightFront = 0,
		LeftRear = 1,
		RightRear = 2,
		ExtraSeat1 = 3,
		ExtraSeat2 = 4,
		ExtraSeat3 = 5,
		ExtraSeat4 = 6,
		ExtraSeat5 = 7,
		ExtraSeat6 = 8,
		ExtraSeat7 = 9,
		ExtraSeat8 = 10,
		ExtraSeat9 = 11,
		ExtraSeat10 = 12,
		ExtraSeat11 = 13,
		ExtraSeat12 = 14,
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

	public enum VehicleRoofState
	{
		Closed,
		Opening,
		Opened,
		Closing,
	}

	public enum VehicleLandingGearState
	{
		Deployed,
		Closing,
		Opening,
		Retracted,
	}

	public enum RadioStation
	{
		RadioOff = 255,
	}

	public enum VehicleClass
	{
		Compacts = 0,
		Sedans = 1,
		SUVs = 2,
		Coupes = 3,
		Muscle = 4,
		SportsClassics = 5,
		Sports = 6,
		Super = 7,
		Motorcycles = 8,
		OffRoad = 9,
		Industrial = 10,
		Utility = 11,
		Vans = 12,
		Cycles = 13,
		Boats = 14,
		Helicopters = 15,
		Planes = 16,
		Service = 17,
		Emergency = 18,
		Military = 19,
		Commercial = 20,
		Trains = 21,
		OpenWheel = 22,
	}

	public enum VehicleType
	{
		None = -1,
		Automobile = 0,
		Plane = 1,
		Trailer = 2,
		QuadBike = 3,
		Quadbike = 3,
		DraftVehicle = 4,
		SubmarineCar = 5,
		AmphibiousAutomobile = 6,
		AmphibiousQuadBike = 7,
		Heli = 8,
		Blimp = 9,
		Autogyro = 10,
		Bike = 11,
		Bicycle = 12,
		Boat = 13,
		Train = 14,
		Submarine = 15,
	}
}
