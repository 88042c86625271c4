// Part of the host's scenes (owner: helper B): the clothing cards, the care buttons and the
// challenge popups.
using UnityEngine;

public static partial class Scenes
{
	static void InGameCards(GameObject menu) { }
	static void PrefabsCards() { }

	/// <summary>One card as the scene holds it (fields set before its Awake, in a scene builder).</summary>
	public static GameObject Card(string itemId, GameObject parent)
	{
		GameObject go = Obj(itemId, parent);
		Carta carta = go.AddComponent<Carta>();
		carta.itemId = itemId;
		carta.selectedGroup = int.Parse(itemId.Substring(4, 2));
		carta.groupsToEliminate = new int[0];
		carta.toDisableOnSelect = carta.toEnableOnDeselect = carta.toDisableOnDeselect = new GameObject[0];
		Button("Fundo", go);
		Button("FundoDourada", go).SetActive(false);
		GameObject tarja = Obj("Tarja", go);
		Button("Fundo", tarja);
		Button("FundoDourada", tarja).SetActive(false);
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
		Button("Imagem", Obj("Representacao", go));
		return go;
	}
}
