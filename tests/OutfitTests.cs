/*
 * Play and Use are shared with the other test classes: Play boots into a mission's in-game scene,
 * and Use wears items through the cards. On and Points read the results from Amy's hierarchy and
 * pontuacao.stylesSelecteds. The tests cover wearing and removing items, locked items, level
 * locks, the score table and losses, with the timed clock last.
 */
using UnityEngine;
using Xunit;
using Style = pontuacao.Style;

public class OutfitTests
{
	/// <summary>Boots and loads the mission's in-game scene (its Mission sets Mission.data).</summary>
	internal static void Play(int mission)
	{
		Host.Boot();
		AmyPersistentData.instance.currentMission = mission;
		Application.LoadLevel("in-game");
		Player.Frame();
	}

	/// <summary>Opens the cards and taps the item's button.</summary>
	internal static void Use(params string[] itemIds)
	{
		foreach (string itemId in itemIds)
		{
			// Roupas is tapped again for each item so the cards are open; only the item button's
			// tap is asserted.
			Player.Tap(GameObject.Find("Menu/Roupas"));
			Assert.True(Player.Tap(GameObject.Find("Menu/Cartas/" + itemId + "/Botao")));
			Player.Frame();
		}
	}

	internal static bool On(string path) => GameObject.Find("Amy/" + path) != null;
	/// <summary>
	/// A style without an entry counts as 0 points.
	/// </summary>
	static int Points(Style style) => pontuacao.stylesSelecteds.TryGetValue(style, out int p) ? p : 0;
	static Transform Bar => GameObject.Find("Menu/BarraSubmenu/Selected").transform;

