// Stand-in for ScriptHookVDotNet v3's GTA.Native: Function.Call / Call<T> and InputArgument.
// A native whose answer comes from the game's state (input, entities, vehicle mods, clothing, labels, stats,
// loaded checks) is answered from the in-memory world by the table in NativeState; every other native does
// nothing and returns the default of the asked type.
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA.Native
{
	public class InputArgument
	{
		internal readonly object Value;

		public InputArgument(object value)
		{
			Value = value;
		}

		public static implicit operator InputArgument(bool value) => new InputArgument(value);
		public static implicit operator InputArgument(int value) => new InputArgument(value);
		public static implicit operator InputArgument(uint value) => new InputArgument(unchecked((int)value));
		public static implicit operator InputArgument(float value) => new InputArgument(value);
		public static implicit operator InputArgument(double value) => new InputArgument((float)value);
		public static implicit operator InputArgument(string value) => new InputArgument(value);
		public static implicit operator InputArgument(Entity value) => new InputArgument(value);
		public static implicit operator InputArgument(Ped value) => new InputArgument(value);
		public static implicit operator InputArgument(Vehicle value) => new InputArgument(value);
		public static implicit operator InputArgument(Prop value) => new InputArgument(value);
		public static implicit operator InputArgument(Player value) => new InputArgument(value);
		public static implicit operator InputArgument(Enum value) => new InputArgument(value);
		public static implicit operator InputArgument(byte value) => new InputArgument((int)value);
		public static unsafe implicit operator InputArgument(int* value) => new InputArgument(new IntPtr(value));
		public static unsafe implicit operator InputArgument(void* value) => new InputArgument(new IntPtr(value));
	}

	public static class Function
	{
		public static void Call(Hash hash, params InputArgument[] arguments)
		{
			NativeState.Invoke(hash, arguments ?? new InputArgument[0]);
		}

		public static T Call<T>(Hash hash, params InputArgument[] arguments)
		{
			return NativeState.Convert<T>(NativeState.Invoke(hash, arguments ?? new InputArgument[0]));
		}
	}

	// The answers of the natives that read the game's state, keyed by Hash.
	internal static class NativeState
	{
		// How many mods of each type a vehicle offers, how many drawables / textures a ped's clothing slot has, and
		// how many hair colours there are (the same for every vehicle, ped and slot).
		internal static int DefaultModCount;
		internal static int DrawableCount;
		internal static int TextureCount;
		internal static int HairColorCount;
		internal static readonly Dictionary<string, string> LabelTexts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		internal static readonly HashSet<string> PostFx = new HashSet<string>();

		static readonly Dictionary<Hash, Func<Args, object>> table = new Dictionary<Hash, Func<Args, object>>();

		static NativeState()
		{
			Reset();
		}

		internal static void Reset()
		{
			DefaultModCount = 4;
			DrawableCount = 10;
			TextureCount = 4;
			HairColorCount = 64;
			LabelTexts.Clear();
			PostFx.Clear();
		}

		internal static object Invoke(Hash hash, InputArgument[] arguments)
		{
			if (table.Count == 0)
				Build();
			if (!table.TryGetValue(hash, out Func<Args, object> native))
				return null;
			return native(new Args(arguments));
		}

		// A vehicle mod's text label, and its text (the mod type and number) so GET_LABEL_TEXT can show it.
		internal static string ModLabel(Vehicle vehicle, int type, int index)
		{
			if (vehicle == null || index < 0 || index >= DefaultModCount)
				return null;
			string label = "MOD_" + type + "_" + index;
			if (!LabelTexts.ContainsKey(label))
				LabelTexts[label] = (Enum.IsDefined(typeof(VehicleModType), type) ? ((VehicleModType)type).ToString() : "Mod " + type) + " " + (index + 1);
			return label;
		}

		internal static string LabelText(string label)
		{
			if (string.IsNullOrEmpty(label))
				return "NULL";
			return LabelTexts.TryGetValue(label, out string text) ? text : "NULL";
		}

		internal sealed class Args
		{
			readonly InputArgument[] a;

			internal Args(InputArgument[] arguments)
			{
				a = arguments;
			}

			internal object Raw(int i) => i < a.Length ? a[i]?.Value : null;

			internal int Int(int i)
			{
				object v = Raw(i);
				switch (v)
				{
					case int n: return n;
					case bool b: return b ? 1 : 0;
					case float f: return (int)f;
					case long l: return unchecked((int)l);
					case ulong u: return unchecked((int)u);
					case Entity e: return e.Handle;
					case PoolObject p: return p.Handle;
					case Player _: return 0;
					case Enum en: return unchecked((int)System.Convert.ToInt64(en));
					default: return 0;
				}
			}

			internal float Float(int i)
			{
				object v = Raw(i);
				switch (v)
				{
					case float f: return f;
					case int n: return n;
					case double d: return (float)d;
					default: return 0f;
				}
			}

			internal bool Bool(int i) => Int(i) != 0;
			internal string String(int i) => Raw(i) as string;

			internal Entity Entity(int i)
			{
				object v = Raw(i);
				if (v is Entity e)
					return e.Exists() ? e : null;
				if (v is Player p)
					return p.Character;
				if (v is int handle)
					return GameState.Find(handle);
				return null;
			}

			internal Ped Ped(int i) => Entity(i) as Ped;
			internal Vehicle Vehicle(int i) => Entity(i) as Vehicle;
			internal Vector3 Vec(int i) => new Vector3(Float(i), Float(i + 1), Float(i + 2));

			internal void Out(int i, object value)
			{
				if (i >= a.Length)
					return;
				if (a[i]?.Value is IntPtr p && p != IntPtr.Zero)
					WritePointer(p, value);
			}

			static unsafe void WritePointer(IntPtr p, object value)
			{
				switch (value)
				{
					case int n: *(int*)p = n; break;
					case long l: *(int*)p = (int)l; break;
					case float f: *(float*)p = f; break;
					case bool b: *(int*)p = b ? 1 : 0; break;
				}
			}
		}

		static void Add(Hash hash, Func<Args, object> answer) => table[hash] = answer;

		static void Build()
		{
			// Input.
			Add(Hash.GET_DISABLED_CONTROL_NORMAL, a => Input.Normal(a.Int(1), true));
			// Both input natives here ignore the control group in argument 0, which the game uses
			// to pick the set of controls a call applies to.
			Add(Hash.DISABLE_CONTROL_ACTION, a =>
			{
				if (Input.Valid(a.Int(1)))
					Input.Disabled[a.Int(1)] = true;
				return null;
			});

			// Stats and scripts.
			Add(Hash.STAT_GET_INT, a =>
			{
				uint stat = unchecked((uint)a.Int(0));
				bool known = GameState.Stats.TryGetValue(stat, out long value);
				a.Out(1, (int)value);
				return known;
			});
			// Always 0, so a script started by hash is never seen running; the game counts its
			// live threads.
			Add(Hash.GET_NUMBER_OF_THREADS_RUNNING_THE_SCRIPT_WITH_THIS_HASH, a => 0);

			// Loading: everything is loaded at once.
			Add(Hash.HAS_ANIM_DICT_LOADED, a => true);
			Add(Hash.HAS_ANIM_SET_LOADED, a => true);
			Add(Hash.HAS_SCRIPT_LOADED, a => true);

			// Labels.
			Add(Hash.GET_LABEL_TEXT, a => LabelText(a.String(0)));
			Add(Hash.GET_FILENAME_FOR_AUDIO_CONVERSATION, a => LabelText(a.String(0)));

			// Entities.
			Add((Hash)0xAD15F075A4DA0FDE, a => Do(a.Entity(0), e => { e.Position = a.Vec(1); e.Heading = a.Float(4); })); // START_PLAYER_TELEPORT
			Add(Hash.SET_ENTITY_VELOCITY, a => Do(a.Entity(0), e => e.Velocity = a.Vec(1)));
			Add(Hash.FREEZE_ENTITY_POSITION, a => Do(a.Entity(0), e => e.IsPositionFrozen = a.Bool(1)));
			// A door prop is locked when held frozen in place; the closest one of the model within 10 m is set.
			Add(Hash.SET_STATE_OF_CLOSEST_DOOR_OF_TYPE, a => Do(World.GetClosestProp(a.Vec(1), 10f, new Model(a.Int(0))), e => e.IsPositionFrozen = a.Bool(4)));
			Add(Hash.SET_ENTITY_AS_MISSION_ENTITY, a => Do(a.Entity(0), e => e.IsPersistent = true));
			Add(Hash.IS_ENTITY_ATTACHED_TO_ENTITY, a => a.Entity(0) != null && a.Entity(1) != null && (a.Entity(0).IsAttachedTo(a.Entity(1)) || a.Entity(1).IsAttachedTo(a.Entity(0))));

			// Peds.
			Add(Hash.SET_CURRENT_PED_WEAPON, a => Do(a.Ped(0), p => p.Weapons.Select((WeaponHash)a.Int(1))));
			Add(Hash.TASK_PLAY_ANIM, a => Do(a.Ped(0), p => p.Task.PlayAnimation(a.String(1), a.String(2))));
			// Seats the ped at once in the seat from argument 3, with no walk to the door or entry
			// animation as in the game; the timeout and speed arguments are ignored.
			Add(Hash.TASK_ENTER_VEHICLE, a => Do(a.Ped(0), p => p.SetIntoVehicle(a.Vehicle(1), (VehicleSeat)a.Int(3))));
			// Both drive tasks put the vehicle at the destination at once instead of having its
			// driver drive there; speed and driving style are ignored.
			Add(Hash.TASK_VEHICLE_DRIVE_TO_COORD, a => Do(a.Vehicle(1), v => v.Position = a.Vec(2)));
			Add(Hash.TASK_VEHICLE_DRIVE_TO_COORD_LONGRANGE, a => Do(a.Vehicle(1), v => v.Position = a.Vec(2)));

			// Clothing.
			Add(Hash.SET_PED_COMPONENT_VARIATION, a => Do(a.Ped(0), p => p.SetComponent(a.Int(1), a.Int(2), a.Int(3), a.Int(4))));
			Add(Hash.GET_PED_DRAWABLE_VARIATION, a => a.Ped(0)?.GetDrawable(a.Int(1)) ?? 0);
			Add(Hash.GET_PED_TEXTURE_VARIATION, a => a.Ped(0)?.GetTexture(a.Int(1)) ?? 0);
			Add(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, a => a.Ped(0) != null ? DrawableCount : 0);
			Add(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, a => a.Ped(0) != null ? TextureCount : 0);
			Add(Hash.SET_PED_PROP_INDEX, a => Do(a.Ped(0), p => p.SetProp(a.Int(1), a.Int(2), a.Int(3))));
			Add(Hash.GET_PED_PROP_INDEX, a => a.Ped(0)?.GetPropIndex(a.Int(1)) ?? -1);
			Add(Hash.GET_PED_PROP_TEXTURE_INDEX, a => a.Ped(0)?.GetPropTexture(a.Int(1)) ?? -1);
			Add(Hash.CLEAR_PED_PROP, a => Do(a.Ped(0), p => p.SetProp(a.Int(1), -1, 0)));
			Add(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, a => a.Ped(0) != null ? DrawableCount : 0);
			Add(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, a => a.Ped(0) != null ? TextureCount : 0);
			Add(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, a => Do(a.Ped(0), p => p.components.Clear()));
			Add(Hash.GET_NUM_HAIR_COLORS, a => HairColorCount);

			// Face and walk.
			Add(Hash.SET_PED_HEAD_BLEND_DATA, a => Do(a.Ped(0), p => p.HeadBlend = a.Int(1)));
			Add((Hash)0x71A5C1DBA060049E, a => Do(a.Ped(0), p => p.FaceFeatures[a.Int(1)] = a.Float(2))); // SET_PED_FACE_FEATURE
			// Only the overlay index is kept; the opacity in argument 3 is dropped, unlike the
			// game, where it sets how strongly the overlay shows.
			Add(Hash.SET_PED_HEAD_OVERLAY, a => Do(a.Ped(0), p => p.SetOverlay(a.Int(1), a.Int(2), null)));
			// Only the first colour in argument 3 is kept; the colour type and second colour are
			// ignored.
			Add(Hash.SET_PED_HEAD_OVERLAY_COLOR, a => Do(a.Ped(0), p => p.SetOverlay(a.Int(1), 0, a.Int(3))));
			Add(Hash.SET_PED_HAIR_TINT, a => Do(a.Ped(0), p => p.HairColor = a.Int(1)));
			Add(Hash.SET_HEAD_BLEND_EYE_COLOR, a => Do(a.Ped(0), p => p.EyeColor = a.Int(1)));
			Add(Hash.SET_PED_MOVEMENT_CLIPSET, a => Do(a.Ped(0), p => p.Walk = a.String(1)));
			Add(Hash.RESET_PED_MOVEMENT_CLIPSET, a => Do(a.Ped(0), p => p.Walk = ""));

			// Vehicles.
			Add(Hash.IS_VEHICLE_SEAT_FREE, a => a.Vehicle(0)?.IsSeatFree((VehicleSeat)a.Int(1)) ?? false);
			Add(Hash.SET_VEHICLE_ENGINE_ON, a => Do(a.Vehicle(0), v => v.IsEngineRunning = a.Bool(1)));
			Add(Hash.GET_VEHICLE_ENGINE_HEALTH, a => a.Vehicle(0)?.EngineHealth ?? 0f);
			Add(Hash.IS_VEHICLE_IN_BURNOUT, a => a.Vehicle(0)?.IsBurnoutForced ?? false);
			Add(Hash.ARE_ALL_VEHICLE_WINDOWS_INTACT, a => a.Vehicle(0)?.Windows.AreAllWindowsIntact ?? false);
			Add(Hash.IS_VEHICLE_SHOP_RESPRAY_ALLOWED, a => a.Vehicle(0) != null);
			Add(Hash.GET_VEHICLE_NUMBER_PLATE_TEXT, a => a.Vehicle(0)?.Mods.LicensePlate ?? "");
			// The door jumps to fully open at once; the game swings it open unless the instant
			// flag is set, and the loose flag is ignored here.
			Add(Hash.SET_VEHICLE_DOOR_OPEN, a => Do(a.Vehicle(0), v => v.Parts.DoorAngles[a.Int(1)] = 1f));
			Add(Hash.SET_VEHICLE_DOOR_SHUT, a => Do(a.Vehicle(0), v => v.Parts.DoorAngles[a.Int(1)] = 0f));
			Add(Hash.GET_VEHICLE_DOOR_ANGLE_RATIO, a => a.Vehicle(0)?.Parts.DoorAngle(a.Int(1)) ?? 0f);
			Add(Hash.ROLL_DOWN_WINDOW, a => Do(a.Vehicle(0), v => v.Parts.RolledDownWindows.Add(a.Int(1))));
			Add(Hash.ROLL_UP_WINDOW, a => Do(a.Vehicle(0), v => v.Parts.RolledDownWindows.Remove(a.Int(1))));
			Add(Hash.SET_VEHICLE_EXTRA, a => Do(a.Vehicle(0), v =>
			{
				if (v.Parts.Extras.ContainsKey(a.Int(1)))
					v.Parts.Extras[a.Int(1)] = !a.Bool(2);
			}));
			Add(Hash.DOES_EXTRA_EXIST, a => a.Vehicle(0)?.Parts.Extras.ContainsKey(a.Int(1)) ?? false);
			Add(Hash.SET_VEHICLE_TYRES_CAN_BURST, a => Do(a.Vehicle(0), v => v.CanTiresBurst = a.Bool(1)));
			Add(Hash.SET_DRIFT_TYRES, a => Do(a.Vehicle(0), v => v.Parts.DriftTyres = a.Bool(1)));
			Add(Hash.GET_DRIFT_TYRES_SET, a => a.Vehicle(0)?.Parts.DriftTyres ?? false);

			// Vehicle mods and colours.
			Add(Hash.SET_VEHICLE_MOD, a => Do(a.Vehicle(0), v =>
			{
				v.Parts.SetMod(a.Int(1), a.Int(2));
				if (a.Int(1) == (int)VehicleModType.FrontWheel || a.Int(1) == (int)VehicleModType.RearWheel)
					v.Parts.CustomTires = a.Bool(3);
			}));
			Add(Hash.GET_VEHICLE_MOD, a => a.Vehicle(0)?.Parts.GetMod(a.Int(1)) ?? -1);
			Add(Hash.GET_NUM_VEHICLE_MODS, a => a.Vehicle(0) != null ? DefaultModCount : 0);
			Add(Hash.GET_MOD_TEXT_LABEL, a => ModLabel(a.Vehicle(0), a.Int(1), a.Int(2)));
			Add(Hash.GET_MOD_SLOT_NAME, a => a.Vehicle(0) == null ? null : Enum.IsDefined(typeof(VehicleModType), a.Int(1)) ? ((VehicleModType)a.Int(1)).ToString() : "");
			Add(Hash.GET_VEHICLE_MOD_VARIATION, a => a.Vehicle(0) != null && (a.Int(1) == (int)VehicleModType.FrontWheel || a.Int(1) == (int)VehicleModType.RearWheel) && a.Vehicle(0).Parts.CustomTires);
			Add(Hash.IS_VEHICLE_MOD_INSTALLED, a => a.Vehicle(0) != null && a.Int(2) >= 0 && a.Vehicle(0).Parts.GetMod(a.Int(1)) == a.Int(2));
			Add(Hash.TOGGLE_VEHICLE_MOD, a => Do(a.Vehicle(0), v => v.Parts.Toggles[a.Int(1)] = a.Bool(2)));
			Add(Hash.IS_TOGGLE_MOD_ON, a => a.Vehicle(0) != null && a.Vehicle(0).Parts.Toggles.TryGetValue(a.Int(1), out bool on) && on);
			Add(Hash.SET_VEHICLE_WHEEL_TYPE, a => Do(a.Vehicle(0), v => v.Parts.SetWheelType(a.Int(1))));
			Add(Hash.SET_VEHICLE_COLOURS, a => Do(a.Vehicle(0), v =>
			{
				v.Parts.PrimaryColor = a.Int(1);
				v.Parts.SecondaryColor = a.Int(2);
				v.Parts.CustomPrimary = null;
				v.Parts.CustomSecondary = null;
			}));
			Add(Hash.SET_VEHICLE_EXTRA_COLOURS, a => Do(a.Vehicle(0), v =>
			{
				v.Parts.PearlescentColor = a.Int(1);
				v.Parts.RimColor = a.Int(2);
			}));
			// The paint type in argument 1 and the pearlescent colour in argument 3 are ignored;
			// the colour index in argument 2 becomes the primary colour.
			Add(Hash.SET_VEHICLE_MOD_COLOR_1, a => Do(a.Vehicle(0), v =>
			{
				v.Parts.PrimaryColor = a.Int(2);
				v.Parts.CustomPrimary = null;
			}));
			Add(Hash.SET_VEHICLE_MOD_COLOR_2, a => Do(a.Vehicle(0), v =>
			{
				v.Parts.SecondaryColor = a.Int(2);
				v.Parts.CustomSecondary = null;
			}));
			Add(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, a => Do(a.Vehicle(0), v => v.Parts.CustomPrimary = System.Drawing.Color.FromArgb(a.Int(1), a.Int(2), a.Int(3))));
			Add(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, a => Do(a.Vehicle(0), v => v.Parts.CustomSecondary = System.Drawing.Color.FromArgb(a.Int(1), a.Int(2), a.Int(3))));
			Add(Hash.SET_VEHICLE_XENON_LIGHT_COLOR_INDEX, a => Do(a.Vehicle(0), v => v.Parts.XenonColor = a.Int(1)));
			Add(Hash.SET_VEHICLE_XENON_LIGHTS_COLOUR, a => Do(a.Vehicle(0), v => v.Parts.XenonColor = a.Int(1)));
			Add(Hash.GET_VEHICLE_XENON_LIGHTS_COLOUR, a => a.Vehicle(0)?.Parts.XenonColor ?? 255);

			// Cameras and screen effects.
			Add(Hash.CREATE_CAM, a => Camera.Create(a.String(0), a.Bool(1)));
			// The switch takes effect at once; the ease and ease-time arguments are ignored.
			Add(Hash.RENDER_SCRIPT_CAMS, a =>
			{
				GameState.ScriptCamerasRendering = a.Bool(0);
				return null;
			});
			// An effect stays running until ANIMPOSTFX_STOP_ALL, whatever its duration or looping;
			// stopping one effect by name does nothing here.
			Add(Hash.ANIMPOSTFX_PLAY, a =>
			{
				PostFx.Add(a.String(0));
				return null;
			});
			Add(Hash.ANIMPOSTFX_IS_RUNNING, a => PostFx.Contains(a.String(0)));
			Add(Hash.ANIMPOSTFX_STOP_ALL, a =>
			{
				PostFx.Clear();
				return null;
			});
		}

		static object Do<T>(T target, Action<T> action) where T : class
		{
			if (target != null)
				action(target);
			return null;
		}

		// Turns a native's answer into the type the caller asked for.
		internal static T Convert<T>(object value)
		{
			Type t = typeof(T);
			if (value == null)
			{
				if (t == typeof(string))
					return (T)(object)null;
				return default(T);
			}
			if (value is T same)
				return same;
			if (t == typeof(bool))
				return (T)(object)(System.Convert.ToDouble(value is bool b ? (b ? 1 : 0) : value) != 0);
			if (t.IsEnum)
				return (T)Enum.ToObject(t, System.Convert.ToInt64(value is bool eb ? (eb ? 1 : 0) : value));
			if (t == typeof(int) || t == typeof(uint) || t == typeof(long) || t == typeof(ulong) || t == typeof(float) || t == typeof(double) || t == typeof(short) || t == typeof(byte))
			{
				object v = value is bool nb ? (nb ? 1 : 0) : value;
				if (t == typeof(uint))
					return (T)(object)unchecked((uint)System.Convert.ToInt64(v));
				if (t == typeof(int) && v is float f)
					return (T)(object)(int)f;
				return (T)System.Convert.ChangeType(v, t);
			}
			if (typeof(Entity).IsAssignableFrom(t) && value is int handle)
			{
				Entity e = GameState.Find(handle);
				return e is T te ? te : default(T);
			}
			if (t == typeof(string))
				return (T)(object)value.ToString();
			return default(T);
		}
	}
}
