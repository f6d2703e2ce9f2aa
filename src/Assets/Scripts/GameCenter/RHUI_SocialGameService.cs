/*
 * Reports a score or achievement progress through Unity's Social API, using the enum value's name
 * as the leaderboard or achievement ID and ignoring whether the report succeeded.
 */
using UnityEngine;

public static class RHUI_SocialGameService
{
	//=================================== ReportScore
	public static void ReportScore(SOCIAL_LEADERBOARD_ID leaderboard, int score)
	{
		Social.ReportScore(score, leaderboard.ToString(), success => { });
	}
	//=========================================================
	//=================================== ReportProgress
	public static void ReportProgress(SOCIAL_ACHIEVEMENT_ID achievement, double progress)
	{
		Social.ReportProgress(achievement.ToString(), progress, success => { });
	}
	//=========================================================
}
