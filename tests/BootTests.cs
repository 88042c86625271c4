/*
 * Boots twice over one saved-data folder to check that progress carries over and that reminders
 * are not scheduled again on the second launch, and resets progress through the credits screen.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void SavedProgressIsReadByTheNextLaunchAndRemindersAreScheduledOncePerWindow()
	{
		string folder = null;
		string first = Host.Output(() => folder = Host.Boot());
		Assert.Equal(1, AmyPersistentData.instance.launchedTimes);
		Assert.Equal(3, Host.Count(first, "Notification"));

		AmyPersistentData.instance.perdeuVida();

		// The folder the first Boot returned is passed in, so this launch reads the same saved
		// data, including the life lost just before.
		string second = Host.Output(() => Host.Boot(folder));
		Assert.Equal(2, AmyPersistentData.instance.launchedTimes);
		Assert.Equal(4, AmyPersistentData.instance.vidas);
		Assert.Equal(0, Host.Count(second, "Notification"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ResetGameDataClearsLevelXpAndStars()
	{
		Host.Boot();
		AmyPersistentData data = AmyPersistentData.instance;
		data.level = 4; data.xp = 50; data.estrelas[0] = 3;
		Assert.True(Player.Tap(GameObject.Find("Splash")));
		Assert.True(Player.Tap(GameObject.Find("CreditsButton")));
		Player.Frame();
		GameObject reset = GameObject.Find("ResetButton");
		Assert.True(Player.Tap(reset));
		Assert.Equal(1, data.level);
		Assert.Equal(0, data.xp);
		Assert.Empty(data.estrelas);
		Assert.True(Player.Tap(GameObject.Find("BackButton")));
		Assert.NotNull(GameObject.Find("PlayButton"));
	}
}
