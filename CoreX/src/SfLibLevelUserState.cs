/*
 * Tracks one level's lock state, play counts, stars and scores in SfLibUserData, under keys built
 * from the group's GameObject name and the level number. It also keeps per-group and global
 * totals. An instance works as a cursor: NextLevel, PrevLevel, NextGroup and PrevGroup move it
 * through levels and along the SfLevelGroupConfig chain, and every read and write uses the current
 * position. LevelComplete and LevelFailed update the stored values, then raise events through the
 * Sparrow instance when one exists.
 */
using UnityEngine;

public class SfLibLevelUserState {
	
	private int levelNr;
	/// <summary>
	/// Taken from the GameObject name, so two groups with the same name share every stored key.
	/// </summary>
	private string groupId;
	private SfLevelGroupConfig config;
	
	public SfLibLevelUserState(SfLevelGroupConfig c, int level){
		groupId = c.gameObject.name;
		levelNr = level;
		config = c;
		
		// Seeds the lock key only once; 1 means unlocked and 0 locked. With lockLevels off, every
		// level starts unlocked. With it on, only level 0 of a group with firstLevelIsUnlocked
		// does.
		if(SfLibUserData.GetInt("sf.score.locked." + groupId + "." + levelNr, -1) == -1) {
			bool lockIt = false;
			if(config.lockLevels) {
				if(config.firstLevelIsUnlocked && levelNr == 0) {
					lockIt = false;
				} else {
					lockIt = true;
				}
			}
			SfLibUserData.SetInt("sf.score.locked." + groupId + "." + levelNr, lockIt ? 0 : 1);
		}
	}
	
	/// <summary>
	/// Stars and scores are stored before the auto-unlock and the completion event, so listeners
	/// read the updated values.
	/// </summary>
	public void LevelComplete(int stars, int score) {
		IncreasPlayCount(true);
		UpdateStars(stars);
		UpdateScore(score);
		CheckForAutoUnlock();
		NotifyLevelComplete();
	}
	
	public void LevelFailed(int score) {
		IncreasPlayCount(false);
		UpdateScore(score);
		NotifyLevelFailed();
	}
	
	/// <summary>
	/// Passing false locks the level. The unlock event fires only on a change from locked to
	/// unlocked.
	/// </summary>
	public void Unlock(bool unlockLevel) {
		if(HasValidLevel()) {
			bool becomesUnlocked = IsLocked() && unlockLevel;
			SfLibUserData.SetInt("sf.score.locked." + groupId + "." + levelNr, unlockLevel ? 1 : 0);
			if(becomesUnlocked) {
				Sparrow sparrow = Sparrow.GetInstance();
				if(sparrow != null) {
					sparrow.FireLevelUnlock(this);
				}
			}
		}
	}
	
	private void IncreasPlayCount(bool completed) {
		if(HasValidLevel()) {
			if(completed) {
				SfLibUserData.SetInt("sf.completed." + groupId + "." + levelNr, SfLibUserData.GetInt("sf.completed." + groupId + "." + levelNr, 0) + 1);
			} else {
				SfLibUserData.SetInt("sf.failed." + groupId + "." + levelNr, SfLibUserData.GetInt("sf.failed." + groupId + "." + levelNr, 0) + 1);
			}
		} 
	}
	
	/// <summary>
	/// Reads without a default, so it relies on the constructor having seeded the key. Moving the
	/// cursor does not seed keys for the new level.
	/// </summary>
	public bool IsLocked() { return SfLibUserData.GetInt("sf.score.locked." + groupId + "." + levelNr) == 0; }
	
	public int GetAggregatedStars() {
		return SfLibUserData.GetInt("sf.stars", 0);
	}
	
	public int GetAggregatedHighestScore() {
		return SfLibUserData.GetInt("sf.score.high", 0);
	}
	
	public int GetAggregatedLowestScore() {
		return SfLibUserData.GetInt("sf.score.low", 0);
	}
	
