using System;

namespace CoreX
{
	/// <summary>
	/// A play service provider; results arrive through the events, not as return values.
	/// </summary>
	public interface IPlayService
	{
		event Action<bool> OnSignIn;
		event Action<bool> OnPostScore;
		event Action<bool> OnUnlockAchievement;

		void Initialize(Play playObject);
		void SignIn();
		bool IsSignedIn();
		void ShowLeaderboadUI(string leaderboard);
		void ShowLeaderboadsUI();
		void PostScore(string leaderboard, long score);
		void UnlockAchievement(string achievement);
		void ShowAchievementsUI();
	}
}
