/*
 * Holds the text and picture references for one highscore row, and destroys the row whenever it is
 * disabled.
 */
using UnityEngine;

public class HighscoreItem : MonoBehaviour {

    public TextMesh Position;
    public TextMesh Name;
    public TextMesh Score;
    public SpriteRenderer ProfilePicture;

    void OnDisable()
    {
        Destroy(gameObject);
    }

}
