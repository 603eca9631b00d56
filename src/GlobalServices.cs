/*
 * Static request channel for online services. Callers raise show-achievements, show-leaderboards,
 * report-achievement or submit-score events, and GameServices handles them while it is enabled.
 * Each Cast method does nothing when no handler is attached. The ID lists stay null until
 * GameServices' Awake assigns them.
 */
using UnityEngine;
using System.Collections.Generic;
public static class GlobalServices
{
    public delegate void ServicesEventHandlarSI(string leaderboardId, int score);
    public delegate void ServicesEventHandler();
    public delegate void ServicesEventHandlerS(string achievementId);
    public static event ServicesEventHandler OnShowAchievements;
    public static event ServicesEventHandler OnShowLeaderboards;
    public static event ServicesEventHandlerS OnReportAchievement;
    public static event ServicesEventHandlarSI OnSubmitScore;

    /// <summary>
    /// GameServices assigns the same list objects that were set in its inspector, so both refer to
    /// one list.
    /// </summary>
    public static List<string> AchievementsIDs;
    public static List<string> LeaderboardsIDs;


    
    public static void CastShowAchievements()
    {
        if (OnShowAchievements != null)
        {
            OnShowAchievements();
        }
    }
    public static void CastShowLeaderboards()
    {
        if (OnShowLeaderboards != null)
        {
            OnShowLeaderboards();
        }
    }
    public static void CastReportAchievement(string achievementId)
    {
        if (OnReportAchievement != null)
        {
            OnReportAchievement(achievementId);
        }
    }
    public static void CastSubmitScore(string leaderboardId, int score)
    {
        if (OnSubmitScore != null)
        {
            OnSubmitScore(leaderboardId, score);
        }
    }
   
}
