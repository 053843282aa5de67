/*
 * Holds one leaderboard's settings as inspector-editable fields, with no logic.
 */
using UnityEngine;

[AddComponentMenu("Sparrow/Config/Leaderboard")]
public class SfLeaderboardConfig : MonoBehaviour {
	public string title;
	public string description;
	public string gategory;
	public int type;
	
	public string ex_gameCenter;
}
