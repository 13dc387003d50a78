using System.Collections.Generic;

/// <summary>
/// One checkpoint of an episode. A BestTime of 0 means it has not been finished yet.
/// </summary>
public class CheckpointData
{
    public bool Unlocked { get; set; }
    public bool Boss { get; set; }
    public float BestTime { get; set; }
    public List<Objective> Objectives { get; set; }
}
