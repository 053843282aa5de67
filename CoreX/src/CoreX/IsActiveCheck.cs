/*
 * Reports objectToCheck.activeSelf, which ignores inactive parents; with no object assigned it
 * reports nothing.
 */
using UnityEngine;

namespace CoreX
{
	public class IsActiveCheck : CheckBase
	{
		public GameObject objectToCheck;
		
		public IsActiveCheck()
		{

		}
		
		override protected void CheckCondition()
		{
			if(objectToCheck != null)
			{
				TriggerActivation( objectToCheck.activeSelf );
			}
		}
	}
}