	public int GetGroupAggregatedStars() {
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.stars." + groupId, 0);
		}
		return 0;
	}
	
	public int GetGroupAggregatedHighestScore() {
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.score.high." + groupId, 0);
		}
		return 0;
	}
	
	public int GetGroupAggregatedLowestScore() {
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.score.low." + groupId, 0);
		}
		return 0;
	}
	
	public int GetLastLevelScore() { 
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.score.last." + groupId + "." + levelNr, 0);
		}
		return 0;
	}
	
	public int GetLastLevelStars() {
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.stars.last." + groupId + "." + levelNr, 0);
		}
		return 0;
	}
	
	public int GetHighestLevelScore() {
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.score.high." + groupId + "." + levelNr, 0);
		}
		return 0;
	}
	
	public int GetLowestLevelScore() {
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.score.low." + groupId + "." + levelNr, 0);
		}
		return 0;
	}
	
	public int GetLevelStars() {
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.stars." + groupId + "." + levelNr, 0);
		}
		return 0;
	}
	
	public int GetLevelFailedCount() {
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.failed." + groupId + "." + levelNr, 0);
		}
		return 0;
	}
	
	public int GetLevelCompletedCount() {
		if(HasValidLevel()) {
			return SfLibUserData.GetInt("sf.completed." + groupId + "." + levelNr, 0);
		}
		return 0;
	}
	
	public int GetLevelPlayedCount() {
		return (GetLevelCompletedCount() + GetLevelFailedCount());
	}
	
	public int GetLevelMaxStars() {
		if(HasValidLevel()) {
			return config.maxStars;
		}
		return 0;
	}
	
	public SfLevelGroupConfig GetGroupConfig() { return config; }
	
	public int GetCurrentLevel() { return levelNr; }
	
	public string GetCurrentGroup() { return groupId; }
	
	/// <summary>
	/// Always true, so every guard that calls it passes.
	/// </summary>
	public bool HasValidLevel() {
		return true;
	}
	
	/// <summary>
	/// At the group's last level with allowGroupSwitch, it moves to level 0 of the next group.
	/// Otherwise the cursor stays put and the method returns false.
	/// </summary>
	public bool NextLevel(bool allowGroupSwitch) {
		if(HasValidLevel()) {
			if(levelNr + 1 < config.nrOfLevels) {
				levelNr++;
				return true;
			}
			
			if(allowGroupSwitch) {
				if(config.GetNextGroup() != null) {
					config = config.GetNextGroup();
					groupId = config.gameObject.name;
					levelNr = 0;
					return HasValidLevel();
				}
			}
		}
		return false;
	}
	
	public bool NextLevel() {
		return NextLevel(false);
	}
	
	public bool PrevLevel(bool allowGroupSwitch) {
		if(HasValidLevel()) {
			if(levelNr > 0) {
				levelNr--;
				return true;
			}
			
			if(allowGroupSwitch) {
				if(config.GetPrevGroup() != null) {
					config = config.GetPrevGroup();
					groupId = config.gameObject.name;
					// Crossing back lands on the previous group's last level, whereas PrevGroup
					// lands on level 0.
					levelNr = config.nrOfLevels - 1;
					return HasValidLevel();
				}
			}
		}
		return false;
	}
	
	public bool PrevLevel() {
		return PrevLevel(false);
	}
	
	public bool NextGroup() {
		if(HasValidLevel()) {
			if(config.GetNextGroup() != null) {
				config = config.GetNextGroup();
				groupId = config.gameObject.name;
				levelNr = 0;
				return HasValidLevel();
			}
		}
		return false;
	}
	
	public bool PrevGroup() {
		if(HasValidLevel()) {
			if(config.GetPrevGroup() != null) {
				config = config.GetPrevGroup();
				groupId = config.gameObject.name;
				levelNr = 0;
				return HasValidLevel();
			}
		}
		return false;
	}
	
	private void NotifyLevelFailed() {
		Sparrow sparrow = Sparrow.GetInstance();
		if(sparrow != null) {
			sparrow.FireLevelFailed(this);
		}
	}
	
	private void NotifyLevelComplete() {
		Sparrow sparrow = Sparrow.GetInstance();
		if(sparrow != null) {
			sparrow.FireLevelComplete(this);
		}
	}
	
	/// <summary>
	/// Keeps each level's last, lowest and highest score, plus per-group and global sums of every
	/// level's lowest and highest. A sum changes by the difference between a level's old and new
	/// value. Example: a first play of 50 adds 50 to both sums. A later 30 lowers that level's low
	/// from 50 to 30, so the low sums drop by 20.
	/// </summary>
	private void UpdateScore(int score) {
		if(HasValidLevel()) {
			int currentHighest = SfLibUserData.GetInt("sf.score.high." + groupId + "." + levelNr, 0);
			// -1 marks a level with no recorded low, which makes this score the first one added to
			// the low sums.
			int currentLowest = SfLibUserData.GetInt("sf.score.low." + groupId + "." + levelNr, -1);
			SfLibUserData.SetInt("sf.score.last." + groupId + "." + levelNr, score);
			// Using score as the default makes a first play both the new low and the new high.
			int newLowest = SfLibUserData.GetInt("sf.score.low." + groupId + "."+levelNr, score);
			if(score <= newLowest) {
				SfLibUserData.SetInt("sf.score.low." + groupId + "." + levelNr, score);
				newLowest = score;
			}
			int newHighest = SfLibUserData.GetInt("sf.score.high." + groupId + "." + levelNr, score);
			if(score >= newHighest) {
				SfLibUserData.SetInt("sf.score.high." + groupId + "." + levelNr, score);
				newHighest = score;
			}
			
			int groupLowest = SfLibUserData.GetInt("sf.score.low." + groupId, 0);
			int groupHighest = SfLibUserData.GetInt("sf.score.high." + groupId, 0);
			
			if(newHighest > currentHighest) {
				groupHighest -= currentHighest;
				groupHighest += newHighest;
				SfLibUserData.SetInt("sf.score.high." + groupId, groupHighest);
			}
			
			if(currentLowest == -1) {
				SfLibUserData.SetInt("sf.score.low." + groupId, groupLowest + score);
			} else if(newLowest < currentLowest) {
				groupLowest -= currentLowest;
				groupLowest += newLowest;
				SfLibUserData.SetInt("sf.score.low." + groupId, groupLowest);
			} 
			
			groupLowest = SfLibUserData.GetInt("sf.score.low", 0);
			groupHighest = SfLibUserData.GetInt("sf.score.high", 0);
			
			if(newHighest > currentHighest) {
				groupHighest -= currentHighest;
				groupHighest += newHighest;
				SfLibUserData.SetInt("sf.score.high", groupHighest);
			}
			
			if(currentLowest == -1) {
				SfLibUserData.SetInt("sf.score.low", groupLowest + score);
			} else if(newLowest < currentLowest) {
				groupLowest -= currentLowest;
				groupLowest += newLowest;
				SfLibUserData.SetInt("sf.score.low", groupLowest);
			} 
		}
	}
	
	/// <summary>
	/// Clamps the result to maxStars, always records it as the last result, and only ever raises
	/// the stored best. Any gain is added to the group and global totals. Example: best 1, max 3,
	/// result 5 clamps to 3 and adds 2 to both.
	/// </summary>
	private void UpdateStars(int stars) {
		if(HasValidLevel()) {
			int levelStars = GetLevelStars();
			int levelMaxStars = GetLevelMaxStars();
			
			if(stars > levelMaxStars) {
				stars = levelMaxStars;
			}
			SfLibUserData.SetInt("sf.stars.last." + groupId + "." + levelNr, stars);
			
			int add = stars - levelStars;
			if(add > 0) {
				SfLibUserData.SetInt("sf.stars." + groupId + "." + levelNr, stars);
				
				SfLibUserData.SetInt("sf.stars." + groupId, SfLibUserData.GetInt("sf.stars." + groupId, 0) + add);
			
				SfLibUserData.SetInt("sf.stars", SfLibUserData.GetInt("sf.stars", 0) + add);
			}
		}
	}
	
	/// <summary>
	/// Steps the cursor forward, unlocks that level and steps back, so the unlock event sees this
	/// instance at the next level. Returning across a group boundary needs the backward link that
	/// SfStart sets; without it, the cursor stays in the next group.
	/// </summary>
	private void CheckForAutoUnlock() {
		if(HasValidLevel()) {
			if(config.autoUnlockNextLevel) {
				if(NextLevel(true)){
					Unlock(true);
					PrevLevel(true);
				}
			}
		}
	}
}
