// Stand-in for ScriptHookVDotNet v3's GTA.Script: the base class of a script. The host (see HostBridge) raises
// its Tick / KeyDown / KeyUp events; Wait lets game time pass without running a frame.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GTA
{
	public abstract class Script
	{
		internal static readonly List<Script> Running = new List<Script>();

		public event EventHandler Tick;
		public event KeyEventHandler KeyDown;
		public event KeyEventHandler KeyUp;
		public event EventHandler Aborted;

		protected Script()
		{
			Running.Add(this);
		}

		public int Interval { get; set; }
		public bool IsRunning { get; private set; } = true;
		public string Name => GetType().FullName;

		internal int NextTickAt;

		// Lets the given time of the game pass. It does not run other frames (no Tick is raised from here).
		public static void Wait(int ms)
		{
			GameState.AdvanceTime(ms < 0 ? 0 : ms);
		}

		public static void Yield()
		{
			GameState.AdvanceTime(0);
		}

		public void Abort()
		{
			if (!IsRunning)
				return;
			IsRunning = false;
			Running.Remove(this);
			Aborted?.Invoke(this, EventArgs.Empty);
		}

		// Forgets the script without raising Aborted (the host resets the game).
		internal void Stop()
		{
			IsRunning = false;
		}

		internal void RaiseTick()
		{
			if (!IsRunning)
				return;
			if (Interval > 0)
			{
				if (Game.GameTime < NextTickAt)
					return;
				NextTickAt = Game.GameTime + Interval;
			}
			Tick?.Invoke(this, EventArgs.Empty);
		}

		internal void RaiseKeyDown(KeyEventArgs e)
		{
			if (IsRunning)
				KeyDown?.Invoke(this, e);
		}

		internal void RaiseKeyUp(KeyEventArgs e)
		{
			if (IsRunning)
				KeyUp?.Invoke(this, e);
		}
	}
}
