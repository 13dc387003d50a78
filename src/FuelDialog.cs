using UnityEngine;
using System;

/// <summary>
/// Used for the FuelDialog
/// </summary>
public class FuelDialog : MonoBehaviour
{
  /// <summary>
  /// Used for singleton
  /// </summary>
  static FuelDialog instance;

  /// <summary>
  /// Dialog for the fuel state, the refill countdown and the fuel offers.
  /// </summary>
  public GameObject WatchADButton;
  public GameObject oneYuanFuelTankButton;
  public GameObject UnlimitedFuelButton;
  public GameObject DeniedIcon;

  public GameObject NormalFuelContent;
  public GameObject UnlimitedFuelContent;

  /// <summary>
  /// Singleton
  /// </summary>
  public static FuelDialog Instance
  {
    get 
    {
      // Cached lazily; null if no FuelDialog is in the scene.
      if (instance == null)
        instance = GameObject.FindObjectOfType<FuelDialog>();

      return instance;
    }
  }

  //Used for initialization
  void Start()
  {
    //Set UnlimitedFuelButton component parameter to its shop item
    UnlimitedFuelButton.GetComponent<Button>().ComponentParameter = UnlimitedFuelButton.GetComponent<ShopItem>();

    WatchADButton.SetActive(false);
    oneYuanFuelTankButton.SetActive(true);
  }

  //This is called whenever the dialog becomes active
  void OnEnable()
  {
    if (PlayerProgression.UnlimitedFuel)
    {
      UnlimitedFuelContent.SetActive(true);
      NormalFuelContent.SetActive(false);
    }
    else if(PlayerProgression.Fuel < PlayerProgression.MaxFuel)
    {
      // Runs SetTimer at once and then every second; SetTimer cancels itself when the tank is
      // full.
      InvokeRepeating("SetTimer", 0.0f, 1f);
      DeniedIcon.SetActive(true);
    }
    else
    {
      // With a full tank the countdown is hidden and the description changes to the full-tank
      // text.
      NormalFuelContent.transform.FindChild("ReFuel Time").gameObject.SetActive(false);
      NormalFuelContent.transform.FindChild("ReFuel Time Description").GetComponent<TextMesh>().text = Translatable.GetTranslation("UI.TankFull");
      DeniedIcon.SetActive(true);
    }

    // The denied icon is shown while the one-yuan refill is still on cooldown.
    transform.FindChild("Normal Fuel Content/OneYuan Full Fuel/Denied Icon").gameObject.SetActive(!this.CanFullFuelTank());
  }

  //Used to refresh the refill fuel timer
  void SetTimer()
  {
    //If our current fuel amount is less than the maximum, set the timer display
    if (PlayerProgression.Fuel < PlayerProgression.MaxFuel)
    {
      //Create container for the string
      string s = string.Empty;
      //Retrieve the time interval to our next refill of fuel

      TimeSpan interval = nextAddFuelTime();


      //Set the timer display as follows {0:D1} equals minutes which needs to be a single integer
      //and {1:D2} equals seconds wich needs to be double integer
      s = string.Format("{0:D1}:{1:D2}", interval.Minutes, interval.Seconds);

      // Reactivates the countdown, which the full-tank branch may have hidden earlier.
      NormalFuelContent.transform.FindChild("ReFuel Time").gameObject.SetActive(true);
      NormalFuelContent.transform.FindChild("ReFuel Time Description").GetComponent<TextMesh>().text = Translatable.GetTranslation("UI.FuelDescription");
      NormalFuelContent.transform.FindChild("ReFuel Time").GetComponent<TextMesh>().text = s;
    }
    //If our current fuel amount is NOT less than the maximum
    else
    {
      //Cancel the invoke
      CancelInvoke("SetTimer");
      //Update the UI
      OnEnable();
    }
  }

  /// <summary>
  /// Used to calculate the next time the player refills with a fuel
  /// </summary>
  TimeSpan nextAddFuelTime()
  {
    //Create a container for the return value
    TimeSpan retVal;

    //Calculate time remaining
    TimeSpan tf = GameInfo.TimeForFullTank - DateTime.Now;

    /* 
        To calculate minut left in this time stamp(5 minutes) (5 = maximum time lost between the two time stamps and 60 = Seconds pr minut)
        First we take the totalSeconds and devide with maximum minutes returning a remainder. This remainder is the time of our current fuel stamp
        */
    double timeEllapsed = 5 * 60;

    //Calculate double remainder
    double remainder = tf.TotalSeconds % timeEllapsed;

    //Calculate the return value
    retVal = TimeSpan.FromSeconds(remainder);

    //Return
    return retVal;
  }

  /// <summary>
  /// Called whenever we get fuel from either MainMenu, ShopDialog or the box opening dialog
  /// </summary>
  public void Refresh()
  {
    // Re-runs the enable logic. If the tank is not full, this starts another repeating SetTimer,
    // and it is unclear whether Unity merges repeated InvokeRepeating calls.
    OnEnable();
  }

  /// <summary>
  /// Used to show or hide the +OneYuan Full Fuel button.
  /// </summary>
  /// <returns></returns>
  public bool CanFullFuelTank()
  {
    // True only once the stored refresh time is strictly in the past.
    return DateTime.Now.Subtract(PlayerProgression.NextOneYuanFullFuelRefreshTime).TotalSeconds > 0;
  }
}
