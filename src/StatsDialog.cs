/*
 * Shows either the achievements container or the stats container and hides the other. OnEnable
 * applies activeTab, and SwitchTab applies the given tab without writing it to activeTab.
 */
using UnityEngine;
using Enums;

public class StatsDialog : MonoBehaviour
{
    public GameObject TabContainer;
    public GameObject AchievementsContainer;
    public GameObject StatsContainer;

    /// <summary>
    /// Never assigned here, so OnEnable sees the enum's default value unless something else sets
    /// it.
    /// </summary>
    StatsTab activeTab;

    void OnEnable()
    {
        switch (activeTab)
        { 
            case StatsTab.Achievements :
                AchievementsContainer.SetActive(true);
                StatsContainer.SetActive(false);
                break;

            case StatsTab.Stats :
                StatsContainer.SetActive(true);
                AchievementsContainer.SetActive(false);
                break;
        }

    }

    public void SwitchTab(StatsTab tab)
    { 
        // Any value other than the two cases leaves both containers as they are.
        switch(tab)
        { 
            case StatsTab.Achievements :
                AchievementsContainer.SetActive(true);
                StatsContainer.SetActive(false);
                break ;

            case StatsTab.Stats :
                StatsContainer.SetActive(true);
                AchievementsContainer.SetActive(false);
                break;
        }
    }
	
}
