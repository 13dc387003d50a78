/*
 * Refreshes the tuning menu: the boost-can sprite from the boost count, the max-upgrade skill
 * panel, and the current character's menu model. Each character's model is loaded from Resources
 * the first time it is needed, then reused and shown alone at the given point. Refresh repeats the
 * OnEnable work and shows the boost motors on the car prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public class TuningPanel : MonoBehaviour
{

    public Sprite[] BrireRoCans;
    public SpriteRenderer BrireRoSprite;
    public GameObject Skill_panel;

    /// <summary>
    /// Keyed by character ID; models stay parented under this panel, and only the current one is
    /// active.
    /// </summary>
    private Dictionary<Enums.Character, GameObject> menuCharacters = new Dictionary<Enums.Character, GameObject>();
    private Transform dudePoint;

    void OnEnable()
    {

        if (GameInfo.BoostEnabled)
        {
            // The count is capped at 4, so BrireRoCans needs at least five sprites, for counts 0
            // to 4.
            int count = GameInfo.BoostCount;
            if (count > 4)
            {
                count = 4;
            }

            BrireRoSprite.sprite = BrireRoCans[count];
        }
        ShowMaxSkill();
    }

    public void Refresh()
    {
        // Calls OnEnable directly to reuse the same refresh steps.
        OnEnable();
        GameInfo.CarPrefab.GetComponent<UpgradeGraphics>().SetUpgrades(true);
    }

    public void SetCharacter(Transform characterPoint)
    {
        // Hides every cached model first, so only the current character is visible.
        foreach(KeyValuePair<Enums.Character, GameObject> menuCharacter in menuCharacters)
        {
            menuCharacter.Value.SetActive(false);
        }
        
        // The first request for a character loads its menu prefab and names the instance after the
        // ID.
        if(!menuCharacters.ContainsKey(GameInfo.CurrentCharacter.ID))
        {
            GameObject characterGO = Instantiate(Resources.Load(GameInfo.CurrentCharacter.menuPath)) as GameObject;
            characterGO.transform.parent = this.transform;
            characterGO.name = GameInfo.CurrentCharacter.ID.ToString();
            menuCharacters.Add(GameInfo.CurrentCharacter.ID, characterGO);
        }
        GameObject character = menuCharacters[GameInfo.CurrentCharacter.ID];
        character.transform.position = characterPoint.position;
        character.SetActive(true);
    }
    
    void ShowMaxSkill()
    {
        // Runs only while the first tab's content is active. The description key is always set;
        // text and star are white once the vehicle has its max upgrade and gray otherwise.
        if (transform.FindChild("Tabs/Tab 1 Content").gameObject.activeSelf)
        {
            Skill_panel.transform.FindChild("Skill_description").GetComponent<Translatable>().SetText(GameInfo.CurrentVehicle.MaxUpgradeSkillDescriptionKey, string.Empty);

            if (GameInfo.CurrentVehicle.MaxUpgrade)
            {
                Skill_panel.transform.FindChild("Skill_description").GetComponent<TextMesh>().color = Color.white;
                Skill_panel.transform.FindChild("star").GetComponent<SpriteRenderer>().color = Color.white;
            }
            else
            {
                Skill_panel.transform.FindChild("Skill_description").GetComponent<TextMesh>().color = Color.gray;
                Skill_panel.transform.FindChild("star").GetComponent<SpriteRenderer>().color = Color.gray;
            }
        }
    }

}
