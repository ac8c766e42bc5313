// Stand-in for the game's input: the state of each game control, the cursor and user text input, as set by the
// host (see HostBridge) and read through Game.IsControl… and the control natives.
using System.Collections.Generic;

namespace GTA
{
	internal static class Input
	{
		internal const int ControlCount = 360;

		internal static readonly bool[] Down = new bool[ControlCount];
		internal static readonly bool[] WasDown = new bool[ControlCount];
		internal static readonly bool[] Tapped = new bool[ControlCount];
		internal static readonly bool[] Disabled = new bool[ControlCount];
		internal static readonly float[] Value = new float[ControlCount];
		internal static bool AllDisabled;
		internal static readonly Queue<string> UserInput = new Queue<string>();

		static Input()
		{
			Reset();
		}

		internal static bool Valid(int control) => control >= 0 && control < ControlCount;

		internal static bool IsDisabled(int control) => AllDisabled || Disabled[control];

		internal static bool IsPressed(int control, bool disabledVariant)
		{
			if (!Valid(control))
				return false;
			if (!disabledVariant && IsDisabled(control))
				return false;
			return Down[control];
		}

		internal static bool IsJustPressed(int control, bool disabledVariant)
		{
			if (!Valid(control))
				return false;
			if (!disabledVariant && IsDisabled(control))
				return false;
			return Down[control] && !WasDown[control];
		}

		internal static float Normal(int control, bool disabledVariant)
		{
			if (!Valid(control))
				return 0f;
			if (!disabledVariant && IsDisabled(control))
				return control == (int)Control.CursorX || control == (int)Control.CursorY ? Value[control] : 0f;
			if (Value[control] != 0f || control == (int)Control.CursorX || control == (int)Control.CursorY)
				return Value[control];
			return Down[control] ? 1f : 0f;
		}

		internal static void Press(int control, bool hold)
		{
			Down[control] = true;
			Tapped[control] = !hold;
		}

		internal static void Release(int control)
		{
			Down[control] = false;
			Tapped[control] = false;
		}

		// Closes a frame: what was down is now "was down", one-frame presses let go, disabling ends.
		internal static void EndFrame()
		{
			for (int i = 0; i < ControlCount; i++)
			{
				WasDown[i] = Down[i];
				if (Tapped[i])
				{
					Down[i] = false;
					Tapped[i] = false;
				}
				Disabled[i] = false;
			}
			AllDisabled = false;
		}

		internal static void Reset()
		{
			for (int i = 0; i < ControlCount; i++)
			{
				Down[i] = WasDown[i] = Tapped[i] = Disabled[i] = false;
				Value[i] = 0f;
			}
			Value[(int)Control.CursorX] = 0.5f;
			Value[(int)Control.CursorY] = 0.5f;
			AllDisabled = false;
			UserInput.Clear();
		}
	}
}
