using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gives the font of the chosen language (BellariaUtils.GetLanguageString()). Languages without an
/// entry in Fonts use DefaultFont.
/// </summary>
public class FontManager : MonoBehaviour
{
	[System.Serializable]
	public class LanguageFont
	{
		public string Language;
		public Font Font;
	}

	private static FontManager _instance;

	public static FontManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<FontManager>();
			}

			return _instance;
		}
	}

	public Font DefaultFont;
	public List<LanguageFont> Fonts = new List<LanguageFont>();

	public Font GetFont()
	{
		string language = BellariaUtils.GetLanguageString();
		LanguageFont languageFont = Fonts.Find(x => x.Language == language);
		if (languageFont != null)
		{
			return languageFont.Font;
		}

		return DefaultFont;
	}
}
