/*
 * Tests of CxApi start-up and session state. Fresh's Restart acts as a new launch on the same
 * device with PlayerPrefs kept, so the boot count and the first-session and update-session flags
 * can be followed across launches. Further tests cover the session and build-flag checks,
 * EasyTrackEvent's log lines and QuitGame.
 */
using System.Collections.Generic;
using CoreX;
using UnityEngine;
using Xunit;

public class CxApiTests : Fresh
{
	/// <summary>
	/// Builds settings with the given app version and a build profile holding the given flags.
	/// </summary>
	static CoreSettings Settings(string version, params string[] flags)
	{
		CoreSettings settings = new CoreSettings();
		settings.appVersion = version;
		settings.currentBuildProfile = new BuildProfile();
		settings.currentBuildProfile.buildFlags = new List<string>(flags);
		return settings;
	}

	[Fact]
	public void BootsAreCountedAndAChangedVersionGivesOneUpdateSession()
	{
		CxApi.Init(Settings("1.0"), null);
		Assert.True(CxApi.IsInitDone());
		Assert.Equal(1, SimpleAPI.GetBootCount());
		Assert.True(CxApi.IsFirstSession());
		Assert.False(CxApi.IsUpdateSession());

		// PlayerPrefs survive Restart, so the second launch counts boot 2 and is no longer the
		// first session.
		Restart();
		CxApi.Init(Settings("1.0"), null);
		Assert.Equal(2, SimpleAPI.GetBootCount());
		Assert.False(CxApi.IsFirstSession());
		Assert.False(CxApi.IsUpdateSession());

		Restart();
		// A version change from 1.0 to 1.1 makes that one launch an update session, and the next
		// launch at 1.1 is not.
		CxApi.Init(Settings("1.1"), null);
		Assert.True(CxApi.IsUpdateSession());
		Restart();
		CxApi.Init(Settings("1.1"), null);
		Assert.False(CxApi.IsUpdateSession());
	}

	[Fact]
	public void SessionChecksWaitForInitThenFollowTheSession()
	{
		GameObject first = new GameObject("First"), update = new GameObject("Update");
		Add<IsFirstSessionCheck>("FirstCheck").linkedActions = new[] { first };
		Add<IsUpdateSessionCheck>("UpdateCheck").linkedActions = new[] { update };
		Engine.Frame();
		// New objects start active, and before Init the session checks leave both actions as they
		// are.
		Assert.True(first.activeSelf && update.activeSelf);

		CxApi.Init(Settings("1.0"), null);
		Engine.Frame();
		// After Init on a first launch, only the first-session action stays on.
		Assert.True(first.activeSelf);
		Assert.False(update.activeSelf);
	}

	[Fact]
	public void BuildFlagCheckFollowsTheProfilesFlags()
	{
		CxApi.Init(Settings("1.0", "FREE", "ADS"), null);
		GameObject action = new GameObject("Action");
		BuildFlagCheck check = Add<BuildFlagCheck>("Check");
		check.linkedActions = new[] { action };
		check.buildFlagName = "PAID";
		Engine.Frame();
		Assert.False(action.activeSelf);
		check.buildFlagName = "ADS";
		Engine.Frame();
		Assert.True(action.activeSelf);
	}

	[Fact]
	public void EasyTrackEventLogsItsEventOrLevel()
	{
		EasyTrackEvent level = Add<EasyTrackEvent>("Level");
		level.actionAtStart = EasyTrackEvent.EventAction.TrackLevel;
		level.level = 4;
		EasyTrackEvent unnamed = Add<EasyTrackEvent>("Unnamed");
		unnamed.actionAtStart = EasyTrackEvent.EventAction.TrackEvent;
		EasyTrackEvent named = Add<EasyTrackEvent>("Named");
		named.actionAtStart = EasyTrackEvent.EventAction.TrackEvent;
		named.eventName = "opened";
		string log = Log(() => Engine.Frame());
		// On the first frame the level tracker logs its level with "(True)" and the named tracker
		// logs its name. The tracker with no event name writes nothing.
		Assert.Equal("Analytics level: 4 (True)\nAnalytics event: opened\n", log);

		// Called directly, TrackEvent and TrackLevel log their argument rather than the configured
		// name or level.
		Assert.Contains("Analytics event: shop", Log(() => named.TrackEvent("shop")));
		Assert.Contains("Analytics level: 7", Log(() => named.TrackLevel(7)));
	}

	[Fact]
	public void QuitGameEndsTheRun()
	{
		SimpleAPI.QuitGame();
		Assert.True(Engine.HasQuit);
	}
}
