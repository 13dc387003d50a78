using UnityEngine;

/// <summary>
/// Used for all the Endless content
/// </summary>
public class EndlessDialog : MonoBehaviour
{       
    /// <summary>
    /// Make sure it's a singelton
    /// </summary>
    private static EndlessDialog _instance;

    /// <summary>
    /// The UI Container for the FB share button
    /// </summary>
    public GameObject FacebookContainer;

    /// <summary>
    /// Singelton
    /// </summary>
    public static EndlessDialog instance
    {
        get
        {
            // Looked up lazily on first access and cached; stays null if no EndlessDialog exists
            // in the scene.
            if (_instance == null)
                _instance = GameObject.FindObjectOfType<EndlessDialog>();

            return _instance;
        }
    }

    public GameObject FacebookButton;
    public GameObject PlayEndlessButton;

    /// <summary>
    /// Called when enabled (i.e. when abriidge panel is enabled)
    /// </summary>
    void OnEnable()
    {
        var bestScoreText = transform.FindChild("Best Score Text").gameObject;
        var bestScoreValue = transform.FindChild("Best Score").gameObject;

        // A score of exactly zero is treated as "no endless run yet", so both record labels are
        // blanked.
        if (GameInfo.CurrentEpisodeData.EndlessScore != 0f)
        {
            bestScoreText.GetComponent<TextMesh>().text = Translatable.GetTranslation("UI.Record");
            // Shown with one decimal place, e.g. 123.456 becomes "123.5".
            bestScoreValue.GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.EndlessScore.ToString("F1");
        }
        else
        {
            bestScoreText.GetComponent<TextMesh>().text = string.Empty;
            bestScoreValue.GetComponent<TextMesh>().text = string.Empty;
        }

        var fuelCostValue = transform.FindChild("Play Button/Play Checkpoint Sprite/Fuel Cost Text").gameObject;
        var fuelIcon = transform.FindChild("Play Button/Play Checkpoint Sprite/Fuel Icon").gameObject;

        // With unlimited fuel the cost label and its icon are hidden instead of showing a cost.
        if (!PlayerProgression.UnlimitedFuel)
        {
            //If not we set the fuel cost
            fuelCostValue.GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.FuelCost.ToString();
        }
        else
        {
            // These are only ever deactivated here, so once hidden they stay hidden on later
            // enables.
            fuelCostValue.SetActive(false);
            fuelIcon.SetActive(false);
        }

        PlayEndlessButton.SetActive(true);
    }
}
