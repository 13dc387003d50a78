/*
 * Drives a horizontally snapping character picker. The base HorizontalScroll moves between snap
 * points. When movement stops or the snap point is checked, the number in the snap point's parent
 * name selects a character, and SetCharacterInfo fills the info panel. Init and OnEnable start on
 * the snap point for GameInfo.CurrentCharacter's ID, and OnEnable also sets up a camera for the
 * drag area. The selection is shared through GameInfo.CurrentCharacter, which GetCurrentObject
 * writes and SetCharacterInfo reads.
 */
using UnityEngine;
using System.Collections.Generic;
public class CharacterScroll : HorizontalScroll<CharacterScroll>
{
	/// <summary>
	/// Collider of the "Bunding Box" child, which OnEnable hands to the scroll camera as its
	/// drawing area.
	/// </summary>
	BoxCollider2D DragArea;
	public GameObject ScrollCamera;
	public float ScrollCameraSize;
	public GameObject PointPrototype;
	
	/// <summary>
	/// Snap point whose character was last written to the info panel; it is compared with
	/// closestSnapPoint to skip repeat refreshes.
	/// </summary>
	GameObject CurrentCharacter;

	public Transform levelProgressBar;
	public TextMesh LevelText,LevelExpText,UpgradeCreditPriceText,UpgradePremiumCreditPriceText;
	public Translatable BoughtOrUpgradedText;

	NorriTra.Character oldCharacter;
	/// <summary>
	/// Indexed by the zero-based index passed to SetCharacterInfo.
	/// </summary>
	public List<Sprite> CharacterIcons = new List<Sprite>();
	Color skillTextColor = new Color(0.32156864f, 0.22745098f, 0.16078432f);

	public override void Init ()
	{
		base.Init ();
		// An ID past the last snap point falls back to the last one, so ID 7 with 5 snap points
		// selects snapPoints[4].
		if((int)GameInfo.CurrentCharacter.ID >= snapPoints.Count){
			closestSnapPoint = snapPoints[snapPoints.Count-1];
		} else {
			closestSnapPoint = snapPoints[(int)GameInfo.CurrentCharacter.ID];
		}
    }

    public void OnEnable()
    {
        base.Init();

        // The snap selection is skipped while snapPoints is null.
        if (snapPoints != null)
        {
            if ((int)GameInfo.CurrentCharacter.ID >= snapPoints.Count)
            {
                closestSnapPoint = snapPoints[snapPoints.Count - 1];
            }
            else
            {
                closestSnapPoint = snapPoints[(int)GameInfo.CurrentCharacter.ID];
            }
        }

        GameInfo.previousCharacter = GameInfo.CurrentCharacter;
		
		DragArea = transform.FindChild("Bunding Box").GetComponent<BoxCollider2D>();
		
		ScrollCamera.SetActive(true);
		ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(DragArea);
		ScrollCamera.GetComponent<Camera>().orthographicSize = ScrollCameraSize;
		// 1 << 12 is 4096, so the camera draws only layer 12.
		ScrollCamera.GetComponent<Camera>().cullingMask = 1 << 12;
		ScrollCamera.transform.position = transform.FindChild("Bunding Box").position;
    }
	
	void OnDisable(){
		// Unity's null check also covers a destroyed camera object.
		if(ScrollCamera != null){
			ScrollCamera.SetActive(false);
		}
	}
	
	public override void GetCurrentObject (GameObject retVal)
	{
		// The number in the parent's name is one-based, so a parent numbered 3 selects
		// Characters[2].
		int id = BellariaUtils.ParseNumber( retVal.transform.parent.gameObject.name );
		GameInfo.CurrentCharacter = PlayerProgression.Characters[id-1];
	}
	
	public void SetSnapPoint(NorriTra.Character character){
		mode = ScrollMode.Button;
		
		if(closestSnapPoint == null){
			closestSnapPoint = GetClosestSnapPoint();
		}
		
		// The target comes straight from the character's ID and replaces any snap point found
		// above.
		closestSnapPoint = snapPoints[(int)character.ID];
	}
	
	public override void OnStopMoving ()
	{
		if(closestSnapPoint == null){
			closestSnapPoint = GetClosestSnapPoint();
		}
		int id = BellariaUtils.ParseNumber( closestSnapPoint.transform.parent.gameObject.name );
		// The panel is rebuilt only when the snap point differs from the last one shown.
		if(CurrentCharacter != closestSnapPoint)
			SetCharacterInfo(id-1);
		CurrentCharacter = closestSnapPoint;

	}

	public override void CheckCurrentSnapPoint ()
    {
		if(closestSnapPoint == null){
			closestSnapPoint = GetClosestSnapPoint();
		}
		int id = BellariaUtils.ParseNumber( closestSnapPoint.transform.parent.gameObject.name );
		if(CurrentCharacter != closestSnapPoint)
			SetCharacterInfo(id-1);
		CurrentCharacter = closestSnapPoint;
	}

