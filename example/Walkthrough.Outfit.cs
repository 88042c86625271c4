// The example's outfit: closes the challenge popup, wears free items with the cards,
// presses Go and follows the result scene: the highlighted items, the stars and the gift.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Walkthrough
{
	/// <summary>
	/// Runs after Intro has left the challenge popup open and before Ending, which starts from the
	/// result screen this method reaches.
	/// </summary>
	static void Outfit()
	{
		Player.Tap(GameObject.Find("PopupDesafio/Fechar"));
		// The mission's style is read once, so every line printed below reports points for that
		// same style.
		pontuacao.Style style = Mission.data.estilo;
		foreach (string itemId in new[] { "item0601", "item0701", "item0101" })
		{
			Player.Tap(GameObject.Find("Menu/Roupas"));
			Player.Tap(GameObject.Find("Menu/Cartas/" + itemId + "/Botao"));
			Player.Run(3);
			Console.WriteLine("wears " + itemId + ": " + style + " " + pontuacao.stylesSelecteds[style] + " points, bar "
				+ GameObject.Find("BarraDeEstilo").transform.localScale.x.ToString("0.00") + " of 2.5");
		}
		Player.Tap(GameObject.Find("Interface/Go"));
		Console.WriteLine("Go: " + pontuacao.currentXp + " XP, " + pontuacao.howManyStarsIGot() + " stars, scene " + Application.loadedLevelName);

		// GameObject.Find only returns active objects, so the popup is reached through its
		// parent's transform while it is still inactive.
		GameObject popup = GameObject.Find("Resultado").transform.Find("PopupFinal").gameObject;
		// All objects are rescanned every frame, so the set makes sure each highlight label is
		// printed only once: Add returns false for a label already seen.
		HashSet<GameObject> labels = new HashSet<GameObject>();
		while (!popup.activeSelf)
		{
			Player.Frame();
			foreach (GameObject label in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
				if (label.name == "estrela(Clone)" && labels.Add(label))
					Console.WriteLine("  highlight +" + label.transform.Find("texto").GetComponent<TextMesh>().text);
		}
		Player.Run(6);
		AmyPersistentData data = AmyPersistentData.instance;
		Console.WriteLine("result: " + data.estrelas[data.currentMission] + " stars kept, last finished mission " + data.lastCronologyMission
			+ ", gift " + GameObject.Find("Resultado/Recompensas/Recompensa/Imagem").renderer.material.name);
	}
}
