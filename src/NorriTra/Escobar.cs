namespace NorriTra
{
    /// <summary>
    /// The Escobar episode. Its boss race is played only with the Escobar car.
    /// </summary>
    public class Escobar : Episode
    {
    }
}
