/*
 * Plays a mission and finds the tutorial balloon. Mission 0 steps through the balloon one tap at a
 * time, while mission 1 removes it but keeps the Tutorial object.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static GameObject Load(int mission)
	{
		OutfitTests.Play(mission);
		return GameObject.Find("Tutorial/Balao");
	}

	[Fact]
	public void FirstMissionShowsTheStepsOnePerTapThenTheEndEffectAndTheArrowsPulseTogether()
	{
		GameObject balao = Load(0);
		Transform steps = balao.transform;
		Assert.True(steps.Find("Passo1").gameObject.activeSelf);
		Assert.True(Player.Tap(balao));
		Assert.False(steps.Find("Passo1").gameObject.activeSelf);
		Assert.True(steps.Find("Passo2").gameObject.activeSelf);

		Transform controller = steps.Find("Passo2/Seta1"), other = steps.Find("Passo2/Seta0");
		float min = 10, max = 0;
		// Over 45 frames the two arrows of step 2 keep equal scales, while the scale swings below
		// 0.9 and above 1.1.
		for (int i = 0; i < 45; i++)
		{
			Player.Frame();
			Assert.Equal(controller.localScale, other.localScale);
			min = Mathf.Min(min, controller.localScale.x);
			max = Mathf.Max(max, controller.localScale.x);
		}
		Assert.True(min < 0.9f && max > 1.1f);

		Player.Tap(balao);
		Assert.True(steps.Find("Passo3").gameObject.activeSelf);
		Assert.Null(GameObject.Find("Fim(Clone)"));
		// The tap on the last step spawns the end effect and removes the balloon.
		Player.Tap(balao);
		Assert.NotNull(GameObject.Find("Fim(Clone)"));
		Assert.Null(GameObject.Find("Tutorial/Balao"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void OtherMissionsRemoveTheTutorial()
	{
		Assert.Null(Load(1));
		Assert.NotNull(GameObject.Find("Tutorial"));
		Assert.Empty(Player.Errors);
	}
}
