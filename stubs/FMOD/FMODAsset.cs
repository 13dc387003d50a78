// Stand-in for the FMOD Studio integration's event asset: names one sound event by its path.
using UnityEngine;

public class FMODAsset : ScriptableObject
{
	public string path;
}
