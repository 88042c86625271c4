/*
 * Opens the in-game scene for mission 0 and taps its share button, answering the parental gate
 * each time. A posted share adds one life and records the time. The button is shown only when the
 * SDK is ready and more than a day has passed since the last share.
 */
using System;
using Facebook;
using UnityEngine;
using Xunit;

public class ShareTests
{
	static GameObject LoadButton()
	{
		AmyPersistentData.instance.currentMission = 0;
		Application.LoadLevel("in-game");
		Player.Frame();
		return GameObject.Find("Compartilhar/Botao");
	}

	[Fact]
	public void PostedShareGivesALifeOnceAndTheButtonStaysAwayForADay()
	{
		string folder = Host.Boot();
		AmyPersistentData data = AmyPersistentData.instance;
		GameObject button = LoadButton();

		// Not logged in: the stand-in's login fails, the loading popup goes and nothing is posted.
		Assert.True(Player.Tap(button));
		Assert.True(Host.AnswerGate());
		Assert.Null(GameObject.Find("feedbackLoading(Clone)"));
		Assert.Equal(5, data.vidas);
		Assert.False(ControlInAppFlow.leavingForInApp);

		// Lives are lowered to 3 so the one life a post gives reads as 4.
		data.vidas = 3;
		FB.SetLoggedInForTest(true);
		FB.SetFeedAnswerForTest("{\"id\":\"10_20\"}");
		Assert.True(Player.Tap(button));
		Assert.True(Host.AnswerGate());
		Assert.Equal(4, data.vidas);
		Assert.True(DateTime.Now - data.lastShare < TimeSpan.FromMinutes(1));
		Assert.Null(GameObject.Find("Compartilhar"));
		Assert.Null(GameObject.Find("feedbackLoading(Clone)"));

		// The next launch reads the share time: no button within the day.
		Host.Boot(folder);
		Assert.Equal(4, AmyPersistentData.instance.vidas);
		Assert.Null(LoadButton());
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ButtonShowsOnlyWhenTheSdkIsReadyAndADayHasPassedAndACancelledPostGivesNothing()
	{
		Host.Boot();
		AmyPersistentData data = AmyPersistentData.instance;
		data.lastShare = DateTime.Now.AddHours(-25);
		FB.SetLoggedInForTest(true);
		Assert.True(Player.Tap(LoadButton()));
		Assert.True(Host.AnswerGate());
		// No feed answer is given here, and the tap leaves the lives at 5 and the button in place.
		Assert.Equal(5, data.vidas);
		Assert.NotNull(GameObject.Find("Compartilhar"));

		data.lastShare = DateTime.Now.AddHours(-23);
		Assert.Null(LoadButton());
		data.lastShare = DateTime.MinValue;
		// A cleared facebookOk hides the button even with no share ever recorded.
		data.facebookOk = false;
		Assert.Null(LoadButton());
		Assert.Empty(Player.Errors);
	}
}
