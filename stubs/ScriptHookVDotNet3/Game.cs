// Stand-in for ScriptHookVDotNet v3's GTA.Game: the player, game time, input (controls, keys, user text input)
// and hashing, answered from the in-memory game (GameState / Input).
using System;
using System.Windows.Forms;

namespace GTA
{
	public enum InputMethod
	{
		MouseAndKeyboard = 0,
		GamePad = 2,
	}

	public static class Game
	{
		internal static Random Random = new Random();

		public static Player Player => GameState.Player;
		public static int GameTime => GameState.GameTime;
		public static int FrameCount => GameState.FrameCount;
		public static float LastFrameTime => GameState.FrameMs / 1000f;
		public static float FPS => 1000f / GameState.FrameMs;
		public static bool IsPaused { get; set; }
		public static bool IsLoading => false;
		public static bool IsCutsceneActive => false;
		public static bool IsWaypointActive => GameState.WaypointActive;
		public static InputMethod LastInputMethod => InputMethod.MouseAndKeyboard;
		public static int MaxWantedLevel { get; set; } = 5;
		public static float TimeScale { get; set; } = 1f;

		public static bool IsControlJustPressed(Control control) => Input.IsJustPressed((int)control, false);
		public static bool IsControlPressed(Control control) => Input.IsPressed((int)control, false);
		public static bool IsControlJustReleased(Control control) => Input.IsJustReleased((int)control, false);
		public static bool IsDisabledControlJustPressed(Control control) => Input.IsJustPressed((int)control, true);
		public static bool IsDisabledControlPressed(Control control) => Input.IsPressed((int)control, true);
		public static bool IsDisabledControlJustReleased(Control control) => Input.IsJustReleased((int)control, true);
		public static bool IsControlEnabled(Control control) => !Input.IsDisabled((int)control);
		public static float GetControlValueNormalized(Control control) => Input.Normal((int)control, false);
		public static float GetDisabledControlValueNormalized(Control control) => Input.Normal((int)control, true);

		public static void SetControlValueNormalized(Control control, float value)
		{
			if (Input.Valid((int)control))
				Input.Value[(int)control] = value;
		}

		public static void DisableControlThisFrame(Control control)
		{
			if (Input.Valid((int)control))
				Input.Disabled[(int)control] = true;
		}

		public static void EnableControlThisFrame(Control control)
		{
			if (Input.Valid((int)control))
				Input.Disabled[(int)control] = false;
		}

		public static void DisableAllControlsThisFrame()
		{
			Input.AllDisabled = true;
		}

		public static bool IsKeyPressed(Keys key) => Input.KeysDown.Contains(key);

		// The text the host queued for the next on-screen keyboard; the default text when nothing was queued.
		public static string GetUserInput(string defaultText = "", int maxLength = 64)
		{
			string text = Input.UserInput.Count > 0 ? Input.UserInput.Dequeue() : defaultText ?? "";
			if (text != null && maxLength > 0 && text.Length > maxLength)
				text = text.Substring(0, maxLength);
			return text;
		}

		public static string GetUserInput(int maxLength) => GetUserInput("", maxLength);

		public static string GetUserInput(WindowTitle windowTitle, string defaultText, int maxLength) => GetUserInput(defaultText, maxLength);

		public static int GenerateHash(string input) => (int)Joaat.Hash(input);

		public static string GetLocalizedString(string entry) => Labels.Get(entry);
	}

	public enum WindowTitle
	{
		EnterMessage20,
		EnterMessage60,
		FMMC_KEY_TIP8,
		CustomTeamName,
	}
}
