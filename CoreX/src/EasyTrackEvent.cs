/*
 * Reports analytics through CoreX.CxApi.Analytics, either once in Start as set by actionAtStart,
 * or whenever TrackEvent or TrackLevel is called with a given name or level.
 */
using UnityEngine;

public class EasyTrackEvent : MonoBehaviour {
	public enum EventAction { None, TrackEvent, TrackLevel };
	
	public EventAction actionAtStart;

	[HeavyDutyInspector.HideConditional("actionAtStart", (int)EventAction.TrackEvent)]
	public string eventName;

	[HeavyDutyInspector.HideConditional("actionAtStart", (int)EventAction.TrackLevel)]
	public int level;

	void Start ()
	{
		// An empty name is skipped here but not in TrackEvent(string).
		if(actionAtStart == EasyTrackEvent.EventAction.TrackEvent && !string.IsNullOrEmpty(eventName))
		{
			CoreX.CxApi.Analytics.TrackEvent( eventName );
		}
		
		// actionAtStart holds a single value, so at most one of these two calls runs per Start.
		if(actionAtStart == EasyTrackEvent.EventAction.TrackLevel)
		{
			CoreX.CxApi.Analytics.TrackLevel( level, true );
		}
	}
	
	public void TrackEvent(string eventN)
	{
		CoreX.CxApi.Analytics.TrackEvent( eventN );
	}
	
	public void TrackLevel(int levelN)
	{
		CoreX.CxApi.Analytics.TrackLevel( levelN, true );
	}
}
