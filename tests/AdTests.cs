using CoreX;
using UnityEngine;
using Xunit;

public class AdTests : Fresh
{
	/// <summary>
	/// xUnit builds a new instance for each test, so a and b start with nothing cached.
	/// </summary>
	StandInAdNetwork a = new StandInAdNetwork("a"), b = new StandInAdNetwork("b");

	public AdTests()
	{
		// Placement strings refer to these networks by the names given here, after '='.
		SfLibAdPlacementManager.addAdIntegration("a", a);
		SfLibAdPlacementManager.addAdIntegration("b", b);
	}

	// Init, then past the first second: an impression in it would count as never shown.
	static void Init()
	{
		CoreSettings settings = new CoreSettings();
		settings.appVersion = "1.0";
		CxApi.Init(settings, null);
		// At the default 30 frames a second, 40 frames come to about 1.33 s.
		Frames(40);
	}

	[Fact]
	public void EasyAdCachesAtStartAndShowsAnInterstitial()
	{
		SfLibAdPlacementManager.addAdPlacement("interstitial=a");
		Init();
		GameObject cached = new GameObject("Cached");
		Add<AdCachedCheck>("Check").linkedActions = new[] { cached };
		EasyAd ad = Add<EasyAd>("Ad");
		ad.actionAtStart = EasyAd.AdAction.CacheAd;
		// In this frame every Start runs before any Update, so EasyAd caches before the check
		// polls HasAd, even though the check was added first.
		Engine.Frame();
		Assert.True(cached.activeSelf);
		Assert.Contains("a shows Interstitial for interstitial", Log(() => ad.ShowAd()));
		Engine.Frame();
		Assert.False(cached.activeSelf);
	}

	[Fact]
	public void RewardedVideoAndMoreGamesShowThroughEasyAdAndSimpleAPI()
	{
		SfLibAdPlacementManager.addAdPlacement("rewardedvideo=a");
		SfLibAdPlacementManager.addAdPlacement("moregames=b");
		SfLibAdPlacementManager.addAdIntegration("none", new SfLibAdIntegrationEmpty());
		// The test expects the walk to pass over "none" and reach b.
		SfLibAdPlacementManager.addAdPlacement("interstitial=none;b");
		Init();
		GameObject cached = new GameObject("Cached");
		Add<RewardedVideoCachedCheck>("Check").linkedActions = new[] { cached };
		EasyAd ad = Add<EasyAd>("Ad");
		ad.CacheRewardedVideo();
		Engine.Frame();
		Assert.True(cached.activeSelf);
		Assert.Contains("a shows RewardedVideo", Log(() => ad.ShowRewardedVideo()));
		Engine.Frame();
		Assert.False(cached.activeSelf);

		// ShowGetMoreGames caches and then shows, so no separate cache call is needed.
		Assert.Contains("b shows MoreGames", Log(() => SimpleAPI.ShowGetMoreGames()));
		SimpleAPI.CacheAd();
		Assert.Contains("b shows Interstitial", Log(() => SimpleAPI.ShowAd()));
	}

	[Fact]
	public void NothingHappensBeforeInitOrWithoutAPlacement()
	{
		SfLibAdPlacementManager.addAdPlacement("interstitial=a");
		GameObject cached = new GameObject("Cached");
		Add<AdCachedCheck>("Check").linkedActions = new[] { cached };
		Add<EasyAd>("Ad").actionAtStart = EasyAd.AdAction.CacheAd;
		Engine.Frame();
		Assert.False(cached.activeSelf);
		// Before Init, FindProvider returns null, so EasyAd's cache never reaches a.
		Assert.False(a.canShowAd("interstitial", SfAd.AdType.Interstitial, SfAd.Rewards.None, SfAd.CustomRewards.None, null, 0));

		Init();
		// There is no rewardedvideo placement, so both calls do nothing and no output is expected.
		Assert.Equal("", Log(() => { CxApi.Ads.CacheRewardedVideo(); CxApi.Ads.ShowRewardedVideo(); }));
		Assert.False(CxApi.Ads.HasRewardedVideo());
	}

