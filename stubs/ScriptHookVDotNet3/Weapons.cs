// Stand-in for ScriptHookVDotNet v3's GTA.WeaponCollection / Weapon / WeaponComponentCollection: the weapons a
// ped carries, their ammo, tint and attached components, and which one is in hand.
using System.Collections.Generic;
using System.Linq;

namespace GTA
{
	public sealed class WeaponCollection : IEnumerable<Weapon>
	{
		readonly Ped owner;
		internal readonly Dictionary<WeaponHash, Weapon> Carried = new Dictionary<WeaponHash, Weapon>();
		WeaponHash current = WeaponHash.Unarmed;

		internal WeaponCollection(Ped owner)
		{
			this.owner = owner;
		}

		public Weapon this[WeaponHash hash] => Carried.TryGetValue(hash, out Weapon w) ? w : null;

		public Weapon Current
		{
			get
			{
				if (current != WeaponHash.Unarmed && Carried.TryGetValue(current, out Weapon w))
					return w;
				return new Weapon(owner, WeaponHash.Unarmed);
			}
		}

		internal WeaponHash CurrentHash
		{
			get => Carried.ContainsKey(current) ? current : WeaponHash.Unarmed;
			set => current = value;
		}

		public Weapon BestWeapon => Carried.Values.FirstOrDefault() ?? Current;

		public bool HasWeapon(WeaponHash hash) => hash == WeaponHash.Unarmed || Carried.ContainsKey(hash);

		public Weapon Give(WeaponHash hash, int ammoCount, bool equipNow, bool isAmmoLoaded)
		{
			if (!Carried.TryGetValue(hash, out Weapon weapon))
			{
				weapon = new Weapon(owner, hash);
				if (hash != WeaponHash.Unarmed)
					Carried[hash] = weapon;
			}
			weapon.Ammo += ammoCount;
			if (isAmmoLoaded || weapon.AmmoInClip == 0)
				weapon.AmmoInClip = System.Math.Min(weapon.Ammo, weapon.MaxAmmoInClip);
			if (equipNow)
				current = hash;
			return weapon;
		}

		public bool Select(WeaponHash hash) => Select(hash, true);

		public bool Select(WeaponHash hash, bool equipNow)
		{
			if (!HasWeapon(hash))
				return false;
			current = hash;
			return true;
		}

		public bool Select(Weapon weapon) => weapon != null && Select(weapon.Hash);

		public void Remove(WeaponHash hash)
		{
			Carried.Remove(hash);
			if (current == hash)
				current = WeaponHash.Unarmed;
		}

		public void Remove(Weapon weapon)
		{
			if (weapon != null)
				Remove(weapon.Hash);
		}

		public void RemoveAll()
		{
			Carried.Clear();
			current = WeaponHash.Unarmed;
		}

		public void Drop()
		{
			Remove(current);
		}

		public IEnumerator<Weapon> GetEnumerator() => new List<Weapon>(Carried.Values).GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class Weapon
	{
		readonly Ped owner;
		WeaponComponentCollection components;

		internal Weapon(Ped owner, WeaponHash hash)
		{
			this.owner = owner;
			Hash = hash;
		}

		public WeaponHash Hash { get; }
		public Model Model => new Model((int)Hash);
		public bool IsPresent => Hash == WeaponHash.Unarmed || owner.Weapons.HasWeapon(Hash);
		public int Ammo { get; set; }
		public int AmmoInClip { get; set; }
		public int MaxAmmo => 9999;
		public int MaxAmmoInClip => 9999;
		public bool InfiniteAmmo { get; set; }
		public bool InfiniteAmmoClip { get; set; }
		public int Tint { get; set; }
		public WeaponTint TintIndex
		{
			get => (WeaponTint)Tint;
			set => Tint = (int)value;
		}

		public WeaponGroup Group => WeaponGroups.Of(Hash);
		public string DisplayName => Hash.ToString();
		public string LocalizedName => Hash.ToString();

		public WeaponComponentCollection Components => components ?? (components = new WeaponComponentCollection(this));

		public static implicit operator WeaponHash(Weapon weapon) => weapon?.Hash ?? WeaponHash.Unarmed;
	}

