/*
 * Episode map screen. Each enable sets the current window and handles the first visit and a return
 * from a game or the daily screen. It shows the garage notification when an upgrade is possible,
 * then walks every episode's checkpoints to disable locked ones, set their icons and stars, and
 * open boss gates. Finally it highlights the last active checkpoint. Disabling resets the map's x,
 * and Refresh reruns the enable work.
 */
using UnityEngine;

public class EpisodePanel : MonoBehaviour {

	private static EpisodePanel _instance;

	public static EpisodePanel instance
	{
		get
		{
			if (_instance == null)
				_instance = GameObject.FindObjectOfType<EpisodePanel>();
			
			return _instance;
		}
	}

	int friendsPlacedCount = 0;
	bool friendsPlaced = false;

	// Use this for initialization
	void OnEnable ()
	{
		SetupUI();
		UpdateMapProgression();
	}

	void SetupUI()
	{

		GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
		// FirstTime defaults to TRUE, so the slider is enabled here only on the first visit, after
		// which the key is stored as FALSE.
		if (PlayerPrefs.GetString("FirstTime", "TRUE") == "TRUE")
		{
			UIManagerMenu.instance.MapSlider.enabled = true;
			PlayerPrefs.SetString("FirstTime", "FALSE");
		}

		if(GameInfo.PreviousWindow == Enums.Window.Game || GameInfo.PreviousWindow == Enums.Window.Daily)
		{
			CurtainPanel.instance.Toggle();
			// PreviousWindow is overwritten so that this return branch runs only once per return.
			GameInfo.PreviousWindow = Enums.Window.Tuning;
			
			Destroy(GameObject.Find("Car Deliverer"));
		
		}
										   
		UIManagerMenu.instance.BottomBar.SetActive(false);
		UIManagerMenu.instance.Background.SetActive(false);	
		
		// Both branches show the garage button; they differ only in the animation and in the
		// notification sprite and its Hilight.
		if (Shop.CanUpgrade(GameInfo.CurrentVehicle))
		{
			UIManagerMenu.instance.Invoke("StartAnimation", 0.1f);
			 UIManagerMenu.instance.GarageButton.transform.FindChild("parent/Garage Button/Garage Notification Sprite").GetComponent<SpriteRenderer>().enabled = true;	
			UIManagerMenu.instance.GarageButton.transform.FindChild("parent/Garage Button/Garage Notification Sprite").GetComponent<Hilight>().enabled = true;
			UIManagerMenu.instance.GarageButton.SetActive(true);
		}
		else
		{
			UIManagerMenu.instance.Invoke("StopAnimation", 0.1f);
			 UIManagerMenu.instance.GarageButton.transform.FindChild("parent/Garage Button/Garage Notification Sprite").GetComponent<SpriteRenderer>().enabled = false;	
			UIManagerMenu.instance.GarageButton.transform.FindChild("parent/Garage Button/Garage Notification Sprite").GetComponent<Hilight>().enabled = false;	
			UIManagerMenu.instance.GarageButton.SetActive(true);
		}
	
	}
	
