// Stand-in for the Unity engine's PlayerPrefs: a store of strings kept in a file under Host.PrefsFolder, written on Save and at quit.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> store;

		static string FilePath { get { return Path.Combine(Host.PrefsFolder, "playerprefs.txt"); } }

		static Dictionary<string, string> Store
		{
			get
			{
				if (store != null)
					return store;
				store = new Dictionary<string, string>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab >= 0)
							store[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				}
				return store;
			}
		}

		public static void SetString(string key, string value) { Store[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Store.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void Save()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in Store)
				text.Append(Escape(pair.Key)).Append('\t').Append(Escape(pair.Value)).Append('\n');
			Directory.CreateDirectory(Host.PrefsFolder);
			File.WriteAllText(FilePath, text.ToString());
		}

		internal static void Forget() { store = null; }

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				text.Append(c);
			}
			return text.ToString();
		}
	}
}
