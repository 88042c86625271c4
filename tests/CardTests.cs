/*
 * Opens the in-game scene's clothes panel for a chosen mission and reads each card's label, button
 * and parts by path under Menu/Cartas. Care challenges are played by feeding synthetic touches
 * (circles, a square and back-and-forth strokes) all 150 pixels around the screen point C, one
 * frame per point. OpenCards must run first, since it sets the shared cards object that every
 * helper reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J7 clothing cards and J8 care challenges, played through the in-game scene's clothes panel.
public class CardTests
{
	static readonly Vector2 C = new Vector2(512, 384); // the challenge area's centre on screen

	static GameObject cards;

	static void OpenCards(int map, Action setup = null)
	{
		Host.Boot();
		// Setup runs after boot but before the scene loads, so saved data it writes, such as a
		// reuse lock, is already there when the cards are built.
		setup?.Invoke();
		// Labels are asserted in English, so the language is fixed before loading.
		Application.systemLanguage = SystemLanguage.English;
		AmyPersistentData.instance.currentMission = map;
		Application.LoadLevel("in-game");
		Player.Frame();
		Assert.True(Player.Tap(GameObject.Find("Roupas")));
		Player.Frame();
		cards = GameObject.Find("Menu/Cartas");
	}

	static GameObject Part(string id, string path) => cards.transform.Find(id + "/" + path).gameObject;
	static string Text(string id, string path) => Part(id, path).GetComponent<TextMesh>().text;
	/// <summary>
	/// Gives label/button, such as "Dirty/Wash"; an empty label gives "/Comb".
	/// </summary>
	static string State(string id) => Text(id, "Tarja/Texto") + "/" + Text(id, "Botao/Texto");
	static float Bar() => GameObject.Find("progresso").transform.localScale.x;

	// One touch through the points, one frame each, then a few frames without touch.
	static void Feed(IEnumerable<Vector2> points, int times = 1)
	{
		for (int n = 0; n < times; n++)
		{
			// last starts at C, so an empty sequence still ends its touch there; Began goes with
			// the first point, not with C, and Ended is sent at the last point, followed by a 0.3
			// run.
			Vector2 last = C;
			TouchPhase phase = TouchPhase.Began;
			foreach (Vector2 p in points)
			{
				Player.Touch(last = p, phase);
				Player.Frame();
				phase = TouchPhase.Moved;
			}
			Player.Touch(last, TouchPhase.Ended);
			Player.Run(0.3f);
		}
	}

	static Vector2 At(double x, double y) => new Vector2(C.x + (float)x, C.y + (float)y);

	static IEnumerable<Vector2> Circle(int points)
	{
		// Angles are offset by half a step: 6 points fall at 30, 90, 150, 210, 270 and 330
		// degrees, radius 150 round C.
		for (int i = 0; i < points; i++)
			yield return At(150 * Math.Cos((i + 0.5) * 2 * Math.PI / points), 150 * Math.Sin((i + 0.5) * 2 * Math.PI / points));
	}

	static IEnumerable<Vector2> Square()
	{
		// Nine points round a 300-pixel square centred on C, starting and ending at the (-150,
		// 150) corner, so the path closes.
		int[] xs = { -1, 0, 1, 1, 1, 0, -1, -1, -1 }, ys = { 1, 1, 1, 0, -1, -1, -1, 0, 1 };
		for (int i = 0; i < xs.Length; i++)
			yield return At(150 * xs[i], 150 * ys[i]);
	}

	// Back and forth along one axis, starting towards +: each turn ends a stroke, which counts.
	static IEnumerable<Vector2> Strokes(bool horizontal, int strokes)
	{
		for (int i = 0; i <= 2 * strokes; i++)
		{
			// i % 4 of 0, 1, 2, 3 gives multipliers 0, 1, 2, 1, so the points run -150, 0, 150, 0,
			// -150 and so on; strokes = 2 gives i = 0..4, one sweep up and one back.
			int along = -150 + 150 * (i % 4 <= 2 ? i % 4 : 4 - i % 4);
			yield return horizontal ? At(along, 0) : At(0, along);
		}
	}

	[Fact]
	public void CardsShowTheirItemsStateLabelButtonLookAndStyles()
	{
		OpenCards(2);
		Assert.Equal("Dirty/Wash", State("item0602"));
		Assert.NotNull(Part("item0602", "Botao").GetComponent<CartaBotaoSujo>());
		Assert.Equal("New/Buy", State("item0804"));
		Assert.NotNull(Part("item0804", "Botao").GetComponent<CartaBotaoComprar>());
		Assert.True(Part("item0804", "FundoDourada").activeSelf && Part("item0804", "Tarja/FundoDourada").activeSelf);
		Assert.False(Part("item0804", "Fundo").activeSelf);

		string[] styles = { "Winter", "Elegant", "Vampire", "Ghost", "Party", "" };
		for (int i = 0; i < 6; i++)
			Assert.Equal(styles[i], Text("item1001", "Estilos/estilo" + (i + 1)));
		Assert.Equal("circulo-branco(Clone)", Part("item1001", "IconesEstilos/estilo1").transform.GetChild(0).name);
		Assert.True(Part("item1001", "FundoDourada").activeSelf);
		Assert.Equal(-3f, Part("item1001", "Estilos").transform.localPosition.y);

		Assert.Equal("Summer", Text("item0601", "Estilos/estilo1"));
		Assert.Equal("Summer", Part("item0601", "Estilos/estilo1").transform.GetChild(0).GetComponent<TextMesh>().text);
		Assert.Equal("", Text("item0601", "Estilos/estilo4"));
		Assert.False(Part("item0601", "FundoDourada").activeSelf);
		Assert.Empty(Player.Errors);
	}

	[Theory]
	[InlineData(1, "item0602", "Dirty/Wash")]      // wash from mission 1
	[InlineData(1, "item0703", "Available/Use")]   // iron not asked before mission 2
	[InlineData(2, "item0703", "Wrinkled/Iron")]
	[InlineData(2, "item0802", "Available/Use")]   // sew not asked before mission 3
	[InlineData(3, "item0802", "Torn/Sew")]
	[InlineData(3, "item0101", "/Comb")]           // combing hides the tarja
	[InlineData(4, "item0803", "Torn/Sew")]        // the whole chain starts with sew
	[InlineData(3, "item0803", "New/Buy")]         // the reward of mission 3, not yet unlocked
	[InlineData(0, "item0901", "New/Buy")]
	[InlineData(1, "item0901", "Wet/Dry")]         // its map 1 row asks to dry
	[InlineData(2, "item0901", "Available/Use")]   // elsewhere its default row asks nothing
	[InlineData(2, "item0701", "Dirty/Wash")]      // its map 2 row asks to wash
	public void StateFollowsPriorityPacingMapRowAndUnlock(int map, string id, string state)
	{
		OpenCards(map);
		Assert.Equal(state, State(id));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ALockedCardsBuyIsAnsweredUnpaidUntilATestRecordsThePurchase()
	{
		OpenCards(0);
		Assert.True(Player.Tap(Part("item0804", "Botao")));
		Assert.True(Host.AnswerGate());
		Assert.NotNull(GameObject.Find("feedbackItemFailed(Clone)"));
		Assert.Equal("New/Buy", State("item0804"));

		Soomla.Store.StoreInventory.SetPaidForTest(storeAssets.UNLOCK_EVERYTHING.ItemId);
		Assert.True(Player.Tap(Part("item0804", "Botao")));
		Assert.True(Host.AnswerGate());
		Assert.NotNull(GameObject.Find("feedbackItemSuccess(Clone)"));
		Assert.Equal("Available/Use", State("item0804"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ReuseLockCountsDownAndFreesTheCardUnlessTheFullVersionIsBought()
	{
		OpenCards(1, () => AmyPersistentData.instance.bloqueadosPosXEventos["item0702"] = DateTime.Now.AddSeconds(90.5));
		Assert.Equal("Locked/Unlock", State("item0702"));
		Assert.NotNull(Part("item0702", "Botao").GetComponent<CartaBotaoComprar>());
		Assert.True(Part("item0702", "Timer").activeSelf);
		// With 90.4 seconds left, the timer is expected to read 1:30 one frame later.
		AmyPersistentData.instance.bloqueadosPosXEventos["item0702"] = DateTime.Now.AddSeconds(90.4);
		Player.Frame();
		Assert.Equal("1:30", Text("item0702", "Timer"));

		// An expiry in the past frees the card at the next frame, giving back its map 1 state and
		// removing the saved lock.
		AmyPersistentData.instance.bloqueadosPosXEventos["item0702"] = DateTime.Now.AddSeconds(-1);
		Player.Frame();
		Assert.Equal("Wet/Dry", State("item0702"));
		Assert.False(Part("item0702", "Timer").activeSelf);
		Assert.False(AmyPersistentData.instance.bloqueadosPosXEventos.ContainsKey("item0702"));

		// Once the purchase is recorded, a fresh 90-second lock is ignored after the panel is
		// turned off and on.
		Soomla.Store.StoreInventory.SetPaidForTest(storeAssets.UNLOCK_EVERYTHING.ItemId);
		AmyPersistentData.instance.bloqueadosPosXEventos["item0702"] = DateTime.Now.AddSeconds(90);
		cards.SetActive(false);
		cards.SetActive(true);
		Assert.Equal("Wet/Dry", State("item0702"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void CareChallengesFillTheBarAndMoveTheCardAlongTheChainUntilWorn()
	{
		OpenCards(4);
		Assert.True(Player.Tap(Part("item0803", "Botao")));
		Player.Frame();
		GameObject steps = GameObject.Find("restaurar(Clone)").transform.Find("MiniGestos").gameObject;
		string[] shown = { "Costurar", "Lavar", "Secar", "Passar" };
		// Sew, wash, dry and iron are expected 0.22 apart from x -0.33: -0.33, -0.11, 0.11 and
		// 0.33.
		for (int i = 0; i < 4; i++)
			Assert.Equal(-0.33f + 0.22f * i, steps.transform.Find(shown[i]).localPosition.x, 4);
		Assert.False(steps.transform.Find("Usar").gameObject.activeSelf || steps.transform.Find("Pentear").gameObject.activeSelf);

		Feed(Circle(24)); // not a square: sewing ignores it
		Assert.Equal(0f, Bar(), 3);
		Feed(Square()); // sew: 2 x difficulty 2 squares
		// One of the four squares asked gives this partial bar, compared at one decimal place;
		// three more finish sewing and move the card on to washing.
		Assert.Equal(9.1f / 4, Bar(), 1);
		Feed(Square(), 3);
		Assert.Equal("Dirty/Wash", State("item0803"));
		Assert.NotNull(GameObject.Find("lavar(Clone)"));

		// Six passes of six sectors give the 36 that washing asks.
		Feed(Circle(6), 6); // wash: each sector round the object counts, 18 x 2
		Assert.Equal("Wet/Dry", State("item0803"));

		// Dry (4 x 2 horizontal strokes), then iron (3 x 2 vertical) with the finger still down.
		Feed(Strokes(true, 9).Concat(Strokes(false, 8)));
		Assert.Equal("Available/Use", State("item0803"));
		Assert.Null(GameObject.Find("desamassar(Clone)"));
		Assert.True(GameObject.Find("Amy").transform.Find("Item08/03").gameObject.activeSelf);
		Assert.Contains("item0803", pontuacao.selecteds.ToArray());
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void CombAndLensAreWornAndTheCardStaysReadyToComb()
	{
		OpenCards(4);
		Assert.True(Player.Tap(Part("item0101", "Botao")));
		// Strokes(false, 7) gives 15 points, sweeping -150 to 150 on y and back, seven sweeps in
		// all.
		Feed(Strokes(false, 7)); // comb: 3 x 2 vertical strokes
		Assert.True(GameObject.Find("Amy").transform.Find("Item01/01").gameObject.activeSelf);
		Assert.Equal("/Comb", State("item0101"));

		Assert.Equal("Available/Use", State("item0301"));
		Assert.True(Player.Tap(GameObject.Find("Roupas")));
		Assert.True(Player.Tap(Part("item0301", "Botao")));
		// As with washing, 6 x 6 = 36 sectors.
		Feed(Circle(6), 6); // lens: 18 x 2 sectors round the eye
		Assert.True(GameObject.Find("Amy").transform.Find("Item03/01").gameObject.activeSelf);
		Assert.Equal("/Comb", State("item0301"));
		Assert.Null(GameObject.Find("colocar(Clone)"));
		Assert.Empty(Player.Errors);
	}
}
