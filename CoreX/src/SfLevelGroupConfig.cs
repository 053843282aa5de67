/*
 * Describes one group of levels and links groups into a chain that SfLibLevelUserState walks. Only
 * the forward link is set by hand. SfStart fills the backward link on the next group, so
 * GetPrevGroup returns null until that has run.
 */
using UnityEngine;

[AddComponentMenu("Sparrow/Config/Level Group")]
public class SfLevelGroupConfig : MonoBehaviour {
	public int nrOfLevels = 1;
	public int maxStars = 3;
	public bool lockLevels = true;
	public bool firstLevelIsUnlocked = true;
	public bool autoUnlockNextLevel = true;

	public SfLevelGroupConfig nextGroupConfig = null;
	private SfLevelGroupConfig prevGroupConfig = null;
	
	void SfStart() {
		if(nrOfLevels <= 0) { nrOfLevels = 1; }
		if(nextGroupConfig != null) {
			nextGroupConfig.InitPrev(this);
		}
	}
	
	void InitPrev(SfLevelGroupConfig prev) {
		prevGroupConfig = prev;
	}
	
	public SfLibLevelUserState GetLevelUserState() {
		return GetLevelUserState(0);
	}
	
	public SfLibLevelUserState GetLevelUserState(int level) {
		// Levels outside 0 to nrOfLevels-1 give null instead of a state object.
		if(level < nrOfLevels && level >= 0) {
			return new SfLibLevelUserState(this, level);
		}
		return null;
	}
	
	public SfLevelGroupConfig GetNextGroup() {
		return nextGroupConfig;
	}
	
	public SfLevelGroupConfig GetPrevGroup() {
		return prevGroupConfig;
	}
}
