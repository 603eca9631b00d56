/*
 * Persists across scene loads and, in Start, starts Android Google Analytics tracking and then
 * sets its tracker ID from TrackingID_Android.
 */
using UnityEngine;

public class GoogleAnalytic : MonoBehaviour
{

    public string TrackingID_Android = string.Empty;
    public string TrackingID_IOS = string.Empty;
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        StartAnalytics();
    }
    void StartAnalytics()
    {
        AndroidGoogleAnalytics.instance.StartTracking();
        AndroidGoogleAnalytics.instance.SetTrackerID(TrackingID_Android);
    }
}
