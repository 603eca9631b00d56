/*
 * Links the game's static service requests to the Google Play plugin and persists across scene
 * loads. Awake copies the ID lists set in the inspector into GlobalServices. OnEnable subscribes
 * to the four GlobalServices events, so any script can ask for UI, scores or achievements without
 * holding a reference to this object. It connects when the scene named levelToConnect loads and
 * disconnects when the application quits.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameServices : MonoBehaviour
{

    public string levelToConnect;
    public List<string> AchievementsIDs;
    public List<string> LeaderboardsIDs;
    void OnEnable()
    {
        GlobalServices.OnShowAchievements += ShowAchievements;
        GlobalServices.OnShowLeaderboards += ShowLeaderBoards;
        GlobalServices.OnReportAchievement += ReportAchievementById;
        GlobalServices.OnSubmitScore += SubmitScoreById;
    }
    void OnDisable()
    {
        GlobalServices.OnShowAchievements -= ShowAchievements;
        GlobalServices.OnShowLeaderboards -= ShowLeaderBoards;
        GlobalServices.OnReportAchievement -= ReportAchievementById;
        GlobalServices.OnSubmitScore -= SubmitScoreById;
    }
    void Awake()
    {
        RegisterAchievements();
    }
    void Start()
    {
        // Keeping the object alive also keeps its event subscriptions active after scene changes.
        DontDestroyOnLoad(gameObject);
    }
    void OnLevelWasLoaded(int level)
    {
        // Signs in once the player reaches the level named by levelToConnect.
        if (Application.loadedLevelName == levelToConnect)
        {
            Connect();
        }
    }
    void OnApplicationQuit()
    {
        Disconnect();
    }
    void Connect()
    {
        // Skips connect when already connected, so reloading the target scene does not start a
        // second sign-in.
        if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayConnection.instance.connect();
        }
    }
    void RegisterAchievements()
    {
        GlobalServices.AchievementsIDs = AchievementsIDs;
        GlobalServices.LeaderboardsIDs = LeaderboardsIDs;
    }
    void Disconnect()
    {
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayConnection.instance.disconnect();
        }
    }
    void ShowAchievements()
    {
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayManager.instance.ShowAchievementsUI();
        }
        else
        {
            // When not connected, this only starts a sign-in and does not show the UI afterwards,
            // so the request has to be made again.
            GooglePlayConnection.instance.connect();
        }
    }
    void ShowLeaderBoards()
    {
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayManager.instance.showLeaderBoardsUI();
        }
        else
        {
            GooglePlayConnection.instance.connect();
        }
    }
    void SubmitScoreById(string leaderboardId, int score)
    {
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            // A score submitted while disconnected is dropped here and is not queued or retried;
            // achievement reports below behave the same way.
            GooglePlayManager.instance.submitScoreById(leaderboardId, score);
        }
    }
    void ReportAchievementById(string achievementId)
    {
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayManager.instance.reportAchievementById(achievementId);
        }
    }
}