	[Fact]
	public void SharesPickTheFirstProvider()
	{
		SfLibAdPlacementManager.addAdPlacement("interstitial=a,0%;b,100%");
		SfLibAdPlacement placement = SfLibAdPlacementManager.getAdPlacement("interstitial");
		int firstB = 0;
		for (int i = 0; i < 100; i++)
		{
			placement.resetFirstProvider();
			if (placement.getCurrentIntegrationProvider() == b) firstB++;
		}
		// With shares of 0% and 100%, b must come first in at least 90 of the 100 picks.
		Assert.InRange(firstB, 90, 100);

		SfLibAdPlacementManager.addAdPlacement("interstitial=a,100%;b,0%");
		// Adding different text replaces the placement, so it is fetched again.
		placement = SfLibAdPlacementManager.getAdPlacement("interstitial");
		for (int i = 0; i < 20; i++)
		{
			placement.resetFirstProvider();
			Assert.Same(a, placement.getCurrentIntegrationProvider());
		}
	}

	[Fact]
	public void ACapOrAnIntervalSkipsAProviderAndTheNextTakesOver()
	{
		SfLibAdPlacementManager.addAdPlacement("interstitial=a,1#;b,60*");
		SfLibAdPlacement placement = SfLibAdPlacementManager.getAdPlacement("interstitial");
		Init();
		CxApi.Ads.CacheAd();
		Assert.Contains("a shows", Log(() => CxApi.Ads.ShowAd()));
		// The limit is expected to show up only when the next provider walk runs, not at the show
		// itself.
		Assert.False(placement.appliedQuotaLimit());
		CxApi.Ads.CacheAd();
		Assert.True(placement.appliedQuotaLimit());
		Assert.Contains("b shows", Log(() => CxApi.Ads.ShowAd()));

		CxApi.Ads.CacheAd();
		// a has used its one show and b is within its 60 s, so no provider can show.
		Assert.False(CxApi.Ads.HasAd());
		Application.targetFrameRate = 1;
		// At 1 frame a second, each frame adds 1 s, and 61 frames pass b's 60 s interval.
		Frames(61);
		CxApi.Ads.CacheAd();
		Assert.Contains("b shows", Log(() => CxApi.Ads.ShowAd()));
	}

	[Fact]
	public void PlacementRulesAreParsedReplacedOrRefused()
	{
		Assert.False(SfLibAdPlacementManager.addAdPlacement(null));
		Assert.False(SfLibAdPlacementManager.addAdPlacement("interstitial"));
		Assert.False(SfLibAdPlacementManager.addAdPlacement("=a"));
		Assert.True(SfLibAdPlacementManager.addAdPlacement("interstitial=a"));
		// The same text again is refused, but the name is matched without case, so
		// "Interstitial=b" replaces the rule with "b".
		Assert.False(SfLibAdPlacementManager.addAdPlacement("interstitial=a"));
		Assert.True(SfLibAdPlacementManager.addAdPlacement("Interstitial=b"));
		Assert.Equal("b", SfLibAdPlacementManager.getAdPlacement("interstitial").getCurrentSyntaxString());

		// Settings after '|' hold for the whole placement: no provider within its 60 seconds.
		SfLibAdPlacementManager.addAdPlacement("rewardedvideo=a;b|60*,5#");
		Init();
		CxApi.Ads.CacheRewardedVideo();
		CxApi.Ads.ShowRewardedVideo();
		CxApi.Ads.CacheRewardedVideo();
		// After one show, the placement-wide 60 s blocks both a and b.
		Assert.False(CxApi.Ads.HasRewardedVideo());
		Assert.True(SfLibAdPlacementManager.getAdPlacement("rewardedvideo").appliedQuotaLimit());
	}
}
