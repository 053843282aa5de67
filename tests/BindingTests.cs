/*
 * Tests of the binding layer. A BindSourceBase subclass pushes values through UpdateBindValue to
 * target GameObjects on each frame. BindingUtil.UpdateBindValue delivers a single value straight
 * to a Text, a ValueReceiver or a ScrollbarBindReceiver. Each test builds its objects with Fresh's
 * Add, runs frames with Engine.Frame, then reads the result back from the target component.
 */
using CoreX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BindingTests : Fresh
{
	// A game's bind source: pushes its score to two targets every frame.
	class ScoreSource : BindSourceBase
	{
		public int score;
		public GameObject text, fill;

		protected override void UpdateBindValues()
		{
			UpdateBindValue(score, text);
			// The fill gets a tenth of the score, so a score of 5 asks for a fill of 0.5.
			UpdateBindValue(score / 10f, fill);
		}
	}

	[Fact]
	public void BindSourcePushesItsValuesToATextAndAReceiverEachFrame()
	{
		Text text = Add<Text>("Score");
		ImageFillBindReceiver fill = Add<ImageFillBindReceiver>("Bar");
		Image image = fill.GetComponent<Image>();
		image.fillAmount = 0;
		ScoreSource source = Add<ScoreSource>("Source");
		source.text = text.gameObject;
		source.fill = fill.gameObject;
		source.score = 5;
		Engine.Frame();
		// The text already shows the int as "5" after the first frame.
		Assert.Equal("5", text.text);
		Engine.Frame();
		// After two frames the fill is still far below 0.5, so the receiver eases toward its
		// target over frames instead of jumping to it.
		Assert.InRange(image.fillAmount, 0.01f, 0.1f);
		Frames(120);
		// After 120 more frames the fill has reached 0.5 or come just short of it.
		Assert.InRange(image.fillAmount, 0.49f, 0.5f);
	}

	[Fact]
	public void ValueReceiverKeepsEachFormAndATextShowsTheValue()
	{
		ValueReceiver receiver = Add<ValueReceiver>("Receiver");
		// The float 2.9 gives intValue 2, which drops the fraction, while stringValue keeps "2.9".
		BindingUtil.UpdateBindValue(2.9f, receiver.gameObject);
		Assert.Equal(2, receiver.intValue);
		Assert.Equal("2.9", receiver.stringValue);
		BindingUtil.UpdateBindValue(4, receiver.gameObject);
		Assert.Equal(4f, receiver.floatVal);
		// A string that is not a number updates stringValue only, and intValue keeps the 4 from
		// the previous push.
		BindingUtil.UpdateBindValue("four", receiver.gameObject);
		Assert.Equal("four", receiver.stringValue);
		Assert.Equal(4, receiver.intValue);

		Text text = Add<Text>("Text");
		BindingUtil.UpdateBindValue(0.5f, text.gameObject);
		Assert.Equal("0.5", text.text);
		BindingUtil.UpdateBindValue("done", text.gameObject);
		Assert.Equal("done", text.text);
	}

	[Fact]
	public void ScrollbarTakesTheValueAsPositionOrSize()
	{
		ScrollbarBindReceiver receiver = Add<ScrollbarBindReceiver>("Scroll");
		Scrollbar bar = receiver.GetComponent<Scrollbar>();
		BindingUtil.UpdateBindValue(0.3f, receiver.gameObject);
		Assert.Equal(0.3f, bar.value);
		// With applyValueToSize set, the value goes to the bar's size, and its position stays at
		// the earlier 0.3.
		receiver.applyValueToSize = true;
		BindingUtil.UpdateBindValue(1, receiver.gameObject);
		Assert.Equal(1f, bar.size);
		Assert.Equal(0.3f, bar.value);
	}
}
