// Replacement of PreviewLabs' PlayerPrefs (namespace PreviewLabs): settings kept in memory, written
// by Flush to PlayerPrefs.txt in Application.persistentDataPath and read from it on first use.
// Own code written from the game's calls.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string file_path { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> loaded()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(file_path))
				{
					foreach (string line in File.ReadAllLines(file_path))
					{
						string[] parts = line.Split('\t');
						if (parts.Length == 2) { values[unescape(parts[0])] = unescape(parts[1]); }
					}
				}
			}
			return values;
		}

		// Only a test calls this: what is in memory is forgotten and read again on next use.
		internal static void forget() { values = null; }

		public static bool HasKey(string key) { return loaded().ContainsKey(key); }

		public static int GetInt(string key)
		{
			int result;
			string value;
			return loaded().TryGetValue(key, out value) && int.TryParse(value, out result) ? result : 0;
		}

		public static string GetString(string key)
		{
			string value;
			return loaded().TryGetValue(key, out value) ? value : "";
		}

		public static void SetInt(string key, int value) { loaded()[key] = value.ToString(); }
		public static void SetString(string key, string value) { loaded()[key] = value; }
		public static void SetBool(string key, bool value) { loaded()[key] = value.ToString(); }

		public static void Flush()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> entry in loaded()) { lines.Add(escape(entry.Key) + "\t" + escape(entry.Value)); }
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file_path, lines);
		}

		static string escape(string text) { return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string unescape(string text)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\\' && i + 1 < text.Length)
				{
					i++;
					result.Append(text[i] == 't' ? '\t' : text[i] == 'n' ? '\n' : text[i]);
				}
				else { result.Append(text[i]); }
			}
			return result.ToString();
		}
	}
}
