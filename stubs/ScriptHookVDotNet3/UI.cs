// Stand-in for ScriptHookVDotNet v3's GTA.UI: screen, notifications, subtitles, help text and text elements.
// What a player would see is written to Console.Out, one line each with a prefix ([notification], [subtitle],
// [help]); text that stays on screen frame after frame is written once, when it appears or changes.
using System;
using System.Drawing;

namespace GTA.UI
{
	public enum Font
	{
		ChaletLondon = 0,
	}

	public enum Alignment
	{
		Center = 0,
		Left = 1,
		Right = 2,
	}

	public enum HudComponent
	{
		Main = 0,
		WantedStars = 1,
		WeaponIcon = 2,
		Cash = 3,
		MpCash = 4,
		MpMessage = 5,
		VehicleName = 6,
		AreaName = 7,
		Unused = 8,
		StreetName = 9,
		HelpText = 10,
		FloatingHelpText1 = 11,
		FloatingHelpText2 = 12,
		CashChange = 13,
		Reticle = 14,
		SubtitleText = 15,
		RadioStationsWheel = 16,
		Saving = 17,
		GameStreamUnused = 18,
		WeaponWheel = 19,
		WeaponWheelStats = 20,
		DrugsPurse01 = 21,
		DrugsPurse02 = 22,
		DrugsPurse03 = 23,
		DrugsPurse04 = 24,
		MpTagCashFromBank = 25,
		MpTagPackages = 26,
		MpTagCuffKeys = 27,
		MpTagDownloadData = 28,
		MpTagIfPedFollowing = 29,
		MpTagKeyCard = 30,
		MpTagRandomObject = 31,
		MpTagRemoteControl = 32,
		MpTagCashFromSafe = 33,
		MpTagWeaponsPackage = 34,
		MpTagKeys = 35,
		MpVehicle = 36,
		MpVehicleHeli = 37,
		MpVehiclePlane = 38,
		PlayerSwitchAlert = 39,
		MpRankBar = 40,
		DirectorMode = 41,
		ReplayController = 42,
		ReplayMouse = 43,
		ReplayHeader = 44,
		ReplayOptions = 45,
		ReplayHelpText = 46,
		ReplayMiscText = 47,
		ReplayTopLine = 48,
		ReplayBottomLine = 49,
		ReplayLeftBar = 50,
		ReplayTimer = 51,
	}

	internal static class Display
	{
		static string lastHelp;
		static int helpUntil;
		static bool helpThisFrame;
		static string lastSubtitle;
		static int subtitleUntil;

		internal static void Print(string prefix, string text)
		{
			Console.Out.WriteLine("[" + prefix + "] " + Clean(text));
		}

		// Strips the game's inline colour / formatting tokens (~r~, ~n~ …) so the line reads as the player sees it;
		// longer tokens (the buttons, ~INPUT_CONTEXT~) are kept whole.
		internal static string Clean(string text)
		{
			if (string.IsNullOrEmpty(text))
				return text ?? "";
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '~')
				{
					int end = text.IndexOf('~', i + 1);
					if (end > i && end - i <= 12 && text.IndexOf(' ', i, end - i) < 0)
					{
						string token = text.Substring(i + 1, end - i - 1);
						if (token == "n")
							sb.Append(' ');
						i = end;
						continue;
					}
					if (end > i)
					{
						sb.Append(text, i, end - i + 1);
						i = end;
						continue;
					}
				}
				sb.Append(text[i]);
			}
			return sb.ToString();
		}

		internal static void Help(string text, int duration)
		{
			if (text != lastHelp)
			{
				if (!string.IsNullOrEmpty(text))
					Print("help", text);
			}
			lastHelp = text;
			helpThisFrame = true;
			helpUntil = duration < 0 ? int.MaxValue : GameState.GameTime + duration;
		}

		internal static void Subtitle(string text, int duration)
		{
			if (text != lastSubtitle || GameState.GameTime >= subtitleUntil)
			{
				if (!string.IsNullOrEmpty(text))
					Print("subtitle", text);
			}
			lastSubtitle = text;
			subtitleUntil = GameState.GameTime + System.Math.Max(duration, 1);
		}

		internal static void EndFrame()
		{
			if (!helpThisFrame && GameState.GameTime >= helpUntil)
				lastHelp = null;
			helpThisFrame = false;
		}

		internal static void Reset()
		{
			lastHelp = null;
			lastSubtitle = null;
			helpUntil = 0;
			subtitleUntil = 0;
			helpThisFrame = false;
		}
	}

	public static class Screen
	{
		public static void ShowSubtitle(string message, int duration = 2500) => Display.Subtitle(message, duration);

		public static void ShowHelpText(string helpText, int duration = -1, bool beep = true, bool looped = false) => Display.Help(helpText, duration);

		public static void ShowHelpTextThisFrame(string helpText) => Display.Help(helpText, 0);
		public static void ShowHelpTextThisFrame(string helpText, bool beep) => Display.Help(helpText, 0);

		public static void FadeIn(int time)
		{
		}

		public static void FadeOut(int time)
		{
		}
	}

	public static class Hud
	{
		public static bool IsRadarVisible { get; set; } = true;

		public static void HideComponentThisFrame(HudComponent component)
		{
		}
	}

	public static class Notification
	{
		static int nextHandle = 1;

		public static int PostMessageText(string message, GTA.Graphics.TextureAsset texture, bool isImportant, FeedTextIcon iconType, string sender, string subject = "")
		{
			string head = string.IsNullOrEmpty(subject) ? sender : sender + " - " + subject;
			Display.Print("notification", string.IsNullOrEmpty(head) ? message : head + ": " + Display.Clean(message));
			return nextHandle++;
		}
	}

	// A text on the screen. The code creates one and sets its alignment but never draws it, so it shows nothing.
	public class TextElement
	{
		public TextElement(string caption, PointF position, float scale)
		{
		}

		public Alignment Alignment { get; set; }
	}
}
