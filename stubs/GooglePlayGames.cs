// Stand-in for the Google Play Games plugin, a sign-in service that does not run here: connecting
// always succeeds, unlocked achievements and each leaderboard's best score are kept in memory, and
// the achievements and leaderboards screens are printed.
using System;
using System.Collections.Generic;
using System.Linq;

public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public class GooglePlayConnection
{
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
	public static readonly GooglePlayConnection instance = new GooglePlayConnection();

	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		Console.WriteLine("Google Play: connected");
	}

	public void disconnect()
	{
		state = GPConnectionState.STATE_DISCONNECTED;
		Console.WriteLine("Google Play: disconnected");
	}
}

public class GooglePlayManager
{
	public static readonly GooglePlayManager instance = new GooglePlayManager();
	public readonly HashSet<string> achievements = new HashSet<string>();
	public readonly Dictionary<string, int> scores = new Dictionary<string, int>();

	public void reportAchievementById(string achievementId)
	{
		achievements.Add(achievementId);
		Console.WriteLine("Google Play: achievement " + achievementId + " unlocked");
	}

	public void submitScoreById(string leaderboardId, int score)
	{
		int best;
		if (!scores.TryGetValue(leaderboardId, out best) || score > best)
			scores[leaderboardId] = score;
		Console.WriteLine("Google Play: score " + score + " to " + leaderboardId + ", best " + scores[leaderboardId]);
	}

	public void ShowAchievementsUI()
	{
		Console.WriteLine("Google Play achievements: " + string.Join(", ", achievements));
	}

	public void showLeaderBoardsUI()
	{
		Console.WriteLine("Google Play leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
	}
}
