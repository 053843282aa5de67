/*
 * Unity component that forwards ad requests to CxApi.Ads, each only when CxApi.IsInitDone()
 * reports true; otherwise the call does nothing.
 */
using UnityEngine;

namespace CoreX
{
	public class EasyAd : MonoBehaviour {	
		public enum AdAction { None, CacheAd, CacheRewardedVideo, ShowAd, ShowRewardedVideoAd, ShowMoreGames };
		
		public AdAction actionAtStart;
		
		/// <summary>
		/// Runs the one action chosen in actionAtStart once at startup; None or an unfinished init
		/// skips it, and nothing retries later.
		/// </summary>
		void Start ()
		{
			if(CxApi.IsInitDone())
			{
				if(actionAtStart == EasyAd.AdAction.CacheAd)
				{
					CxApi.Ads.CacheAd();
				}
				
				if(actionAtStart == EasyAd.AdAction.CacheRewardedVideo)
				{
					CxApi.Ads.CacheRewardedVideo();
				}
				
				if(actionAtStart == EasyAd.AdAction.ShowAd)
				{
					CxApi.Ads.ShowAd();
				}
				
				if(actionAtStart == EasyAd.AdAction.ShowRewardedVideoAd)
				{
					CxApi.Ads.ShowRewardedVideo();
				}
				
				if(actionAtStart == EasyAd.AdAction.ShowMoreGames)
				{
					CxApi.Ads.ShowGetMoreGames();
				}
			}
		}

		/// <summary>
		/// Each public method repeats the same init guard before reaching CxApi.Ads.
		/// </summary>
		public void CacheAd()
		{
			if(CxApi.IsInitDone())
			{
				CxApi.Ads.CacheAd();
			}
		}

		public void CacheRewardedVideo()
		{
			if(CxApi.IsInitDone())
			{
				CxApi.Ads.CacheRewardedVideo();
			}
		}

		public void ShowAd()
		{
			if(CxApi.IsInitDone())
			{
				CxApi.Ads.ShowAd();
			}
		}

		public void ShowRewardedVideo()
		{
			if(CxApi.IsInitDone())
			{
				CxApi.Ads.ShowRewardedVideo();
			}
		}

		public void ShowGetMoreGames()
		{
			if(CxApi.IsInitDone())
			{
				CxApi.Ads.ShowGetMoreGames();
			}
		}
	}
}
