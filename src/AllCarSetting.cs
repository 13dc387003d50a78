/// <summary>
/// Holds the widest speed, control, damping and grip ranges across vehicles. The constructor folds
/// the first eight entries of PlayerProgression.Vehicles into its own fields through GetMaxAndMin;
/// List.GetRange throws if there are fewer than eight.
/// </summary>
public class AllCarSetting
{
    public float MAXSpeed;
    public float MINSpeed;
    public float MAXCarControl;
    public float MINCarControl;
    public float MAXSuspensionDamp;
    public float MINSuspensionDamp;
    public float MAXGrip;
    public float MINGrip;

    public AllCarSetting()
    {
        GetValues();
    }

    AllCarSetting GetValues()
    {
        AllCarSetting allSettings = null;
        //only get first 8 vehicles
        foreach (NorriTra.Vehicle vechicle in PlayerProgression.Vehicles.GetRange(0,8))
        {
            allSettings = vechicle.CarSettings.GetMaxAndMin(this, vechicle.CarSettings);
        }
        return allSettings;
    }
}
