using System;
using UnityEngine;

/// <summary>
/// The scene's level-progress hub: SfLibLevelUserState reports through it, and game code subscribes
/// to its events. At its start it links the scene's level groups.
/// </summary>
public class Sparrow : MonoBehaviour {
	public event Action<SfLibLevelUserState> onLevelComplete = null;
	public event Action<SfLibLevelUserState> onLevelFailed = null;
	public event Action<SfLibLevelUserState> onLevelUnlock = null;
	
	public static Sparrow GetInstance() {
		return FindObjectOfType<Sparrow>();
	}
	
	void Start() {
		// SfStart is private to each group, so it goes by message.
		foreach(SfLevelGroupConfig group in FindObjectsOfType<SfLevelGroupConfig>()) {
			group.gameObject.SendMessage("SfStart");
		}
	}
	
	public void FireLevelComplete(SfLibLevelUserState state) {
		if(onLevelComplete != null) { onLevelComplete(state); }
	}
	
	public void FireLevelFailed(SfLibLevelUserState state) {
		if(onLevelFailed != null) { onLevelFailed(state); }
	}
	
	public void FireLevelUnlock(SfLibLevelUserState state) {
		if(onLevelUnlock != null) { onLevelUnlock(state); }
	}
}
