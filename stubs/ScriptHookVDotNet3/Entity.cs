// Stand-in for ScriptHookVDotNet v3's GTA.Entity: a thing in the in-memory world. It keeps what is set on it
// (position, heading, health, model, flags …) and lives in the world until deleted. It remembers the
// weapon and the bone of the last hit it took (HostBridge.Damage) until the script clears them.
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
	public abstract class Entity : PoolObject, IEquatable<Entity>
	{
		internal Vector3 position;
		internal float heading;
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
			this.heading = NormaliseHeading(heading);
			Health = MaxHealth = 200;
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

		public virtual float Heading
		{
			get => heading;
			set => heading = NormaliseHeading(value);
		}

		public Vector3 ForwardVector
		{
			get
			{
				double r = Heading * System.Math.PI / 180.0;
				// Built from the heading alone with Z always 0, so a pitched entity still faces
				// level, unlike the game's vector; heading 90 gives (-1, 0, 0).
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

		// A point given in this entity's own frame (X right, Y forward, Z up), in world coordinates.
		public Vector3 GetOffsetPosition(Vector3 offset) => Position + RightVector * offset.X + ForwardVector * offset.Y + new Vector3(0f, 0f, offset.Z);

		public Vector3 LeftPosition => GetOffsetPosition(new Vector3(-1f, 0f, 0f));
		public Vector3 FrontPosition => GetOffsetPosition(new Vector3(0f, 1f, 0f));
		public Vector3 RearPosition => GetOffsetPosition(new Vector3(0f, -1f, 0f));
		public Vector3 AbovePosition => Position + new Vector3(0f, 0f, 1f);

		public Vector3 Velocity { get; set; }
		public virtual float Speed
		{
			get => Velocity.Length();
			set => Velocity = ForwardVector * value;
		}

		/// <summary>
		/// Measured from z = 0, not from the ground under the entity as in the game.
		/// </summary>
		public float HeightAboveGround => Position.Z;

		public int Health { get; set; }
		public int MaxHealth { get; set; }

		public virtual bool IsDead => Health <= 0;
		public bool IsAlive => !IsDead;
		public bool IsInvincible { get; set; }
		public bool IsPersistent { get; set; }
		public bool IsPositionFrozen { get; set; }
		public bool IsCollisionEnabled { get; set; }
		/// <summary>
		/// Always false in this stub, where the game reports a flipped entity.
		/// </summary>
		public bool IsUpsideDown => false;
		public bool HasCollided { get; set; }
		public bool CanBeVisiblyDamaged { get; set; } = true;
		public EntityBoneCollection Bones => new EntityBoneCollection(this);

		public bool IsAttachedTo(Entity entity) => entity != null && (attachedTo == entity || entity.attachedTo == this);

		public void AttachTo(Entity entity, Vector3 position = default, Vector3 rotation = default)
		{
			// The rotation argument is ignored, unlike the game, which also turns the attached
			// entity.
			attachedTo = entity;
			attachOffset = position;
		}

		public void AttachTo(EntityBone bone, Vector3 position = default, Vector3 rotation = default)
		{
			// The bone is dropped and the entity attaches to the bone's owner; EntityBone.Position
			// likewise gives the owner's position.
			AttachTo(bone.Owner, position, rotation);
		}

		public Blip AttachedBlip => blip != null && blip.Exists() ? blip : null;

		public Blip AddBlip()
		{
			blip = new Blip(this);
			return blip;
		}

		public bool HasBeenDamagedBy(WeaponHash weapon) => lastDamageWeapon == weapon;
		public bool HasBeenDamagedByAnyWeapon() => lastDamageWeapon != null;
		/// <summary>
		/// True for any existing target, without the game's line-of-sight test.
		/// </summary>
		public bool HasClearLineOfSightTo(Entity entity) => entity != null && entity.Exists();
		public void ClearLastWeaponDamage()
		{
			lastDamageWeapon = null;
		}

		public void ApplyForce(Vector3 direction, Vector3 rotation = default, ForceType forceType = ForceType.MaxForceRot2)
		{
		}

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

		public bool Equals(Entity other) => !ReferenceEquals(other, null) && Handle == other.Handle;
		public override bool Equals(object obj) => obj is Entity e && Equals(e);
		public override int GetHashCode() => Handle;

		public static bool operator ==(Entity left, Entity right) => ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		public static bool operator !=(Entity left, Entity right) => !(left == right);
	}

	public enum ForceType
	{
		MaxForceRot = 1,
		MaxForceRot2 = 3,
	}

	public abstract class PoolObject
	{
		protected PoolObject(int handle)
		{
			Handle = handle;
		}

		public int Handle { get; protected set; }

		public abstract bool Exists();
		public abstract void Delete();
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
		public Vector3 Position => Owner.Position;
	}

	public class EntityBoneCollection
	{
		readonly Entity owner;

		internal EntityBoneCollection(Entity owner)
		{
			this.owner = owner;
		}

		public EntityBone this[int boneIndex] => new EntityBone(owner, boneIndex);
		public EntityBone this[Bone boneId] => new EntityBone(owner, (int)boneId);
		public EntityBone LastDamaged => new EntityBone(owner, owner.lastDamagedBone);

		public void ClearLastDamaged()
		{
			owner.lastDamagedBone = -1;
		}
	}
}
