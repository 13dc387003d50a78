/// <summary>
/// Reach the finish line.
/// </summary>
public class Completed : Objective
{
}
