// Stand-in for ScriptHookVDotNet v3's GTA.Ped: a person in the in-memory world. It keeps what is set on it
// (health, armour, weapons, seat in a vehicle, relationship group, clothing drawables, face and walk), puts a helmet
// on when it gets on a motorbike, and its tasks end at once (an escort goes on each frame; a leave given outside a
// sequence: when the frame ends).
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
	public enum Gender
	{
		Male,
		Female,
	}

	public sealed class Ped : Entity
	{
		internal Vehicle vehicle;
		internal VehicleSeat seat = VehicleSeat.None;
		internal readonly Dictionary<int, int[]> components = new Dictionary<int, int[]>();
		internal readonly Dictionary<int, int[]> props = new Dictionary<int, int[]>();
		internal readonly HashSet<string> Animations = new HashSet<string>();
		WeaponCollection weapons;
		TaskInvoker task;

		internal Ped(Model model, Vector3 position, float heading)
			: base(model, position, heading)
		{
		}

		// A task that goes on frame after frame (an escort), until the ped is given another task.
		internal Action Ongoing;

		internal override void Advance(int ms)
		{
			Ongoing?.Invoke();
			if (entering != null)
			{
				SetIntoVehicle(entering, enteringSeat);
				entering = null;
			}
			if (leaving)
			{
				leaving = false;
				LeaveVehicleNow();
			}
		}

		public override EntityType EntityType => EntityType.Ped;

		public override Vector3 Position
		{
			get => vehicle != null && vehicle.Exists() ? vehicle.Position : base.Position;
			set
			{
				if (vehicle != null)
					LeaveVehicleNow();
				base.Position = value;
			}
		}

		public override float Speed
		{
			get => vehicle != null && vehicle.Exists() ? vehicle.Speed : base.Speed;
			set => base.Speed = value;
		}

		public int Armor { get; set; }
		public float ArmorFloat
		{
			get => Armor;
			set => Armor = (int)value;
		}

		public int Money { get; set; }
		public int Accuracy { get; set; } = 50;
		public Gender Gender => Model.IsFemalePed ? Gender.Female : Gender.Male;
		public bool IsPlayer => GameState.Player != null && GameState.Player.Character == this;
		public bool IsHuman => true;
		public RelationshipGroup RelationshipGroup { get; set; }
		public bool CanFlyThroughWindscreen { get; set; } = true;
		public bool CanBeDraggedOutOfVehicle { get; set; } = true;
		public bool CanBeKnockedOffBike { get; set; } = true;
		public bool CanRagdoll { get; set; } = true;
		public bool CanSufferCriticalHits { get; set; } = true;
		public bool CanWrithe { get; set; } = true;
		public bool CanSwitchWeapons { get; set; } = true;
		public bool CanWearHelmet { get; set; } = true;
		public bool CanBeTargetted { get; set; } = true;
		public bool BlockPermanentEvents { get; set; }
		public bool AlwaysKeepTask { get; set; }
		public bool IsEnemy { get; set; }
		public bool IsPriorityTargetForEnemies { get; set; }
		public bool IsWearingHelmet { get; set; }
		public bool IsAiming { get; set; }
		public bool IsShooting { get; set; }
		public bool IsRagdoll { get; set; }
		public bool IsSwimming => false;
		public bool IsFalling => false;
		public bool IsRunning => false;
		public bool IsSprinting => false;
		public bool IsWalking => false;
		public bool IsStopped => Speed == 0f;
		public bool IsIdle => true;
		public bool IsInjured => Health < 100 && Health > 0;
		public bool IsFleeing => false;
		public bool IsInCombat => false;
		public bool IsInMeleeCombat => false;
		public bool IsReloading => false;
		public bool IsGettingUp => false;
		public bool IsInCover => false;
		public bool IsProne => false;
		public bool IsCuffed { get; set; }
		internal bool UsingPhone;
		public bool IsDucking { get; set; }
		public bool IsEnteringVehicle => entering != null;
		public bool IsExitingVehicle => leaving;
		public bool IsJacking => false;
		public bool IsBeingJacked => false;
		public bool IsInPoliceVehicle => vehicle != null && vehicle.Exists() && vehicle.ClassType == VehicleClass.Emergency;
		public bool IsOnFoot => !IsInVehicle();
		public bool IsOnBike => IsInVehicle() && (vehicle.Model.IsBike || vehicle.Model.IsBicycle);
		public bool IsInBoat => IsInVehicle() && vehicle.Model.IsBoat;
		public bool IsInHeli => IsInVehicle() && vehicle.Model.IsHelicopter;
		public bool IsInPlane => IsInVehicle() && vehicle.Model.IsPlane;
		public bool IsInFlyingVehicle => IsInHeli || IsInPlane;
		public bool IsInTaxi => IsInVehicle() && vehicle.Model.Hash == (int)VehicleHash.Taxi;
		public bool IsInTrain => false;
		public bool IsInSub => false;
		public float MaxDrivingSpeed { get; set; }
		public DrivingStyle DrivingStyle { get; set; }
		public float DrivingSpeed { get; set; }
		public int ShootRate { get; set; }
		public FiringPattern FiringPattern { get; set; }
		public PedGroup PedGroup { get; set; }
		public int SeatIndex => (int)seat;
		public VehicleSeat SeatIndexInVehicle => seat;

		public WeaponCollection Weapons => weapons ?? (weapons = new WeaponCollection(this));
		public TaskInvoker Task => task ?? (task = new TaskInvoker(this));
		public Style Style => new Style(this);

		public Vehicle CurrentVehicle => vehicle != null && vehicle.Exists() ? vehicle : null;
		public Vehicle LastVehicle { get; internal set; }
		public Vehicle VehicleTryingToEnter => null;

		public bool IsInVehicle() => CurrentVehicle != null;
		public bool IsInVehicle(Vehicle vehicle) => vehicle != null && CurrentVehicle == vehicle;
		public bool IsSittingInVehicle() => IsInVehicle();
		public bool IsSittingInVehicle(Vehicle vehicle) => IsInVehicle(vehicle);
		public bool IsInAnyVehicle() => IsInVehicle();

		public void SetIntoVehicle(Vehicle vehicle, VehicleSeat seat)
		{
			if (vehicle == null || !vehicle.Exists())
				return;
			if (seat == VehicleSeat.Any)
				seat = vehicle.FirstFreeSeat();
			if (seat == VehicleSeat.None)
				return;
			Ped occupant = vehicle.GetPedOnSeat(seat);
			if (occupant != null && occupant != this)
				occupant.LeaveVehicleNow();
			if (this.vehicle != null)
				LeaveVehicleNow();
			this.vehicle = vehicle;
			this.seat = seat;
			LastVehicle = vehicle;
			// Getting on a motorbike puts a helmet on, as the game does by default.
			if (vehicle.Model.IsBike)
				IsWearingHelmet = true;
		}

		// Set by a leave-vehicle task or the host: getting out takes a moment, so the ped is out once game time passes.
		internal bool leaving;

		// Set by the host: getting in takes a moment too, so the ped is seated once game time passes.
		internal Vehicle entering;
		internal VehicleSeat enteringSeat;

		internal void LeaveVehicleNow()
		{
			if (vehicle == null)
				return;
			Vehicle left = vehicle;
			vehicle = null;
			seat = VehicleSeat.None;
			if (left.Exists())
				position = left.GetOffsetPosition(new Vector3(-2f, 0f, 0f));
		}

		internal override void OnDeleted()
		{
			vehicle = null;
		}

		public bool BlocksAnyDamageButHasReactions { get; set; }
		public bool KeepTaskWhenMarkedAsNoLongerNeeded { get; set; }
		public WeaponHash CauseOfDeath { get; internal set; }

		public void SetIsPersistentNoClearTask(bool value) => IsPersistent = value;

		public void SetFleeAttributes(FleeAttributes attributes, bool value)
		{
		}

		public void GiveHelmet(bool canBeRemovedByPed, HelmetPropFlags helmetFlag, int textureIndex)
		{
			IsWearingHelmet = true;
		}

		public void RemoveHelmet(bool instantly)
		{
			IsWearingHelmet = false;
		}

		public bool HasBeenDamagedByAnyMeleeWeapon() => lastDamageWeapon != null && (WeaponGroups.Of(lastDamageWeapon.Value) == WeaponGroup.Melee || lastDamageWeapon == WeaponHash.Unarmed);

		public void PlayAnimation(CrClipAsset clip, AnimationBlendDelta blendInDelta, bool unknown1, bool unknown2, bool unknown3, float startPhase, AnimationFlags flags)
		{
			Animations.Add(clip.ClipDictionary + "/" + clip.ClipName);
		}

		public void Kill() => Health = 0;

		public void Resurrect()
		{
			Health = MaxHealth;
		}

		public void ApplyDamage(int damageAmount)
		{
			Health -= damageAmount;
		}

		public void ClearBloodDamage()
		{
		}

		public void ResetVisibleDamage()
		{
		}

		public void ClearVisibleDamage()
		{
		}

		public void RandomizeOutfit()
		{
		}

		public void SetDefaultClothes()
		{
			components.Clear();
			props.Clear();
		}

		public void PlayAmbientSpeech(string speechName, SpeechModifier modifier = SpeechModifier.Standard)
		{
		}

		public void PlayAmbientSpeech(string speechName, string voiceName, SpeechModifier modifier = SpeechModifier.Standard)
		{
		}

		public void SetConfigFlag(int flagID, bool value)
		{
			ConfigFlags[flagID] = value;
		}

		public bool GetConfigFlag(int flagID) => ConfigFlags.TryGetValue(flagID, out bool v) && v;

		internal readonly Dictionary<int, bool> ConfigFlags = new Dictionary<int, bool>();

		public bool IsHeadtracking(Entity entity) => false;

		public Ped Clone(float heading = 0f)
		{
			Ped clone = new Ped(Model, Position, heading);
			foreach (var pair in components)
				clone.components[pair.Key] = (int[])pair.Value.Clone();
			foreach (var pair in props)
				clone.props[pair.Key] = (int[])pair.Value.Clone();
			return clone;
		}

		public void Clone() => Clone(Heading);

		public bool IsInCombatAgainst(Ped target) => false;
		public Ped GetJacker() => null;
		public Ped GetJackTarget() => null;
		public Ped GetKiller() => null;
		public Entity Killer => null;

		// Clothing: drawable / texture / palette of each component slot, and prop index / texture of each prop slot.
		internal int GetDrawable(int component) => components.TryGetValue(component, out int[] v) ? v[0] : 0;
		internal int GetTexture(int component) => components.TryGetValue(component, out int[] v) ? v[1] : 0;
		internal void SetComponent(int component, int drawable, int texture, int palette)
		{
			components[component] = new[] { drawable, texture, palette };
		}

		internal int GetPropIndex(int anchor) => props.TryGetValue(anchor, out int[] v) ? v[0] : -1;
		internal int GetPropTexture(int anchor) => props.TryGetValue(anchor, out int[] v) ? v[1] : -1;
		internal void SetProp(int anchor, int index, int texture)
		{
			if (index < 0)
				props.Remove(anchor);
			else
				props[anchor] = new[] { index, texture };
		}

		// The face and walk: head blend parent, face features (index -> scale), head overlays (slot -> index, colour),
		// hair and eye colour, movement clip set ("" for the default walk).
		internal int HeadBlend;
		internal readonly Dictionary<int, float> FaceFeatures = new Dictionary<int, float>();
		internal readonly Dictionary<int, int[]> Overlays = new Dictionary<int, int[]>();
		internal int HairColor;
		internal int EyeColor;
		internal string Walk = "";

		internal void SetOverlay(int slot, int index, int? color)
		{
			int[] v = Overlays.TryGetValue(slot, out int[] old) ? old : new[] { 255, 0 };
			Overlays[slot] = new[] { color.HasValue ? v[0] : index, color ?? v[1] };
		}

		public static new Ped FromHandle(int handle) => GameState.Find(handle) as Ped;
	}

	[Flags]
	public enum FleeAttributes
	{
		None = 0,
		UseCover = 1,
		UseVehicle = 2,
		CanScream = 4,
		PreferPavements = 8,
		WanderAtEnd = 16,
		LookForCrowds = 32,
		ReturnToOriginalPositionAfterFlee = 64,
		DisableHandsUp = 128,
		UpdateToNearestHatedPed = 256,
		NeverFlee = 512,
		DisableCover = 1024,
		DisableExitVehicle = 2048,
	}

	[Flags]
	public enum HelmetPropFlags
	{
		None = 0,
		DefaultHelmet = 1,
		BikeHelmet = 2,
		FireproofHelmet = 4,
	}

	public enum SpeechModifier
	{
		Standard = 0,
		AllowRepeat = 1,
		Beat = 2,
		Force = 3,
		ForceFrontend = 4,
		ForceNoRepeatFrontend = 5,
		ForceNormal = 6,
		ForceNormalClear = 7,
		ForceNormalCritical = 8,
		ForceShouted = 9,
		ForceShoutedClear = 10,
		ForceShoutedCritical = 11,
		ForcePreloadOnly = 12,
		Megaphone = 13,
		Helicopter = 14,
		ForceMegaphone = 15,
		ForceHelicopter = 16,
		Interrupt = 17,
		InterruptShouted = 18,
		InterruptShoutedClear = 19,
		InterruptShoutedCritical = 20,
		InterruptNoForce = 21,
		InterruptFrontend = 22,
		InterruptNoForceFrontend = 23,
		AddBlip = 24,
		AddBlipAllowRepeat = 25,
		AddBlipForce = 26,
		AddBlipShouted = 27,
		AddBlipShoutedForce = 28,
		AddBlipInterrupt = 29,
		AddBlipInterruptForce = 30,
		ForcePreloadOnlyShouted = 31,
		ForcePreloadOnlyShoutedClear = 32,
		ForcePreloadOnlyShoutedCritical = 33,
		Shouted = 34,
		ShoutedClear = 35,
		ShoutedCritical = 36,
	}

	public enum FiringPattern : uint
	{
		Default = 0,
		FullAuto = 0xC6EE6B4C,
	}

	public enum DrivingStyle
	{
		Normal = 786603,
		IgnoreLights = 2883621,
		SometimesOvertakeTraffic = 5,
		Rushed = 1074528293,
		AvoidTraffic = 786468,
		AvoidTrafficExtremely = 6,
	}

	[Flags]
	public enum VehicleDrivingFlags : uint
	{
		None = 0,
		StopForVehicles = 1,
		StopForPeds = 2,
		SwerveAroundAllVehicles = 4,
		SteerAroundStationaryVehicles = 8,
		SteerAroundPeds = 16,
		SteerAroundObjects = 32,
		DontSteerAroundPlayerPed = 64,
		StopAtTrafficLights = 128,
		GoOffRoadWhenAvoiding = 256,
		AllowGoingWrongWay = 512,
		DriveInReverse = 1024,
		UseWanderFallbackInsteadOfStraightLine = 2048,
		AvoidRestrictedAreas = 4096,
		PreventBackgroundPathfinding = 8192,
		AdjustCruiseSpeedBasedOnRoadSpeed = 16384,
		UseShortCutLinks = 262144,
		ChangeLanesAroundObstructions = 524288,
		UseSwitchedOffNodes = 2097152,
		PreferNavmeshRoute = 4194304,
		PlaneTaxiMode = 8388608,
		ForceStraightLine = 16777216,
		UseStringPullingAtJunctions = 33554432,
		TryToAvoidHighways = 536870912,
		ForceJoinInRoadDirection = 1073741824,
		StopAtDestination = 2147483648,
	}

	public class PedGroup : PoolObject
	{
		readonly List<Ped> members = new List<Ped>();

		public PedGroup()
			: base(GameState.NewHandle())
		{
		}

		public Ped Leader { get; private set; }
		public int MemberCount => members.Count;

		public void Add(Ped ped, bool leader)
		{
			if (leader)
				Leader = ped;
			else if (!members.Contains(ped))
				members.Add(ped);
			ped.PedGroup = this;
		}

		public void Remove(Ped ped)
		{
			members.Remove(ped);
		}

		public bool Contains(Ped ped) => members.Contains(ped) || Leader == ped;

		public override bool Exists() => true;

		public override void Delete()
		{
			members.Clear();
		}
	}

	// Stand-in for GTA.Style: a ped's clothing, read and written through the ped's component / prop slots.
	public class Style
	{
		readonly Ped ped;

		internal Style(Ped ped)
		{
			this.ped = ped;
		}

		public PedComponent this[PedComponentType componentId] => new PedComponent(ped, (int)componentId);
		public PedProp this[PedPropType propId] => new PedProp(ped, (int)propId);

		public void RandomizeOutfit()
		{
		}

		public void SetDefaultClothes() => ped.SetDefaultClothes();
		public void ClearProps()
		{
			ped.props.Clear();
		}
	}

	public class PedComponent
	{
		readonly Ped ped;
		readonly int id;

		internal PedComponent(Ped ped, int id)
		{
			this.ped = ped;
			this.id = id;
		}

		public int Index
		{
			get => ped.GetDrawable(id);
			set => ped.SetComponent(id, value, 0, 0);
		}

		public int TextureIndex
		{
			get => ped.GetTexture(id);
			set => ped.SetComponent(id, Index, value, 0);
		}

		public int Count => Native.NativeState.DrawableCount;
		public int TextureCount => Native.NativeState.TextureCount;

		public bool SetVariation(int index, int textureIndex = 0)
		{
			ped.SetComponent(id, index, textureIndex, 0);
			return true;
		}
	}

	public class PedProp
	{
		readonly Ped ped;
		readonly int id;

		internal PedProp(Ped ped, int id)
		{
			this.ped = ped;
			this.id = id;
		}

		public int Index
		{
			get => ped.GetPropIndex(id) + 1;
			set => ped.SetProp(id, value - 1, 0);
		}

		public int TextureIndex
		{
			get => System.Math.Max(ped.GetPropTexture(id), 0);
			set => ped.SetProp(id, ped.GetPropIndex(id), value);
		}

		public int Count => Native.NativeState.DrawableCount + 1;
		public int TextureCount => Native.NativeState.TextureCount;

		public bool SetVariation(int index, int textureIndex = 0)
		{
			ped.SetProp(id, index - 1, textureIndex);
			return true;
		}
	}

	public enum PedComponentType
	{
		Face = 0,
		Head = 1,
		Hair = 2,
		Torso = 3,
		Legs = 4,
		Hands = 5,
		Shoes = 6,
		Special1 = 7,
		Special2 = 8,
		Special3 = 9,
		Textures = 10,
		Torso2 = 11,
	}

	public enum PedPropType
	{
		Hats = 0,
		Glasses = 1,
		EarPieces = 2,
		Unknown3 = 3,
		Unknown4 = 4,
		Unknown5 = 5,
		Watches = 6,
		Wristbands = 7,
	}
}
