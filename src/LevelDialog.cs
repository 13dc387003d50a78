/*
 * Fills in a level dialog each time it is enabled. All star and challenge tick sprites are hidden
 * first. The current checkpoint's objectives then turn back on the ones that are done and set the
 * challenge texts and icons: Completed goes to slot 1, FastTime to slot 2, and NoDamage or
 * BallSack to slot 3. The best time, checkpoint number and fuel cost are filled in next.
 * SetRecommendVehicle then spawns a model of the recommended vehicle and shows the buy, choose or
 * chosen button depending on ownership. OnDisable destroys that model, so each enable starts with
 * a fresh one.
 */
using UnityEngine;
using System.Collections.Generic;



public class LevelDialog : MonoBehaviour {

    public Sprite NoDamageIcon;
    public Sprite BallSackIcon;

	public GameObject[] Vehicles;
	private GameObject Vehicle;
    private int vehicle_index;
    /// <summary>
    /// The value is used as an index into both PlayerProgression.Vehicles and the Vehicles prefab
    /// array, so the two lists must list vehicles in the same order.
    /// </summary>
    private Dictionary<Enums.Episode, int> EpisodeToRecommendVehiclesMap = new Dictionary<Enums.Episode, int>()
    {
		{Enums.Episode.Hillbilly, 1},
		{Enums.Episode.Ghetto, 6},
		{Enums.Episode.Scifi, 2},
		{Enums.Episode.Communism, 3},
		{Enums.Episode.Escobar, 4},
        {Enums.Episode.FreakCircus, 7}
    };

    public NorriTra.Vehicle vehicleRecommend;

