// Stand-in for an ad network, as ad services are not rebuilt: it "caches" an ad for a placement at
// once, can show only what it cached, and a show is a line in the log.
using System;
using System.Collections.Generic;
using UnityEngine;

public class StandInAdNetwork : SfLibAdIntegration {
	private String _name;
	private HashSet<String> _cached = new HashSet<String>();
	
	public StandInAdNetwork(String name) { _name = name; }
	
	public override String getName() { return _name; }
	
	public override Boolean checkSupport(SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount) {
		return true;
	}
	
	public override void cacheAd(String placement, SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount) {
		_cached.Add(placement);
		fireCache(placement);
	}
	
	public override void showAd(String placement, SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount) {
		if(_cached.Remove(placement)) {
			Debug.Log(_name + " shows " + tp + " for " + placement);
			fireShowDone(placement);
		}
	}
	
	public override bool canShowAd(String placement, SfAd.AdType tp, SfAd.Rewards rw, SfAd.CustomRewards customRw, String vgUid, int vgAmount) {
		return _cached.Contains(placement);
	}
}
