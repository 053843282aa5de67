/*
 * Connects the Prime31 Google Play Games plugin to the IPlayService interface. Initialize must run
 * first. It stores the Play object and subscribes private handlers to GPGManager's static events.
 * Those handlers log each outcome and turn it into a bool on OnSignIn, OnPostScore or
 * OnUnlockAchievement. SignIn and PostScore only start a request. The outcome arrives later
 * through those events, not as a return value.
 */
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

namespace CoreX
{
	public class GooglePlayServicesProvider : IPlayService
	{
		Play _play;

		public event Action<bool> OnSignIn;
		public event Action<bool> OnPostScore;
		public event Action<bool> OnUnlockAchievement;

		public GooglePlayServicesProvider ()
		{

		}

		public void Initialize(Play playObject)
		{
			_play = playObject;

			// These are static events, and each call adds another subscription. Calling Initialize
			// twice makes every plugin result raise the public events twice.
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
			GPGManager.authenticationFailedEvent += authenticationFailedEvent;
			GPGManager.unlockAchievementFailedEvent += unlockAchievementFailedEvent;
			GPGManager.unlockAchievementSucceededEvent += unlockAchievementSucceededEvent;
			GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
			GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
		}

		public void SignIn()
		{
			// The result is not returned here; it arrives at authenticationSucceededEvent or
			// authenticationFailedEvent.
			PlayGameServices.authenticate();
		}

		public bool IsSignedIn()
		{
			return PlayGameServices.isSignedIn();
		}

		public void ShowLeaderboadUI(string leaderboard)
		{
			PlayGameServices.showLeaderboard (leaderboard);
		}

		public void ShowLeaderboadsUI(){
			PlayGameServices.showLeaderboards ();
		}

		public void PostScore(string leaderboard, long score)
		{
			// An empty string is passed as the third argument to submitScore. Success or failure
			// comes back through submitScoreSucceededEvent or submitScoreFailedEvent.
			PlayGameServices.submitScore (leaderboard, score, string.Empty);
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

		private void authenticationSucceededEvent( string param )
		{
			Debug.Log( "Google Play Services Authentication succeeded" );
			// The null check skips raising when nothing is subscribed, avoiding a
			// NullReferenceException. Every event raise in this class uses the same guard.
			if (OnSignIn != null) {
				OnSignIn (true);
			}
		}

		private void authenticationFailedEvent( string error )
		{
			Debug.Log( "Google Play Services Authentication failed (" + error + ")" );
			if (OnSignIn != null) {
				OnSignIn (false);
			}
		}

		void unlockAchievementFailedEvent (string id, string error)
		{
			Debug.Log( "Google Play Services achievement failed" );
			if (OnUnlockAchievement != null) {
				OnUnlockAchievement (false);
			}
		}

		/// <summary>
		/// newlyUnlocked is not passed on, so listeners see true whether or not the achievement was
		/// newly unlocked.
		/// </summary>
		void unlockAchievementSucceededEvent (string id, bool newlyUnlocked)
		{
			Debug.Log( "Google Play Services achievement succeeded" );
			if (OnUnlockAchievement != null) {
				OnUnlockAchievement (true);
			}
		}

		void submitScoreFailedEvent (string leaderboardId, string error)
		{
			Debug.Log( "Google Play Services post score failed (" + error + ")" );
			if (OnPostScore != null) {
				OnPostScore (false);
			}
		}

		/// <summary>
		/// The leaderboard ID and score report are dropped; listeners get only the success flag.
		/// </summary>
		void submitScoreSucceededEvent (string leaderboardId, Dictionary<string,object> scoreReport)
		{
			Debug.Log( "Google Play Services post score succeeded" );
			if (OnPostScore != null) {
				OnPostScore (true);
			}
		}

	}
}
