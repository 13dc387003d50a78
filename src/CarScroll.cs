/*
 * Drives the car carousel on top of a generic horizontal snap scroll and keeps GameInfo's current
 * vehicle and car prefab in step with the snap point in view. Init runs on every enable and picks
 * the snap point of the current vehicle. Stopping, or stepping with the next and previous methods,
 * reads the car under that point, refreshes the settings panel, and slides the panel in or out
 * depending on whether that car is bought.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarScroll : HorizontalScroll<CarScroll>
{
    public ShowCarSetting showCarSetting;
    public Transform CarSettingHidePosition;
    public Transform CarSettingShowPosition;
    /// <summary>
    /// Tracks whether the settings panel is shown or heading there; it starts true, so the first
    /// unbought car slides it away.
    /// </summary>
    private bool isShowCarSetting = true;
    public override void Init()
    {
        base.Init();
        if (snapPoints == null)
            return;
        // Snap points are indexed by vehicle ID, and an ID past the end clamps to the last point:
        // ID 5 with 3 points picks index 2, and in that case CarPrefab is left as it was.
        if ((int)GameInfo.CurrentVehicle.GetID() >= snapPoints.Count)
        {
            closestSnapPoint = snapPoints[snapPoints.Count - 1];
        }
        else
        {
            closestSnapPoint = snapPoints[(int)GameInfo.CurrentVehicle.GetID()];
            GameInfo.CarPrefab = closestSnapPoint.transform.parent.GetComponentInChildren<UpgradeGraphics>().gameObject;
        }
    }
    void OnEnable()
    {
        Init();
    }
    public override void GetCurrentObject(GameObject retVal)
    {
        base.GetCurrentObject(retVal);
        // Car objects carry a 1-based number in their name, so a parent whose name parses to 3
        // selects PlayerProgression.Vehicles[2].
        int carIndex = BellariaUtils.ParseNumber(retVal.transform.parent.gameObject.name);
        GameInfo.CurrentVehicle = PlayerProgression.Vehicles[carIndex-1];
        UpgradeGraphics upgradeGraphics = retVal.transform.parent.GetComponentInChildren<UpgradeGraphics>();
        if (upgradeGraphics != null)
            GameInfo.CarPrefab = upgradeGraphics.gameObject;
    }

    public override void SetSnapPoint(ShopItem carItem)
    {
        if (carItem is CarItem)
        {
            CarItem car = carItem as CarItem;
            // Here the snap point index is the vehicle ID, while GetCurrentObject derives the
            // vehicle from the 1-based number in the object name.
            closestSnapPoint = snapPoints[(int)(car).Vehicle.GetID()];
            GameInfo.CurrentVehicle = (car).Vehicle;
            GameInfo.CarPrefab = carItem.GetComponentInChildren<UpgradeGraphics>().gameObject;
        }
    }
    public override void CheckCurrentSnapPoint()
    {
        if (closestSnapPoint == null)
        {
            closestSnapPoint = GetClosestSnapPoint();
        }
        var gameobj = closestSnapPoint.transform.parent.gameObject;
        // The panel animation restarts only when the bought state differs from what is shown;
        // stopping the running coroutine by name first keeps two slides from fighting over the
        // panel.
        if (gameobj.GetComponent<CarItem>().Vehicle.Bought != isShowCarSetting)
        {
            isShowCarSetting = gameobj.GetComponent<CarItem>().Vehicle.Bought;
            StopCoroutine("ShowOrHideCarSetting");
            StartCoroutine("ShowOrHideCarSetting", isShowCarSetting);
        }
        showCarSetting.IndexOfVehicles = BellariaUtils.ParseNumber(gameobj.name) - 1;
        showCarSetting.refresh();
    }
    public override void OnStopMoving()
    {
        if (closestSnapPoint == null)
        {
            closestSnapPoint = GetClosestSnapPoint();
        }
        var gameobj = closestSnapPoint.transform.parent.gameObject;
        if (gameobj.GetComponent<CarItem>().Vehicle.Bought != isShowCarSetting)
        {
            isShowCarSetting = gameobj.GetComponent<CarItem>().Vehicle.Bought;
            StopCoroutine("ShowOrHideCarSetting");
            StartCoroutine("ShowOrHideCarSetting", isShowCarSetting);
        }
        showCarSetting.IndexOfVehicles = BellariaUtils.ParseNumber(closestSnapPoint.transform.parent.name) - 1;
        showCarSetting.refresh();
    }
    /// <summary>
    /// Moves only the panel's y toward the target with SmoothDamp, keeping x and z, one step per
    /// frame until the position equals the target; it shares the base class's velocity field.
    /// </summary>
    private IEnumerator ShowOrHideCarSetting(bool isShow)
    {
        Vector3 targetPosition;
        if(isShow)
            targetPosition = CarSettingShowPosition.position;
        else
            targetPosition = CarSettingHidePosition.position;
        var panel = showCarSetting.transform.parent;
        while (panel.position != targetPosition)
        {
            Vector3 tempPosition = Vector3.SmoothDamp(panel.position, targetPosition, ref velocity, 0.05f);
            tempPosition.x = panel.position.x;
            tempPosition.z = panel.position.z;
            panel.position = tempPosition;
            yield return null;
        }
    }

    public void ShowNextCar()
    {
        if (snapPoints.Count == 0)
            return;
        if (closestSnapPoint == null)
            closestSnapPoint = GetClosestSnapPoint();
        int index = snapPoints.IndexOf(closestSnapPoint);
        // There is no wrap-around: at the last car this does nothing, and ShowPreviousCar likewise
        // stops at the first.
        if (index + 1 >= snapPoints.Count)
            return;
        closestSnapPoint = snapPoints[index + 1];
        CheckCurrentSnapPoint();
        GetCurrentObject(closestSnapPoint);
    }
    public void ShowPreviousCar()
    {
        if (snapPoints.Count == 0)
            return;
        if (closestSnapPoint == null)
            closestSnapPoint = GetClosestSnapPoint();
        int index = snapPoints.IndexOf(closestSnapPoint);
        if (index - 1 < 0)
            return;
        closestSnapPoint = snapPoints[index - 1];
        CheckCurrentSnapPoint();
        GetCurrentObject(closestSnapPoint);
    }
}
