using UnityEngine;

public partial class AiBossBase
{
	/// <summary>
	/// Casts from position along direction and moves position onto the first terrain hit. On a
	/// miss position is left as it was.
	/// </summary>
	internal static bool DoRayForLand(Vector3 direction, int distance, ref Vector3 position)
	{
		RaycastHit2D[] ray = Physics2D.RaycastAll(position, direction, distance);
		for(int i = 0; i < ray.Length; i++)
		{
			if(ray[i].transform.name.Contains("Terrain"))
			{
				position = ray[i].point;
				return true;
			}
		}
		return false;
	}
}
