/*
 * Shows one achievement entry in a menu. Awake binds it to the AchievementManager entry of the
 * same type and caches that entry's prize and requirement arrays. Each OnEnable resets the
 * placeholder word and calls RefreshItem. RefreshItem shows one sprite per reclaimed level and
 * shows the reclaim button while completed levels outnumber reclaimed ones. It then starts delayed
 * coroutines that fill in the reward, progress bar and description for the next unreclaimed level,
 * or marks the entry done after three.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class AchievementItem : MonoBehaviour {
	public Enums.Achievement AchievementType;
	public GameObject LevelContainer;
	public GameObject ReclaimButton;
	public TextMesh Reward;
	protected string ID;
	protected int[] PrizeLevels;
	private int MaxLevel;
	private int[] prizes;
	private int[] requirements;
	private string WordToReplace;
	public Achievement Achievement{get;set;}

	void Awake(){
		foreach(Achievement a in AchievementManager.Achievements){
			if(a.AchievementType == this.AchievementType){
				this.Achievement = a;
				break;
			}
		}
		prizes = this.Achievement.PrizeLevels;
		requirements = this.Achievement.Requirements;
	}

	void OnEnable(){
		WordToReplace = "amount";
		RefreshItem();
	}

	public void RefreshItem(){
		FindObjectOfType<LevelNotification>().enabled = false;
		LevelContainer.transform.FindChild("1st Level Sprite").gameObject.SetActive(this.Achievement.LevelsReclaimed > 0);
		LevelContainer.transform.FindChild("2nd Level Sprite").gameObject.SetActive(this.Achievement.LevelsReclaimed > 1);
		LevelContainer.transform.FindChild("3rd Level Sprite").gameObject.SetActive(this.Achievement.LevelsReclaimed > 2);

		if(this.Achievement.LevelsReclaimed < this.Achievement.LevelsCompleted){
			ReclaimButton.SetActive(true);
			ReclaimButton.GetComponent<Button>().ObjectParameter = this.Achievement;
			ReclaimButton.GetComponent<Button>().ComponentParameter = GetComponent<AchievementItem>();
		}
		else ReclaimButton.SetActive(false);
		if(this.Achievement.LevelsReclaimed < 3){
			// LevelsReclaimed picks the next level, so with one level reclaimed, index 1 gives the
			// second prize and the second requirement.
			StartCoroutine(SetRewardText(prizes[this.Achievement.LevelsReclaimed]));
			StartCoroutine(SetProgressBar((int)this.Achievement.Amount, requirements[this.Achievement.LevelsReclaimed]));
			StartCoroutine(SetDescriptionText(requirements[this.Achievement.LevelsReclaimed]));
		}
		else{
			transform.FindChild("Reward").gameObject.SetActive(false);
			transform.FindChild("Done").gameObject.SetActive(true);
			transform.FindChild("Progression").gameObject.SetActive(false);
			// Once all three levels are reclaimed, the description keeps showing the last
			// requirement.
			StartCoroutine(SetDescriptionText(requirements[2]));
		}
	}

	protected IEnumerator SetProgressBar(int current, int requirement){
		yield return new WaitForSeconds(0.125f);
		Transform progressBar = transform.FindChild("Progression/Progress Bar").transform;
		TextMesh progressText = transform.FindChild("Progression/Progress Text").GetComponent<TextMesh>();
		// The bar's x scale runs from 0 at no progress to 0.4 at the requirement, so 5 of 20 gives
		// 0.1; Mathf.Lerp clamps, so amounts past the requirement stay at 0.4.
		progressBar.localScale = new Vector3(Mathf.Lerp(0f, 0.4f, (float)current / (float)requirement),progressBar.localScale.y,progressBar.localScale.z);
		progressText.text = current + "/" + requirement;
	}

	protected IEnumerator SetRewardText(int reward){
		yield return new WaitForSeconds(0.125f);
		Reward.text = reward.ToString();
	}

	protected IEnumerator SetDescriptionText(int requirement){
		yield return new WaitForSeconds(0.125f);
		TextMesh descriptionText = transform.FindChild("Achievement Description Text").GetComponent<TextMesh>();
		// After the first replace the text holds the number, so that number becomes the word to
		// swap on the next RefreshItem.
		descriptionText.text = descriptionText.text.Replace(WordToReplace, requirement.ToString());
		WordToReplace = requirement.ToString();
	}

}
