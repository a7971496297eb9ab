// Stand-in for Stan's Assets Android Native Google Play services (not Stan's code, no Google server):
// connect succeeds a frame later; achievements, scores and boards print a "[google play] ..." line each.
using System;
using System.Collections;
using UnityEngine;

public enum GPConnectionState
{
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

public class GooglePlayConnectionResult
{
	public bool IsSuccess;
	public int code;
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	static GooglePlayConnection()
	{
		EngineHost.resetting += () => {
			ActionConnectionResultReceived = null;
			state = GPConnectionState.STATE_DISCONNECTED;
		};
	}

	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTING;
		StartCoroutine(ConnectProcess());
	}

	IEnumerator ConnectProcess()
	{
		yield return null;
		state = GPConnectionState.STATE_CONNECTED;
		Console.WriteLine("[google play] connected");
		ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult { IsSuccess = true });
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public void ShowLeaderBoard(string leaderboardId_p)
	{
		Console.WriteLine("[google play] leaderboard " + leaderboardId_p);
	}

	public void SubmitScore(string leaderboardId_p, long score_p)
	{
		Console.WriteLine("[google play] score " + score_p + " to " + leaderboardId_p);
	}

	public void ShowAchievementsUI()
	{
		Console.WriteLine("[google play] achievements");
	}

	public void UnlockAchievement(string achievementId_p)
	{
		Console.WriteLine("[google play] achievement unlocked: " + achievementId_p);
	}
}

public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService>
{
	/// <summary>
	/// Empty here: no push registration takes place, and no token or message is ever delivered.
	/// </summary>
	public void InitPushNotifications()
	{
	}
}
