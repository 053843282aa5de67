/*
 * Defines the contract an ad provider implements and the events it raises back to placements. A
 * subclass reports results by calling the protected fire methods, and each one invokes its event
 * only when it has subscribers. SfLibAdPlacement subscribes to onCache, onShowDone and
 * onRequestPromo while it has a provider hooked. SfLibAdIntegrationEmpty makes every call a no-op
 * that reports no support and no ad ready.
 */
using System;

public abstract class SfLibAdIntegration {
	
	public delegate void IntegrationEvent(String placement);
	/// <summary>
	/// Each event carries the placement name, so a listener can ignore results meant for other
	/// placements.
	/// </summary>
	public event IntegrationEvent onCache = null;
	public event IntegrationEvent onCacheFailed = null;
	public event IntegrationEvent onShowDone = null;
	public event Action onRequestPromo = null;

	public abstract Boolean checkSupport(SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount);
	public abstract void cacheAd(String placement, SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount);
	public abstract void showAd(String placement, SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount);
	public abstract bool canShowAd(String placement, SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount);
	public abstract String getName();
	
	protected void fireCache(String placement) {
		if(onCache != null) { onCache(placement); }
	}
	
	protected void fireCacheFailed(String placement) {
		if(onCacheFailed != null) { onCacheFailed(placement); }
	}
	
	protected void fireShowDone(String placement) {
		if(onShowDone != null) { onShowDone(placement); }
	}
	
	protected void fireRequestPromo() {
		if(onRequestPromo != null) { onRequestPromo(); }
	}
}

/// <summary>
/// getName returns an empty string, which can never match a provider name from placement syntax,
/// because those must be non-empty.
/// </summary>
public class SfLibAdIntegrationEmpty : SfLibAdIntegration {
	
	public override String getName() { return string.Empty; }
	
	public override Boolean checkSupport(SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount) {
		return false;
	}
	
	public override void cacheAd(String placement, SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount) {
	}
	
	public override void showAd(String placement, SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount) {
	}
	
	public override bool canShowAd(String placement, SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount) {
		return false;
	}

}
