// Stand-in for ScriptHookVDotNet v3's GTA.ScriptSettings: an INI file read and written for real. Sections and keys
// are case-insensitive; a missing file, section or key gives the default; Save writes the file (creating its
// directory). Paths are used as given.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using GTA.Math;

namespace GTA
{
	public sealed class ScriptSettings
	{
		readonly string fileName;
		readonly List<string> sectionOrder = new List<string>();
		readonly Dictionary<string, Section> sections = new Dictionary<string, Section>(StringComparer.OrdinalIgnoreCase);

		sealed class Section
		{
			internal string Name;
			internal readonly List<string> KeyOrder = new List<string>();
			internal readonly Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		}

		ScriptSettings(string fileName)
		{
			this.fileName = fileName;
		}

		public static ScriptSettings Load(string filename)
		{
			var settings = new ScriptSettings(filename);
			if (string.IsNullOrEmpty(filename))
				return settings;
			string[] lines;
			try
			{
				// Read rather than File.Exists first: under Mono, File.Exists does not map backslash paths.
				lines = File.ReadAllLines(filename);
			}
			catch (IOException)
			{
				return settings;
			}
			catch (UnauthorizedAccessException)
			{
				return settings;
			}
			string section = "";
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("//") || line.StartsWith("#"))
					continue;
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					section = line.Substring(1, line.Length - 2).Trim();
					settings.GetSection(section, true);
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq < 0)
					continue;
				string key = line.Substring(0, eq).Trim();
				string value = line.Substring(eq + 1).Trim();
				settings.Put(section, key, value);
			}
			return settings;
		}

		Section GetSection(string name, bool create)
		{
			name = name ?? "";
			if (sections.TryGetValue(name, out Section section) || !create)
				return section;
			section = new Section { Name = name };
			sections[name] = section;
			sectionOrder.Add(name);
			return section;
		}

		void Put(string section, string key, string value)
		{
			Section s = GetSection(section, true);
			if (!s.Values.ContainsKey(key))
				s.KeyOrder.Add(key);
			s.Values[key] = value;
		}

		public bool Save()
		{
			if (string.IsNullOrEmpty(fileName))
				return false;
			string directory = Path.GetDirectoryName(fileName);
			if (!string.IsNullOrEmpty(directory))
				Directory.CreateDirectory(directory);
			var sb = new StringBuilder();
			foreach (string name in sectionOrder)
			{
				Section s = sections[name];
				if (name.Length > 0 || s.KeyOrder.Count > 0)
				{
					if (name.Length > 0)
						sb.Append('[').Append(s.Name).Append(']').AppendLine();
				}
				foreach (string key in s.KeyOrder)
					sb.Append(key).Append(" = ").Append(s.Values[key]).AppendLine();
				sb.AppendLine();
			}
			File.WriteAllText(fileName, sb.ToString());
			return true;
		}

		public string GetValue(string section, string name, string defaultvalue = "") => GetValue<string>(section, name, defaultvalue);

		public T GetValue<T>(string section, string name, T defaultvalue)
		{
			Section s = GetSection(section, false);
			if (s == null || name == null || !s.Values.TryGetValue(name, out string text))
				return defaultvalue;
			try
			{
				return (T)Parse(text, typeof(T));
			}
			catch (Exception)
			{
				return defaultvalue;
			}
		}

		public void SetValue(string section, string name, string value) => SetValue<string>(section, name, value);

		public void SetValue<T>(string section, string name, T value)
		{
			Put(section, name, Format(value));
		}

		static string Format(object value)
		{
			switch (value)
			{
				case null: return "";
				case string s: return s;
				case bool b: return b ? "True" : "False";
				case float f: return f.ToString(CultureInfo.InvariantCulture);
				case double d: return d.ToString(CultureInfo.InvariantCulture);
				case Vector3 v: return string.Format(CultureInfo.InvariantCulture, "X:{0} Y:{1} Z:{2}", v.X, v.Y, v.Z);
				case IFormattable f2: return f2.ToString(null, CultureInfo.InvariantCulture);
				default: return value.ToString();
			}
		}

		static object Parse(string text, Type type)
		{
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.Parse(type, text, true);
			if (type == typeof(bool))
			{
				if (text == "1")
					return true;
				if (text == "0")
					return false;
				return bool.Parse(text);
			}
			if (type == typeof(Vector3))
			{
				var parts = text.Replace("X:", "").Replace("Y:", ",").Replace("Z:", ",").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
				return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
			}
			if (typeof(IConvertible).IsAssignableFrom(type))
				return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
		}
	}
}
