/// <summary>
/// Graphics of the AI dude; AiDude keeps one.
/// </summary>
public class DudeGraphics
{
}
