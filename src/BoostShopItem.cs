using UnityEngine;

/// <summary>
/// Both hooks are empty, so this component has no runtime effect.
/// </summary>
public class BoostShopItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
