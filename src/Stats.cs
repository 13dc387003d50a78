/// <summary>
/// The player's running totals, which the achievements are measured against. Times are in
/// seconds.
/// </summary>
public class Stats
{
    public float OverallGametime;
    public float AirTime;
    public float MetersTravelled;
    public int FrontFlips;
    public int BackFlips;
    public int Deaths;
    public int BoostUsed;
    public int TakeHit;
    public int LevelStar;
    public int MaxUpgrade;
    public int MaxLevelCount;
    public int CharacterCount;
    public int ChargeCount;
    public int FreakStuffCount;
}
