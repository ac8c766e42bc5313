// Stand-in for ScriptHookVDotNet v3's GTA.Ped: a person in the in-memory world. It keeps what is set on it
// (health, armour, weapons, seat in a vehicle, relationship group, clothing drawables, face and walk), puts a helmet
// on when it gets on a motorbike, and its tasks end at once (an escort goes on each frame; a leave given outside a
// sequence: when the frame ends).
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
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
		public RelationshipGroup RelationshipGroup { get; set; }
		public bool CanFlyThroughWindscreen { get; set; } = true;
		public bool CanBeDraggedOutOfVehicle { get; set; } = true;
		public bool CanRagdoll { get; set; } = true;
		public bool CanBeTargetted { get; set; } = true;
		public bool BlockPermanentEvents { get; set; }
		public bool IsWearingHelmet { get; set; }
		public bool IsAiming { get; set; }
		public bool IsEnteringVehicle => entering != null;
		public bool IsExitingVehicle => leaving;
		public bool IsOnFoot => !IsInVehicle();

		public WeaponCollection Weapons => weapons ?? (weapons = new WeaponCollection(this));
		public TaskInvoker Task => task ?? (task = new TaskInvoker(this));
		public Style Style => new Style(this);

		public Vehicle CurrentVehicle => vehicle != null && vehicle.Exists() ? vehicle : null;
		public Vehicle LastVehicle { get; internal set; }

		public bool IsInVehicle() => CurrentVehicle != null;
		public bool IsInVehicle(Vehicle vehicle) => vehicle != null && CurrentVehicle == vehicle;
		public bool IsSittingInVehicle() => IsInVehicle();
		public bool IsSittingInVehicle(Vehicle vehicle) => IsInVehicle(vehicle);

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

		public bool HasBeenDamagedByAnyMeleeWeapon() => lastDamageWeapon != null && (WeaponGroups.Of(lastDamageWeapon.Value) == WeaponGroup.Melee || lastDamageWeapon == WeaponHash.Unarmed);

		public void PlayAnimation(CrClipAsset clip, AnimationBlendDelta blendInDelta, bool unknown1, bool unknown2, bool unknown3, float startPhase, AnimationFlags flags)
		{
			Animations.Add(clip.ClipDictionary + "/" + clip.ClipName);
		}

		public void PlayAmbientSpeech(string speechName, SpeechModifier modifier = SpeechModifier.Standard)
		{
		}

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
	}

	[Flags]
	public enum FleeAttributes
	{
		NeverFlee = 512,
	}

	[Flags]
	public enum HelmetPropFlags
	{
		DefaultHelmet = 1,
	}

	public enum SpeechModifier
	{
		Standard = 0,
		AllowRepeat = 1,
		ForceNormal = 6,
		ForceNormalClear = 7,
		ForceShouted = 9,
		ForceShoutedClear = 10,
		ShoutedClear = 35,
	}

	[Flags]
	public enum VehicleDrivingFlags : uint
	{
		SteerAroundObjects = 32,
		UseShortCutLinks = 262144,
	}

	// Stand-in for GTA.Style: a ped's clothing, read through the ped's component slots.
	public class Style
	{
		readonly Ped ped;

		internal Style(Ped ped)
		{
			this.ped = ped;
		}

		public PedComponent this[PedComponentType componentId] => new PedComponent(ped, (int)componentId);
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

		public int Index => ped.GetDrawable(id);
	}

	public enum PedComponentType
	{
		Hair = 2,
	}
}
