/*
 * Runs endless mode. At start it spawns the milestone and record-sign prefabs. On the first frame
 * GameManager reports death, it measures the car's distance from x 45 and stores it as the
 * episode's endless score if it beats the stored one.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessManager : MonoBehaviour {
	public GameObject Milestone, EndlessRecordSign, FacebookFriendPrefab;

	private static EndlessManager _instance;
	
	public static EndlessManager instance
	{
		get
		{
			if (_instance == null)
				_instance = GameObject.FindObjectOfType<EndlessManager>();
			
			return _instance;
		}
	}
	
	private List<Backend.EndlessScore> endlessScores;
	private string levelEntry;
	private List<FacebookFace> friendProfiles = new List<FacebookFace>();
	
	// Use this for initialization
	void Start ()
	{
		levelEntry = Backend.EncodeLevel(GameInfo.CurrentEpisode, GameInfo.CurrentCheckpoint);
		
		GameObject.Instantiate(Milestone);
		GameObject.Instantiate(EndlessRecordSign);
		
		float localScore = GameInfo.CurrentEpisodeData.EndlessScore;
	}
	
	public void CheckResult(float carCurrentXPos)
	{
		// A distance of zero or less is ignored.
		if (carCurrentXPos> 0)
		{
			float localScore = GameInfo.CurrentEpisodeData.EndlessScore;
			if (localScore < carCurrentXPos) 
			{
				GameInfo.CurrentEpisodeData.EndlessScore = carCurrentXPos;			
			}
			
			Debug.Log ("TODO: Joku läpes enkasta VANHA: " + localScore + " UUSI: " + carCurrentXPos);
		}
	}
	
	// Update is called once per frame
	private bool playerDead; 
	
	void Update () 
	{
		// playerDead latches, so the score is checked only once per death.
		if (GameManager.IsDead && !playerDead)
		{
			playerDead = true;
			// Distance is measured from x 45, the same origin the milestone and the record sign
			// use.
			float carXPos = GameManager.CalculateDistance(45, Car.instance.transform.position.x);
			CheckResult(carXPos);
		}
	}		
}
