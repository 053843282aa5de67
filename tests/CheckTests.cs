/*
 * Tests of the check components. Linked gives each check one action that starts inactive, and
 * after each Engine.Frame the action's active state shows the check's result. The tests cover
 * platform flags, the Escape release, PlayerPrefs number and string comparisons, the last value
 * bound to a check, and checks that have nothing to read. They also cover a countdown that binds
 * its remaining time to a text, an int receiver and a float receiver.
 */
using CoreX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CheckTests : Fresh
{
	// A check with one linked action, which starts inactive.
	static GameObject Linked<T>(out T check) where T : CheckBase
	{
		GameObject action = new GameObject("Action");
		// The action starts off, so a true result shows up as activation.
		action.SetActive(false);
		check = Add<T>("Check");
		check.linkedActions = new[] { action };
		return action;
	}

	[Fact]
	public void PlatformCheckFollowsTheFlagOfTheRunningPlatform()
	{
		PlatformCheck check;
		GameObject action = Linked(out check);
		// With default flags the first frame turns the action on, and clearing Android turns it
		// off, so the running platform starts as Android.
		Engine.Frame();
		Assert.True(action.activeSelf);
		check.Android = false;
		Engine.Frame();
		Assert.False(action.activeSelf);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Engine.Frame();
		Assert.True(action.activeSelf);
		check.iOS = false;
		check.Android = true;
		Engine.Frame();
		Assert.False(action.activeSelf);
	}

	[Fact]
	public void BackButtonCheckIsTrueInTheFrameEscapeIsReleased()
	{
		BackButtonCheck check;
		GameObject action = Linked(out check);
		// The key is released before the frame, so the check is true in that frame only and false
		// again in the next one.
		Engine.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(action.activeSelf);
		Engine.Frame();
		Assert.False(action.activeSelf);
	}

	[Theory]
	[InlineData(PlayerPrefsCheck.ValueType.IntValue, PlayerPrefsCheck.NumericCompareType.Equals, true)]
	[InlineData(PlayerPrefsCheck.ValueType.IntValue, PlayerPrefsCheck.NumericCompareType.GreaterThen, true)]
	[InlineData(PlayerPrefsCheck.ValueType.IntValue, PlayerPrefsCheck.NumericCompareType.SmallerThen, false)]
	[InlineData(PlayerPrefsCheck.ValueType.FloatValue, PlayerPrefsCheck.NumericCompareType.Equals, false)]
	[InlineData(PlayerPrefsCheck.ValueType.FloatValue, PlayerPrefsCheck.NumericCompareType.GreaterThen, false)]
	[InlineData(PlayerPrefsCheck.ValueType.FloatValue, PlayerPrefsCheck.NumericCompareType.SmallerThen, true)]
	public void PlayerPrefsCheckComparesTheStoredNumber(PlayerPrefsCheck.ValueType type, PlayerPrefsCheck.NumericCompareType compare, bool expected)
	{
		PlayerPrefs.SetInt("n", 7);
		PlayerPrefs.SetFloat("n.f", 1.5f);
		PlayerPrefsCheck check;
		GameObject action = Linked(out check);
		check.key = type == PlayerPrefsCheck.ValueType.IntValue ? "n" : "n.f";
		check.valueType = type;
		check.numericType = compare;
		// Stored values are int 7 and float 1.5. The int Equals case compares with 7 and the other
		// int cases with 5, so Equals and GreaterThen hold and SmallerThen does not. Floats
		// compare with 2.5, so only SmallerThen holds, since 1.5 < 2.5.
		check.compareInt = type == PlayerPrefsCheck.ValueType.IntValue && compare == PlayerPrefsCheck.NumericCompareType.Equals ? 7 : 5;
		check.compareFloat = 2.5f;
		Engine.Frame();
		Assert.Equal(expected, action.activeSelf);
	}

	[Theory]
	[InlineData(PlayerPrefsCheck.StringCompareType.Equals, "gold", true)]
	[InlineData(PlayerPrefsCheck.StringCompareType.Equals, "old", false)]
	[InlineData(PlayerPrefsCheck.StringCompareType.Contains, "old", true)]
	public void PlayerPrefsCheckComparesTheStoredString(PlayerPrefsCheck.StringCompareType compare, string with, bool expected)
	{
		// "gold" equals only "gold" but contains "old", which gives the three expected results.
		PlayerPrefs.SetString("medal", "gold");
		PlayerPrefsCheck check;
		GameObject action = Linked(out check);
		check.key = "medal";
		check.valueType = PlayerPrefsCheck.ValueType.StringValue;
		check.stringType = compare;
		check.compareString = with;
		Engine.Frame();
		Assert.Equal(expected, action.activeSelf);
	}

	[Fact]
	public void BindingValueCheckComparesTheLastBoundValue()
	{
		BindingValueCheck check;
		GameObject action = Linked(out check);
		check.valueType = BindingValueCheck.ValueType.FloatValue;
		check.numericType = BindingValueCheck.NumericCompareType.GreaterThen;
		check.compareFloat = 1;
		// The bound 2.5 is greater than 1, so the action turns on.
		BindingUtil.UpdateBindValue(2.5f, check.gameObject);
		Engine.Frame();
		Assert.True(action.activeSelf);
		check.valueType = BindingValueCheck.ValueType.StringValue;
		check.stringType = BindingValueCheck.StringCompareType.Contains;
		check.compareString = "ell";
		BindingUtil.UpdateBindValue("hello", check.gameObject);
		// Binding 3 after "hello" leaves the string comparison still seeing "hello", since the
		// action stays on.
		BindingUtil.UpdateBindValue(3, check.gameObject);
		Engine.Frame();
		Assert.True(action.activeSelf);
		// As an int, the bound 3 does not equal the compareInt left untouched by this test, so the
		// action turns off.
		check.valueType = BindingValueCheck.ValueType.IntValue;
		check.numericType = BindingValueCheck.NumericCompareType.Equals;
		Engine.Frame();
		Assert.False(action.activeSelf);
	}

	[Fact]
	public void ChecksWithNothingToReadSetNothing()
	{
		IsActiveCheck isActive;
		GameObject action = Linked(out isActive);
		BindingValueCheck binding;
		GameObject bindingAction = Linked(out binding);
		// This action starts on, to show that the binding check with no value bound leaves it
		// unchanged.
		bindingAction.SetActive(true);
		Engine.Frame();
		Assert.False(action.activeSelf);
		Assert.True(bindingAction.activeSelf);

		// The IsActiveCheck had no object and left its action off; pointed at an active object, it
		// turns the action on.
		isActive.objectToCheck = bindingAction;
		Engine.Frame();
		Assert.True(action.activeSelf);
	}

	[Fact]
	public void CountdownTriggersAtZeroLoopsAndShowsItsTime()
	{
		// At 10 frames a second each frame takes 0.1 s off the 65 s countdown.
		Application.targetFrameRate = 10;
		TimeCountdownCheck clock;
		GameObject action = Linked(out clock);
		clock.timeCountdown = 65;
		Text text = Add<Text>("Time");
		ValueReceiver whole = Add<ValueReceiver>("Int");
		ValueReceiver exact = Add<ValueReceiver>("Float");
		clock.bindTimeString = text.gameObject;
		clock.bindTimeInt = whole.gameObject;
		clock.bindTimeFloat = exact.gameObject;
		Engine.Frame();
		Assert.False(action.activeSelf);
		Frames(45);
		// After 46 frames about 60.4 s remain, and the text shows whole seconds as "1:00".
		Assert.Equal("1:00", text.text);
		Frames(10);
		// After 56 frames about 59.4 s remain, so the text reads "0:59", the int 59 and the float
		// about 59.4.
		Assert.Equal("0:59", text.text);
		Assert.Equal(59, whole.intValue);
		Assert.InRange(exact.floatVal, 59.4f, 59.6f);

		clock.StopClock();
		// While stopped, 20 frames leave the remaining time unchanged.
		Frames(20);
		Assert.InRange(clock.GetRemainingTime(), 59.4f, 59.6f);
		clock.StartClock();
		// This leaves under one frame's time, and the action turns on only on the second frame
		// after the cut.
		clock.AddTime(-59.45f);
		Engine.Frame();
		Assert.False(action.activeSelf);
		Engine.Frame();
		Assert.True(action.activeSelf);

		clock.loop = true;
		Engine.Frame();
		Assert.True(action.activeSelf);
		// With loop set, the next frame refills the clock to 65 s and the action is still on.
		Assert.Equal(65, clock.GetRemainingTime());
		Frames(2);
		Assert.False(action.activeSelf);
		// ResetClock puts the full 65 s back without a frame.
		clock.ResetClock();
		Assert.Equal(65, clock.GetRemainingTime());
	}
}
