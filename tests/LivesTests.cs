/*
 * Lives are driven here by setting AmyPersistentData fields directly and tapping through the pause
 * menu, the fail popup and the wait popup. Host.Output captures console text so the scheduled
 * notice lines can be counted. WaitForALife moves nextvida into the past and plays 61 seconds, so
 * one life comes back.
 */
using System;
using UnityEngine;
using Xunit;

public class LivesTests
{
	static string Text(string path) => GameObject.Find(path).GetComponent<TextMesh>().text;

	static GameObject WaitForALife(string popup)
	{
		Player.Frame();
		GameObject button = GameObject.Find(popup + "/botao");
		Assert.Equal(Translator.text("Jogar Agora!"), button.GetComponent<TextMesh>().text);
		// With nextvida one second in the past, 61 seconds of play are enough for a life to
		// return, after which the button's sombra0 shadow reads "Jogar".
		AmyPersistentData.instance.nextvida = DateTime.Now.AddSeconds(-1);
		Player.Run(61);
		Assert.Equal(Translator.text("Jogar"), Text(popup + "/botao/sombra0"));
		return button;
	}

	[Fact]
	public void LivesGoThroughThePauseMenuAndOutOfLivesTheWaitPopupPlaysOnceALifeIsBack()
	{
		Host.Boot();
		AmyPersistentData data = AmyPersistentData.instance;
		data.vidas = 2;
		data.currentMission = 2;
		Application.LoadLevel("in-game");
		Player.Frame();
		GameObject pause = GameObject.Find("BotaoPausa");
		Player.Tap(pause);
		// Reiniciar costs a life (2 to 1) and writes exactly one "in 10 MINUTE" notice. The reload
		// destroys BotaoPausa, and Unity's overloaded == then compares it equal to null.
		string output = Host.Output(() => Player.Tap(GameObject.Find("Pausa/Reiniciar")));
		Assert.Equal(1, data.vidas);
		Assert.Equal(1, Host.Count(output, "in 10 MINUTE"));
		Assert.True(pause == null);
		// The last life goes on a loss; the fail popup's retry opens the wait popup with its own counter.
		Player.Frame();
		OutfitTests.Use("item0601");
		Player.Tap(GameObject.Find("Interface/Go"));
		// This is mission 2 with only item0601, a loss that takes the last life (1 to 0);
		// TentarDeNovo then opens VidasTimerHolder with a timer starting at "09:5".
		Assert.True(Player.Tap(GameObject.Find("Falha/PopUp/Lose/TentarDeNovo")));
		Player.Frame();
		Assert.Equal(0, data.vidas);
		Assert.StartsWith("09:5", Text("VidasTimerHolder(Clone)/Tempo"));
		Assert.StartsWith("09:5", Text("VidasTimerHolder(Clone)/Contador/Tempo"));
		// With no lives left, tapping botao goes through the gate to the UnlockEverything purchase
		// and shows feedbackItemFailed, while lives stay at 0.
		output = Host.Output(() => { Player.Tap(GameObject.Find("VidasTimerHolder(Clone)/botao")); Host.AnswerGate(); });
		Assert.Contains("ShowInApp:UnlockEverything", output);
		Assert.NotNull(GameObject.Find("feedbackItemFailed(Clone)"));
		Assert.Equal(0, data.vidas);
		GameObject button = WaitForALife("VidasTimerHolder(Clone)");
		Assert.Equal("1", Text("VidasTimerHolder(Clone)/Contador/Quantidade"));
		Assert.True(Player.Tap(button));
		Assert.True(button == null);
		Assert.Equal(("in-game", 2), (Application.loadedLevelName, data.currentMission));

		Player.Frame();
		Player.Tap(GameObject.Find("BotaoPausa"));
		Player.Tap(GameObject.Find("Pausa/Sair"));
		// Sair returns to the map with lives at 0.
		Assert.Equal((0, "map"), (data.vidas, Application.loadedLevelName));
		Player.Frame();
		MissionTests.OpenWorld("Mundo1");
		// Opening Missao0 with no lives shows the wait popup; Vidas/Quantidade goes from 0 to 1
		// and VidaGanha appears once a life is back.
		Player.Tap(GameObject.Find("Missao0"));
		Assert.Equal("0", Text("Vidas/Quantidade"));
		button = WaitForALife("VidasTimerHolder(Clone)");
		Assert.Equal("1", Text("Vidas/Quantidade"));
		Assert.NotNull(GameObject.Find("Vidas/VidaGanha"));
		Assert.True(Player.Tap(button));
		Assert.Equal(("in-game", 0), (Application.loadedLevelName, data.currentMission));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void LivesRefillOnePerPeriodAlsoWhileClosedUpToFiveWithTheirNotices()
	{
		string folder = Host.Boot();
		AmyPersistentData data = AmyPersistentData.instance;
		// The two losses take lives from 4 to 2, and each notice text appears exactly once in the
		// output.
		string output = Host.Output(() => { data.vidas = 4; data.perdeuVida(); data.perdeuVida(); });
		Assert.Equal(2, data.vidas);
		Assert.Equal(1, Host.Count(output, Translator.text("Voce tem 5 vidas!!!") + "\" in 20 MINUTE"));
		Assert.Equal(1, Host.Count(output, Translator.text("Voce ganhou uma nova vida!!") + "\" in 10 MINUTE"));

		data.vidas = 1;
		data.nextvida = DateTime.Now.AddMinutes(-15);
		// One life is 15 minutes overdue. On a 10-minute period, lives are due at -15 and -5,
		// giving 1 + 2 = 3, and the next one is due at +5.
		data.checkIfNewVidaAvaliable();
		Assert.Equal(3, data.vidas);
		Assert.InRange((data.nextvida - DateTime.Now).TotalMinutes, 4.9, 5.1);

		// A 25-minute overdue time gives three lives (-25, -15, -5), so 3 + 3 = 6, capped at 5.
		// Rebooting on the same folder reloads the saved data, and with lives full nextvida is
		// cleared to MinValue.
		data.nextvida = DateTime.Now.AddMinutes(-25);
		data.save();
		Host.Boot(folder);
		Assert.Equal(5, AmyPersistentData.instance.vidas);
		Assert.Equal(DateTime.MinValue, AmyPersistentData.instance.nextvida);
	}
}
