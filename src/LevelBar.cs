/*
 * Shows one of LevelSprites for a 1-based level; SetLevel(1) uses index 0.
 */
using UnityEngine;


public class LevelBar : MonoBehaviour
{
  public Sprite[] LevelSprites;

  public void SetLevel(int value)
  {
    GetComponent<SpriteRenderer>().sprite = LevelSprites[value-1];
  }
}
