/// <summary>
/// The graphics quality the sprites are loaded for.
/// </summary>
public static class GraphicsInitializer
{
    public static Enums.GraphicsQuality GraphicsQuality { get; set; }
}
