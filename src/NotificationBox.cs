using UnityEngine;

/// <summary>
/// Short notice (a new achievement) shown through the SuperDialog on this object for ShowTime
/// seconds. The dialog only hides its renderers, so this script keeps running to hide it again.
/// </summary>
[RequireComponent(typeof(SuperDialog))]
public class NotificationBox : MonoBehaviour
{
	public TextMesh TitleText, MessageText;
	public float ShowTime = 3f;

	public void ShowNotification(string title, string text)
	{
		TitleText.text = title;
		MessageText.text = text;
		GetComponent<SuperDialog>().Show();
		GameInfo.NotificationVisible = true;

		// A second notice while one shows restarts the time.
		CancelInvoke("HideNotification");
		Invoke("HideNotification", ShowTime);
	}

	void HideNotification()
	{
		GetComponent<SuperDialog>().Hide();
		GameInfo.NotificationVisible = false;
	}
}
