// Stand-in for ScriptHookVDotNet v3's GTA.UI: screen, notifications, subtitles, help text and text elements.
// What a player would see is written to Console.Out, one line each with a prefix ([notification], [subtitle],
// [help], [text]); text that stays on screen frame after frame is written once, when it appears or changes.
using System;
using System.Drawing;

namespace GTA.UI
{
	public enum Font
	{
		ChaletLondon = 0,
		HouseScript = 1,
		Monospace = 2,
		CharletComprimeColonge = 4,
		ChaletComprimeCologne = 4,
		Pricedown = 7,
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

		internal static void ClearHelp()
		{
			lastHelp = null;
			helpUntil = 0;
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
		public const float Width = 1280f;
		public const float Height = 720f;
		public static Size Resolution => new Size(1920, 1080);
		public static float AspectRatio => 16f / 9f;
		public static float ScaledWidth => Height * AspectRatio;
		public static bool IsFadedIn => GameState.FadedIn;
		public static bool IsFadedOut => !GameState.FadedIn;
		public static bool IsFadingIn => false;
		public static bool IsFadingOut => false;

		public static void ShowSubtitle(string message, int duration = 2500) => Display.Subtitle(message, duration);
		public static void ShowSubtitle(string message, int duration, bool drawImmediately) => Display.Subtitle(message, duration);

		public static void ShowHelpText(string helpText, int duration = -1, bool beep = true, bool looped = false) => Display.Help(helpText, duration);

		public static void ShowHelpTextThisFrame(string helpText) => Display.Help(helpText, 0);
		public static void ShowHelpTextThisFrame(string helpText, bool beep) => Display.Help(helpText, 0);

		public static void FadeIn(int time) => GameState.FadedIn = true;
		public static void FadeOut(int time) => GameState.FadedIn = false;
	}

	public static class Hud
	{
		public static bool IsRadarVisible { get; set; } = true;
		public static bool IsVisible { get; set; } = true;
		public static bool IsCursorVisible { get; set; }

		public static void HideComponentThisFrame(HudComponent component)
		{
		}

		public static void ShowComponentThisFrame(HudComponent component)
		{
		}

		public static void ShowCursorThisFrame()
		{
		}
	}

	public enum NotificationIcon
	{
		Default = 0,
	}

	public static class Notification
	{
		static int nextHandle = 1;

		public static int PostMessageText(string message, bool isImportant = false, bool cacheMessage = true)
		{
			Display.Print("notification", message);
			return nextHandle++;
		}

		public static int PostMessageText(string message, GTA.Graphics.TextureAsset texture, bool isImportant, FeedTextIcon iconType, string sender, string subject = "")
		{
			string head = string.IsNullOrEmpty(subject) ? sender : sender + " - " + subject;
			Display.Print("notification", string.IsNullOrEmpty(head) ? message : head + ": " + Display.Clean(message));
			return nextHandle++;
		}

		public static int Show(string message, bool blinking = false)
		{
			Display.Print("notification", message);
			return nextHandle++;
		}

		public static void Hide(int handle)
		{
		}
	}

	public interface IElement
	{
		bool Enabled { get; set; }
		Color Color { get; set; }
		PointF Position { get; set; }
		bool Centered { get; set; }
		void Draw();
		void Draw(SizeF offset);
		void ScaledDraw();
		void ScaledDraw(SizeF offset);
	}

	public class TextElement : IElement
	{
		string lastDrawn;

		public TextElement(string caption, PointF position, float scale)
			: this(caption, position, scale, Color.WhiteSmoke, Font.ChaletLondon, Alignment.Left, false, false, 0f)
		{
		}

		public TextElement(string caption, PointF position, float scale, Color color)
			: this(caption, position, scale, color, Font.ChaletLondon, Alignment.Left, false, false, 0f)
		{
		}

		public TextElement(string caption, PointF position, float scale, Color color, Font font)
			: this(caption, position, scale, color, font, Alignment.Left, false, false, 0f)
		{
		}

		public TextElement(string caption, PointF position, float scale, Color color, Font font, Alignment alignment)
			: this(caption, position, scale, color, font, alignment, false, false, 0f)
		{
		}

		public TextElement(string caption, PointF position, float scale, Color color, Font font, Alignment alignment, bool shadow, bool outline)
			: this(caption, position, scale, color, font, alignment, shadow, outline, 0f)
		{
		}

		public TextElement(string caption, PointF position, float scale, Color color, Font font, Alignment alignment, bool shadow, bool outline, float wrapWidth)
		{
			Caption = caption;
			Position = position;
			Scale = scale;
			Color = color;
			Font = font;
			Alignment = alignment;
			Shadow = shadow;
			Outline = outline;
			WrapWidth = wrapWidth;
			Enabled = true;
		}

		public bool Enabled { get; set; }
		public Color Color { get; set; }
		public PointF Position { get; set; }
		public bool Centered { get; set; }
		public string Caption { get; set; }
		public float Scale { get; set; }
		public Font Font { get; set; }
		public Alignment Alignment { get; set; }
		public bool Shadow { get; set; }
		public bool Outline { get; set; }
		public float WrapWidth { get; set; }

		public void Draw() => Show();
		public void Draw(SizeF offset) => Show();
		public void ScaledDraw() => Show();
		public void ScaledDraw(SizeF offset) => Show();

		void Show()
		{
			if (!Enabled || Caption == lastDrawn)
				return;
			lastDrawn = Caption;
			if (!string.IsNullOrEmpty(Caption))
				Display.Print("text", Caption);
		}
	}
}
