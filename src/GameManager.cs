using System.Collections;
using UnityEngine;

/// <summary>
/// State of the level being played, shared by the game scene's scripts, and the coroutines that
/// change the time scale (run them with StartCoroutine). Car resets the state when a level starts.
/// </summary>
public static class GameManager
{
    public static bool IsDead { get; set; }

    public static bool IsPaused { get; set; }

    public static bool IsRunning { get; set; }

    public static bool BossCountDown { get; set; }

    public static bool BossFalseStart { get; set; }

    public static bool DamageTaken { get; set; }

    public static bool DynamiteRunning { get; set; }

    public static int FailCounter { get; set; }

    /// <summary>
    /// Seconds played in this level. It only grows while the level runs, unpaused and alive.
    /// </summary>
    public static float AscendingTimer { get; set; }

    /// <summary>
    /// Extra share on the tokens picked up. 0 gives the plain value, 0.1 gives 10% more.
    /// </summary>
    public static float TokenMagnification { get; set; }

    /// <summary>
    /// Distance of x from the starting point at offset; negative before it.
    /// </summary>
    public static float CalculateDistance(int offset, float x)
    {
        return x - offset;
    }

    public static void UpdateAchievements(Stats stats)
    {
        AchievementManager.IsCompleted(stats);
    }

    public static IEnumerator SetTime(float scale)
    {
        return ChangeTime(scale, 0.5f);
    }

    /// <summary>
    /// Brings time back to normal speed over the given seconds.
    /// </summary>
    public static IEnumerator TimeFastener(float time)
    {
        return ChangeTime(1f, time);
    }

    /// <summary>
    /// Slows time down to 1/factor of normal speed over the given seconds. For example, factor 2
    /// gives half speed.
    /// </summary>
    public static IEnumerator TimeSlower(float time, float factor)
    {
        return ChangeTime(1f / factor, time);
    }

    public static IEnumerator TimeStop()
    {
        return ChangeTime(0f, 0.5f);
    }

    /// <summary>
    /// Moves the time scale from its value now to scale over the given real seconds, so it works
    /// while time is stopped. While the game is paused the change waits, because pausing holds the
    /// time scale at 0.
    /// </summary>
    private static IEnumerator ChangeTime(float scale, float time)
    {
        float from = Time.timeScale;
        float passed = 0f;
        while (passed < time)
        {
            if (!IsPaused)
            {
                passed += Time.unscaledDeltaTime;
                Time.timeScale = Mathf.Lerp(from, scale, passed / time);
            }
            yield return null;
        }
    }
}
