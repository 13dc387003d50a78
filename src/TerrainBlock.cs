/*
 * Base for terrain blocks, holding a batch cursor, a remaining count and a width that subclasses
 * set.
 */
using UnityEngine;

public abstract class TerrainBlock : MonoBehaviour {
	public int CurrentCount {
		get;
		set;
	}

	public int CountLeft{
		get;
		set;
	}

	[HideInInspector]
	public int Width;
}
