// Stand-in for ScriptHookVDotNet v3's GTA.Chrono: the game clock (GameClock), read from the in-memory game's clock.
using System;

namespace GTA.Chrono
{
	public static class GameClock
	{
		public static GameClockDateTime Now
		{
			get => new GameClockDateTime(GameState.Clock);
			set => GameState.Clock = value.Value;
		}

		public static GameClockTime TimeOfDay
		{
			get => new GameClockTime(GameState.Clock.TimeOfDay);
			set => GameState.Clock = GameState.Clock.Date + value.Value;
		}

		public static int Hour => GameState.Clock.Hour;
		public static int Minute => GameState.Clock.Minute;
		public static DayOfWeek DayOfWeek => GameState.Clock.DayOfWeek;
	}

	public struct GameClockDateTime
	{
		internal readonly DateTime Value;

		internal GameClockDateTime(DateTime value)
		{
			Value = value;
		}

		public DayOfWeek DayOfWeek => Value.DayOfWeek;
		public override string ToString() => Value.ToString("yyyy-MM-dd HH:mm:ss");
	}

	public struct GameClockTime
	{
		internal readonly TimeSpan Value;

		internal GameClockTime(TimeSpan value)
		{
			Value = value;
		}

		public int Hour => Value.Hours;
		public override string ToString() => new DateTime(Value.Ticks).ToString("HH:mm:ss");
	}
}
