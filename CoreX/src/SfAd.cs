using System;
using CoreX;

/// <summary>
/// CxApi.Ads. Each kind of ad goes through the SfLibAdPlacementManager placement of its own name
/// ("interstitial", "rewardedvideo", "moregames"). Before init, or with no such placement, nothing
/// happens.
/// </summary>
public class SfAd {
	public enum AdType { Interstitial, RewardedVideo, MoreGames };
	public enum Rewards { None };
	public enum CustomRewards { None };
	
	public void CacheAd() { Cache(AdType.Interstitial); }
	
	public void CacheRewardedVideo() { Cache(AdType.RewardedVideo); }
	
	public void ShowAd() { Show(AdType.Interstitial); }
	
	public void ShowRewardedVideo() { Show(AdType.RewardedVideo); }
	
	/// <summary>
	/// More games has no cache call of its own, so the page is cached right before it shows.
	/// </summary>
	public void ShowGetMoreGames() {
		Cache(AdType.MoreGames);
		Show(AdType.MoreGames);
	}
	
	public bool HasAd() { return FindProvider(AdType.Interstitial, true) != null; }
	
	public bool HasRewardedVideo() { return FindProvider(AdType.RewardedVideo, true) != null; }
	
	private void Cache(AdType tp) {
		SfLibAdIntegration provider = FindProvider(tp, false);
		if(provider != null) {
			provider.cacheAd(tp.ToString().ToLower(), tp, Rewards.None, CustomRewards.None, null, 0);
		}
	}
	
	private void Show(AdType tp) {
		SfLibAdIntegration provider = FindProvider(tp, true);
		if(provider != null) {
			provider.showAd(tp.ToString().ToLower(), tp, Rewards.None, CustomRewards.None, null, 0);
		}
	}
	
	/// <summary>
	/// Goes through the placement's providers in cycle order to the first that supports the kind,
	/// or that can show it; the placement stays hooked to that provider's events.
	/// </summary>
	private SfLibAdIntegration FindProvider(AdType tp, bool toShow) {
		if(!CxApi.IsInitDone()) {
			return null;
		}
		String placementName = tp.ToString().ToLower();
		SfLibAdPlacement placement = SfLibAdPlacementManager.getAdPlacement(placementName);
		if(placement == null) {
			return null;
		}
		placement.resetFirstProvider();
		for(SfLibAdIntegration provider = placement.getCurrentIntegrationProvider(); provider != null; provider = placement.getCurrentIntegrationProvider()) {
			if(toShow ? provider.canShowAd(placementName, tp, Rewards.None, CustomRewards.None, null, 0)
			          : provider.checkSupport(tp, Rewards.None, CustomRewards.None, null, 0)) {
				return provider;
			}
			placement.requestNextProvider();
		}
		return null;
	}
}
