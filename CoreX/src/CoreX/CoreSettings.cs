/*
 * Asset holding the app version and ID, and checking flags of the active build profile.
 */
using UnityEngine;

namespace CoreX
{
	public class CoreSettings : ScriptableObject
	{
		public BuildProfile currentBuildProfile;
		
		public string appVersion;
		public string appID;

		public bool HasBuildFlag(string flag)
		{
			return currentBuildProfile.buildFlags.Contains(flag);
		}
	}

}
