// Stand-in for ScriptHookVDotNet v3's GTA.Entity: a thing in the in-memory world. It keeps what is set on it
// (position, rotation, heading, health, model, flags …) and lives in the world until deleted. It remembers the
// weapon and the bone of the last hit it took (HostBridge.Damage) until the script clears them.
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
	public enum EntityType
	{
		None = 0,
		Ped = 1,
		Vehicle = 2,
		Prop = 3,
	}

	public abstract class Entity : PoolObject, IEquatable<Entity>
	{
		internal Vector3 position;
		internal Vector3 rotation;
		internal bool exists = true;
		internal Entity attachedTo;
		internal Vector3 attachOffset;
		internal Blip blip;
		internal WeaponHash? lastDamageWeapon;
		internal int lastDamagedBone = -1;

		protected Entity(Model model, Vector3 position, float heading)
			: base(GameState.NewHandle())
		{
			Model = model;
			this.position = position;
			rotation = new Vector3(0f, 0f, NormaliseHeading(heading));
			Health = MaxHealth = 200;
			IsVisible = true;
			IsCollisionEnabled = true;
			GameState.Register(this);
		}

		internal static float NormaliseHeading(float heading)
		{
			heading %= 360f;
			return heading < 0f ? heading + 360f : heading;
		}

		internal virtual void Advance(int ms)
		{
		}

		public Model Model { get; internal set; }
		public abstract EntityType EntityType { get; }

		public virtual Vector3 Position
		{
			get
			{
				if (attachedTo != null && attachedTo.Exists())
					return attachedTo.GetOffsetPosition(attachOffset);
				return position;
			}
			set => position = value;
		}

		public Vector3 PositionNoOffset
		{
			get => Position;
			set => Position = value;
		}

		public Vector3 Rotation
		{
			get => rotation;
			set => rotation = new Vector3(value.X, value.Y, NormaliseHeading(value.Z));
		}

		public virtual float Heading
		{
			get => rotation.Z;
			set => rotation.Z = NormaliseHeading(value);
		}

		public Vector3 ForwardVector
		{
			get
			{
				double r = Heading * System.Math.PI / 180.0;
				return new Vector3((float)-System.Math.Sin(r), (float)System.Math.Cos(r), 0f);
			}
		}

		public Vector3 RightVector
		{
			get
			{
				double r = Heading * System.Math.PI / 180.0;
				return new Vector3((float)System.Math.Cos(r), (float)System.Math.Sin(r), 0f);
			}
		}

		public Vector3 UpVector => Vector3.WorldUp;

		// A point given in this entity's own frame (X right, Y forward, Z up), in world coordinates.
		public Vector3 GetOffsetPosition(Vector3 offset) => Position + RightVector * offset.X + ForwardVector * offset.Y + new Vector3(0f, 0f, offset.Z);

		public Vector3 GetPositionOffset(Vector3 worldCoords)
		{
			Vector3 d = worldCoords - Position;
			return new Vector3(Vector3.Dot(d, RightVector), Vector3.Dot(d, ForwardVector), d.Z);
		}

		public Vector3 LeftPosition => GetOffsetPosition(new Vector3(-1f, 0f, 0f));
		public Vector3 RightPosition => GetOffsetPosition(new Vector3(1f, 0f, 0f));
		public Vector3 FrontPosition => GetOffsetPosition(new Vector3(0f, 1f, 0f));
		public Vector3 RearPosition => GetOffsetPosition(new Vector3(0f, -1f, 0f));
		public Vector3 AbovePosition => Position + new Vector3(0f, 0f, 1f);
		public Vector3 BelowPosition => Position - new Vector3(0f, 0f, 1f);

		public Vector3 Velocity { get; set; }
		public virtual float Speed
		{
			get => Velocity.Length();
			set => Velocity = ForwardVector * value;
		}

		public float HeightAboveGround => Position.Z;

		public int Health { get; set; }
		public int MaxHealth { get; set; }
		public float HealthFloat
		{
			get => Health;
			set => Health = (int)value;
		}

		public virtual bool IsDead => Health <= 0;
		public bool IsAlive => !IsDead;
		public bool IsInvincible { get; set; }
		public bool IsVisible { get; set; }
		public bool IsPersistent { get; set; }
		public bool IsPositionFrozen { get; set; }
		public bool IsCollisionEnabled { get; set; }
		public bool IsRecordingCollisions { get; set; }
		public bool HasGravity { get; set; } = true;
		public bool IsOnScreen => true;
		public bool IsOnFire { get; set; }
		public bool IsInAir => false;
		public bool IsInWater => false;
		public bool IsUpsideDown => false;
		public bool HasCollided { get; set; }
		public bool IsFireProof { get; set; }
		public bool IsBulletProof { get; set; }
		public bool IsExplosionProof { get; set; }
		public bool IsCollisionProof { get; set; }
		public bool IsMeleeProof { get; set; }
		public bool CanBeVisiblyDamaged { get; set; } = true;
		public int Alpha { get; set; } = 255;
		public int LodDistance { get; set; } = 100;
		public bool IsOnlyDamagedByPlayer { get; set; }
		public EntityBoneCollection Bones => new EntityBoneCollection(this);

		public bool IsAttached() => attachedTo != null && attachedTo.Exists();
		public bool IsAttachedTo(Entity entity) => entity != null && (attachedTo == entity || entity.attachedTo == this);
		public Entity AttachedEntity => attachedTo;

		public void AttachTo(Entity entity, Vector3 position = default, Vector3 rotation = default)
		{
			attachedTo = entity;
			attachOffset = position;
		}

		public void AttachTo(EntityBone bone, Vector3 position = default, Vector3 rotation = default)
		{
			AttachTo(bone.Owner, position, rotation);
		}

		public void Detach()
		{
			if (attachedTo != null)
				position = Position;
			attachedTo = null;
		}

		public Blip AttachedBlip => blip != null && blip.Exists() ? blip : null;

		public Blip[] AttachedBlips => AttachedBlip == null ? new Blip[0] : new[] { AttachedBlip };

		public Blip AddBlip()
		{
			blip = new Blip(this);
			return blip;
		}

		public bool IsInRange(Vector3 position, float range) => Position.DistanceTo(position) <= range;
		public bool IsNearEntity(Entity entity, Vector3 bounds)
		{
			Vector3 d = entity.Position - Position;
			return System.Math.Abs(d.X) <= bounds.X && System.Math.Abs(d.Y) <= bounds.Y && System.Math.Abs(d.Z) <= bounds.Z;
		}

		public bool IsInArea(Vector3 minBounds, Vector3 maxBounds)
		{
			Vector3 p = Position;
			return p.X >= minBounds.X && p.Y >= minBounds.Y && p.Z >= minBounds.Z && p.X <= maxBounds.X && p.Y <= maxBounds.Y && p.Z <= maxBounds.Z;
		}

		public bool IsTouching(Entity entity) => entity != null && entity.Position.DistanceTo(Position) < 1.5f;
		public bool HasBeenDamagedBy(Entity entity) => false;
		public bool HasBeenDamagedBy(WeaponHash weapon) => lastDamageWeapon == weapon;
		public bool HasBeenDamagedByAnyWeapon() => lastDamageWeapon != null;
		public bool HasClearLineOfSightTo(Entity entity) => entity != null && entity.Exists();
		public void ClearLastWeaponDamage()
		{
			lastDamageWeapon = null;
		}

		public void ApplyForce(Vector3 direction, Vector3 rotation = default, ForceType forceType = ForceType.MaxForceRot2)
		{
		}

		public void ApplyForceRelative(Vector3 direction, Vector3 rotation = default, ForceType forceType = ForceType.MaxForceRot2)
		{
		}

		public void ResetAlpha() => Alpha = 255;

		public override bool Exists() => exists && GameState.Find(Handle) == this;

		public override void Delete()
		{
			if (!exists)
				return;
			exists = false;
			if (blip != null)
				blip.Delete();
			GameState.Unregister(this);
			OnDeleted();
		}

		internal virtual void OnDeleted()
		{
		}

		public void MarkAsNoLongerNeeded()
		{
			IsPersistent = false;
		}

		public static Entity FromHandle(int handle) => GameState.Find(handle);

		public bool Equals(Entity other) => !ReferenceEquals(other, null) && Handle == other.Handle;
		public override bool Equals(object obj) => obj is Entity e && Equals(e);
		public override int GetHashCode() => Handle;

		public static bool operator ==(Entity left, Entity right) => ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		public static bool operator !=(Entity left, Entity right) => !(left == right);
	}

	public enum ForceType
	{
		MinForce = 0,
		MaxForceRot = 1,
		MinForce2 = 2,
		MaxForceRot2 = 3,
		ForceNoRot = 4,
		ForceRotPlusForce = 5,
	}

	public abstract class PoolObject : INativeValue
	{
		protected PoolObject(int handle)
		{
			Handle = handle;
		}

		public int Handle { get; protected set; }

		public ulong NativeValue
		{
			get => (ulong)Handle;
			set => Handle = unchecked((int)value);
		}

		public abstract bool Exists();
		public abstract void Delete();
	}

	public interface INativeValue
	{
		ulong NativeValue { get; set; }
	}

	public class EntityBone
	{
		internal EntityBone(Entity owner, int index)
		{
			Owner = owner;
			Index = index;
		}

		public Entity Owner { get; }
		public int Index { get; }
		public Bone Tag => (Bone)Index;
		public bool IsValid => Owner != null && Owner.Exists();
		public Vector3 Position => Owner.Position;
		public Vector3 GetOffsetPosition(Vector3 offset) => Owner.GetOffsetPosition(offset);
		public static implicit operator int(EntityBone bone) => bone?.Index ?? -1;
	}

	public class EntityBoneCollection
	{
		readonly Entity owner;

		internal EntityBoneCollection(Entity owner)
		{
			this.owner = owner;
		}

		public EntityBone this[string boneName] => new EntityBone(owner, (int)(Joaat.Hash(boneName) & 0xFFFF));
		public EntityBone this[int boneIndex] => new EntityBone(owner, boneIndex);
		public EntityBone this[Bone boneId] => new EntityBone(owner, (int)boneId);
		public EntityBone Core => new EntityBone(owner, 0);
		public bool Contains(string boneName) => true;
		public EntityBone LastDamaged => new EntityBone(owner, owner.lastDamagedBone);

		public void ClearLastDamaged()
		{
			owner.lastDamagedBone = -1;
		}
	}
}
