// Stand-in for ScriptHookVDotNet v3's GTA.Model: a model hash. Names hash with the game's joaat (lower-cased);
// models load at once. What kind of model a hash is (ped / vehicle / prop, vehicle type and class, seats, name)
// is known for the names this stand-in has seen (Model(string), the hash enums) and for what the host registers.
using System;
using System.Collections.Generic;

namespace GTA
{
	internal enum ModelKind
	{
		Unknown,
		Ped,
		Vehicle,
	}

	internal sealed class ModelInfo
	{
		internal string Name;
		internal ModelKind Kind;
		internal VehicleType VehicleType = VehicleType.Automobile;
		internal VehicleClass VehicleClass = VehicleClass.Sedans;
		internal int Seats = 4;
		internal bool LawEnforcement;

		static readonly Dictionary<int, ModelInfo> known = new Dictionary<int, ModelInfo>();

		internal static ModelInfo Get(int hash)
		{
			Seed();
			known.TryGetValue(hash, out ModelInfo info);
			return info;
		}

		internal static ModelInfo Remember(string name, ModelKind kind)
		{
			Seed();
			int hash = (int)Joaat.Hash(name);
			if (!known.TryGetValue(hash, out ModelInfo info))
			{
				info = new ModelInfo { Name = name.ToLowerInvariant(), Kind = kind };
				known[hash] = info;
			}
			else if (info.Kind == ModelKind.Unknown)
				info.Kind = kind;
			return info;
		}

		static bool seeded;

		// The kinds of the models this stand-in names (game data, not a job's): the hash enums, and vehicle
		// types / classes / seats of the vehicle models the code spawns by name or hash.
		static void Seed()
		{
			if (seeded)
				return;
			seeded = true;
			foreach (PedHash p in Enum.GetValues(typeof(PedHash)))
			{
				string name = HashNames.PedModelName(p.ToString());
				known[unchecked((int)p)] = new ModelInfo { Name = name, Kind = ModelKind.Ped };
			}
			foreach (VehicleHash v in Enum.GetValues(typeof(VehicleHash)))
				known[(int)v] = new ModelInfo { Name = v.ToString().ToLowerInvariant(), Kind = ModelKind.Vehicle };
			SetVehicle("ambulance", VehicleType.Automobile, VehicleClass.Emergency, 4, false);
			SetVehicle("taxi", VehicleType.Automobile, VehicleClass.Sedans, 4, false);
			SetVehicle("speedo", VehicleType.Automobile, VehicleClass.Vans, 2, false);
			SetVehicle("speedo4", VehicleType.Automobile, VehicleClass.Vans, 2, false);
			SetVehicle("rumpo", VehicleType.Automobile, VehicleClass.Vans, 2, false);
			SetVehicle("youga", VehicleType.Automobile, VehicleClass.Vans, 2, false);
			SetVehicle("double", VehicleType.Bike, VehicleClass.Motorcycles, 2, false);
			foreach (string police in new[] { "police", "police2", "police3", "police4", "policeb", "policet", "sheriff", "sheriff2", "fbi", "fbi2", "pranger", "riot" })
				SetVehicle(police, police == "policeb" ? VehicleType.Bike : VehicleType.Automobile, VehicleClass.Emergency, police == "policeb" ? 1 : 4, true);
			foreach (string name in new[] { "mp_m_freemode_01", "mp_f_freemode_01", "player_zero", "player_one", "player_two" })
				Remember(name, ModelKind.Ped);
		}

		internal static void SetVehicle(string name, VehicleType type, VehicleClass vehicleClass, int seats, bool lawEnforcement)
		{
			ModelInfo info = Remember(name, ModelKind.Vehicle);
			info.Kind = ModelKind.Vehicle;
			info.VehicleType = type;
			info.VehicleClass = vehicleClass;
			info.Seats = seats;
			info.LawEnforcement = lawEnforcement;
		}
	}

	public struct Model : IEquatable<Model>
	{
		public Model(int hash)
		{
			Hash = hash;
		}

		public Model(string name)
		{
			Hash = string.IsNullOrEmpty(name) ? 0 : (int)Joaat.Hash(name);
			if (!string.IsNullOrEmpty(name))
				ModelInfo.Remember(name, ModelKind.Unknown);
		}

		public Model(PedHash hash) : this(unchecked((int)hash))
		{
		}

		public Model(VehicleHash hash) : this((int)hash)
		{
		}

		public int Hash { get; }

		ModelInfo Info => ModelInfo.Get(Hash);

		public bool IsValid => Hash != 0;
		public bool IsInCdImage => Hash != 0;
		public bool IsLoaded => Hash != 0;
		public bool IsVehicle => Info?.Kind == ModelKind.Vehicle;
		public bool IsBicycle => IsVehicle && Info.VehicleType == VehicleType.Bicycle;
		public bool IsBike => IsVehicle && Info.VehicleType == VehicleType.Bike;
		public bool IsBoat => IsVehicle && Info.VehicleType == VehicleType.Boat;
		public bool IsLawEnforcementVehicle => IsVehicle && Info.LawEnforcement;
		internal VehicleType VehicleType => Info?.VehicleType ?? VehicleType.Automobile;
		internal VehicleClass VehicleClass => Info?.VehicleClass ?? VehicleClass.Sedans;
		internal int SeatCount => Info?.Seats ?? 4;

		// The vehicle's display name (the upper-cased model name); CARNOTFOUND for a model the game does not know.
		internal string DisplayName => Info?.Name?.ToUpperInvariant() ?? "CARNOTFOUND";

		public bool Request(int timeout) => IsValid;
		public void MarkAsNoLongerNeeded()
		{
		}

		public static implicit operator Model(int hash) => new Model(hash);
		public static implicit operator Model(string name) => new Model(name);
		public static implicit operator Model(PedHash hash) => new Model(hash);
		public static implicit operator Model(VehicleHash hash) => new Model(hash);

		public static bool operator ==(Model left, Model right) => left.Hash == right.Hash;
		public static bool operator !=(Model left, Model right) => left.Hash != right.Hash;

		public bool Equals(Model other) => Hash == other.Hash;
		public override bool Equals(object obj) => obj is Model m && Equals(m);
		public override int GetHashCode() => Hash;
		public override string ToString() => "0x" + ((uint)Hash).ToString("X");
	}
}
