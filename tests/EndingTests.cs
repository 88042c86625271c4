/*
 * WonMission replays a win of mission 0 and then takes the result scene through as mission m with
 * a chosen resource and chronology flag. It ends on the ending lines, which TapThrough or direct
 * taps advance. The tests check which scene loads afterwards, the mission counter, and what a
 * scripted line does to the backdrop and to Amy-Final.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EndingTests
{
	// Mission 0 won with free items, which carries the dressed Amy into the result scene ("menu"),
	// then taken as mission m.
	static GameObject WonMission(int m, string resource, bool cronology)
	{
		OutfitTests.Play(0);
		OutfitTests.Use("item0601", "item0701", "item0201");
		Player.Tap(GameObject.Find("Interface/Go"));
		// These assignments come after Go but before the run that plays the result scene, so the
		// ending lines are built from mission m's data rather than mission 0's.
		AmyPersistentData.instance.currentMission = m;
		Mission.data = new MissionData { idMap = m, resourceName = resource, lugar = MissionData.Lugar.CASA, estilo = pontuacao.Style.VERAO };
		Mission.cronology = cronology;
		Player.Run(3f);
		Assert.True(Player.Tap(GameObject.Find("Continuar")));
		Player.Run(1f);
		return GameObject.Find("EnredoBox/Enredo");
	}

	// Taps each shown line's Avancar (lines whose event hides it go on by themselves) until the scene changes.
	static List<string> TapThrough(GameObject enredo)
	{
		List<string> texts = new List<string>();
		// Frase children are numbered from 1. The loop stops as soon as the scene is no longer
		// "menu", or after nine lines at most.
		for (int i = 1; Application.loadedLevelName == "menu" && i < 10; i++)
		{
			Transform frase = enredo.transform.Find("Frase" + i);
			Assert.True(frase.gameObject.activeSelf);
			texts.Add(frase.Find("Texto").GetComponent<TextMesh>().text);
			// Tap returns false when Avancar can't be tapped, as with Frase3, whose collider is
			// disabled; in that case two seconds of play let the line move on by itself.
			if (!Player.Tap(frase.Find("Avancar").gameObject))
				Player.Run(2f);
			// When i equals the child count, the line is the last one, and four seconds let the
			// next scene load before loadedLevelName is checked again.
			Player.Run(i < enredo.transform.childCount ? 1f : 4f);
		}
		return texts;
	}

	/// <summary>
	/// Expected strings go through the same translation and 30-character line breaking as the shown
	/// TextMesh text, so the two compare equal.
	/// </summary>
	static string Shown(string text) => Util.AddBreakLines(Translator.text(text), 30);

	[Fact]
	public void EndingLinesPlayInTurnThenTheNextMissionOrTheOfferLoads()
	{
		GameObject enredo = WonMission(0, "evento01", true);
		// Unity's Vector3 == compares approximately, which is why the test uses Assert.True here
		// rather than exact equality.
		Assert.True(enredo.transform.parent.localPosition == new Vector3(0, -3, 1));
		Assert.Equal(5, enredo.transform.childCount);
		Assert.False(enredo.transform.Find("Frase2").gameObject.activeSelf);
		Player.Tap(enredo.transform.Find("Frase1/Avancar").gameObject);
		Player.Run(1f);
		// Amy speaks on the right: the right camera comes in, and goes when her line goes.
		Assert.True(CameraAmy.cameraDir.activeSelf);
		Player.Tap(enredo.transform.Find("Frase2/Avancar").gameObject);
		Player.Run(1f);
		Assert.False(CameraAmy.cameraDir.activeSelf);
		// Frase3's Avancar collider is disabled, so that line goes on by itself, and Frase4 is
		// active after two more seconds.
		Assert.False(enredo.transform.Find("Frase3/Avancar").collider.enabled);
		Player.Run(2f);
		Assert.True(enredo.transform.Find("Frase4").gameObject.activeSelf);
		Player.Tap(enredo.transform.Find("Frase4/Avancar").gameObject);
		Player.Run(1f);
		Assert.Equal(Shown("Deve ser a Megan. A festa vai comecar!"), enredo.transform.Find("Frase5/Texto").GetComponent<TextMesh>().text);
		Player.Tap(enredo.transform.Find("Frase5/Avancar").gameObject);
		Player.Run(3f);
		// After the last line, in-game loads with currentMission advanced from 0 to 1, the style
		// points cleared and Amy-Final gone.
		Assert.Equal("in-game", Application.loadedLevelName);
		Assert.Equal(1, AmyPersistentData.instance.currentMission);
		Assert.Empty(pontuacao.stylesSelecteds);
		Assert.Null(GameObject.Find("Amy-Final"));
		Assert.Empty(Player.Errors);

		// From mission 20 on, without the full version, the offer comes instead; random rows too.
		List<string> texts = TapThrough(WonMission(19, "aleatorio02", false));
		Assert.Equal(new[] { Shown("Voce arrasou na pista!"), Shown("Que noite divertida.") }, texts);
		Assert.Equal("interlevel-offer", Application.loadedLevelName);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ScriptedEventSwapsTheBackdropAndMovesAmyUntilItsLineGoes()
	{
		GameObject enredo = WonMission(0, "evento01", true);
		Renderer casa = GameObject.Find("Cenas/CASA").renderer;
		Material fundo = casa.material;
		Transform final = GameObject.Find("Amy-Final").transform;
		Vector3 amy = final.position;
		// Frase1 moves Amy-Final to a fixed position and gives CASA the loaded event material;
		// tapping Frase2 restores both the saved position and the saved material.
		Player.Tap(enredo.transform.Find("Frase1/Avancar").gameObject);
		Player.Run(1f);
		Assert.Equal(new Vector3(-33.85397f, -2.108795f, 100f), final.position);
		Assert.Same(Resources.Load<Material>("eventos/customizados/Materials/c2e1f3_fundo"), casa.sharedMaterial);
		Player.Tap(enredo.transform.Find("Frase2/Avancar").gameObject);
		Player.Run(1f);
		Assert.Equal(amy, final.position);
		Assert.Same(fundo, casa.sharedMaterial);
		Assert.Empty(Player.Errors);
	}
}
