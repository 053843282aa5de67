/*
 * Reports whether CxApi.Play says the play service is available.
 */
using UnityEngine;

namespace CoreX
{
	public class PlayServiceAvailableCheck : CheckBase
	{
		public PlayServiceAvailableCheck()
		{
		}
		
		override protected void CheckCondition()
		{
			TriggerActivation( CxApi.Play.IsAvailable() );
		}
	}
}
