/*
 * Shows one of two sprites for a check box's state; IsChecked sets them opposite, and Toggle flips
 * each one.
 */
using UnityEngine;

public class CheckBox : MonoBehaviour
{
	public GameObject UncheckedBoxSprite;
	public GameObject CheckedBoxSprite;
	
	private bool isChecked;
	
	public void Toggle(){
		UncheckedBoxSprite.SetActive(!UncheckedBoxSprite.activeSelf);
		CheckedBoxSprite.SetActive(!CheckedBoxSprite.activeSelf);
	}
	public void IsChecked(bool value = true){
		UncheckedBoxSprite.SetActive(!value);
		CheckedBoxSprite.SetActive(value);
	}
}