	[Fact]
	public void CardsDressAmyOneItemPerGroupAndTheStyleBarFollowsThePoints()
	{
		Play(0);
		Use("item0601", "item0701", "item0101");
		Assert.True(On("Item06/01") && On("Item07/01") && On("Item01/01"));
		Assert.False(On("Item06/00") || On("Item07/00") || On("Item01/00"));
		Assert.Equal(3, Bar.childCount);
		Assert.Equal(10, Points(Style.VERAO));
		Player.Run(3);
		Assert.Equal(2.5f, GameObject.Find("BarraDeEstilo").transform.localScale.x, 1);

		// Another skirt replaces the first one; group 02 shows its "B" part, group 10 both sides.
		Use("item0602", "item0201", "item1001");
		Assert.True(On("Item06/02") && On("Item02/01B") && On("Item10/01E") && On("Item10/01D"));
		Assert.False(On("Item06/01"));
		Assert.Equal(6, Points(Style.VERAO));
		Assert.Equal(5, Bar.childCount);

		// A dress takes the skirt and the blouse off, with their points.
		Use("item0801");
		Assert.False(On("Item06/02") || On("Item07/01") || On("Item06/00"));
		Assert.Equal(2, Points(Style.VERAO));
		Assert.Equal(2, Points(Style.INVERNO));
		Assert.Equal(6, Points(Style.ESCURA));
		Assert.Equal(4, Bar.childCount);

		// A short touch on the dress's copy in the bar takes it off: its points go, the defaults show.
		Vector3 p = sendToSelected.selecteds[8].transform.position;
		ControlTests.Touch(p.x, p.y, TouchPhase.Began);
		ControlTests.Touch(p.x, p.y, TouchPhase.Ended);
		Player.Run(0.1f);
		Assert.False(On("Item08/01"));
		Assert.True(On("Item06/00") && On("Item07/00"));
		Assert.Equal(2, Points(Style.ESCURA));
		Assert.Equal(3, Bar.childCount);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void MenuItemsAreWornAndALockedOneIsShownForASecondBeforeThePurchase()
	{
		Play(0);
		// A tap on a menu item wears it directly: one copy in the bar and 4 ESCURA points.
		Player.Tap(GameObject.Find("Menu/Vestidos/item0801"));
		Player.Frame();
		Assert.True(On("Item08/01"));
		Assert.False(On("Item06/00"));
		Assert.Equal(1, Bar.childCount);
		Assert.Equal(4, Points(Style.ESCURA));

		// The golden dress needs the full version: it replaces the first one for a second.
		string output = Host.Output(() => { Player.Tap(GameObject.Find("Menu/Vestidos/item0804")); Player.Frame(); });
		Assert.True(On("Item08/04"));
		Assert.False(On("Item08/01"));
		Assert.Equal(0, Points(Style.ESCURA));
		Assert.Equal(4, Points(Style.VERMELHO));
		Player.Run(1.1f);
		Assert.False(On("Item08/04"));
		Assert.True(On("Item06/00") && On("Item07/00"));
		Assert.Equal(0, Points(Style.VERMELHO));
		Assert.Equal(0, Bar.childCount);
		Assert.Null(GameObject.Find("feedbackItemFailed(Clone)"));
		// 0.3 seconds later, the purchase follows; across both captures,
		// "ShowInApp:UnlockEverything" appears twice. readyToGo is false until one more second has
		// run.
		output += Host.Output(() => { Player.Run(0.3f); Host.AnswerGate(); });
		Assert.Equal(2, Host.Count(output, "ShowInApp:UnlockEverything"));
		Assert.NotNull(GameObject.Find("feedbackItemFailed(Clone)"));
		Assert.False(controlActivation.readyToGo);
		Player.Run(1);
		Assert.True(controlActivation.readyToGo);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void AMenuItemListedByLevelIsLockedBelowItsLevelAndOpensAtIt()
	{
		Play(0);
		GameObject item = GameObject.Find("Menu/Acessorios/item0501");
		Assert.True(item.GetComponent<controlActivation>().isLocked);
		Assert.NotNull(item.transform.Find("locked"));
		AmyPersistentData.instance.level = 3;
		// Re-activating the object makes the lock be checked again at level 3.
		item.SetActive(false);
		item.SetActive(true);
		Assert.False(item.GetComponent<controlActivation>().isLocked);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ScoreIsStylePointsTimesTenWithClothesAndLimitsAndOnlyAWinLocksTheItems()
	{
		Host.Boot();
		Mission.data = new MissionData { estilo = Style.VERAO };
		// (items worn, points of the style, XP, stars)
		var cases = new (string[], int, int, int)[] {
			(new[] { "item0801" }, 6, 60, 1), (new[] { "item0601", "item0701" }, 7, 70, 1),
			(new[] { "item0802", "item0602" }, 8, 80, 2), (new[] { "item0801", "item0101" }, 9, 90, 2),
			(new[] { "item0801" }, 11, 100, 3), (new[] { "item0601", "item0101" }, 10, 0, 0),
			(new[] { "item0702", "item0602" }, 5, 50, 0) };
		// Each case derives XP as points × 10, capped at 100 (11 points gives 100), unless the
		// worn set gives 0: item0601 with item0101 scores 0 even at 10 points. Stars follow XP: 50
		// gives 0, 60 and 70 give 1, 80 and 90 give 2, and 100 gives 3.
		foreach (var (items, points, xp, stars) in cases)
		{
			// Clearing the locks first makes the count below cover only this case.
			AmyPersistentData.instance.bloqueadosPosXEventos.Clear();
			pontuacao.selecteds = new System.Collections.ArrayList(items);
			pontuacao.stylesSelecteds = new System.Collections.Generic.Dictionary<Style, int> { [Style.VERAO] = points };
			pontuacao.itemsByStyle = new System.Collections.Generic.Dictionary<Style, System.Collections.ArrayList> { [Style.INVERNO] = new System.Collections.ArrayList(items) };
			pontuacao.calculate();
			Assert.Equal(xp, pontuacao.currentXp);
			Assert.Equal(stars, pontuacao.howManyStarsIGot());
			// Only a win, with at least one star, adds every worn item to bloqueadosPosXEventos.
			Assert.Equal(stars > 0 ? items.Length : 0, AmyPersistentData.instance.bloqueadosPosXEventos.Count);
		}
		// A win locks the skirt 0602 (reuse 5 min) until 5 minutes from now.
		pontuacao.stylesSelecteds[Style.VERAO] = 8;
		pontuacao.calculate();
		double minutes = (AmyPersistentData.instance.bloqueadosPosXEventos["item0602"] - System.DateTime.Now).TotalMinutes;
		Assert.InRange(minutes, 4.9, 5);
	}

	[Fact]
	public void GoOnALossShowsWhyAndCostsALifeButOnTheFirstMissionsShowsTheHint()
	{
		// On mission 0, Go undressed shows mapa1 instead and keeps all 5 lives.
		Play(0);
		Player.Tap(GameObject.Find("Interface/Go"));
		Assert.NotNull(GameObject.Find("mapa1(Clone)"));
		Assert.Equal(5, AmyPersistentData.instance.vidas);
		Assert.False(goButton.clicked);

		foreach (bool dressed in new[] { false, true })
		{
			// Each pass reboots, so lives go from 5 to 4 on every loss; wearing only item0601
			// gives "Faltou as roupas", and wearing the dress gives "Faltou Estilo".
			Play(2);
			Use(dressed ? "item0801" : "item0601");
			Player.Tap(GameObject.Find("Interface/Go"));
			Assert.Equal("in-game", Application.loadedLevelName);
			Assert.Equal(Translator.text(dressed ? "Faltou Estilo" : "Faltou as roupas"), GameObject.Find("Falha/PopUp/Lose/TextoFalha").GetComponent<TextMesh>().text);
			Assert.Equal(4, AmyPersistentData.instance.vidas);
			Assert.False(Desafio.isTimerOn);
		}
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TimedMissionClockCountsDownAndRunsOutOnce()
	{
		Play(2);
		Use("item0801", "item0201");
		Player.Run(0.7f);
		Transform enredo = GameObject.Find("Enredo").transform;
		for (int i = 0; i < enredo.childCount; i++)
			Player.Tap(enredo.GetChild(i).Find("Avancar").gameObject);
		GameObject clock = GameObject.Find("Interface").transform.Find("Desafio").gameObject;
		Assert.False(clock.activeSelf);
		// The clock stays inactive until PopupDesafio/Fechar is tapped; it then starts at "1:30",
		// and after 1.01 seconds both it and its shadow child read "1:29".
		Assert.True(Player.Tap(GameObject.Find("PopupDesafio/Fechar")));
		TextMesh text = clock.GetComponent<TextMesh>();
		Assert.Equal("1:30", text.text);
		Player.Run(1.01f);
		Assert.Equal("1:29", text.text);
		Assert.Equal("1:29", clock.transform.GetChild(0).GetComponent<TextMesh>().text);

		// With 2 seconds left, 2.5 seconds of play bring the clock to "0:00": 0 XP, one life lost
		// and "Tempo Esgotado". Another second keeps lives at 4, so the clock runs out only once.
		clock.GetComponent<Desafio>().tempoRestante = 2;
		Player.Run(2.5f);
		Assert.Equal("0:00", text.text);
		Assert.Equal(0, pontuacao.currentXp);
		Assert.Equal(4, AmyPersistentData.instance.vidas);
		Assert.Equal(Translator.text("Tempo Esgotado"), GameObject.Find("Falha/PopUp/Lose/TextoFalha").GetComponent<TextMesh>().text);
		Assert.False(clock.GetComponent<Desafio>().tutorial.activeSelf);
		Player.Run(1);
		Assert.Equal(4, AmyPersistentData.instance.vidas);
		Assert.Empty(Player.Errors);
	}
}
