/*
 * Swaps a vehicle's part sprites to match its upgrade levels. Levels are counted from 1, so level
 * n uses array element n - 1: level 1 uses element 0. Vehicle.Third sets only body, motor, front
 * suspension and front wheel. The other vehicles also set the back suspension and back wheel, and
 * Vehicle.Fourth adds a middle wheel. An empty MotorSprites array skips all swaps, and a bought
 * vehicle also has its boost motors shown.
 */
using UnityEngine;
using Enums;

public class UpgradeGraphics : MonoBehaviour
{
    public Vehicle CarCode;
    
    public Sprite[] MotorSprites;
    public Sprite[] BodySprites;
    public Sprite[] SuspensionSprites;
    public Sprite[] TireSprites;

    public void UpdateParts(NorriTra.Vehicle vehicle)
    {
        if (vehicle.GetID() != Vehicle.Third)
        {
            // Every array is indexed by a level minus one, so each array needs as many sprites as
            // the highest level, and a level of 0 is out of range.
            if (MotorSprites.Length != 0)
            {
                transform.FindChild("Body").GetComponent<SpriteRenderer>().sprite =
                    BodySprites[vehicle.SpinUpgrades - 1];

                transform.FindChild("Motor").GetComponent<SpriteRenderer>().sprite =
                    MotorSprites[vehicle.TopSpeedUpgrades - 1];

                transform.FindChild("Suspension Front").GetComponent<SpriteRenderer>().sprite =
                    SuspensionSprites[vehicle.SuspensionUpgrades - 1]; ;

                transform.FindChild("Suspension Back").GetComponent<SpriteRenderer>().sprite =
                    SuspensionSprites[vehicle.SuspensionUpgrades - 1];

                transform.FindChild("Wheel Front").GetComponent<SpriteRenderer>().sprite =
                    TireSprites[vehicle.TireUpgrades - 1];

                transform.FindChild("Wheel Back").GetComponent<SpriteRenderer>().sprite =
                    TireSprites[vehicle.TireUpgrades - 1];

                if (vehicle.GetID() == Vehicle.Fourth)
                {
                    transform.FindChild("Wheel Middle").GetComponent<SpriteRenderer>().sprite =
                        TireSprites[vehicle.TireUpgrades - 1];
                }
            }
        }
        else
        {
            if (MotorSprites.Length != 0)
            {
                transform.FindChild("Body").GetComponent<SpriteRenderer>().sprite =
                    BodySprites[vehicle.SpinUpgrades - 1];

                transform.FindChild("Motor").GetComponent<SpriteRenderer>().sprite =
                    MotorSprites[vehicle.TopSpeedUpgrades - 1];

                transform.FindChild("Suspension Front").GetComponent<SpriteRenderer>().sprite =
                    SuspensionSprites[vehicle.SuspensionUpgrades - 1]; ;

                transform.FindChild("Wheel Front").GetComponent<SpriteRenderer>().sprite =
                    TireSprites[vehicle.TireUpgrades - 1];
            }
        }

        if (vehicle.Bought)
        {
            SetUpgrades();
        }
    }

    /// <summary>
    /// Only acts while boost is enabled; visible false hides the boost motors, and with boost
    /// disabled nothing changes.
    /// </summary>
    public void SetUpgrades(bool visible = true)
    {
        if (GameInfo.BoostEnabled)
        {
            transform.FindChild("Boost Motors").gameObject.SetActive(visible);
        }
    }

}
