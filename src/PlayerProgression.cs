using System;
using System.Collections.Generic;

/// <summary>
/// Everything the player has earned. BellariaUtils.InitGame creates it on the first launch and
/// reads it back from PlayerPrefs on later ones; BellariaUtils.SavePlayerData writes it.
/// </summary>
public static class PlayerProgression
{
    public static bool Initialized { get; set; }

    public static int Credits { get; set; }
    public static int PremiumCredits { get; set; }
    /// <summary>
    /// Premium credits of the purchase waiting for the platform's answer, 0 when none is.
    /// </summary>
    public static int AmountOfPurchasedCurrency { get; set; }
    public static bool Paid { get; set; }
    public static int Level { get; set; }

    public static int Fuel { get; set; }
    public static int MaxFuel { get; set; }
    public static bool UnlimitedFuel { get; set; }
    /// <summary>
    /// When the last fuel unit came back, or when the tank was last seen full.
    /// </summary>
    public static DateTime LastRefuel { get; set; }

    /// <summary>
    /// Ordered by Enums.Vehicle, Enums.Character and Enums.Episode (from Hillbilly).
    /// </summary>
    public static List<NorriTra.Vehicle> Vehicles { get; set; }
    public static List<NorriTra.Character> Characters { get; set; }
    public static List<NorriTra.Episode> Episodes { get; set; }

    public static Stats Stats { get; set; }
    public static List<Reclaim> Reclaims { get; set; }

    public static int CurrentSigninDay { get; set; }
    public static DateTime NextSignRefreshTime { get; set; }
    public static DateTime NextShareRewardRefreshTime { get; set; }
    public static DateTime NextInGameShareRewardRefreshTime { get; set; }
    public static DateTime NextOneYuanFullFuelRefreshTime { get; set; }

    /// <summary>
    /// One flag per event bundle: 0 the sixth car, 1 the panda car, 2 the F1 car and driver.
    /// </summary>
    public static bool[] EventsBought { get; set; }
    /// <summary>
    /// Name of the event content being bought, empty when none.
    /// </summary>
    public static string PurchaseEvent { get; set; }

    public static int LastActiveVehicle { get; set; }
    public static int LastActiveCharacter { get; set; }
    public static int LastActiveEpisode { get; set; }
    public static int LastActiveCheckpoint { get; set; }

    public static bool TutorialCompleted { get; set; }
    public static bool ShopTutorialCompleted { get; set; }
}
