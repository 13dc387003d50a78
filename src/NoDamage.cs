/// <summary>
/// Reach the finish line without taking damage.
/// </summary>
public class NoDamage : Objective
{
}
