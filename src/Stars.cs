/*
 * Shows up to three star slices for the current checkpoint's objectives: top for Completed, right
 * for FastTime, bottom for NoDamage or BallSack. Start hides the slices whose objectives are not
 * done, except in tutorial or endless levels or before progression is initialized. For the bottom
 * slice it also picks the NoDamage or BallSack icon, and a BallSack objective shows the
 * special-delivery text. SetStar later sets a slice's visibility from a single objective's Done
 * flag.
 */
using UnityEngine;

public class Stars : MonoBehaviour
{
    public GameObject SliceRight;
    public GameObject SliceBottom;
    public GameObject SliceTop;
    public GameObject SpecialDeliveryText;

    private static Stars _instance;
    public Sprite[] Icons;

    /// <summary>
    /// Finds the component in the scene on first access and caches it.
    /// </summary>
    public static Stars instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Stars>();
            }

            return _instance;
        }
    }

    void Start()
    {
        // When any of these checks fails, the slices keep the visibility set in the scene.
        if (PlayerProgression.Initialized)
        {
            if (!GameInfo.Tutorial && !GameInfo.EndlessLevel)
            {                
                foreach (Objective objective in GameInfo.CurrentCheckpointData.Objectives)
                {


                    // Start only hides slices; showing them again is left to SetStar.
                    if (objective is Completed)
                    {
                        if (!objective.Done)
                        {
                            this.SliceTop.GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }
                    if (objective is FastTime)
                    {
                        if (!objective.Done)
                        {
                            this.SliceRight.GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }
                    // NoDamage and BallSack share the bottom slice; the icon is set whether or not
                    // the objective is done.
                    if (objective is NoDamage)
                    {
                        if (!objective.Done)
                        {
                            this.SliceBottom.GetComponent<SpriteRenderer>().enabled = false;
                        }

                        this.SliceBottom.transform.FindChild("Icon").GetComponent<SpriteRenderer>().sprite = UIManagerGame.instance.NoDamageIcon;
                    }
                    else if (objective is BallSack)
                    {
                        if (!objective.Done)
                        {
                            this.SliceBottom.GetComponent<SpriteRenderer>().enabled = false;
                        }

                        this.SliceBottom.transform.FindChild("Icon").GetComponent<SpriteRenderer>().sprite = UIManagerGame.instance.BallSackIcon;
                        SpecialDeliveryText.transform.GetComponent<MeshRenderer>().enabled = true;
                    }

                }
            }
        }
    }

    /// <summary>
    /// Sets visibility to Done, so it can both show and hide a slice; an objective of any other
    /// type changes nothing.
    /// </summary>
    public void SetStar(Objective objective)
    {
        if (objective is Completed)
        {
            SliceTop.GetComponent<SpriteRenderer>().enabled = objective.Done;
        }

        if (objective is FastTime)
        {
            SliceRight.GetComponent<SpriteRenderer>().enabled = objective.Done;
        }

        if (objective is NoDamage)
        {
            SliceBottom.GetComponent<SpriteRenderer>().enabled = objective.Done;
        }

        if (objective is BallSack)
        {
            SliceBottom.GetComponent<SpriteRenderer>().enabled = objective.Done;
        }

    }


}
