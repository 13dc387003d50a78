// Stand-in for the FMOD Studio integration's system object: makes event instances and plays one-shots, keeping a record of them instead of sound.
using System.Collections.Generic;
using UnityEngine;

public class FMOD_StudioSystem : MonoBehaviour
{
	private static FMOD_StudioSystem sInstance;

	public static FMOD_StudioSystem instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = FindObjectOfType<FMOD_StudioSystem>();
				if (sInstance == null)
				{
					GameObject go = new GameObject("FMOD_StudioSystem");
					DontDestroyOnLoad(go);
					sInstance = go.AddComponent<FMOD_StudioSystem>();
				}
			}
			return sInstance;
		}
	}

	// Every instance GetEvent made, and the path of every event started or one-shot played, in order.
	public readonly List<FMOD.Studio.EventInstance> Events = new List<FMOD.Studio.EventInstance>();
	public readonly List<string> Played = new List<string>();

	public FMOD.Studio.EventInstance GetEvent(FMODAsset asset)
	{
		FMOD.Studio.EventInstance instance = new FMOD.Studio.EventInstance(this, asset);
		Events.Add(instance);
		return instance;
	}

	public void PlayOneShot(FMODAsset asset, Vector3 position)
	{
		Played.Add(asset.path);
	}
}
