/*
 * Drives keyboard navigation over UI buttons. Each frame, when InputEnable is true, at most one
 * key is handled: arrows go to Get, the return key to GetReturn, and any of EnterCodes to
 * GetClick. Subclasses override these hooks and init, and they keep the selected entry in
 * buttonInfo. SetFingerPosition turns that entry's path into a child object, and Update keeps the
 * Finger marker on that object. InitButton picks the starting entry of a list, and
 * SaveCurrentButtonInfo stores the current one so that InitButton can return to it later.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ButtonHandler : MonoBehaviour
{
	public GameObject Finger;
	protected List<ButtonInfo> buttonsInfo = new List<ButtonInfo>();
	protected ButtonInfo buttonInfo;
	protected ButtonInfo previousInfo;
	protected Dictionary<Enums.Window,List<ButtonInfo>> Map;
	protected GameObject CurrentButton;
    protected GameObject PreviousButton;
	protected Enums.Window currentWindow;
    /// <summary>
    /// The List constructor copies the keys, so changing this list does not change
    /// Constants.EnterCode.
    /// </summary>
    protected List<KeyCode> EnterCodes = new List<KeyCode>(Constants.EnterCode);

	/// <summary>
	/// In the base class this is false, so Update ignores all keys until a subclass overrides it.
	/// </summary>
	protected virtual bool InputEnable {
		get { return false;}
	}

	protected enum Arrow{
		Up,Down,Left,Right
	}

    // Update is called once per frame
    void Update()
	{
		// The else-if chain handles only the first matching key each frame, in the order arrows,
		// then return, then enter codes.
		if(InputEnable)
		{
			if(Input.GetKeyDown(Constants.UpCode))
			{
				Get(Arrow.Up);
			}
            else if (Input.GetKeyDown(Constants.DownCode))
			{
				Get(Arrow.Down);
			}
			else if(Input.GetKeyDown(Constants.LeftCode))
			{
				Get(Arrow.Left);
			}
			else if(Input.GetKeyDown(Constants.RightCode))
			{
				Get(Arrow.Right);
			}
			else if(Input.GetKeyDown(Constants.ReturnCode))
			{
				GetReturn();
			}
			else
			{
				foreach(KeyCode code in EnterCodes)
				{
					if(Input.GetKeyDown(code))
					{
						GetClick();
						// Returning here skips the finger update below, so the finger is not
						// re-snapped on a click frame.
						return;
					}
				}
			}
		}

		// The finger is re-placed every frame, so it follows a button that moves or scrolls.
		if(CurrentButton != null)
		{
			Finger.transform.position = CurrentButton.transform.position;
		}
    }

    void Awake()
    {
        init();
    }
    
    protected virtual void init(){}

	protected virtual void Get(Arrow arrow){}

	protected virtual void GetClick(){}

	protected virtual void GetReturn(){}

    /// <summary>
    /// The score is the squared distance in the entries' own x/y units from buttonInfo, and it must
    /// be below 500. For example, from (0,0), Restart at (0,-1) scores 1 and SFX at (0.5,1) scores
    /// 1.25, so Restart wins. On a tie the earlier entry wins, because the test is strict. With an
    /// empty list, or no entry under the limit, the method returns buttonInfo. An entry at the same
    /// spot, including buttonInfo itself, scores 0 and wins.
    /// </summary>
    protected ButtonInfo GetClosestButton(List<ButtonInfo> _buttoninfo)
    {
        float closestDistance = 500;
        ButtonInfo _closestinfo = buttonInfo;
        foreach (ButtonInfo info in _buttoninfo)
        {
			float distance = (info.x - buttonInfo.x) * (info.x - buttonInfo.x) + (info.y - buttonInfo.y) * (info.y - buttonInfo.y);
            if (distance < closestDistance)
            {
                _closestinfo = info;
                closestDistance = distance;
            }
        }   
        return _closestinfo;
    }

    /// <summary>
    /// The path is looked up below this object's transform and must name an existing descendant,
    /// because FindChild gives null otherwise. When reverse is set, the finger is mirrored by a
    /// negative x scale.
    /// </summary>
    protected virtual void SetFingerPosition()
	{
        PreviousButton = CurrentButton;
		CurrentButton = transform.FindChild(buttonInfo.path).gameObject;
		Finger.transform.position = CurrentButton.transform.position;
		if(buttonInfo.reverse)
		{
			Finger.transform.localScale = new Vector3(-1,1,1);
		}
		else
		{
			Finger.transform.localScale = Vector3.one;
		}
    }

	/// <summary>
	/// Order of choice: first the saved previousInfo if it is in the list, and then it is cleared
	/// so it is used only once. Next, on the episode selector, the entry at the scroll target
	/// index. Otherwise, the entry at (0,0). Contains compares by reference, and Find returns null
	/// if no entry sits at (0,0).
	/// </summary>
	protected ButtonInfo InitButton(List<ButtonInfo> _buttoninfo)
	{
		ButtonInfo _info = buttonInfo;
		if(previousInfo != null && _buttoninfo.Contains(previousInfo))
		{
			_info = previousInfo;
            previousInfo = null;
		}
		else if(GameInfo.CurrentWindow == Enums.Window.EpisodeSelector)
		{
			int episodeIndex = UIManagerMenu.instance.EpisodePanel.GetComponent<TVMapScroll>().TargetIndex();
			_info = _buttoninfo[episodeIndex];
		}
		else
		{
			_info = _buttoninfo.Find(X => Mathf.Approximately(X.x, 0) && Mathf.Approximately(X.y, 0));
		}
		return _info;
	}

    /// <summary>
    /// A null buttonInfo is ignored, so a value saved earlier survives.
    /// </summary>
    public void SaveCurrentButtonInfo()
    {
        if (buttonInfo != null)
        {
            previousInfo = buttonInfo;
        }
    }
}

/// <summary>
/// One navigable button: a path below the handler, plus grid coordinates used for nearest-button
/// searches.
/// </summary>
public class ButtonInfo
{
	public string path;
	public float x, y;
	public bool scroll;
	public bool verticalScroll;
	public bool reverse;

    public float time = 0.1f;

	public ButtonInfo(string Path)
	{
		path = Path;
	}
	
	public ButtonInfo(string Path, float X, float Y)
	{
		path = Path;
		x = X;
		y = Y;
	}
	
	/// <summary>
	/// This form always sets scroll to true and stores the VerticalScroll flag. The other two forms
	/// leave both false.
	/// </summary>
	public ButtonInfo(string Path, float X, float Y, bool VerticalScroll)
	{
		path = Path;
		x = X;
		y = Y;
		scroll = true;
		verticalScroll = VerticalScroll;
	}
}
