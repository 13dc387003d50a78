using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows rewards that have been handed out (sign-in share, starter pack): one copy of
/// RewardIconPrototype per reward, with the reward's sprite and amount, spaced Spacing apart and
/// centred on RewardContainer. Granting them is the caller's job.
/// </summary>
public class RewardDialog : MonoBehaviour
{
	public GameObject RewardIconPrototype;
	public Transform RewardContainer;
	/// <summary>
	/// Indexed by Enums.Reward.
	/// </summary>
	public Sprite[] RewardSprites;
	public float Spacing = 1.5f;

	private List<GameObject> CurrentIcons = new List<GameObject>();

	public void Setup(List<SignReward> rewards)
	{
		// The icons of the last showing are removed first, so they do not stack up.
		foreach (GameObject io in CurrentIcons)
			Destroy(io);

		CurrentIcons = new List<GameObject>();

		Vector3 position = RewardContainer.position - new Vector3(((rewards.Count - 1) / 2f) * Spacing, 0, 0);
		foreach (SignReward reward in rewards)
		{
			GameObject newIcon = Instantiate(RewardIconPrototype) as GameObject;
			newIcon.SetActive(true);
			newIcon.transform.position = position;
			newIcon.transform.parent = RewardContainer;

			newIcon.transform.FindChild("Reward Sprite").GetComponent<SpriteRenderer>().sprite = RewardSprites[(int)reward.Type];
			newIcon.transform.FindChild("Reward Text").GetComponent<TextMesh>().text = reward.Value.ToString();

			CurrentIcons.Add(newIcon);
			position.x += Spacing;
		}
	}
}
