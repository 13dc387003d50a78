/*
 * Shows one of three radar icons for the player each frame unless paused: the dead icon once the
 * player is dead, the red icon while the torch is close, and the normal icon otherwise. On enable,
 * the sprites for all three are taken from the arrays at the current character's ID.
 */
using UnityEngine;

public class RadarPlayer : MonoBehaviour {
    
    public GameObject TorchIcon;
    public GameObject NormalPlayerIcon;
    public GameObject RedPlayerIcon;
    public GameObject DeadPlayerIcon;

    public Sprite[] NormalSprites;
    public Sprite[] RedSprites;
    public Sprite[] DeadSprites;

	
	void Update ()
    {
        if (! GameManager.IsPaused)
        {
            // Red means the torch icon is active, the player is alive, and the torch's x plus 0.5
            // is past the player's x. For example, with the player at 0, the icon turns red once
            // the torch passes -0.5.
            if (TorchIcon.transform.localPosition.x + 0.5f > transform.localPosition.x && !GameManager.IsDead && TorchIcon.activeSelf)
            {
                NormalPlayerIcon.SetActive(false);
                RedPlayerIcon.SetActive(true);
                DeadPlayerIcon.SetActive(false);
            }
            else if (!GameManager.IsDead)
            {
                NormalPlayerIcon.SetActive(true);
                RedPlayerIcon.SetActive(false);
                DeadPlayerIcon.SetActive(false);
            }
            else
            {
                NormalPlayerIcon.SetActive(false);
                RedPlayerIcon.SetActive(false);
                DeadPlayerIcon.SetActive(true);
            }
        }
	}

    void OnEnable()
    {
        // The character ID indexes all three sprite arrays, so each array needs an entry for every
        // character ID.
        int ID = (int)GameInfo.CurrentCharacter.ID;
        NormalPlayerIcon.GetComponent<SpriteRenderer>().sprite = NormalSprites[ID];
        RedPlayerIcon.GetComponent<SpriteRenderer>().sprite = RedSprites[ID];
        DeadPlayerIcon.GetComponent<SpriteRenderer>().sprite = DeadSprites[ID];
    }
}
