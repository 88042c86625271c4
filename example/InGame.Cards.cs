// Part of the host's scenes: the clothing cards, the care buttons and the
// challenge popups.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static readonly string[] CardItems = { "item0101", "item0201", "item0301", "item0501", "item0601", "item0602", "item0701",
		"item0702", "item0703", "item0801", "item0802", "item0803", "item0804", "item0901", "item1001" };

	/// <summary>The clothes panel "Cartas" (closed until its menu button "Roupas" opens it), one card per item.</summary>
	static void InGameCards(GameObject menu)
	{
		GameObject panel = Obj("Cartas", menu);
		for (int i = 0; i < CardItems.Length; i++)
			Card(CardItems[i], panel).transform.localPosition = new Vector3(3f * i, 0, 0);
		panel.SetActive(false);
		controlActivation open = Button("Roupas", menu, -5f, 3f).AddComponent<controlActivation>();
		open.toEnable = new[] { panel };
		open.toDisable = new GameObject[0];
	}

	/// <summary>The care challenges: the gesture area with its detector, the progress bar and the bar of
	/// care steps the item needs (MiniGestosCheckIfEnable, run as the popup opens).</summary>
	static void PrefabsCards()
	{
		string[] names = { "lavar", "secar", "desamassar", "restaurar", "pentear", "colocar" };
		Type[] detectors = { typeof(DetectLavar), typeof(DetectSecar), typeof(DetectDesamassar), typeof(DetectSquare), typeof(DetectPentear), typeof(DetectLavar) };
		for (int i = 0; i < names.Length; i++)
		{
			string name = names[i];
			Type detector = detectors[i];
			Player.Prefab("prefabs/desafios/" + name, () =>
			{
				GameObject popup = Obj(name);
				Button("FundoDesafio", popup).AddComponent(detector);
				Obj("progresso", popup).AddComponent<Renderer>();
				GameObject steps = Obj("MiniGestos", popup, 0, -4f);
				foreach (string step in new[] { "Costurar", "Lavar", "Secar", "Passar", "Usar", "Pentear" })
					Obj(step, steps).AddComponent<Renderer>();
				steps.AddComponent<MiniGestosCheckIfEnable>();
				return popup;
			});
		}
	}

	/// <summary>One card as the scene holds it (fields set before its Awake, in a scene builder).</summary>
	public static GameObject Card(string itemId, GameObject parent)
	{
		GameObject go = Obj(itemId, parent);
		Carta carta = go.AddComponent<Carta>();
		carta.itemId = itemId;
		carta.selectedGroup = int.Parse(itemId.Substring(4, 2));
		carta.groupsToEliminate = new int[0];
		carta.toDisableOnSelect = carta.toEnableOnDeselect = carta.toDisableOnDeselect = new GameObject[0];
		GameObject tarja = Obj("Tarja", go);
		foreach (GameObject back in new[] { go, tarja })
		{
			Obj("Fundo", back).AddComponent<Renderer>();
			Obj("FundoDourada", back).AddComponent<Renderer>().gameObject.SetActive(false);
		}
		TextMesh tarjaText = Text("Texto", tarja, "", 2);
		for (int i = 0; i < tarjaText.transform.childCount; i++)
			tarjaText.transform.GetChild(i).gameObject.AddComponent<Renderer>();
		Text("Texto", Button("Botao", go), "", 1);
		GameObject estilos = Obj("Estilos", go);
		GameObject icones = Obj("IconesEstilos", go);
		for (int i = 1; i <= 6; i++)
		{
			Text("estilo" + i, estilos, "", 2);
			Obj("estilo" + i, icones, -1.5f, -0.4f * i);
		}
		TextMesh clock = Text("Timer", go);
		CartaTimer countdown = clock.gameObject.AddComponent<CartaTimer>();
		countdown.carta = carta;
		countdown.textmesh = clock;
		clock.gameObject.SetActive(false);
		Obj("Imagem", Obj("Representacao", go)).AddComponent<Renderer>();
		return go;
	}
}
