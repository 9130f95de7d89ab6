// Stand-in for Unity 4's PlayerPrefs: real, kept in a plain text file (Driver.PrefsFile), one
// "key=type:value" line per key (type i, f or s; strings written with \n and \\ escapes). Loaded at
// Driver.Reset, written at every Set and Save. A key read with another type gives the default; the
// scripts use no floats, so an f line is only kept and written back.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, (char type, string value)> prefs = new SortedDictionary<string, (char, string)>(System.StringComparer.Ordinal);

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return prefs.TryGetValue(key, out var v) && v.type == 'i' && int.TryParse(v.value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int r) ? r : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			return prefs.TryGetValue(key, out var v) && v.type == 's' ? v.value : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }

		static void Set(string key, char type, string value)
		{
			prefs[key] = (type, value);
			Save();
		}

		public static void Save()
		{
			if (Driver.PrefsFile == null) return;
			var sb = new StringBuilder();
			foreach (var kv in prefs) sb.Append(Escape(kv.Key).Replace("=", "\\e")).Append('=').Append(kv.Value.type).Append(':').Append(Escape(kv.Value.value)).Append('\n');
			File.WriteAllText(Driver.PrefsFile, sb.ToString());
		}

		internal static void Load()
		{
			prefs.Clear();
			if (Driver.PrefsFile == null || !File.Exists(Driver.PrefsFile)) return;
			foreach (string raw in File.ReadAllLines(Driver.PrefsFile))
			{
				string line = raw.TrimEnd('\r');
				int eq = line.IndexOf('=');
				if (eq <= 0 || line.Length < eq + 3 || line[eq + 2] != ':') continue;
				char type = line[eq + 1];
				if (type != 'i' && type != 'f' && type != 's') continue;
				prefs[Unescape(line.Substring(0, eq))] = (type, Unescape(line.Substring(eq + 3)));
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
			}
			return sb.ToString();
		}
	}
}
