/// <summary>
/// Button variant carrying the episode that the endless_button click passes on.
/// </summary>
public class EndlessButton : Button
{
    public Enums.Episode Episode;
}
