/// <summary>
/// Deliver at least Requirement sacks to the finish line.
/// </summary>
public class BallSack : Objective
{
    public float Requirement { get; set; }
}
