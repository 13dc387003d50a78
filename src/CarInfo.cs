/// <summary>
/// Ground contact of the player's car, kept up to date by Car every physics step. A wheel is in
/// the air while no ground lies just below it.
/// </summary>
public static class CarInfo
{
    public static bool isFrontAir;
    public static bool isRearAir;
}
