/*
 * Controls a persistent curtain overlay made of an Animator triggered by Open and Close, a Mask
 * shown while closed, a play button, and a loading mask shown through UIManagerMenu. Toggle steps
 * through a small state machine kept in currentState, and the instance property finds the panel
 * lazily. Ten seconds after Awake, TimeOutConnection clears the loading state if player
 * progression is initialized and no connection was tried.
 */
using UnityEngine;



public class CurtainPanel : MonoBehaviour 
{			
	//////////////////////////////////////////////////////////////////////////////////////////////
	#region Animation flags
	
	private const string OPEN = "Open";
	private const string CLOSE = "Close";
	private const string IDLE = "Idle";
	
	private string currentState = IDLE;
	
	#endregion
	//////////////////////////////////////////////////////////////////////////////////////////////
	#region Inspector


    public Animator CurtainAnimation;
	public GameObject PlayButton;
	public GameObject Mask;
	public GameObject LoadingIndicator;
	
	
	#endregion
	//////////////////////////////////////////////////////////////////////////////////////////////
	#region Private
	
	private static CurtainPanel _instance;
	
	#endregion
	//////////////////////////////////////////////////////////////////////////////////////////////
	#region Static props
	
	public static CurtainPanel instance {
		get{
			if(_instance == null) {
				// The panel is found by a scene search on first use and then cached. A destroyed
				// panel compares equal to null, so the search runs again.
				_instance = FindObjectOfType(typeof(CurtainPanel)) as CurtainPanel;
			}
			
			return _instance;
		}
	}
	
	public static bool TriedConnection {get;set;}
	
	#endregion
	//////////////////////////////////////////////////////////////////////////////////////////////
	#region Lifecycle
	
	void Awake () {
		// The panel survives scene loads, so the scheduled timeout still runs after a load.
		DontDestroyOnLoad(gameObject);

        Invoke("TimeOutConnection", 10f);
    }
	
	#endregion
	//////////////////////////////////////////////////////////////////////////////////////////////
	#region Public methods
	
	public void Idle () {
		// Plays the idle state without changing currentState.
		CurtainAnimation.Play(IDLE);
	}
	
	public void Close () {
		CurtainAnimation.SetTrigger("close");
		currentState = CLOSE;
		Mask.SetActive(true);
	}
	
	public void  Open () {
        // Resets timeScale to 1 before the curtain opens, so a paused game resumes.
        Time.timeScale = 1;
		CurtainAnimation.SetTrigger("open");
		currentState = OPEN;
		Mask.SetActive(false);
	}
	
	public void Toggle () {
		switch (currentState) {
		
		// The first toggle hides the mask, opens the curtain, and hides the play button three
		// seconds later.
		case IDLE:
			if(Mask != null)
				Mask.SetActive(false);
			Invoke("DestroyButtons", 3f);
			Open();
			break;
		
		case OPEN:
			Close();
			break;
		
		case CLOSE:
			Open();
			break;
		}
	}

	public void ShowButtons () {
		PlayButton.SetActive(true);
	}

    public void DestroyButtons()
    {
        if (PlayButton != null)
        {
             PlayButton.SetActive(false);
        }
	}

	public void ToggleLoadingIndicator(bool value){
		if(value){
			if(LoadingIndicator != null && UIManagerMenu.instance != null)
				UIManagerMenu.instance.SetLoadingMask(true, "Facebook.Processing");
			if(PlayButton != null)
				PlayButton.SetActive(false);
		} else {
			if(LoadingIndicator != null && UIManagerMenu.instance != null)
				UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");
			if(PlayButton != null)
				PlayButton.SetActive(true);
		}
	}

	void TimeOutConnection(){
		if(PlayerProgression.Initialized && ! TriedConnection)
			ToggleLoadingIndicator(false);
	}
	
	#endregion
}
