// Stand-in for ScriptHookVDotNet v3's GTA.Game: the player, game time, input (controls, user text input)
// and hashing, answered from the in-memory game (GameState / Input).
using System;

namespace GTA
{
	public static class Game
	{
		internal static Random Random = new Random();

		public static Player Player => GameState.Player;
		public static int GameTime => GameState.GameTime;
		public static int FrameCount => GameState.FrameCount;

		public static bool IsControlJustPressed(Control control) => Input.IsJustPressed((int)control, false);
		public static bool IsControlPressed(Control control) => Input.IsPressed((int)control, false);
		public static bool IsDisabledControlJustPressed(Control control) => Input.IsJustPressed((int)control, true);

		public static void DisableControlThisFrame(Control control)
		{
			if (Input.Valid((int)control))
				Input.Disabled[(int)control] = true;
		}

		public static void DisableAllControlsThisFrame()
		{
			Input.AllDisabled = true;
		}

		// The text the host queued for the next on-screen keyboard; the default text when nothing was queued.
		public static string GetUserInput(string defaultText = "", int maxLength = 64)
		{
			string text = Input.UserInput.Count > 0 ? Input.UserInput.Dequeue() : defaultText ?? "";
			if (text != null && maxLength > 0 && text.Length > maxLength)
				text = text.Substring(0, maxLength);
			return text;
		}

		public static string GetUserInput(WindowTitle windowTitle, string defaultText, int maxLength) => GetUserInput(defaultText, maxLength);

		public static int GenerateHash(string input) => (int)Joaat.Hash(input);
	}

	public enum WindowTitle
	{
		FMMC_KEY_TIP8,
	}
}
