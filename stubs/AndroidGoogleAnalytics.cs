// Stand-in for the Android Google Analytics plugin: it keeps and prints what it is given and
// sends nothing.
using System;

public class AndroidGoogleAnalytics
{
	public static readonly AndroidGoogleAnalytics instance = new AndroidGoogleAnalytics();
	public bool tracking;
	public string trackerID;

	public void StartTracking()
	{
		tracking = true;
		Console.WriteLine("Analytics: tracking started");
	}

	public void SetTrackerID(string trackerId)
	{
		trackerID = trackerId;
		Console.WriteLine("Analytics: tracker " + trackerId);
	}
}
