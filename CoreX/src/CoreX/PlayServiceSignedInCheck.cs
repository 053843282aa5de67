/*
 * Reports whether CxApi.Play says the player is signed in.
 */
using UnityEngine;

namespace CoreX
{
	public class PlayServiceSignedInCheck : CheckBase
	{
		public PlayServiceSignedInCheck()
		{

		}
		
		override protected void CheckCondition()
		{
			TriggerActivation( CxApi.Play.IsSignedIn() );
		}
	}
}
