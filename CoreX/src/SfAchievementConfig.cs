/*
 * Holds one achievement's settings as inspector-editable fields on a GameObject, with no logic.
 */
using UnityEngine;

[AddComponentMenu("Sparrow/Config/Achievement")]
public class SfAchievementConfig : MonoBehaviour {
	public string title;
	public string description;
	public string gategory;
	public int type;
	public float targetValue;
	
	public string ex_heyzap;
	public string ex_gameCenter;
}
