/// <summary>
/// Reach the finish line in under Requirement seconds.
/// </summary>
public class FastTime : Objective
{
    public float Requirement { get; set; }
}
