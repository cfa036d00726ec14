// Stand-in for the Unity 4 engine: PlayerPrefs kept in memory and written through to a plain text file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// File format, one line a key: "int KEY=VALUE", "float KEY=VALUE" or "string KEY=VALUE"; the key
	/// is everything between the single space after the type word and the first '=' not followed by
	/// another '=' (it may start with a space: "int  DoubbleScore=5", or end in '=': "previousTime==").
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> sValues = new Dictionary<string, object>();
		static readonly List<string> sOrder = new List<string>();
		static string sPath;

		internal static string Path
		{
			get { return sPath; }
			set
			{
				sPath = value;
				sValues.Clear();
				sOrder.Clear();
				if (sPath != null && File.Exists(sPath))
					foreach (string line in File.ReadAllLines(sPath))
						ParseLine(line);
			}
		}

		internal static IEnumerable<KeyValuePair<string, object>> All
		{
			get { foreach (string key in sOrder) yield return new KeyValuePair<string, object>(key, sValues[key]); }
		}

		static void ParseLine(string line)
		{
			int space = line.IndexOf(' ');
			int eq = space < 0 ? -1 : line.IndexOf('=', space + 1);
			while (eq >= 0 && eq + 1 < line.Length && line[eq + 1] == '=')
				eq++;
			if (eq < 0) return;
			string type = line.Substring(0, space), key = line.Substring(space + 1, eq - space - 1), text = line.Substring(eq + 1);
			int i;
			float f;
			if (type == "int" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				Put(key, i);
			else if (type == "float" && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
				Put(key, f);
			else if (type == "string")
				Put(key, text);
		}

		static bool Put(string key, object value)
		{
			object old;
			if (sValues.TryGetValue(key, out old))
			{
				if (old.Equals(value)) return false;
			}
			else
				sOrder.Add(key);
			sValues[key] = value;
			return true;
		}

		static void Set(string key, object value)
		{
			// Every changed value rewrites the whole file at once here, while Unity keeps changes
			// in memory until PlayerPrefs.Save or a normal quit writes them.
			if (Put(key, value))
				Save();
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return sValues.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static bool HasKey(string key) { return sValues.ContainsKey(key); }

		static void Save()
		{
			if (sPath == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (string key in sOrder)
			{
				object v = sValues[key];
				string type = v is int ? "int" : v is float ? "float" : "string";
				string text = v is float ? ((float)v).ToString(CultureInfo.InvariantCulture)
					: v is int ? ((int)v).ToString(CultureInfo.InvariantCulture) : ((string)v).Replace('\n', ' ');
				sb.Append(type).Append(' ').Append(key).Append('=').Append(text).Append('\n');
			}
			File.WriteAllText(sPath, sb.ToString());
		}
	}
}
