/*
 * Runs one sequence against both play providers. Availability and sign-in checks are off before
 * Init. A score posted before sign-in fails, and sign-in enables posting. Both leaderboard views
 * print the posted score.
 */
using System.Collections.Generic;
using CoreX;
using UnityEngine;
using Xunit;

public class PlayTests : Fresh
{
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ProviderSignsInPostsScoresAndShowsLeaderboards(bool googlePlay)
	{
		IPlayService provider = googlePlay ? new GooglePlayServicesProvider() : (IPlayService)new ISocialPlayServiceProvider();
		GameObject available = new GameObject("Available"), signedIn = new GameObject("SignedIn");
		Add<PlayServiceAvailableCheck>("AvailableCheck").linkedActions = new[] { available };
		Add<PlayServiceSignedInCheck>("SignedInCheck").linkedActions = new[] { signedIn };
		Engine.Frame();
		// Unlike the session checks, these checks turn their new, active actions off before Init.
		Assert.False(available.activeSelf || signedIn.activeSelf);

		CoreSettings settings = new CoreSettings();
		settings.appVersion = "1.0";
		CxApi.Init(settings, provider);
		List<string> results = new List<string>();
		provider.OnSignIn += ok => results.Add("sign in " + ok);
		provider.OnPostScore += ok => results.Add("score " + ok);
		provider.OnUnlockAchievement += ok => results.Add("achievement " + ok);
		// Posting before SignIn reports false through OnPostScore.
		provider.PostScore("best", 10);
		Engine.Frame();
		Assert.True(available.activeSelf);
		Assert.False(signedIn.activeSelf);

		provider.SignIn();
		provider.PostScore("best", 42);
		provider.UnlockAchievement("first");
		Engine.Frame();
		Assert.True(signedIn.activeSelf && provider.IsSignedIn());
		// Callbacks arrive in call order, and unlocking the achievement reports false even after
		// sign-in.
		Assert.Equal(new[] { "score False", "sign in True", "score True", "achievement False" }, results);
		Assert.Contains("best: 42", Log(() => provider.ShowLeaderboadUI("best")));
		// Both the single leaderboard view and the view of all leaderboards include the last
		// posted score, "best: 42".
		Assert.Contains("best: 42", Log(() => provider.ShowLeaderboadsUI()));
	}
}
