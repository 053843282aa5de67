using System.Collections.Generic;
using UnityEngine;

namespace CoreX
{
	/// <summary>
	/// Saved as a project asset; CoreSettings.currentBuildProfile names the one a build uses.
	/// </summary>
	public class BuildProfile : ScriptableObject
	{
		public List<string> buildFlags = new List<string>();
	}
}
