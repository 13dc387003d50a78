/*
 * Shows the current episode's boss sprite; episodes count from 1, so the array index is one less.
 */
using UnityEngine;

public class BossIcons : MonoBehaviour {
	public Sprite[] BossSprites;
	// Use this for initialization
	void Start () {
		this.GetComponent<SpriteRenderer>().sprite = BossSprites[GameInfo.CurrentEpisode-1];
	}
}
