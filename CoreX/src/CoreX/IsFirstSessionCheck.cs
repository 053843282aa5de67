/*
 * Once CxApi init is done, reports whether this is the first session; before that it reports
 * nothing.
 */
using UnityEngine;

namespace CoreX
{
	public class IsFirstSessionCheck : CheckBase
	{
		public IsFirstSessionCheck ()
		{
		}
		
		override protected void CheckCondition()
		{
			if(CxApi.IsInitDone())
			{
				TriggerActivation(CxApi.IsFirstSession());
			}
		}
	}
}
