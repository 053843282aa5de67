using UnityEngine;
using System;

namespace CoreX
{
	/// <summary>
	/// aktiviert die mit diesem Check verbundene Action, wenn es sich um eine neue Spiel-Version handelt, d.h. um eine UpdateSession.
	/// </summary>
	public class IsUpdateSessionCheck : CheckBase
	{
		public IsUpdateSessionCheck()
		{

		}

		override protected void CheckCondition()
		{
			// Before CxApi init completes no activation happens, neither true nor false, so linked
			// actions wait.
			if(CxApi.IsInitDone())
			{
				TriggerActivation(CxApi.IsUpdateSession());
			}
		}
	}
}
