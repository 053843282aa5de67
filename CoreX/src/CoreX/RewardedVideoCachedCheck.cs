/*
 * Activates when CxApi.Ads reports a rewarded video available.
 */
using UnityEngine;

namespace CoreX
{
	public class RewardedVideoCachedCheck : CheckBase
	{
		public RewardedVideoCachedCheck()
		{
		}
		
		override protected void CheckCondition()
		{
			TriggerActivation(CxApi.Ads.HasRewardedVideo());
		}
	}
}
