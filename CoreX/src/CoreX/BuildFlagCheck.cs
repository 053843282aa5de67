/*
 * Activates when the settings report the build flag named by buildFlagName.
 */
using UnityEngine;

namespace CoreX
{
	public class BuildFlagCheck : CheckBase
	{
		public string buildFlagName;

		public BuildFlagCheck()
		{

		}
		
		override protected void CheckCondition()
		{
			TriggerActivation( CxApi.Settings.HasBuildFlag(buildFlagName) );
		}
	}
}
