/*
 * Each frame, the linked objects are active only while an interstitial can show.
 */
using UnityEngine;

namespace CoreX {
    public class AdCachedCheck : CheckBase
    {
        protected override void CheckCondition()
        {
            TriggerActivation( CxApi.Ads.HasAd());
        }
    }
}
