using UnityEngine;

public class FinishLine : MonoBehaviour {
	private bool isRunning;
	private string dialogue;
	private bool runDialog;

	public bool visited {
		get;
		set;
	}

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Only objects whose root is named like the boss or tagged as a container count; anything else
	/// passing through is ignored.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.transform.root.gameObject.name.Contains("Boss") || other.transform.root.tag.Contains("Container")){
			// Setting visited first makes the line fire once, even though several colliders of one
			// vehicle cross it.
			if((!GameManager.IsDead) && !visited){
				visited = true;
				// Only tire, head or body colliders can win; any other part of the player's car leaves
				// the line to its next collider.
				if(other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Head") || other.CompareTag("Body")){
					// If not boss, you won!
					if(!other.transform.root.name.Contains("Boss")){
						// Outside a boss race the line ends the level, or the tutorial.
						if(GameInfo.Tutorial) GameEvents.instance.FinishTutorial();
						else if(!GameInfo.BossBattle) GameEvents.instance.FinishLevel(transform);
						// Episode 5 also needs the collected sacks checked before a win.
						else if(GameInfo.CurrentEpisode == (int)Enums.Episode.Escobar) EscobarFinish();
						else GameEvents.instance.FinishEpisode(true);
						return;
					}
				}
				if(!other.transform.root.name.Contains("Boss")) { visited = false; return; }
				// Reached when the boss crosses first.
				IngameCharacterController.instance.Die(Enums.DeathType.BossLose);
				SmoothCamera2D.instance.SetTarget(transform);
				GameEvents.instance.FinishEpisode(false);
			}
		}
	}

	/// <summary>
	/// Wins only if the sack count meets each BallSack objective of the current checkpoint; without
	/// a counter the player loses.
	/// </summary>
	void EscobarFinish(){
		// CurrentEpisode and CurrentCheckpoint are 1-based, so both are reduced by one to index
		// the arrays.
		CheckpointData checkpoint = PlayerProgression.Episodes[GameInfo.CurrentEpisode-1].Checkpoints[GameInfo.CurrentCheckpoint-1];
		foreach(Objective objective in checkpoint.Objectives){
			if(objective is BallSack){
				BallSack sackReq = objective as BallSack;
                if (SackCounter.instance != null)
                {
                    if (SackCounter.instance.SackCount >= sackReq.Requirement)
                    {
                        visited = true;
                        GameEvents.instance.FinishEpisode(true);
                    }
                    else
                    {
                        visited = true;
                        IngameCharacterController.instance.Die(Enums.DeathType.BossLose);
                        SmoothCamera2D.instance.SetTarget(transform);
                        GameEvents.instance.FinishEpisode(false);
                    }
                }
                else
                {
                    IngameCharacterController.instance.Die(Enums.DeathType.BossLose);
                    SmoothCamera2D.instance.SetTarget(transform);
                    GameEvents.instance.FinishEpisode(false);
                }
			}
		}
	}
}
