// Part of the host's scenes: Amy and her clothes, what the cards and the menu items
// switch on her, the selected bar's fields, the style bar, the Go button, the mission clock and the fail
// popup; the result part of the "menu" scene; the hint prefabs.
using UnityEngine;

public static partial class Scenes
{
	static void InGameOutfit(GameObject menu)
	{
		// Amy: one "ItemNN" per group; hair, eyes, skirt and blouse have a default piece "00" (no Item).
		Transform amy = Obj("Amy", null, -2, -0.5f, 5).transform;
		foreach (string g in new[] { "01", "03", "06", "07" })
			Obj("00", Obj("Item" + g, amy.gameObject)).AddComponent<Renderer>();
		foreach (string itemId in CardItems)
		{
			string g = itemId.Substring(4, 2);
			Transform group = amy.Find("Item" + g) ?? Obj("Item" + g, amy.gameObject).transform;
			foreach (string part in Parts(itemId))
			{
				GameObject piece = Obj(part, group.gameObject);
				piece.AddComponent<Renderer>();
				piece.AddComponent<Item>().selectionGroup = int.Parse(g);
				piece.SetActive(false);
			}
		}

		// The menu: Voltar closes the cards; the cards and the menu items switch Amy's pieces.
		Transform cards = menu.transform.Find("Cartas");
		controlActivation back = menu.transform.Find("fundo/Voltar").gameObject.AddComponent<controlActivation>();
		back.toEnable = new GameObject[0];
		back.toDisable = new[] { cards.gameObject };
		for (int i = 0; i < cards.childCount; i++)
		{
			Carta carta = cards.GetChild(i).GetComponent<Carta>();
			carta.toDisableOnSelect = carta.selectedGroup == 8 ? Covered(amy, carta.itemId) : new GameObject[0];
			carta.toEnableOnDeselect = Covered(amy, carta.itemId);
			carta.toDisableOnDeselect = Pieces(amy, carta.itemId);
			carta.groupsToEliminate = Eliminated(carta.itemId);
		}
		Transform submenu = menu.transform.Find("BarraSubmenu");
		submenu.GetComponent<animationSubmenu>().targetExpanded = new Vector3(-1.5f, 0, -1);
		fishEyeScroll bar = submenu.Find("Selected").GetComponent<fishEyeScroll>();
		bar.direction = fishEyeScroll.ScrollDirection.YInv;
		bar.childLength = 1.2f;
		bar.scaleOnSelected = Vector3.one;
		bar.scaleOnDeselected = new Vector3(0.8f, 0.8f, 1);
		GameObject dresses = Obj("Vestidos", menu, -2, -3);
		MenuItem("item0801", dresses, amy, bar.transform, false);
		MenuItem("item0804", dresses, amy, bar.transform, true).transform.localPosition = new Vector3(1.5f, 0, 0);
		MenuItem("item0501", Obj("Acessorios", menu, 1, -3), amy, bar.transform, false);

		// The style bar (its Start looks up the Go button two levels above its parent), Go, the clock.
		GameObject hud = Obj("Interface", null, 0, 0, 2);
		GameObject estilo = Obj("Estilo", hud, -4, 4);
		GameObject barra = Obj("Barra", estilo);
		GameObject fill = Obj("BarraDeEstilo", barra);
		fill.AddComponent<Renderer>();
		BarraDeEstilo style = fill.AddComponent<BarraDeEstilo>();
		style.title = Text("Titulo", estilo, "", 1);
		style.particles = Obj("Particulas", barra).AddComponent<ParticleSystem>();
		goButton go = Button("Go", hud, 5.5f, -4).AddComponent<goButton>();
		go.desafio = Text("Desafio", hud, "", 1).gameObject.AddComponent<Desafio>();
		go.desafio.menu = menu;
		// The mission's tutorial holder, hidden when the time is up (the in-game tutorial sits in it).
		go.desafio.tutorial = GameObject.Find("Tutorial");

		// The fail popup, with the retry button.
		go.popOver = go.desafio.popOver = Obj("Falha", null, 0, 0, 1);
		GameObject lose = Obj("Lose", Obj("PopUp", go.popOver));
		Text("TextoFalha", lose, "", 1);
		Button("TentarDeNovo", lose, 0, -2).AddComponent<checkIfhasVidas>();
		go.popOver.SetActive(false);

		// The clock starts when the challenge popup closes, once the level has set Mission.data.
		go.desafio.gameObject.SetActive(false);
		GameObject.Find("PopupDesafio/Fechar").GetComponent<controlActivation>().toEnable = new[] { go.desafio.gameObject };
	}

