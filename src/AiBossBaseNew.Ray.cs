using UnityEngine;

public partial class AiBossBaseNew
{
    /// <summary>
    /// Casts from position along direction and moves position onto the first terrain hit. On a
    /// miss position is left as it was.
    /// </summary>
    bool DoRayForLand(Vector3 direction, int distance, ref Vector3 position)
    {
        RaycastHit2D[] hit = Physics2D.RaycastAll(position, direction, distance);

        for (int i = 0; i < hit.Length; i++)
        {
            if (hit[i].transform.name.Contains("Terrain"))
            {
                position = hit[i].point;
                return true;
            }
        }

        return false;
    }
}
