/*
 * Activates only when the running platform is one whose flag is enabled; all four flags default to
 * true, and any other platform, such as the editor, yields false.
 */
using UnityEngine;

namespace CoreX
{
	public class PlatformCheck : CheckBase
	{
		public bool iOS = true;
		public bool Android = true;
		public bool WindowsPhone = true;
		public bool Windows = true;
		
		public PlatformCheck()
		{
		}
		
		override protected void CheckCondition()
		{
			// Example: with Android unchecked on an Android device this stays false.
			bool activateActions = false;
			if(Android && Application.platform == RuntimePlatform.Android) { activateActions = true; }
			if(iOS && Application.platform == RuntimePlatform.IPhonePlayer) { activateActions = true; }
			if(WindowsPhone && Application.platform == RuntimePlatform.WP8Player) { activateActions = true; }
			if(Windows && Application.platform == RuntimePlatform.WindowsPlayer) { activateActions = true; }
			TriggerActivation(activateActions);
		}
	}
}
