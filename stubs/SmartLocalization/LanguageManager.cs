// Stand-in for the SmartLocalization asset's LanguageManager: loads the texts of a language from Resources/Language.<code> (key=value lines) and answers them by key.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
	public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

	public class LanguageManager : MonoBehaviour
	{
		private const string DefaultLanguage = "en";

		private static LanguageManager instance;

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<LanguageManager>();
					if (instance == null)
					{
						GameObject go = new GameObject("LanguageManager");
						DontDestroyOnLoad(go);
						instance = go.AddComponent<LanguageManager>();
					}
				}
				return instance;
			}
		}

		public static bool HasInstance
		{
			get { return instance != null; }
		}

		public event ChangeLanguageEventHandler OnChangeLanguage;

		private string loadedLanguage;
		private Dictionary<string, string> texts;

		void Awake()
		{
			if (texts == null)
			{
				ChangeLanguage(DefaultLanguage);
			}
		}

		/// <summary>
		/// A language without a file under Resources is refused and the loaded one stays.
		/// </summary>
		public void ChangeLanguage(string languageCode)
		{
			TextAsset file = Resources.Load("Language." + languageCode) as TextAsset;
			if (file == null)
			{
				Debug.LogError("LanguageManager: language not supported: " + languageCode);
				return;
			}

			Dictionary<string, string> loaded = new Dictionary<string, string>();
			// Reads plain key=value lines, with the value taken after the first '=';
			// SmartLocalization's own language files are resx XML, which this stub does not parse.
			foreach (string line in file.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int separator = line.IndexOf('=');
				if (separator > 0)
				{
					loaded[line.Substring(0, separator)] = line.Substring(separator + 1);
				}
			}
			texts = loaded;
			loadedLanguage = languageCode;

			if (OnChangeLanguage != null)
			{
				OnChangeLanguage(this);
			}
		}

		public string GetTextValue(string key)
		{
			string text;
			if (texts != null && texts.TryGetValue(key, out text))
			{
				return text;
			}
			Debug.LogError("LanguageManager: invalid key: " + key + " for language: " + loadedLanguage);
			return null;
		}
	}
}
