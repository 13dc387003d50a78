using UnityEngine;

public partial class AiBossBaseNew
{
    /// <summary>
    /// The same terrain cast as AiBossBase's: moves position onto the first terrain hit.
    /// </summary>
    static bool DoRayForLand(Vector3 direction, int distance, ref Vector3 position)
    {
        return AiBossBase.DoRayForLand(direction, distance, ref position);
    }
}
