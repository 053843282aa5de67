/*
 * Tests of level progress. The constructor builds two groups of two levels, with World1 leading to
 * World2, and a Sparrow whose complete, failed and unlock events are recorded as strings like
 * "unlock World1.1". The tests drive SfLibLevelUserState through locks, completion, failure,
 * navigation, and star and score sums across the group and all groups, and then check
 * SfLibUserData's stored values and config fallback.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : Fresh
{
	SfLevelGroupConfig world1, world2;
	List<string> events = new List<string>();

	// Two linked groups of two levels, and Sparrow, whose start links World2 back to World1.
	public LevelTests()
	{
		world1 = Add<SfLevelGroupConfig>("World1");
		world2 = Add<SfLevelGroupConfig>("World2");
		world1.nrOfLevels = world2.nrOfLevels = 2;
		world1.nextGroupConfig = world2;
		Sparrow sparrow = Add<Sparrow>("Sparrow");
		sparrow.onLevelComplete += s => events.Add("complete " + Where(s));
		sparrow.onLevelFailed += s => events.Add("failed " + Where(s));
		sparrow.onLevelUnlock += s => events.Add("unlock " + Where(s));
		// One frame lets the components start before any test reads them.
		Engine.Frame();
	}

	/// <summary>
	/// Names a position as group object name, dot, level index, for example "World1.0".
	/// </summary>
	static string Where(SfLibLevelUserState s) { return s.GetCurrentGroup() + "." + s.GetCurrentLevel(); }

	[Fact]
	public void LocksFollowTheGroupsSettings()
	{
		// By default the first level of a group is open and later ones are locked.
		Assert.False(world1.GetLevelUserState(0).IsLocked());
		Assert.True(world1.GetLevelUserState(1).IsLocked());
		world2.lockLevels = false;
		Assert.False(world2.GetLevelUserState(1).IsLocked());
		SfLevelGroupConfig world3 = Add<SfLevelGroupConfig>("World3");
		world3.firstLevelIsUnlocked = false;
		Assert.True(world3.GetLevelUserState().IsLocked());
		// Indexes outside 0 to nrOfLevels - 1 give null.
		Assert.Null(world1.GetLevelUserState(2));
		Assert.Null(world1.GetLevelUserState(-1));
	}

	[Fact]
	public void CompletingLevelsCountsStarsAndScoresAndUnlocksTheNextAcrossGroups()
	{
		SfLibLevelUserState level = world1.GetLevelUserState(0);
		level.LevelComplete(5, 100);
		Assert.Equal(1, level.GetLevelCompletedCount());
		// Passing 5 stars records 3.
		Assert.Equal(3, level.GetLevelStars());
		Assert.False(world1.GetLevelUserState(1).IsLocked());
		// The unlock of the next level is raised before the completion event.
		Assert.Equal(new[] { "unlock World1.1", "complete World1.0" }, events);

		level.NextLevel();
		level.LevelComplete(2, 50);
		Assert.Equal("World1.1", Where(level));
		// Completing the last level of World1 unlocks the first level of World2.
		Assert.Equal("unlock World2.0", events[2]);
		Assert.Equal(5, level.GetGroupAggregatedStars());
		// Group sums over World1 are 3 + 2 = 5 stars and 100 + 50 = 150 points.
		Assert.Equal(150, level.GetGroupAggregatedHighestScore());
		level.NextLevel(true);
		level.LevelComplete(1, 7);
		// After moving into World2, the total is 3 + 2 + 1 = 6 stars and 157 points, but the group
		// sum is only World2's 1 star.
		Assert.Equal(6, level.GetAggregatedStars());
		Assert.Equal(1, level.GetGroupAggregatedStars());
		Assert.Equal(157, level.GetAggregatedHighestScore());
	}

	[Fact]
	public void FailingALevelCountsItAndUnlocksNothing()
	{
		SfLibLevelUserState level = world1.GetLevelUserState(0);
		level.LevelFailed(30);
		Assert.Equal(1, level.GetLevelFailedCount());
		Assert.Equal(1, level.GetLevelPlayedCount());
		Assert.Equal(30, level.GetLastLevelScore());
		// A failure counts as a play and keeps its score as the last one, but it unlocks nothing.
		Assert.True(world1.GetLevelUserState(1).IsLocked());
		Assert.Equal(new[] { "failed World1.0" }, events);
	}

	[Fact]
	public void UnlockRaisesItsEventOnlyOnAChange()
	{
		SfLibLevelUserState level = world1.GetLevelUserState(1);
		// The second Unlock(true) changes nothing, so only one event is raised.
		level.Unlock(true);
		level.Unlock(true);
		Assert.Equal(new[] { "unlock World1.1" }, events);
		level.Unlock(false);
		Assert.True(level.IsLocked());
	}

	[Fact]
	public void NavigationMovesWithinAndAcrossGroups()
	{
		SfLibLevelUserState s = world1.GetLevelUserState(0);
		Assert.True(s.NextLevel());
		// Without the flag, NextLevel stops at a group's last level; with it, it moves into the
		// next group.
		Assert.False(s.NextLevel());
		Assert.True(s.NextLevel(true));
		Assert.Equal("World2.0", Where(s));
		Assert.False(s.PrevLevel());
		Assert.True(s.PrevLevel(true));
		Assert.Equal("World1.1", Where(s));
		Assert.True(s.NextGroup());
		Assert.False(s.NextGroup());
		Assert.True(s.PrevGroup());
		// NextGroup from World1.1 succeeds, and PrevGroup then lands on World1.0, the first level
		// of the group.
		Assert.Equal("World1.0", Where(s));
		Assert.False(s.PrevGroup());
	}

	[Fact]
	public void ScoreSumsTakeEachLevelsFirstBetterAndWorseScores()
	{
		SfLibLevelUserState first = world1.GetLevelUserState(0), second = world1.GetLevelUserState(1);
		first.LevelFailed(40);
		second.LevelFailed(10);
		// After one score per level, each level's highest and lowest are the same, so both sums
		// are 40 + 10 = 50.
		Assert.Equal(50, first.GetGroupAggregatedHighestScore());
		Assert.Equal(50, first.GetGroupAggregatedLowestScore());
		first.LevelFailed(70);
		// Level 0's best becomes 70, so the highest sum is 70 + 10 = 80, while its worst stays 40.
		Assert.Equal(80, first.GetAggregatedHighestScore());
		Assert.Equal(50, first.GetAggregatedLowestScore());
		first.LevelFailed(20);
		Assert.Equal(80, first.GetGroupAggregatedHighestScore());
		// Level 0's worst becomes 20, so the lowest sum is 20 + 10 = 30, and the highest sum stays
		// 80.
		Assert.Equal(30, first.GetGroupAggregatedLowestScore());
		Assert.Equal(70, first.GetHighestLevelScore());
		Assert.Equal(20, first.GetLowestLevelScore());
	}

	[Fact]
	public void UserDataGivesDefaultsAndConfigIntFallsBack()
	{
		// A key never set returns the given default.
		Assert.Equal(3, SfLibUserData.GetInt("lives", 3));
		SfLibUserData.SetInt("lives", 4);
		SfLibUserData.SetFloat("speed", 1.5f);
		SfLibUserData.SetString("name", "ann");
		Assert.Equal(4, SfLibUserData.GetInt("lives"));
		Assert.Equal(1.5f, SfLibUserData.GetFloat("speed", 2));
		Assert.Equal("ann", SfLibUserData.GetString("name", "bob"));
		Assert.Equal("bob", SfLibUserData.GetString("other", "bob"));

		Assert.Equal(9, SfLibUserData.GetConfigInt("level", 9));
		SfLibUserData.SetConfig("level", "12");
		Assert.Equal(12, SfLibUserData.GetConfigInt("level", 9));
		Assert.Equal("12", SimpleAPI.GetConfig("level", "1"));
		SfLibUserData.SetConfig("level", "twelve");
		Assert.Equal(9, SfLibUserData.GetConfigInt("level", 9));
		// A number too large for an int falls back to the default, as text that is not a number
		// does.
		SfLibUserData.SetConfig("level", "99999999999");
		Assert.Equal(9, SfLibUserData.GetConfigInt("level", 9));
	}
}
