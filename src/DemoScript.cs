/*
 * Each GUI pass draws a fixed, horizontally centred "Click Here" text area.
 */
using UnityEngine;

public class DemoScript : MonoBehaviour {
	public GUISkin guiSkin;
	
	private void OnGUI () 
	{
		GUI.TextArea ( new Rect (Screen.width/2-100, 50, 200, 30), "Click Here", guiSkin.textArea);
	}
	
}
