using UnityEngine;

/// <summary>
/// Car settings panel: top speed, control, suspension and grip of the vehicle at IndexOfVehicles,
/// each a bar whose x scale runs from 0 to 1 as the tuned value runs from the lowest to the highest
/// of all cars (AllCarSetting).
/// </summary>
public class ShowCarSetting : MonoBehaviour
{
	public int IndexOfVehicles;
	public Transform SpeedBar, CarControlBar, SuspensionBar, GripBar;

	private AllCarSetting allCarSetting;

	public void refresh()
	{
		// The ranges over all cars never change, so they are gathered once.
		if (allCarSetting == null)
		{
			allCarSetting = new AllCarSetting();
		}

		NorriTra.Vehicle vehicle = PlayerProgression.Vehicles[IndexOfVehicles];
		Car.CarSettings settings = new Car.CarSettings();
		vehicle.CarSettings.GetSettings(ref settings, vehicle);

		SetBar(SpeedBar, settings.speedMultiplier, allCarSetting.MINSpeed, allCarSetting.MAXSpeed);
		// Control is spin per unit of gravity, as AllCarSetting measures it.
		SetBar(CarControlBar, settings.spinMultiplier / settings.gravity, allCarSetting.MINCarControl, allCarSetting.MAXCarControl);
		SetBar(SuspensionBar, settings.suspensionDamp, allCarSetting.MINSuspensionDamp, allCarSetting.MAXSuspensionDamp);
		SetBar(GripBar, settings.tire, allCarSetting.MINGrip, allCarSetting.MAXGrip);
	}

	void SetBar(Transform bar, float value, float min, float max)
	{
		// Lerp clamps, so extra magnification past the highest car shows a full bar.
		bar.localScale = new Vector3(Mathf.Lerp(0f, 1f, (value - min) / (max - min)), bar.localScale.y, bar.localScale.z);
	}
}
