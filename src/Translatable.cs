/*
 * Fills TextMesh text from localization keys through SmartLocalization's LanguageManager and
 * applies FontManager's current font before each write. An instance keeps a Key and translates it
 * again each time it is enabled. The static helpers translate into any text mesh or return
 * strings, and Init switches the active language.
 */
using System;
using UnityEngine;
using SmartLocalization;

[RequireComponent(typeof(TextMesh))]
public class Translatable : MonoBehaviour {
    /// <summary>
    /// While Key is empty, OnEnable leaves the text as it is.
    /// </summary>
    public string Key = String.Empty;

    private TextMesh translatedText;
    private static bool initialized = false;

    public string AdditionalText { get; set; }


    /// <summary>
    /// The flag is set only once, but the language change runs on every call.
    /// </summary>
    public static void Init() {
        if (!initialized) {
            Translatable.initialized = true;
        }
        LanguageManager.Instance.ChangeLanguage(BellariaUtils.GetLanguageString());
    }

    /// <summary>
    /// Translates again on each enable, so a language change shows the next time the object is
    /// enabled.
    /// </summary>
    void OnEnable() {
        translatedText = gameObject.GetComponent<TextMesh>();
        if (translatedText != null && Key != String.Empty) {
            ChangeFont(translatedText, FontManager.instance.GetFont());
            translatedText.text = LanguageManager.Instance.GetTextValue(Key);
        }
    }
	
    /// <summary>
    /// A null text mesh is ignored; otherwise the font changes and the translated text is written
    /// at once.
    /// </summary>
    public static void SetTranslation(TextMesh textMesh, String key, bool upperCase = false) {
        if (textMesh != null) {
            if (upperCase) {                
                ChangeFont(textMesh, FontManager.instance.GetFont());
                textMesh.text = LanguageManager.Instance.GetTextValue(key).ToUpper();
            }
            else {
                ChangeFont(textMesh, FontManager.instance.GetFont());
                textMesh.text = LanguageManager.Instance.GetTextValue(key);
            }
        }
    }

    /// <summary>
    /// Stores the key only; the text changes the next time the object's OnEnable runs. With
    /// upperCase the key string itself is uppercased.
    /// </summary>
    public static void SetTranslation(GameObject go, String key, bool upperCase = false) {
        if (go != null && go.GetComponent<Translatable>() != null) {
            if (upperCase) {
                ChangeFont(go.GetComponent<TextMesh>(), FontManager.instance.GetFont());
                go.GetComponent<Translatable>().Key = key.ToUpper();
            }
            else {
                ChangeFont(go.GetComponent<TextMesh>(), FontManager.instance.GetFont());
                go.GetComponent<Translatable>().Key = key;
            }
        }
    }

    public static string  GetTranslation(String key, bool upperCase = false) {
        if (upperCase) {
            return LanguageManager.Instance.GetTextValue(key).ToUpper();            
        }
        else {
            return LanguageManager.Instance.GetTextValue(key);
        }
    }

        /// <summary>
        /// Replaces every "{parameter}" in the translation: "Level {parameter}" with "3" gives
        /// "Level 3".
        /// </summary>
        public static string GetTranslation(string key, string parameter, bool upperCase = false)
        {
            string text = string.Empty;

            if (upperCase)
            {
                text = LanguageManager.Instance.GetTextValue(key).ToUpper();
            }
            else
            {
                text = LanguageManager.Instance.GetTextValue(key);
            }

            return text.Replace("{parameter}", parameter);
        }

    /// <summary>
    /// Fetches the TextMesh if needed, because this can be called before OnEnable. A null or empty
    /// key clears the text; otherwise extraString is appended after the translation, and upperCase
    /// applies to both.
    /// </summary>
    public void SetText(String key, String extraString, bool upperCase = false) { //add this for long text
        if (translatedText == null) {
            translatedText = gameObject.GetComponent<TextMesh>();
        }

        if (string.IsNullOrEmpty(key)) {
            translatedText.text = string.Empty;
            return;
        }
        if (upperCase) {
            ChangeFont(translatedText, FontManager.instance.GetFont());
            translatedText.text = (LanguageManager.Instance.GetTextValue(key) + extraString).ToUpper();
        }
        else {
            ChangeFont(translatedText, FontManager.instance.GetFont());
            translatedText.text = LanguageManager.Instance.GetTextValue(key) + extraString;
        }
    }

    /// <summary>
    /// Writes the given text as is, with no lookup; null or empty clears it.
    /// </summary>
    public void SetText(String text, bool upperCase = false)
    { //add this for long text
        if (translatedText == null)
        {
            translatedText = gameObject.GetComponent<TextMesh>();
        }

        if (string.IsNullOrEmpty(text))
        {
            translatedText.text = string.Empty;
            return;
        }
       
        if (upperCase)
        {
            ChangeFont(translatedText, FontManager.instance.GetFont());
            translatedText.text = text.ToUpper();
        }
        else
        {
            ChangeFont(translatedText, FontManager.instance.GetFont());
            translatedText.text = text;
        }
    }


    /// <summary>
    /// Unlike SetText, it has no empty-key check and passes the key straight to the lookup.
    /// </summary>
    public void ChangeText(String key, bool upperCase = false) {
        if (translatedText == null) {
            translatedText = gameObject.GetComponent<TextMesh>();
        }

        if (upperCase) {
            ChangeFont(translatedText, FontManager.instance.GetFont());
            translatedText.text = LanguageManager.Instance.GetTextValue(key).ToUpper();
        }
        else {
            ChangeFont(translatedText, FontManager.instance.GetFont());
            translatedText.text = LanguageManager.Instance.GetTextValue(key);
        }
    }

    /// <summary>
    /// When the renderer already has a material, only its main texture is replaced, so its other
    /// settings stay; otherwise the font's own material is used.
    /// </summary>
    static void ChangeFont(TextMesh textMesh, Font newFont) {
        textMesh.font = newFont;
        if (textMesh.renderer.material == null) {
            textMesh.renderer.material = newFont.material;
        }
        else {
            textMesh.renderer.material.mainTexture = newFont.material.mainTexture;
        }
    }

    public void ChangeFont(Font newFont) {
        if (translatedText == null) {
            translatedText = gameObject.GetComponent<TextMesh>();
        }

        translatedText.font = newFont;
        if (translatedText.renderer.material == null) {
            translatedText.renderer.material = newFont.material;
        }
        else {
            translatedText.renderer.material.mainTexture = newFont.material.mainTexture;
        }
    }
}
