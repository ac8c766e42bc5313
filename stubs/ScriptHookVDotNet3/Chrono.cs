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
		public static int Second => GameState.Clock.Second;
		public static DayOfWeek DayOfWeek => GameState.Clock.DayOfWeek;

		public static bool IsPaused
		{
			get => GameState.ClockPaused;
			set => World.IsClockPaused = value;
		}
	}

	public struct GameClockDateTime
	{
		internal readonly DateTime Value;

		internal GameClockDateTime(DateTime value)
		{
			Value = value;
		}

		public int Year => Value.Year;
		public int Month => Value.Month;
		public int Day => Value.Day;
		public int Hour => Value.Hour;
		public int Minute => Value.Minute;
		public int Second => Value.Second;
		public DayOfWeek DayOfWeek => Value.DayOfWeek;
		public GameClockTime TimeOfDay => new GameClockTime(Value.TimeOfDay);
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
		public int Minute => Value.Minutes;
		public int Second => Value.Seconds;
		public override string ToString() => new DateTime(Value.Ticks).ToString("HH:mm:ss");
	}
}
