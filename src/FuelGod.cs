/*
 * Shows either the normal fuel display or the unlimited fuel display, depending on
 * PlayerProgression.UnlimitedFuel, and points the Button's ButtonSpriteObject at the shown
 * display's "Fuel Icon" child. Refresh reruns this after the flag changes.
 */
using UnityEngine;

public class FuelGod : MonoBehaviour {

    public GameObject FuelContainer;
    public GameObject UnlimitedFuelContainer;

	// Use this for initialization
	void Start () {

        if (PlayerProgression.UnlimitedFuel)
        {
            FuelContainer.SetActive(false);
            UnlimitedFuelContainer.SetActive(true);
            GetComponent<Button>().ButtonSpriteObject = UnlimitedFuelContainer.transform.FindChild("Fuel Icon").gameObject;
        }
        else
        {
            FuelContainer.SetActive(true);
            UnlimitedFuelContainer.SetActive(false);
            GetComponent<Button>().ButtonSpriteObject = FuelContainer.transform.FindChild("Fuel Icon").gameObject;
        }
	}

    public void Refresh()
    {
        Start();
    }
	
}
