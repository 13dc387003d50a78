/// <summary>
/// One of a checkpoint's challenges. Each done objective is a star.
/// </summary>
public abstract class Objective
{
    public bool Done { get; set; }
}
