// Stand-in for ScriptHookVDotNet v3's GTA.WeaponCollection / Weapon / WeaponComponentCollection: the weapons a
// ped carries, their ammo and attached components, and which one is in hand.
using System.Collections.Generic;

namespace GTA
{
	public sealed class WeaponCollection : IEnumerable<Weapon>
	{
		internal readonly Dictionary<WeaponHash, Weapon> Carried = new Dictionary<WeaponHash, Weapon>();
		WeaponHash current = WeaponHash.Unarmed;

		internal WeaponCollection(Ped owner)
		{
		}

		public Weapon this[WeaponHash hash] => Carried.TryGetValue(hash, out Weapon w) ? w : null;

		public Weapon Current
		{
			get
			{
				if (current != WeaponHash.Unarmed && Carried.TryGetValue(current, out Weapon w))
					return w;
				return new Weapon(WeaponHash.Unarmed);
			}
		}

		public bool HasWeapon(WeaponHash hash) => hash == WeaponHash.Unarmed || Carried.ContainsKey(hash);

		public Weapon Give(WeaponHash hash, int ammoCount, bool equipNow, bool isAmmoLoaded)
		{
			if (!Carried.TryGetValue(hash, out Weapon weapon))
			{
				weapon = new Weapon(hash);
				if (hash != WeaponHash.Unarmed)
					Carried[hash] = weapon;
			}
			weapon.Ammo += ammoCount;
			// A loaded weapon has its rounds in the clip (at most 9999, the most a weapon holds).
			if (isAmmoLoaded || weapon.AmmoInClip == 0)
				weapon.AmmoInClip = System.Math.Min(weapon.Ammo, 9999);
			if (equipNow)
				current = hash;
			return weapon;
		}

		public bool Select(WeaponHash hash) => Select(hash, true);

		/// <summary>
		/// The equipNow argument is ignored here: the weapon becomes current either way.
		/// </summary>
		public bool Select(WeaponHash hash, bool equipNow)
		{
			if (!HasWeapon(hash))
				return false;
			current = hash;
			return true;
		}

		public void Remove(WeaponHash hash)
		{
			Carried.Remove(hash);
			if (current == hash)
				current = WeaponHash.Unarmed;
		}

		public void RemoveAll()
		{
			Carried.Clear();
			current = WeaponHash.Unarmed;
		}

		/// <summary>
		/// The current weapon only leaves the carried list in this stub; the game drops it to the
		/// ground, where it can be picked up.
		/// </summary>
		public void Drop()
		{
			Remove(current);
		}

		public IEnumerator<Weapon> GetEnumerator() => new List<Weapon>(Carried.Values).GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class Weapon
	{
		WeaponComponentCollection components;

		internal Weapon(WeaponHash hash)
		{
			Hash = hash;
		}

		public WeaponHash Hash { get; }
		public int Ammo { get; set; }
		public int AmmoInClip { get; set; }

		public WeaponGroup Group => WeaponGroups.Of(Hash);

		public WeaponComponentCollection Components => components ?? (components = new WeaponComponentCollection());

		public static implicit operator WeaponHash(Weapon weapon) => weapon?.Hash ?? WeaponHash.Unarmed;
	}

	public enum WeaponGroup : uint
	{
		Unarmed = 2685387236,
		Melee = 3566412244,
		Pistol = 416676503,
		SMG = 3337201093,
		AssaultRifle = 970310034,
		FireExtinguisher = 4257178988,
		MG = 1159398588,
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
		internal readonly HashSet<WeaponComponentHash> Installed = new HashSet<WeaponComponentHash>();

		public WeaponComponent this[WeaponComponentHash hash] => new WeaponComponent(this, hash);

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
	}
}
