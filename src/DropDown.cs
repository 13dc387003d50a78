using UnityEngine;

/// <summary>
/// Button that opens and closes the list hanging under it (the daily challenge drop-down).
/// </summary>
public class DropDown : MonoBehaviour
{
	public GameObject Content;

	public void Toggle()
	{
		Content.SetActive(!Content.activeSelf);
	}
}
