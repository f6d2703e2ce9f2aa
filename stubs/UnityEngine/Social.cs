// Stand-in for the Unity engine (UnityEngine): Social, the platform's achievement and leaderboard
// service (Google Play Games / Game Center, a sign-in service). It accepts each report and prints it.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social: achievement " + achievementID + " " + progress);
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social: leaderboard " + board + " " + score);
			callback(true);
		}
	}
}
