// Stand-in for Prime31's Play Game Services plug-in, as sign-in services are not rebuilt: a local
// player signs in at once and the scores stay on this machine. Only the members the providers call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GPGManager
	{
		public static Action<string> authenticationSucceededEvent;
		public static Action<string> authenticationFailedEvent;
		public static Action<string, string> unlockAchievementFailedEvent;
		public static Action<string, bool> unlockAchievementSucceededEvent;
		public static Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
		public static Action<string, string> submitScoreFailedEvent;
	}

	public static class PlayGameServices
	{
		static bool signedIn;
		static Dictionary<string, long> scores = new Dictionary<string, long>();

		public static void authenticate()
		{
			signedIn = true;
			if (GPGManager.authenticationSucceededEvent != null) GPGManager.authenticationSucceededEvent("local player");
		}

		public static bool isSignedIn() { return signedIn; }

		public static void submitScore(string leaderboardId, long score, string tag)
		{
			if (!signedIn)
			{
				if (GPGManager.submitScoreFailedEvent != null) GPGManager.submitScoreFailedEvent(leaderboardId, "not signed in");
				return;
			}
			scores[leaderboardId] = score;
			Dictionary<string, object> report = new Dictionary<string, object> { { "score", score } };
			if (GPGManager.submitScoreSucceededEvent != null) GPGManager.submitScoreSucceededEvent(leaderboardId, report);
		}

		/// <summary>
		/// The Prime31 plug-in opens the Play Games leaderboard screen here; this stub only logs
		/// the last score stored for that board, or "no score".
		/// </summary>
		public static void showLeaderboard(string leaderboardId)
		{
			long score;
			Debug.Log("Leaderboard " + leaderboardId + ": " + (scores.TryGetValue(leaderboardId, out score) ? score.ToString() : "no score"));
		}

		public static void showLeaderboards()
		{
			foreach (KeyValuePair<string, long> s in scores) Debug.Log("Leaderboard " + s.Key + ": " + s.Value);
		}
	}
}