	public enum WeaponTint
	{
		Normal = 0,
		Green = 1,
		Gold = 2,
		Pink = 3,
		Army = 4,
		LSPD = 5,
		Orange = 6,
		Platinum = 7,
	}

	public enum WeaponGroup : uint
	{
		Unarmed = 2685387236,
		Melee = 3566412244,
		Pistol = 416676503,
		SMG = 3337201093,
		AssaultRifle = 970310034,
		DigiScanner = 3539449195,
		FireExtinguisher = 4257178988,
		MG = 1159398588,
		NightVision = 3493187224,
		Parachute = 431593103,
		Shotgun = 860033945,
		Sniper = 3082541095,
		Stungun = 690389602,
		Heavy = 2725924767,
		Thrown = 1548507267,
		PetrolCan = 1595662460,
	}

	// The group of a weapon, as the game's weapon data gives it, for the weapons the code names.
	internal static class WeaponGroups
	{
		internal static WeaponGroup Of(WeaponHash hash)
		{
			string n = hash.ToString();
			if (hash == WeaponHash.Unarmed)
				return WeaponGroup.Unarmed;
			if (hash == WeaponHash.PetrolCan)
				return WeaponGroup.PetrolCan;
			if (hash == WeaponHash.FireExtinguisher)
				return WeaponGroup.FireExtinguisher;
			if (hash == WeaponHash.StunGun)
				return WeaponGroup.Stungun;
			if (hash == WeaponHash.Parachute)
				return WeaponGroup.Parachute;
			if (n.Contains("Sniper") || n.StartsWith("MarksmanRifle") || n == "Musket")
				return WeaponGroup.Sniper;
			if (n.Contains("Shotgun"))
				return WeaponGroup.Shotgun;
			if (n.Contains("Pistol") || n.Contains("Revolver") || n == "FlareGun")
				return WeaponGroup.Pistol;
			if (n.Contains("SMG") || n == "CombatPDW" || n == "Gusenberg")
				return WeaponGroup.SMG;
			if (n.Contains("Rifle") || n.Contains("Carbine"))
				return WeaponGroup.AssaultRifle;
			if (n.StartsWith("MG") || n.StartsWith("CombatMG"))
				return WeaponGroup.MG;
			if (n.Contains("Launcher") || n == "RPG" || n == "Minigun" || n.StartsWith("Railgun") || n == "Firework")
				return WeaponGroup.Heavy;
			if (n.Contains("Grenade") || n == "Molotov" || n == "StickyBomb" || n == "PipeBomb" || n == "ProximityMine" || n == "BZGas" || n == "Ball" || n == "Flare" || n == "AcidPackage")
				return WeaponGroup.Thrown;
			return WeaponGroup.Melee;
		}
	}

	// Enumerating gives the components attached to the weapon (there is no weapon data listing the others).
	public sealed class WeaponComponentCollection : IEnumerable<WeaponComponent>
	{
		readonly Weapon weapon;
		internal readonly HashSet<WeaponComponentHash> Installed = new HashSet<WeaponComponentHash>();

		internal WeaponComponentCollection(Weapon weapon)
		{
			this.weapon = weapon;
		}

		public WeaponComponent this[WeaponComponentHash hash] => new WeaponComponent(this, hash);

		public int Count => Installed.Count;

		public IEnumerator<WeaponComponent> GetEnumerator()
		{
			foreach (WeaponComponentHash hash in new List<WeaponComponentHash>(Installed))
				yield return this[hash];
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class WeaponComponent
	{
		readonly WeaponComponentCollection owner;

		internal WeaponComponent(WeaponComponentCollection owner, WeaponComponentHash hash)
		{
			this.owner = owner;
			ComponentHash = hash;
		}

		public WeaponComponentHash ComponentHash { get; }

		public bool Active
		{
			get => owner.Installed.Contains(ComponentHash);
			set
			{
				if (value)
					owner.Installed.Add(ComponentHash);
				else
					owner.Installed.Remove(ComponentHash);
			}
		}

		public string DisplayName => ComponentHash.ToString();
		public string LocalizedName => ComponentHash.ToString();
	}
}