	/// <summary>A menu item that wears a dress: tapped, it switches Amy's pieces and lists its copy in the bar.</summary>
	static GameObject MenuItem(string itemId, GameObject parent, Transform amy, Transform bar, bool locked)
	{
		GameObject item = Button(itemId, parent);
		item.AddComponent<readLevelRequired>();
		controlActivation control = item.AddComponent<controlActivation>();
		control.isLocked = locked;
		control.toEnable = Pieces(amy, itemId);
		control.toDisable = Covered(amy, itemId);
		item.AddComponent<sendToSelected>().type = int.Parse(itemId.Substring(4, 2));
		item.AddComponent<modifyStyleSelected>().itemId = itemId;
		item.AddComponent<soundOnTap>();
		isADress dress = item.AddComponent<isADress>();
		dress.putOn = false;
		dress.toEnable = new GameObject[0];
		dress.toEliminate = Eliminated(itemId);
		dress.selectedHolder = bar;
		return item;
	}

	/// <summary>The parts of an item on Amy: group 02 with its "B" part, group 10 with "E" and "D".</summary>
	static string[] Parts(string itemId)
	{
		string g = itemId.Substring(4, 2), n = itemId.Substring(6, 2);
		return g == "02" ? new[] { n, n + "B" } : g == "10" ? new[] { n + "E", n + "D" } : new[] { n };
	}

	static GameObject[] Pieces(Transform amy, string itemId) =>
		System.Array.ConvertAll(Parts(itemId), part => amy.Find("Item" + itemId.Substring(4, 2) + "/" + part).gameObject);

	/// <summary>The default pieces an item covers: a dress covers the skirt and the blouse.</summary>
	static GameObject[] Covered(Transform amy, string itemId)
	{
		string g = itemId.Substring(4, 2);
		if (g == "08")
			return new[] { amy.Find("Item06/00").gameObject, amy.Find("Item07/00").gameObject };
		Transform piece = amy.Find("Item" + g + "/00");
		return piece != null ? new[] { piece.gameObject } : new GameObject[0];
	}

	static int[] Eliminated(string itemId)
	{
		string g = itemId.Substring(4, 2);
		return g == "08" ? new[] { 6, 7 } : g == "06" || g == "07" ? new[] { 8 } : new int[0];
	}

	/// <summary>The result: the carried Amy, her highlighted items, then the popup with the stars and the gift.</summary>
	static void MenuResult()
	{
		GameObject result = Obj("Resultado", null, 0, 0, 1);
		PopupFinal popup = Obj("PopupFinal", result).AddComponent<PopupFinal>();
		popup.estrelas = new GameObject[3];
		for (int i = 0; i < 3; i++)
			(popup.estrelas[i] = Obj("Estrela" + (i + 1), popup.gameObject, 2 * i - 2, 1)).SetActive(false);
		popup.win = Obj("Ganhou", popup.gameObject);
		popup.lose = Obj("Perdeu", popup.gameObject);
		Label(popup.win, "Parabens!");
		Label(popup.lose, "Tentar de novo");
		popup.gameObject.SetActive(false);
		Button("PresenteBlocker", result).SetActive(false);
		Button("Presente", result, 0, -2).AddComponent<PresenteClick>().gameObject.SetActive(false);
		GameObject reward = Button("Recompensa", Obj("Recompensas", result));
		reward.AddComponent<recompensaFinal>();
		Obj("Imagem", reward).AddComponent<Renderer>();
		reward.transform.parent.gameObject.SetActive(false);

		Hightlights highlights = Obj("Hightlights").AddComponent<Hightlights>();
		highlights.popup = popup.gameObject;
		highlights.estrela = Resources.Load<GameObject>("prefabs/resultado/estrela");
		highlights.brilho = Resources.Load<GameObject>("prefabs/resultado/brilho");
	}

	static void PrefabsOutfit()
	{
		// The points label over a highlighted item and its sparkle (the result scene's prefabs).
		Player.Prefab("prefabs/resultado/estrela", () =>
		{
			GameObject label = Obj("estrela");
			Text("texto", label, "", 1);
			label.AddComponent<HighlightEstrela>();
			return label;
		});
		Player.Prefab("prefabs/resultado/brilho", () => Obj("brilho").AddComponent<ParticleSystem>().gameObject);
		foreach (string map in new[] { "mapa1", "mapa2" })
			Player.Prefab("tutorial/readytutorial/" + map, () =>
			{
				GameObject hint = Obj(map, null, 0, 0, 1);
				Label(hint, "Escolha roupas do estilo pedido");
				Button("Fechar", hint, 3, -2).AddComponent<DestroyOnTap>().toDestroy = hint;
				return hint;
			});
	}
}
