using SmartLocalization;
using UnityEngine.UI;
using UnityEngine;

namespace SmartLocalization.Editor
{
    /// <summary>
    /// Localized texts for the UI.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class LocalizedText : MonoBehaviour
    {
        /// <summary>
        /// Cached in Start. The handler is subscribed only after this is set.
        /// </summary>
        Text textObject;

        /// <summary>
        /// Must be changed to a real key in the inspector.
        /// </summary>
        public string localizedKey = "INSERT_KEY_HERE";

        void Start()
        {
            // RequireComponent ensures a Text is present.
            textObject = GetComponent<Text>();

            var languageManager = LanguageManager.Instance;

            // Subscribes to the OnChangeLanguage event so we are notified when the language changed.
            languageManager.OnChangeLanguage += OnChangeLanguage;

            // Invoke handler of OnChangeLanguage here.
            OnChangeLanguage(languageManager);
        }

        /// <summary>
        /// Checked so teardown does not reach for a manager that is already gone.
        /// </summary>
        void OnDestroy()
        {
            // Unsubscribes to the OnChangeLanguage
            if (LanguageManager.HasInstance)
            {
                LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
            }
        }

        void OnChangeLanguage(LanguageManager languageManager)
        {
            // Retrieve the value from the Language Manager translation dictionary.
            textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
        }
    }
}