	void UpdateMapProgression()
	{
		GameObject episodeObj;
		float rightMost = 0;
		GameObject lastActiveChkpntObject = null;

		foreach (NorriTra.Episode episode in PlayerProgression.Episodes)
		{
			// Episode codes map to the children Episode 1 to 6. Any other code, or an inactive
			// episode object, is skipped.
			switch (episode.Code)
			{
				case Enums.Episode.Hillbilly:
					episodeObj = transform.FindChild("Map Holder").FindChild("Episode 1").gameObject;
					break;
				case Enums.Episode.Ghetto:
					episodeObj = transform.FindChild("Map Holder").FindChild("Episode 2").gameObject;
					break;
				case Enums.Episode.Scifi:
					episodeObj = transform.FindChild("Map Holder").FindChild("Episode 3").gameObject;
					break;
				case Enums.Episode.Communism:
					episodeObj = transform.FindChild("Map Holder").FindChild("Episode 4").gameObject;
					break;
				case Enums.Episode.Escobar:
					episodeObj = transform.FindChild("Map Holder").FindChild("Episode 5").gameObject;
					break;
				case Enums.Episode.FreakCircus:
					episodeObj = transform.FindChild("Map Holder").FindChild("Episode 6").gameObject;
					break;
				default:
					episodeObj = null;
					break;
			}

			if (episodeObj != null && episodeObj.activeSelf)
			{
				int cpNumber = 0;
				foreach (CheckpointData cp in episode.Checkpoints)
				{
					// Checkpoints are matched to the episode object's children by order, so child
					// i must be checkpoint i.
					GameObject checkpointObj = episodeObj.transform.GetChild(cpNumber).gameObject; 
					
					if (cp.Unlocked)
					{
						// The last unlocked checkpoint in loop order becomes the default
						// highlight.
						lastActiveChkpntObject = checkpointObj;
					}
					
					if (!cp.Boss)
					{
						if (!cp.Unlocked)
						{
							checkpointObj.GetComponent<Button>().Disabled = true;
						}
						else
						{
							// rightMost keeps the largest x among unlocked regular checkpoints.
							if (checkpointObj.transform.position.x > rightMost)
								rightMost = checkpointObj.transform.position.x;
						
							int starsUnlocked = 0;
							checkpointObj.transform.FindChild("Checkpoint Sprite").GetComponent<SpriteRenderer>().sprite = UIManagerMenu.instance.CheckpointIcons[2];
							
							// Counts three objectives, and the number done (0 to 3) indexes
							// StarIcons, so that array needs at least four sprites.
							if (cp.Objectives[0].Done)
								starsUnlocked++;
							if (cp.Objectives[1].Done)
								starsUnlocked++;
							if (cp.Objectives[2].Done)
								starsUnlocked++;
							
							checkpointObj.transform.FindChild("Stars Sprite").GetComponent<SpriteRenderer>().sprite = UIManagerMenu.instance.StarIcons[starsUnlocked];
						}
					}
					else
					{
						// Boss buttons stay clickable even when locked. The gate opens only when
						// the boss is unlocked and the star requirement is met.
						checkpointObj.GetComponent<Button>().Disabled = false;
						
						if (cp.Unlocked)
						{
							if (episode.GetStarsUnlocked() >= episode.BossStarRequirements)
							{
								checkpointObj.transform.FindChild("Gate").gameObject.SetActive(false);
							}
							
							checkpointObj.transform.FindChild("Checkpoint Sprite").GetComponent<SpriteRenderer>().sprite = UIManagerMenu.instance.CheckpointIcons[2];
						}
					}
					
					cpNumber++;
				}
			}
		}
		
		//Highlight current
		if (PlayerProgression.LastActiveCheckpoint != 0 && PlayerProgression.LastActiveEpisode!= 0)
		{
			// A stored position overrides the default when both parts are nonzero. Indices count
			// from one, so episode 2, checkpoint 3 is Map Holder child 1, child 2.
			lastActiveChkpntObject = GetCheckpointObject(PlayerProgression.LastActiveEpisode, PlayerProgression.LastActiveCheckpoint);
		}

		// Requires a highlight target, meaning at least one unlocked checkpoint or a stored
		// last-active position.
		lastActiveChkpntObject.transform.FindChild("Checkpoint Sprite").GetComponent<SpriteRenderer>().sprite = UIManagerMenu.instance.CheckpointIcons[0];
	}
	
	void OnDisable()
	{
		Transform mapHolder = transform.FindChild("Map Holder");
		// Resets the map's horizontal offset to 0 and keeps y and z, so the next opening starts
		// from x 0.
		mapHolder.localPosition = new Vector3(0, mapHolder.localPosition.y, mapHolder.localPosition.z);
		
	}

    public void Refresh()
    {
        // Calls OnEnable directly to rerun the UI setup and the progression update without
        // toggling the object.
        OnEnable();
    }

    GameObject GetCheckpointObject(int episode, int checkpoint)
    {
        return transform.FindChild("Map Holder").GetChild(episode - 1).GetChild(checkpoint - 1).gameObject;
    }
}
