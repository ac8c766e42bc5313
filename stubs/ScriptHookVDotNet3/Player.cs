// Stand-in for ScriptHookVDotNet v3's GTA.Player: the player, their ped (Character), money, wanted level and
// control state.
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
	public sealed class Player
	{
		Ped character;
		int money;

		internal Player()
		{
			character = new Ped(new Model(PedHash.Franklin), new Vector3(0f, 0f, 0f), 0f) { IsPersistent = true };
		}

		public int Handle => 0;

		public Ped Character
		{
			get
			{
				if (character == null || !character.Exists())
					character = new Ped(new Model(PedHash.Franklin), Vector3.Zero, 0f) { IsPersistent = true };
				return character;
			}
		}

		// Money is the current character's cash stat (SP0/SP1/SP2_TOTAL_CASH for the three story characters).
		public int Money
		{
			get
			{
				uint stat = CashStat;
				if (stat != 0)
					return GameState.Stats.TryGetValue(stat, out long v) ? (int)v : 0;
				return money;
			}
			set
			{
				uint stat = CashStat;
				if (stat != 0)
					GameState.Stats[stat] = value;
				else
					money = value;
			}
		}

		internal uint CashStat
		{
			get
			{
				int model = Character.Model.Hash;
				if (model == unchecked((int)PedHash.Michael))
					return Joaat.Hash("SP0_TOTAL_CASH");
				if (model == unchecked((int)PedHash.Franklin))
					return Joaat.Hash("SP1_TOTAL_CASH");
				if (model == unchecked((int)PedHash.Trevor))
					return Joaat.Hash("SP2_TOTAL_CASH");
				return 0;
			}
		}

		public int WantedLevel { get; set; }
		public bool IsDead => Character.IsDead;
		public bool IsInvincible { get; set; }
		public bool IgnoredByEveryone { get; set; }
		public bool CanControlCharacter { get; set; } = true;

		public void SetControlState(bool on, SetPlayerControlFlags flags = SetPlayerControlFlags.None)
		{
			CanControlCharacter = on;
		}

		// Changes the player's ped to a new one of the given model at the same place; the old ped is removed.
		public bool ChangeModel(Model model)
		{
			Ped old = Character;
			Ped ped = new Ped(model, old.Position, old.Heading) { IsPersistent = true };
			ped.Health = old.Health;
			Vehicle vehicle = old.CurrentVehicle;
			VehicleSeat seat = old.seat;
			int cash = Money;
			old.Delete();
			character = ped;
			if (vehicle != null)
				ped.SetIntoVehicle(vehicle, seat);
			if (CashStat == 0)
				money = cash;
			return true;
		}
	}

	[System.Flags]
	public enum SetPlayerControlFlags
	{
		None = 0,
		ReenableControlOnDeath = 128,
		LeaveCameraControlOn = 256,
	}
}
