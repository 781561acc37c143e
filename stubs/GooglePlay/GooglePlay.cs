// Stand-in for the Google Play plug-in (sign-in and leaderboards), a service that can't be had here:
// it connects, and prints what it is given.
using UnityEngine;

namespace SA.Common.Pattern
{
	public static class Singleton<T> where T : new()
	{
		static T instance;

		public static T Instance => instance ??= new T();
	}
}

public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public class GooglePlayConnection
{
	public static GPConnectionState state;

	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Google Play: connected");
	}
}

public class GooglePlayManager
{
	public void SubmitScoreById(string leaderboardId, long score) => Debug.Log($"Google Play: score {score} submitted to {leaderboardId}");

	public void LoadLeaderBoards() => Debug.Log("Google Play: leaderboards loaded");

	public void ShowLeaderBoardById(string leaderboardId) => Debug.Log("Google Play: leaderboard " + leaderboardId + " shows");
}