	void OnEnable()
    {
        // The dialog is re-enabled for different checkpoints, so everything is hidden first;
        // otherwise stars from the previous checkpoint would stay lit.
        transform.FindChild("1st Star Sprite").GetComponent<SpriteRenderer>().enabled = false;
        transform.FindChild("2nd Star Sprite").GetComponent<SpriteRenderer>().enabled = false;
        transform.FindChild("3rd Star Sprite").GetComponent<SpriteRenderer>().enabled = false;
        transform.FindChild("Challenge 1/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
        transform.FindChild("Challenge 2/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
        transform.FindChild("Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
        
        int i = 0;
        // NoDamage and BallSack both write to slot 3, so if both appear, the later one in the list
        // decides the text and icon.
        foreach (Objective obj in GameInfo.CurrentCheckpointData.Objectives)
        {
            if (obj is Completed)
            {
                if (obj.Done)
                {
                    transform.FindChild("1st Star Sprite").GetComponent<SpriteRenderer>().enabled = true;
                    transform.FindChild("Challenge 1/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            else if (obj is FastTime)
            {
                if (obj.Done)
                {
                    transform.FindChild("2nd Star Sprite").GetComponent<SpriteRenderer>().enabled = true;
                    transform.FindChild("Challenge 2/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = true;
                }

                // The text is the BeatTime translation plus a space, the required time in basic
                // clock format, and GameInfo.ExtraTimeText.
                transform.FindChild("Challenge 2/Challenge Text").GetComponent<Translatable>().SetText("Challenge.BeatTime"," " + ((FastTime)obj).Requirement.GetClockFormat(Enums.ClockFormat.Basic) + GameInfo.ExtraTimeText);
            }
            else if (obj is NoDamage)
            {
                if (obj.Done)
                {
                    transform.FindChild("3rd Star Sprite").GetComponent<SpriteRenderer>().enabled = true;
                    transform.FindChild("Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = true;
                }
                Translatable.SetTranslation(transform.FindChild("Challenge 3/Challenge Text").gameObject, "Challenge.NoDamage");
                transform.FindChild("Challenge 3/Challenge Icon").GetComponent<SpriteRenderer>().sprite = NoDamageIcon;
            }
            else if (obj is BallSack)
            {
                if (obj.Done)
                {
                    transform.FindChild("3rd Star Sprite").GetComponent<SpriteRenderer>().enabled = true;
                    transform.FindChild("Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = true;
                }
                string key = string.Empty;
                // The sack count required picks the translation key for one, two or three sacks.
                switch ((int)((BallSack)obj).Requirement)
                {
                    case 1:
                        key = "Challenge.DeliverOneSack";
                        break;
                    case 2:
                        key = "Challenge.DeliverTwoSacks";
                        break;
                    case 3:
                        key = "Challenge.DeliverThreeSacks";
                        break;
                }
                Translatable.SetTranslation(transform.FindChild("Challenge 3/Challenge Text").gameObject, key);
                transform.FindChild("Challenge 3/Challenge Icon").GetComponent<SpriteRenderer>().sprite = BallSackIcon;
            }
            i++;
        }

        GameObject buyCreditsButton = transform.FindChild("Buy Credits Button").gameObject;
        GameObject buyItemButton = transform.FindChild("Buy Item Button").gameObject;
        GameObject playButton = transform.FindChild("Play Button").gameObject;

        GameObject BestTimeText = transform.FindChild("Best Time Text").gameObject;
        GameObject BestTimeNumber = transform.FindChild("Best Time").gameObject;

        GameObject NumberText = transform.FindChild("Number Text").gameObject;


        // A best time of 0 means no recorded run, so both the label and the number are blanked.
        if (GameInfo.CurrentCheckpointData.BestTime != 0)
        {
            BestTimeText.GetComponent<Translatable>().SetText("UI.BestTime", string.Empty);
            BestTimeNumber.GetComponent<TextMesh>().text = GameInfo.CurrentCheckpointData.BestTime.GetClockFormat(Enums.ClockFormat.WatchClock);
        }
        else
        {
            BestTimeText.GetComponent<Translatable>().SetText(string.Empty, string.Empty);
            BestTimeNumber.GetComponent<TextMesh>().text = string.Empty;
        }

        NumberText.GetComponent<TextMesh>().text = GameInfo.CurrentCheckpoint.ToString();

        GameObject FuelCostText = transform.FindChild("Play Button/Play Checkpoint Sprite/Fuel Cost Text").gameObject;
        GameObject FuelIcon = transform.FindChild("Play Button/Play Checkpoint Sprite/Fuel Icon").gameObject;

        // With unlimited fuel, the cost text and fuel icon are hidden instead of showing the
        // episode's fuel cost.
        if (!PlayerProgression.UnlimitedFuel)
        {
            FuelCostText.GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.FuelCost.ToString();
        }
        else
        {
            FuelCostText.SetActive(false);
            FuelIcon.SetActive(false);
        }
		
		// Only the play button is shown when the dialog opens; both purchase buttons start hidden.
		buyCreditsButton.SetActive(false);
        buyItemButton.SetActive(false);
        playButton.SetActive(true);

		SetRecommendVehicle();

    }

	//show current checkpoint recommend vehicle
	private GameObject ExtraButton
	{
		// Each access to these button properties runs a fresh FindChild on the "Tip_Car" child,
		// with no caching.
		get
		{
			return transform.FindChild("Tip_Car/Extra_button").gameObject;
		}
	}
	private GameObject BuyButton
	{
		get
		{
			return transform.FindChild("Tip_Car/Buy_button").gameObject;
		}
	}
	private GameObject ChooseButton
	{
		get
		{
			return transform.FindChild("Tip_Car/Choose Button").gameObject;
		}
	}
	private GameObject ChosenButton
	{
		get
		{
			return transform.FindChild("Tip_Car/Chosen Button").gameObject;
		}
	}
    public void SetRecommendVehicle()
    {
        // TryGetValue sets vehicle_index to 0 when the episode is missing from the map, so such
        // episodes recommend the vehicle at index 0.
        EpisodeToRecommendVehiclesMap.TryGetValue(GameInfo.CurrentEpisodeData.Code, out vehicle_index);
     
        vehicleRecommend = PlayerProgression.Vehicles[vehicle_index];

        // A new model is created on every call; it is parented with worldPositionStays false and
        // then centred on vehicle_position.
        Vehicle = Instantiate(this.Vehicles[vehicle_index]) as GameObject;
        Vehicle.transform.SetParent(transform.FindChild("Tip_Car/vehicle_position"), false);
        Vehicle.transform.localPosition = Vector3.zero;

        string translationKey = vehicleRecommend.LanguageKey;
        transform.FindChild("Tip_Car/Name").GetComponent<Translatable>().SetText(translationKey, string.Empty);

        // There are three states. If the vehicle is owned and in use, the Chosen button shows and
        // the extra area's collider is off. If it is owned but not in use, Choose shows. If it is
        // not owned, Buy shows with its base price.
        if (vehicleRecommend.Bought)
        {
            if (GameInfo.CurrentVehicle == vehicleRecommend)
            {
                BuyButton.SetActive(false);
                ChooseButton.SetActive(false);
				ChosenButton.SetActive(true);
                ExtraButton.GetComponent<BoxCollider2D>().enabled = false;
                
            }
            else
            {
                BuyButton.SetActive(false);
				ChooseButton.SetActive(true);
				ChosenButton.SetActive(false);
                ChooseButton.GetComponent<Button>().Parameter = vehicle_index;
                ExtraButton.GetComponent<BoxCollider2D>().enabled = true;
                // The extra area takes the Choose button's tag and vehicle index, so it carries
                // the same data as the button it stands in for.
                ExtraButton.tag = ChooseButton.tag;
                ExtraButton.GetComponent<Button>().Parameter = vehicle_index;
            }
        }
        else
        {
            BuyButton.GetComponent<Button>().Parameter = vehicle_index;
            transform.FindChild("Tip_Car/Buy_button/text").GetComponent<TextMesh>().text = vehicleRecommend.BasePrice.ToString();

            BuyButton.SetActive(true);
			ChooseButton.SetActive(false);
			ChosenButton.SetActive(false);
            ExtraButton.GetComponent<BoxCollider2D>().enabled = true;
            // Here the extra area copies the Buy button's tag and index instead.
            ExtraButton.tag = BuyButton.tag;
            ExtraButton.GetComponent<Button>().Parameter = vehicle_index;
        }
    }
    /// <summary>
    /// Rebuilds the slot 2 challenge text the same way OnEnable does, from the first FastTime
    /// objective. This lets the time text be updated, for example after ExtraTimeText changes,
    /// without re-enabling the dialog.
    /// </summary>
    public void RefreshTimeText()
    {
        Objective FastTimeObj = GameInfo.CurrentCheckpointData.Objectives.Find(x => x is FastTime);
        transform.FindChild("Challenge 2/Challenge Text").GetComponent<Translatable>().SetText("Challenge.BeatTime", " " + ((FastTime)FastTimeObj).Requirement.GetClockFormat(Enums.ClockFormat.Basic) + GameInfo.ExtraTimeText);

    }

	void OnDisable()
	{
	    // Removes the model spawned by SetRecommendVehicle, so enabling the dialog again does not
	    // stack copies.
	    if(Vehicle != null)
	    {
            DestroyImmediate(Vehicle);
	    }
	}


	
}
