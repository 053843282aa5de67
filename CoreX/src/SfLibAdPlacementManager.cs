/*
 * Parses ad placement strings into ordered provider lists and picks which registered ad
 * integration serves each showing, enforcing impression caps, time gaps and percentage shares.
 * SfLibAdPlacementManager keeps two static registries, both with lowercase keys: integrations by
 * provider name and placements by name. A showing runs resetFirstProvider to build the provider
 * cycle, then getCurrentIntegrationProvider to hook the current provider's events. If that
 * provider cannot serve, requestNextProvider falls through to the next one. When a show-done event
 * arrives for the placement, the impression is recorded on both the placement and the provider,
 * and the integration is unhooked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SfLibAdPlacementManager {
	public static event Action onRequestPromo = null;
	private static Dictionary<String, SfLibAdPlacement> _adPlacements = new Dictionary<String, SfLibAdPlacement>();
	private static Dictionary<String, SfLibAdIntegration> _adIntegrations = new Dictionary<String, SfLibAdIntegration>();
	
	/// <summary>
	/// Dictionary.Add throws if the same lowercased name is registered twice.
	/// </summary>
	public static void addAdIntegration(String iprov, SfLibAdIntegration integrator) {
		_adIntegrations.Add(iprov.ToLower(), integrator);
	}
	
	public static SfLibAdIntegration getAdIntegrationProvider(String provider) {
		provider = provider.ToLower();
		SfLibAdIntegration integration;
		// An unknown name leaves integration null, so callers get null rather than an exception.
		_adIntegrations.TryGetValue(provider, out integration);
		return integration;
	}
	
	/// <summary>
	/// Parses "name=syntax" and returns true only when a placement was created or replaced.
	/// Example: "Menu=a,60%;b,40%|*30,#5" gives placement "menu" with providers a and b, a
	/// 30-second gap and at most 5 impressions. Only the first two '='-separated pieces are read.
	/// </summary>
	public static Boolean addAdPlacement(String placementSyntax) {
		Boolean returnValue = false;
		
		if(placementSyntax != null && placementSyntax.Length > 0) {
			// The whole string is lowercased, so provider names match the lowercased integration
			// keys.
			placementSyntax = placementSyntax.ToLower();
			if(placementSyntax.Contains("=")) {
				String[] placementSyntaxArray = placementSyntax.Split(new char[]{'='});
				if(placementSyntaxArray.Length > 1) {
					if(placementSyntaxArray[0] != null && placementSyntaxArray[0].Length > 0) {
						SfLibAdPlacement obj = getAdPlacement(placementSyntaxArray[0]);
						if(obj != null) {
							// Identical syntax is a no-op returning false, which keeps the
							// existing counters and hook.
							if(obj.getCurrentSyntaxString() == placementSyntaxArray[1]) {
								return false;
							}
							// Changed syntax replaces the placement and resets its impression
							// counts. The old placement is unhooked first so its handlers stop
							// receiving integration events.
							obj.releaseIntegration();
							_adPlacements.Remove(placementSyntaxArray[0]);
						}
						
						obj = new SfLibAdPlacement();
						obj.initFromPlacementSyntax(placementSyntaxArray[0], placementSyntaxArray[1]);
						_adPlacements.Add(placementSyntaxArray[0], obj);
						obj.onRequestPromo += new Action(OnRequestPromo);
						returnValue = true;
					}
				}
			}
		}
		return returnValue;
	}
	
	public static SfLibAdPlacement getAdPlacement(String placement) {
		placement = placement.ToLower();
		SfLibAdPlacement adPlacement;
		_adPlacements.TryGetValue(placement, out adPlacement);
		return adPlacement;
	}
	
	private static void OnRequestPromo() {
		if(onRequestPromo != null) {
			onRequestPromo();
		}
	}
}

public class SfLibAdPlacement {
	
	
	public event Action onRequestPromo = null;
	
	/// <summary>
	/// Index into _adCycle of the provider being tried. Once it passes the end, no provider is
	/// left.
	/// </summary>
	private int current = 0;
	/// <summary>
	/// _adProviders keeps every parsed provider in syntax order. _adCycle is the rotated, quota-
	/// and availability-filtered subset that resetFirstProvider rebuilds.
	/// </summary>
	private List<SfLibAdPlacementProviderData> _adProviders = new List<SfLibAdPlacementProviderData>();
	private List<SfLibAdPlacementProviderData> _adCycle = new List<SfLibAdPlacementProviderData>();
	private SfLibAdIntegration integration = null;
	private String integrationName = null;
	private String origionalSyntax = null;
	
	/// <summary>
	/// Placement-wide limits from the global section. -1 means no cap and 0 means no minimum gap in
	/// seconds.
	/// </summary>
	private int _max_impressions = -1;
	private int _min_time_interval = 0;
	private int _impressions = 0;
	/// <summary>
	/// Whole seconds since startup at the last show. 0 means nothing has been shown, so the gap
	/// check is skipped.
	/// </summary>
	private long _last_impression_time = 0;
	private String _placement = null;
	private bool isCached = false;
	private bool hadQuotaLimit = false;
	
	/// <summary>
	/// Integrations are shared by all placements, so events carrying other placement names are
	/// ignored.
	/// </summary>
	public void onCatchCached(String placement) {
		if(_placement.CompareTo(placement) == 0) {
			isCached = true;
		}
	}
	
	/// <summary>
	/// A completed show is counted against the current provider and the hook is dropped.
	/// </summary>
	public void onCatchShow(String placement) {
		if(_placement.CompareTo(placement) == 0) {
			confirmShowCurrent();
			releaseIntegration();
		}
	}
	
	public void onCatchRequestPromo() {
		if(onRequestPromo != null){
			onRequestPromo();
		}
	}

	public bool appliedQuotaLimit() { return hadQuotaLimit; }
	
	/// <summary>
	/// Callers release any previous hook first. Subscribing the same handlers twice would make each
	/// event fire twice.
	/// </summary>
	private void hookIntegration(SfLibAdIntegration i, String name) {
		integrationName = name;
		integration = i;
		i.onCache += onCatchCached;
		i.onShowDone += onCatchShow;
		i.onRequestPromo += onCatchRequestPromo;
	}
	
	public void releaseIntegration() {
		if(integration != null) {
			integration.onCache -= onCatchCached;
			integration.onShowDone -= onCatchShow;
			integration.onRequestPromo -= onCatchRequestPromo;
		}
		integration = null;
		integrationName = null;
		isCached = false;
	}
	
	public String getCurrentSyntaxString() { return origionalSyntax; }
	
	public void initFromPlacementSyntax(String placement, String placementSyntax) {
		_placement = placement;
		origionalSyntax = placementSyntax;
		initFromSyntaxHelper(placementSyntax);
	}
	
	/// <summary>
	/// Rebuilds the cycle for a new showing. If the hooked provider already has an ad cached, the
	/// cycle is just that provider and quota checks are skipped. Otherwise the cycle starts at a
	/// provider chosen by allocation.
	/// </summary>
	public void resetFirstProvider() { 
		hadQuotaLimit = false;
		_adCycle.Clear();
		current = 0;
		if(isCached && integration != null && integrationName != null) {
			for(int i = 0; i < _adProviders.Count; i++) {
				if(_adProviders[i] != null && integrationName.CompareTo(_adProviders[i].getProviderName()) == 0) {
					_adCycle.Add(_adProviders[i]);
					break;
				}
			}
		}else { 
			releaseIntegration();
			
			int startHere = getFirstProviderBasedOnAllocation();
			createCycleListStartingAt(startHere);
		}
	}
	
	/// <summary>
	/// Picks the first provider whose running share sum passes a roll in 0..99. Example: shares 30
	/// and 70 give rolls 0..29 to index 0 and 30..99 to index 1. If the shares add up to no more
	/// than the roll, index 0 is used.
	/// </summary>
	private int getFirstProviderBasedOnAllocation() {
		// With the default share of 100, the first provider always wins: the sum reaches 100 at
		// index 0, and every roll is below it.
		int rnd = UnityEngine.Random.Range(0, 100);
		int currentSum = 0;
		for(int i = 0; i < _adProviders.Count; i++) {
			currentSum += _adProviders[i]._alloc_percentage;
			
			if(rnd < currentSum) {
				return i;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Adds providers from startHere to the end, then wraps around to those before it. Example:
	/// three providers with startHere 1 give the order 1, 2, 0. A provider over quota sets
	/// hadQuotaLimit, and one with no registered integration is left out with a warning.
	/// </summary>
	private void createCycleListStartingAt(int startHere) {
		for(int i = startHere; i < _adProviders.Count; i++) {
			if(checkQuotaProviderAllowed(_adProviders[i])) {
				SfLibAdIntegration integrationProvider = SfLibAdPlacementManager.getAdIntegrationProvider(_adProviders[i].getProviderName());
				if(integrationProvider != null) {
					_adCycle.Add(_adProviders[i]);
				} else {
					Debug.LogWarning("Expected ad provider ("+_adProviders[i].getProviderName()+") has no integration provider (for target platform)");
				}
			}else { 
				Debug.Log(_adProviders[i].getProviderName() + " - Ad provider skipped. Exceeded quota");
				hadQuotaLimit = true;
			}
		}
		
		for(int i = 0; i < startHere; i++) {
			if(i < _adProviders.Count) {
				if(checkQuotaProviderAllowed(_adProviders[i])) {
					SfLibAdIntegration integrationProvider = SfLibAdPlacementManager.getAdIntegrationProvider(_adProviders[i].getProviderName());
					if(integrationProvider != null) {
						_adCycle.Add(_adProviders[i]);
					} else {
						Debug.LogWarning("Expected ad provider ("+_adProviders[i].getProviderName()+") has no integration provider (for target platform)");
					}
				} else { 
					Debug.Log(_adProviders[i].getProviderName() + " - Ad provider skipped. Exceeded quota");
					hadQuotaLimit = true;
				}
			}			
		}
	}
	
	/// <summary>
	/// Checks the placement-wide limits first, then the provider's own. Example: with a 30-second
	/// gap, a last show at 100 s and the time now 120 s, elapsed is 20, so the provider is refused
	/// until 130 s.
	/// </summary>
	private bool checkQuotaProviderAllowed(SfLibAdPlacementProviderData pd) {
		if(_max_impressions != -1 && _impressions >= _max_impressions) {
			return false;
		}
		
		long elapsed = (long)Time.realtimeSinceStartup - _last_impression_time;
		if(_last_impression_time != 0 && elapsed < _min_time_interval) {
			return false;
		}
		
		if(pd._max_impressions != -1 && pd._impressions >= pd._max_impressions) {
			return false;
		}
		
		elapsed = (long)Time.realtimeSinceStartup - pd._last_impression_time;
		if(pd._last_impression_time != 0 && elapsed < pd._min_time_interval) {
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Advances past a provider that could not serve and unhooks it, so the caller can hook the
	/// next one.
	/// </summary>
	public void requestNextProvider() {
		current++;
		releaseIntegration();
	}
	
	/// <summary>
	/// Counts the show on both the placement and the provider, so both layers of quota see it.
	/// </summary>
	private void confirmShowCurrent() {
		SfLibAdPlacementProviderData providerData = getCurrentProviderData();
		if(providerData != null) {
			_impressions++;
			_last_impression_time = (long)Time.realtimeSinceStartup;
			providerData.confirmShow();
		}
	}
	
	/// <summary>
	/// Returns null when the cycle is exhausted or no integration is registered. Because it
	/// releases the hook first, calling it clears isCached even when the same provider is hooked
	/// again.
	/// </summary>
	public SfLibAdIntegration getCurrentIntegrationProvider() {
		if(getCurrentProviderData() != null) {
			releaseIntegration();
			SfLibAdIntegration integrationProvider = SfLibAdPlacementManager.getAdIntegrationProvider(getCurrentProviderData().getProviderName());
			if(integrationProvider != null) {
				hookIntegration(integrationProvider, getCurrentProviderData().getProviderName());
			}
			return integrationProvider;
		}
		return null;
	}
	
	private SfLibAdPlacementProviderData getCurrentProviderData() {
		if(current >= 0 && current < _adCycle.Count) {
			return _adCycle[current];
		}
		return null;
	}
	
	/// <summary>
	/// Splits "providers|globals" on '|' and ignores anything after a second '|'. Without a '|',
	/// the whole string is the provider list and the global defaults stay.
	/// </summary>
	private void initFromSyntaxHelper(String syntax) {
		String[] synStr;
		String globalSettings = null;
		String providers = null;
		if(syntax.Contains("|")) {
			synStr = syntax.Split(new char[]{'|'});
			if(synStr.Length > 1) {
				globalSettings = synStr[1];
			}
			if(synStr.Length > 0) {
				providers = synStr[0];
			}
		} else {
			providers = syntax;
		}
		
		initGlobalSettingsHelper(globalSettings);
		
		if(providers != null && providers.Length > 0) {
			if(providers.Contains(";")) {
				synStr = providers.Split(new char[]{';'});
				for(int i = 0; i < synStr.Length; i++) {
					initProviderFromSyntaxHelper(synStr[i]);
				}
			} else {
				initProviderFromSyntaxHelper(providers);
			}
		}
	}
	
	/// <summary>
	/// A '*' setting sets the gap and a '#' setting sets the cap. If TryParse fails on the text,
	/// such as "*x", the field stays unchanged.
	/// </summary>
	private void parseGlobalHelper(String glb) {
		if(glb != null && glb.Length > 0) {
			if(glb.Contains("*")) {
				int value;
				if(Int32.TryParse(glb.Replace("*", string.Empty), out value)) {
					_min_time_interval = value;
				}
			} else if(glb.Contains("#")) {
				int value;
				if(Int32.TryParse(glb.Replace("#", string.Empty), out value)) {
					_max_impressions = value;
				}
			}
		}
	}
	
	private void initGlobalSettingsHelper(String glb) {
		if(glb != null && glb.Length > 0) {
			if(glb.Contains(",")) {
				String[] globalSettingsArray = glb.Split(new char[]{','});
				for(int i = 0; i < globalSettingsArray.Length; i++) {
					if(globalSettingsArray[i] != null && globalSettingsArray[i].Length > 0) {
						parseGlobalHelper(globalSettingsArray[i]);
					}
				}
			} else {
				parseGlobalHelper(glb);
			}
		}
	}
	
	/// <summary>
	/// Parses one entry, such as "a,#3,*10,%40". The piece without a marker becomes the name; if
	/// several lack one, the last wins. Missing settings default to no cap, no gap and a 100 share,
	/// and an entry with no name is dropped.
	/// </summary>
	private void initProviderFromSyntaxHelper(String syntax) {
		int maxImpressions = -1;
		int minInterval = 0;
		int alloc = 100;
		String provider = String.Empty;
		
		if(syntax.Contains(",")) {
			String[] localSettingsArray = syntax.Split(new char[]{','});
			for(int i = 0; i < localSettingsArray.Length; i++) {		
				if(localSettingsArray[i] != null && localSettingsArray[i].Length > 0) {
					if(localSettingsArray[i].Contains("*")) {
						int value;
						if(Int32.TryParse(localSettingsArray[i].Replace("*", string.Empty), out value)) {
							minInterval = value;
						}
					} else if(localSettingsArray[i].Contains("#")) {
						int value;
						if(Int32.TryParse(localSettingsArray[i].Replace("#", string.Empty), out value)) {
							maxImpressions = value;
						}
					} else if(localSettingsArray[i].Contains("%")) {
						int value;
						if(Int32.TryParse(localSettingsArray[i].Replace("%", string.Empty), out value)) {
							alloc = value;
						}
					} else { 
						provider = localSettingsArray[i];
					}
				}
			}
		} else {
			provider = syntax;
		}
		
		if(provider != null && provider.Length > 0) {
			_adProviders.Add(new SfLibAdPlacementProviderData(provider, maxImpressions, minInterval, alloc));
		}
	}
}

/// <summary>
/// Per-provider limits and running counts, kept public so SfLibAdPlacement can read them in quota
/// checks.
/// </summary>
public class SfLibAdPlacementProviderData {
	
	public int _max_impressions = 0;
	public int _min_time_interval = 0;
	public int _alloc_percentage = 0;
	
	public int _impressions = 0;
	public long _last_impression_time = 0;
	
	private String _providerName = null;
	
	public SfLibAdPlacementProviderData(String provider, int max_impressions, int min_time_interval, int alloc_percentage) {
		_max_impressions = max_impressions;
		_min_time_interval = min_time_interval;
		_alloc_percentage = alloc_percentage;
		_providerName = provider;
	}
	
	public String getProviderName() { return _providerName; }
	
	public void confirmShow() {
		_impressions++;
		_last_impression_time = (long)Time.realtimeSinceStartup;
	}
}
