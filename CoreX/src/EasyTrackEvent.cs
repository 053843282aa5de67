using UnityEngine;

public class EasyTrackEvent : MonoBehaviour {
	public enum EventAction { None, TrackEvent, TrackLevel };
	
	public EventAction actionAtStart;

	/// <summary>
	/// 1 and 2 are the positions of TrackEvent and TrackLevel in EventAction, so reordering the
	/// enum breaks them.
	/// </summary>
	[HeavyDutyInspector.HideConditional("actionAtStart", 1)]
	public string eventName;

	[HeavyDutyInspector.HideConditional("actionAtStart", 2)]
	public int level;

	void Start ()
	{
		// An empty name is skipped here but not in TrackEvent(string).
		if(actionAtStart == EasyTrackEvent.EventAction.TrackEvent && !string.IsNullOrEmpty(eventName))
		{
			CoreX.CxApi.Analytics.TrackEvent( eventName );
		}
		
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
