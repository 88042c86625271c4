/*
 * OpenWorld is shared with LivesTests. It waits for the map scroller to settle and then taps a
 * world to open its mission icons. The tests check the title's first Play, world and mission locks
 * with their star icons, the mission card that in-game builds from chronological or random data,
 * and how the caller plays its lines.
 */
using UnityEngine;
using Xunit;

public class MissionTests
{
	static string Text(Transform t) => t.GetComponent<TextMesh>().text;
	static string Text(string path) => Text(GameObject.Find(path).transform);

	/// <summary>A short tap on a world of the map's scroller, once it has turned to its place, which
	/// opens the world's mission icons.</summary>
	internal static void OpenWorld(string name)
	{
		// 1.5 seconds let the scroller turn to its place first, so the world's position is read
		// where it will stay.
		Player.Run(1.5f);
		Vector3 at = GameObject.Find("Selecao/Mundos/" + name).transform.position;
		ControlTests.Touch(at.x, at.y, TouchPhase.Began);
		ControlTests.Touch(at.x, at.y, TouchPhase.Ended);
		Player.Frame();
	}

	[Fact]
	public void PlayStartsMissionZeroFirstThenTheMapLocksShowsStarsAndLoadsMissions()
	{
		Host.Boot();
		AmyPersistentData data = AmyPersistentData.instance;
		// Right after boot, PlayButton can't be tapped; after two seconds it can, and on a fresh
		// boot it loads mission 0 directly.
		Assert.False(Player.Tap(GameObject.Find("PlayButton")));
		Player.Run(2f);
		Assert.True(Player.Tap(GameObject.Find("PlayButton")));
		Assert.Equal(("in-game", 0), (Application.loadedLevelName, data.currentMission));

		data.lastCronologyMission = 0;
		data.estrelas[0] = 2;
		Application.LoadLevel("title");
		Player.Frame();
		Player.Tap(GameObject.Find("PlayButton"));
		Assert.Equal("map", Application.loadedLevelName);
		Player.Frame();
		Assert.NotNull(GameObject.Find("Mundo2/Cadeado"));
		OpenWorld("Mundo2");
		Assert.Null(GameObject.Find("Missoes2"));
		OpenWorld("Mundo1");
		GameObject done = GameObject.Find("Missao0"), next = GameObject.Find("Missao1"), locked = GameObject.Find("Missao2");
		// Icons for finished and next missions hide their renderer, while a locked one shows it;
		// Missao0 gets a 2estrela clone from estrelas[0] = 2, and Missao1 gets no child at all.
		Assert.False(done.renderer.enabled || next.renderer.enabled);
		Assert.True(locked.renderer.enabled);
		Assert.NotNull(done.transform.Find("2estrela(Clone)"));
		Assert.Equal(0, next.transform.childCount);
		Player.Tap(locked);
		Assert.Equal("map", Application.loadedLevelName);
		Assert.True(Player.Tap(next));
		Assert.Equal(("in-game", 1), (Application.loadedLevelName, data.currentMission));

		// With 19 as the last chronological mission, Mundo2 loses its Cadeado, and Missao20 leads
		// to interlevel-offer with currentMission 20.
		data.lastCronologyMission = 19;
		Application.LoadLevel("map");
		Player.Frame();
		Assert.Null(GameObject.Find("Mundo2/Cadeado"));
		OpenWorld("Mundo2");
		Assert.True(Player.Tap(GameObject.Find("Missao20")));
		Assert.Equal(("interlevel-offer", 20), (Application.loadedLevelName, data.currentMission));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void InGameSetsUpTheChronologicalOrElseARandomMissionFillsTheCardAndCallsAfterAMoment()
	{
		Host.Boot();
		AmyPersistentData data = AmyPersistentData.instance;
		data.currentMission = 2;
		string output = Host.Output(() => { Application.LoadLevel("in-game"); Player.Frame(); });
		Assert.Equal(("evento03", true, 90), (Mission.data.resourceName, Mission.data.isTimed, Mission.data.time));
		// Mission index 2 appears as 3 in the title, and its 90-second time appears as "01:30".
		Assert.Equal(Translator.text("Desafio ?").Replace("?", "3"), Text("Missao/Titulo"));
		Assert.Equal("01:30", Text("Missao/Tempo/sombra0"));
		Assert.Equal(Translator.text("Escura"), Text("Missao/Estilo/sombra0"));
		Assert.Equal(1, Host.Count(output, "request interstitial"));
		GameObject caller = GameObject.Find("Mission").GetComponent<Mission>().icon;
		// The caller icon is still inactive at 0.5 seconds and is active by 0.7 seconds.
		Player.Run(0.5f);
		Assert.False(caller.activeSelf);
		Player.Run(0.2f);
		Assert.True(caller.activeSelf);

		// Below mission 5's level gate (2): a random mission whose range holds the last one finished (0).
		data.currentMission = 5;
		data.lastCronologyMission = 0;
		// With this flag set, the load prints one "show interstitial" line and clears the flag.
		AdmobAds.showOnGameLevel = true;
		output = Host.Output(() => { Application.LoadLevel("in-game"); Player.Frame(); });
		Assert.Equal(("aleatorio01", pontuacao.Style.FANTASMA, false), (Mission.data.resourceName, Mission.data.estilo, Mission.cronology));
		Assert.Equal(Translator.text("Fantasma"), Text("Missao/Estilo"));
		Assert.Equal(2, GameObject.Find("Mission").GetComponent<Mission>().icon.transform.Find("Enredo").childCount);
		Assert.Equal(1, Host.Count(output, "show interstitial"));
		Assert.False(AdmobAds.showOnGameLevel);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheCallerTypesEachLineWithItsSpeakerHidesAndShowsAgainThenOpensTheChallenge()
	{
		OutfitTests.Play(0);
		// 0.7 seconds are enough for the caller to be active, as the previous test shows.
		Player.Run(0.7f);
		Transform enredo = GameObject.Find("Enredo").transform, box = enredo.parent;
		GameObject popup = enredo.GetComponent<CallLines>().popupDesafio;
		string[] speakers = { "TRISHA/HAPPY", "AMY", "TRISHA/SARCASTIC" };
		Assert.Equal(3, enredo.childCount);
		for (int i = 0; i < 3; i++)
		{
			Transform frase = enredo.GetChild(i), texto = frase.Find("Texto");
			Assert.True(frase.gameObject.activeSelf);
			Player.Run(0.2f);
			string full = texto.GetComponent<textoAnimation>().textOriginal;
			// After 0.2 seconds, the text is only partly typed, at least one character and fewer
			// than all; 2.5 seconds later, the sombra0 shadow holds the full text.
			Assert.InRange(Text(texto).Length, 1, full.Length - 1);
			Player.Run(2.5f);
			Assert.Equal(full, Text(texto.Find("sombra0")));
			Transform people = frase.Find("Personagem");
			Assert.True(people.Find(speakers[i]).gameObject.activeInHierarchy);
			// Exactly one child of Personagem is active for each line, and it is the expected
			// speaker.
			int shown = 0;
			for (int p = 0; p < people.childCount; p++)
				shown += people.GetChild(p).gameObject.activeSelf ? 1 : 0;
			Assert.Equal(1, shown);
			if (i > 0)
				Assert.False(enredo.GetChild(i - 1).gameObject.activeSelf);
			if (i == 1)
			{
				// On the second line, tapping fundo hides it; ShowAgain then shows fundo again and
				// hides itself.
				Assert.True(Player.Tap(box.Find("fundo").gameObject));
				Assert.False(box.Find("fundo").gameObject.activeSelf);
				Assert.True(Player.Tap(box.Find("ShowAgain").gameObject));
				Assert.True(box.Find("fundo").gameObject.activeSelf);
				Assert.False(box.Find("ShowAgain").gameObject.activeSelf);
			}
			Assert.False(popup.activeSelf);
			// popupDesafio stays inactive until the third Avancar, after which it is active with
			// its audio playing.
			Assert.True(Player.Tap(frase.Find("Avancar").gameObject));
		}
		Assert.True(popup.activeSelf && popup.audio.isPlaying);
		Assert.True(box.Find("ShowAgain").gameObject.activeSelf);
		Assert.Empty(Player.Errors);
	}
}
