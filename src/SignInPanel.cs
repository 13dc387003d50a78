/*
 * Runs a seven-day sign-in reward track whose state lives in PlayerProgression. Start checks
 * whether the stored refresh time has passed: if so it enables the button, and it restarts the
 * streak when more than a day has been missed or the week is complete. SignButtonClick grants the
 * reward for the current zero-based day and checks it on the board. It then advances the day, sets
 * the next refresh to the coming local midnight and saves. CanSignin and CanShareReward run the
 * same time test without side effects.
 */
using UnityEngine;
using System;
using Enums;

public class SigninPanel : MonoBehaviour { 

    private static SigninPanel instance;

    /// <summary>
    /// Indexed by the zero-based sign-in day, so CurrentSigninDay must stay within 0 to 6 when a
    /// reward is claimed.
    /// </summary>
    private SignReward[] SignRewards = new SignReward[] 
    { 
        new SignReward(Reward.Credits, 10000),
        new SignReward(Reward.Booster, 2),
        new SignReward(Reward.Credits, 20000),
        new SignReward(Reward.Gas, 5),
        new SignReward(Reward.Credits, 40000),
        new SignReward(Reward.Spring, 1),
        new SignReward(Reward.PremiumCredits, 20)
    };

    public GameObject[] rewardObjects;
    public ParticleSystem star_Particle;

    /// <summary>
    /// Finds the panel in the scene on first access and caches it.
    /// </summary>
    public static SigninPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<SigninPanel>();
            }

            return instance; 
        }
    }

    void Start()
    {
        DateTime currentTime = System.DateTime.Now;
        // A positive difference means the refresh time has already passed.
        TimeSpan leftTime = currentTime.Subtract(PlayerProgression.NextSignRefreshTime);

        if (leftTime.TotalSeconds > 0)
        {
            EnableSignButton();

            // Example: the refresh time is Tuesday 00:00 and the panel opens Thursday 12:00, so
            // TotalDays is 1.5 and the streak restarts. Once day 7 has been claimed the day is 7,
            // and resetting it keeps SignRewards indexing in range.
            if (leftTime.TotalDays > 1 || PlayerProgression.CurrentSigninDay >= 7)
            {
                PlayerProgression.CurrentSigninDay = 0;
            }
        }            
        else
        {
            DisableSignButton();
        }

        // Runs after any reset, so the checkmarks match the day that will actually be claimed.
        RefreshRewards();
    }
    
    private void EnableSignButton()
    {
        transform.
            FindChild("Reward Board/Sign in Button").
            GetComponent<Button>().Disabled = false;
                
        transform.
            FindChild("Reward Board/Sign in Button/sprite object/sprite").
            GetComponent<SpriteRenderer>().color = Color.white;

        SetText(false);
    }

    private void DisableSignButton()
    {
        transform.
                FindChild("Reward Board/Sign in Button").
                GetComponent<Button>().Disabled = true;
        
        transform.
                FindChild("Reward Board/Sign in Button/sprite object/sprite").
                GetComponent<SpriteRenderer>().color = Color.gray;

        SetText(true);
    }

    /// <summary>
    /// With signed true it shows the signed label and hides the sign-in label; with false the
    /// reverse.
    /// </summary>
    private void SetText(bool signed)
    {
        transform.
                FindChild("Reward Board/Sign in Button/sprite object/signed_text").
                gameObject.SetActive(signed);

        transform.
                FindChild("Reward Board/Sign in Button/sprite object/signin_text").
                gameObject.SetActive(!signed);
    }

    private void RefreshRewards()
    {
        // Loops a fixed seven times, so rewardObjects needs at least seven entries; entries below
        // the current day are the days already claimed.
        for (int i = 0; i < 7; i++)
        {
            rewardObjects[i].transform.FindChild("check").gameObject.SetActive(i < PlayerProgression.CurrentSigninDay);
        }
    }

    public void SignButtonClick()
    {
        DisableSignButton();

        SignReward reward = GetSigninRewardItem(PlayerProgression.CurrentSigninDay); // day is starts with 0
        GetSigninReward(reward);
        
        // Reads the day before the increment, so the checkmark lands on the reward just granted.
        Transform rewardItem = rewardObjects[PlayerProgression.CurrentSigninDay].transform;
        rewardItem.FindChild("check").gameObject.SetActive(true);

        star_Particle.transform.position = rewardItem.transform.position;
        star_Particle.Play();

        PlayerProgression.CurrentSigninDay++;

        // The next sign-in opens at 00:00 tomorrow local time, whatever the time of the claim: a
        // claim at 15:00 unlocks again nine hours later.
        DateTime d = DateTime.Now.AddDays(1);
        PlayerProgression.NextSignRefreshTime = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);

        BellariaUtils.SavePlayerData();
    }

    /// <summary>
    /// Adds the amount to the counter that matches the reward type; a type with no case is ignored.
    /// </summary>
    public void GetSigninReward(SignReward reward)
    {
        switch (reward.Type)
        {
            case Reward.Booster:
                GameInfo.BoostCount += reward.Value;
                break;

            case Reward.Spring:
                GameInfo.SpringCount += reward.Value;
                break;

            case Reward.Gas:
                PlayerProgression.Fuel += reward.Value;
                break;

            case Reward.Credits:
                BellariaUtils.AddCredits(reward.Value);                
                break;

            case Reward.PremiumCredits:
                BellariaUtils.AddPremiumCredits(reward.Value);
                break;

            default: break;
        }
    }

    public SignReward GetSigninRewardItem(int day)
    {
        return SignRewards[day];
    }

    public bool CanSignin()
    {
        DateTime currentTime = System.DateTime.Now;
        TimeSpan leftTime = currentTime.Subtract(PlayerProgression.NextSignRefreshTime);

        return leftTime.TotalSeconds > 0;
    }

    public bool CanShareReward()
    {
        DateTime currentTime = System.DateTime.Now;
        TimeSpan leftTime = currentTime.Subtract(PlayerProgression.NextShareRewardRefreshTime);

        return leftTime.TotalSeconds > 0;
    }
}

public class SignReward
{
    public Reward Type;
    public int Value;

    /// <summary>
    /// Pairs a reward type with the amount granted.
    /// </summary>
    public SignReward(Reward type, int value)
    {
        this.Type = type;
        this.Value = value;
    }
}
