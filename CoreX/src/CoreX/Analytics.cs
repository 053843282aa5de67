using UnityEngine;

namespace CoreX
{
	/// <summary>
	/// CxApi.Analytics. No analytics service is named, so each event goes to the log.
	/// </summary>
	public class Analytics
	{
		public void TrackEvent(string eventName)
		{
			Debug.Log("Analytics event: " + eventName);
		}

		public void TrackLevel(int level, bool started)
		{
			Debug.Log("Analytics level: " + level + " (" + started + ")");
		}
	}
}