	public void SetCharacterInfo(int index){
		// Text, skill, purchase state and prices all come from GameInfo.CurrentCharacter; index
		// only picks the icon.
		NorriTra.Character character = GameInfo.CurrentCharacter;
		transform.FindChild("Character Info/Character Name Text").GetComponent<Translatable>().SetText(character.NameLanguageKey, string.Empty);
		transform.FindChild("Character Info/Character Description Text").GetComponent<Translatable>().SetText(character.DescriptionLanguageKey, string.Empty);

		// At skill level 1 or higher, that level is shown in skillTextColor and appended to the
		// description key: level 2 gives "LV2" and the key plus "2". Below level 1, level 1 is
		// shown in gray.
		if (character.CurrentSkillLevel >= 1){
			transform.FindChild("Character Info/Character Skill Name Text").GetComponent<Translatable>().SetText(character.CharacterSkillNameLanguageKye, "LV" + character.CurrentSkillLevel);
			transform.FindChild("Character Info/Character Skill Name Text").GetComponent<TextMesh>().color = skillTextColor;
			transform.FindChild("Character Info/Character Skill Description Text").GetComponent<Translatable>().SetText(character.CharacterSkillDescriptionLanguageKey + character.CurrentSkillLevel, string.Empty);
			transform.FindChild("Character Info/Character Skill Description Text").GetComponent<TextMesh>().color = skillTextColor;

		}else {
			transform.FindChild("Character Info/Character Skill Name Text").GetComponent<Translatable>().SetText(character.CharacterSkillNameLanguageKye, "LV" + "1");
			transform.FindChild("Character Info/Character Skill Name Text").GetComponent<TextMesh>().color = Color.gray;
			transform.FindChild("Character Info/Character Skill Description Text").GetComponent<Translatable>().SetText(character.CharacterSkillDescriptionLanguageKey + "1", string.Empty);
			transform.FindChild("Character Info/Character Skill Description Text").GetComponent<TextMesh>().color = Color.gray;
		}

        transform.FindChild("Character Info/Character Icon").GetComponent<SpriteRenderer>().sprite = CharacterIcons[index];


        if (GameInfo.CurrentCharacter.Bought == true)
        {
            transform.FindChild("Character Info/Choose Button/Bought").gameObject.SetActive(true);
            transform.FindChild("Character Info/Choose Button/Not Bought").gameObject.SetActive(false);
        }
        else
        {
            transform.FindChild("Character Info/Choose Button/Bought").gameObject.SetActive(false);
            transform.FindChild("Character Info/Choose Button/Not Bought").gameObject.SetActive(true);
            transform.FindChild("Character Info/Choose Button/Not Bought/button_text").GetComponent<TextMesh>().text = GameInfo.CurrentCharacter.BasePrice.ToString();
        }

        // Bar width is Lerp(0, 0.66) of the experience share toward the next level, so 50 of 200
        // gives 0.25 and a scale of 0.165. ExpForUpgrade is indexed by CurrentLevel-1, so levels
        // are one-based.
        levelProgressBar.localScale = new Vector3(Mathf.Lerp(0f, 0.66f, (float)character.CurrentExp / (float)character.ExpForUpgrade[character.CurrentLevel - 1]), levelProgressBar.localScale.y, levelProgressBar.localScale.z);
        LevelText.text = character.CurrentLevel.ToString();
        LevelExpText.text = character.CurrentExp + "/" + character.ExpForUpgrade[character.CurrentLevel - 1];

        // Max level is checked first, so the upgraded text wins even if Bought is false.
        if (character.CurrentLevel >= character.MaxLevel)
        {
            UpgradePremiumCreditPriceText.transform.parent.gameObject.SetActive(false);
            UpgradeCreditPriceText.transform.parent.gameObject.SetActive(false);
            BoughtOrUpgradedText.gameObject.SetActive(true);
            BoughtOrUpgradedText.Key = "UI.CharacterUpgraded";
            BoughtOrUpgradedText.SetText(Translatable.GetTranslation("UI.CharacterUpgraded"));
        }
        else if (!character.Bought)
        {
            UpgradePremiumCreditPriceText.transform.parent.gameObject.SetActive(false);
            UpgradeCreditPriceText.transform.parent.gameObject.SetActive(false);
            BoughtOrUpgradedText.gameObject.SetActive(true);
            BoughtOrUpgradedText.Key = "UI.CharacterNotBought";
            BoughtOrUpgradedText.SetText(Translatable.GetTranslation("UI.CharacterNotBought"));
        }
        else
        {
            BoughtOrUpgradedText.gameObject.SetActive(false);
            UpgradePremiumCreditPriceText.transform.parent.gameObject.SetActive(true);
            UpgradeCreditPriceText.transform.parent.gameObject.SetActive(true);
            // The credit price is 4 per missing experience point, so 200 needed with 50 earned
            // costs 600. The premium price is fixed at 100.
            UpgradeCreditPriceText.text = ((character.ExpForUpgrade[character.CurrentLevel - 1] - character.CurrentExp) * 4).ToString();
            UpgradePremiumCreditPriceText.text = 100.ToString();
        }
	}
}
