/*
 * Implements IPlayService on Unity's Social API. SignIn and PostScore hand private callbacks to
 * Social, and those callbacks log the result and forward the success flag to OnSignIn or
 * OnPostScore. Unlike the Google Play provider, Initialize subscribes to nothing and only stores
 * the Play reference.
 */
using System;
using UnityEngine;

namespace CoreX
{

	public class ISocialPlayServiceProvider : IPlayService {

		public bool isGameCenter = false;
		Play _play;

		public event Action<bool> OnSignIn;
		public event Action<bool> OnPostScore;
		public event Action<bool> OnUnlockAchievement;


		public ISocialPlayServiceProvider ()
		{

		}

		public void Initialize(Play playObject)
		{
			_play = playObject;
		}

		public void SignIn()
		{
			// Authentication completes asynchronously, and AuthenticateCallback receives the
			// result.
			Social.localUser.Authenticate (AuthenticateCallback);
		}

		public bool IsSignedIn()
		{
			return Social.localUser.authenticated;
		}

		public void ShowLeaderboadUI (string leaderboard)
		{
			Debug.Log ("show leaderboard: " + leaderboard);
			if (isGameCenter) {
				Social.ShowLeaderboardUI();
			} else {
				Social.ShowLeaderboardUI();
			}
		}

		public void ShowLeaderboadsUI(){
			Social.ShowLeaderboardUI ();
		}

		public void PostScore(string leaderboard, long score)
		{
			// Social.ReportScore takes the score first and the leaderboard ID second, the reverse
			// of this method's parameter order.
			Social.ReportScore (score, leaderboard, ScoreCallback);
		}

		public void UnlockAchievement(string achievement)
		{
			if (OnUnlockAchievement != null) {
				OnUnlockAchievement (false);
			}
		}

		public void ShowAchievementsUI()
		{
		}

		private void AuthenticateCallback(bool success)
		{
			if (success) {
				Debug.Log ("Social Authentication succeeded");
			} else {
				Debug.Log ("Social Authentication failed");
			}
			// Listeners are told about failures as well as successes.
			if (OnSignIn != null) {
				OnSignIn (success);
			}
		}

		private void ScoreCallback( bool success )
		{
			if (success) {
				Debug.Log ("Social post score succeeded");
			} else {
				Debug.Log( "Social post score failed" );
			}
			if (OnPostScore != null) {
				OnPostScore (success);
			}
		}
	}
}
