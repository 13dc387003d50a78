/*
 * Fills the boss dialog each time it is enabled. If the current checkpoint is unlocked and the
 * episode's unlocked stars meet the boss requirement, the available container shows the fuel cost
 * and either the reward row or an already-beaten message. Otherwise the not-available container
 * shows one tick per met requirement, the star text and the reward row. SelectReward rebuilds that
 * row from two prototypes, centred on BlockContainer. For the Escobar episode the play button is
 * swapped for a notice unless the EscobarCar is selected, and OnDisable undoes that swap.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossDialog : MonoBehaviour
{

    /// <summary>
    /// Inspector mapping from a reward type to its sprite and to the scale given to the icon's
    /// Reward Sprite child.
    /// </summary>
    [System.Serializable]
    public class RewardIcon
    {
        public Enums.Reward type;
        public Sprite sprite;
        public Vector3 localScale;
    }

    public GameObject AvailableContainer, NotAvailableContainer, BlockContainer, BlockContainerLastBoss;
    public SpriteRenderer StarOkIcon, LevelOkIcon;
    public Sprite[] CarIcons, CharacterIcons;

    private GameObject fuelCostText;
    private GameObject starRequirementsText;


    public GameObject RewardTextIconPrototype, RewardValueIconPrototype;
    public List<RewardIcon> RewardIcons;

    /// <summary>
    /// Icons built by the last SelectReward call, destroyed on the next call so that repeated
    /// enabling does not stack them.
    /// </summary>
    private List<GameObject> CurrentIcons = new List<GameObject>();
    private string rewardsText;

    // The rewards label's own text, which the already-beaten message replaces.
    private void Awake()
    {
        rewardsText = transform.FindChild("Rewards Text").GetComponent<TextMesh>().text;
    }

    private void OnEnable()
    {
        // BlockContainer parents the reward icons, so it is shown by default and hidden only when
        // the boss is already beaten.
        BlockContainer.SetActive(true);

        if (GameInfo.CurrentCheckpointData.Unlocked && (GameInfo.CurrentEpisodeData.GetStarsUnlocked() >= GameInfo.CurrentEpisodeData.BossStarRequirements))
        {
            NotAvailableContainer.SetActive(false);
            AvailableContainer.SetActive(true);

            // With unlimited fuel, the cost label and the fuel icon are hidden instead of being
            // filled in.
            if (!PlayerProgression.UnlimitedFuel)
            {
                fuelCostText = AvailableContainer.transform.FindChild("Play Button/Fuel Cost Text").gameObject;
                fuelCostText.GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.FuelCost.ToString();
            }
            else
            {
                AvailableContainer.transform.FindChild("Play Button/Fuel Cost Text").gameObject.SetActive(false);
                AvailableContainer.transform.FindChild("Play Button/Fuel Icon").gameObject.SetActive(false);
            }

            if (GameInfo.CurrentEpisodeData.BossBeaten)
            {
                transform.FindChild("Rewards Text").GetComponent<TextMesh>().text = Translatable.GetTranslation("UI.BossAlreadyBeaten"); ;
                BlockContainer.SetActive(false);
            }
            else
            {
                // Puts back the cached label text in case an earlier enable replaced it with the
                // already-beaten message.
                transform.FindChild("Rewards Text").GetComponent<TextMesh>().text = rewardsText;
                SelectReward();
            }
        }
        else
        {

            NotAvailableContainer.SetActive(true);
            AvailableContainer.SetActive(false);

            // Each tick icon shows whether its own requirement is met, and both can be hidden at once.
            LevelOkIcon.enabled = GameInfo.CurrentCheckpointData.Unlocked;
            StarOkIcon.enabled = GameInfo.CurrentEpisodeData.GetStarsUnlocked() >= GameInfo.CurrentEpisodeData.BossStarRequirements;


            // Rewards are previewed even while the boss is still locked.
            SelectReward();

            starRequirementsText = NotAvailableContainer.transform.FindChild("Star Cell/Star Text").gameObject;
            starRequirementsText.GetComponent<TextMesh>().text = BellariaUtils.GetStarText(GameInfo.CurrentEpisodeData.GetStarsUnlocked(), GameInfo.CurrentEpisodeData.BossStarRequirements);

        }

        // This check runs after either branch, but the objects it changes live in
        // AvailableContainer.
        if (GameInfo.CurrentEpisodeData is NorriTra.Escobar)
        {
            SetEscobarDialog();
        }
    }

    private void SelectReward()
    {

        foreach (GameObject io in CurrentIcons)
            Destroy(io);

        CurrentIcons = new List<GameObject>();

        // Every icon, value icons included, is spaced by the text prototype's renderer width plus
        // a 0.1 gap.
        Vector3 size = RewardTextIconPrototype.renderer.bounds.size;
        float sizeX = size.x;

        List<NorriTra.Reward> rewards = GameInfo.CurrentEpisodeData.EpisodeRewards;
        // Centres the row on BlockContainer. With 3 rewards and a width of 1, the start moves left
        // by (3-1)/2*1.1 = 1.1, so the icons sit at -1.1, 0 and +1.1.
        Vector3 startingPos = BlockContainer.transform.position - new Vector3(((rewards.Count - 1) / 2f) * (sizeX + 0.1f), 0, 0);

        for (int i = 0; i < rewards.Count; i++)
        {
            // Each reward type an episode uses needs a RewardIcons entry, because ri is used
            // without a null check.
            RewardIcon ri = RewardIcons.Find(x => x.type.Equals(rewards[i].RewardType));
            var newIcon = default(GameObject);
            Sprite newImageSprite = null;

            switch (ri.type)
            {
                case Enums.Reward.Vehicle:
                    newIcon = Instantiate(RewardTextIconPrototype) as GameObject;
                    // Vehicle values index CarIcons from one (value 1 gives CarIcons[0]), while
                    // character values index CharacterIcons directly.
                    newImageSprite = CarIcons[rewards[i].RewardValue - 1];
                    newIcon.transform.FindChild("Reward Text").GetComponent<Translatable>().SetText("UI.NewCar", string.Empty);
                    break;
                case Enums.Reward.Character:
                    newIcon = Instantiate(RewardTextIconPrototype) as GameObject;
                    newImageSprite = CharacterIcons[rewards[i].RewardValue];
                    newIcon.transform.FindChild("Reward Text").GetComponent<Translatable>().SetText("UI.NewCharacter", string.Empty);
                    break;
                case Enums.Reward.Ticket:
                    newIcon = Instantiate(RewardTextIconPrototype) as GameObject;
                    newImageSprite = ri.sprite;
                    newIcon.transform.FindChild("Reward Text").GetComponent<Translatable>().SetText("UI.Ticket", string.Empty);

                    break;

                // Any other type uses the value prototype and shows RewardValue as text next to
                // the configured sprite.
                default:
                    newIcon = Instantiate(RewardValueIconPrototype) as GameObject;
                    newImageSprite = ri.sprite;
                    newIcon.transform.FindChild("Reward Text").GetComponent<TextMesh>().text = rewards[i].RewardValue.ToString();
                    break;
            }
            // Instantiate copies the prototype's active state, so the clone is activated
            // explicitly.
            newIcon.SetActive(true);
            newIcon.transform.position = startingPos;
            // The world position is set before parenting, and assigning transform.parent keeps
            // that world position.
            newIcon.transform.parent = BlockContainer.transform;
            
            newIcon.transform.FindChild("Reward Sprite").GetComponent<SpriteRenderer>().sprite = newImageSprite;
            newIcon.transform.FindChild("Reward Sprite").localScale = ri.localScale;

            CurrentIcons.Add(newIcon);

            startingPos.x += sizeX + 0.1f;
        }
    }

    private void SetEscobarDialog()
    {
        // Unless the EscobarCar is selected, the play button is hidden and the bonus requirement
        // notice is shown.
        if (!(GameInfo.CurrentVehicle is NorriTra.EscobarCar))
        {
            AvailableContainer.transform.FindChild("Play Button").gameObject.SetActive(false);
            AvailableContainer.transform.FindChild("Bonus Requirement").gameObject.SetActive(true);
        }
    }

    private void OnDisable()
    {
        // Runs for every episode, so each enable starts with the play button shown and the notice
        // hidden.
        AvailableContainer.transform.FindChild("Play Button").gameObject.SetActive(true);
        AvailableContainer.transform.FindChild("Bonus Requirement").gameObject.SetActive(false);
    }
}
