// The play-through's ending part: from the result screen, Continuar, then each ending line is printed
// and tapped on (a line whose scripted event hides Avancar goes on by itself) up to the next mission.
using System;
using UnityEngine;

public static partial class Walkthrough
{
	static void Ending()
	{
		Player.Run(3f);
		if (!Player.Tap(GameObject.Find("Continuar")))
		{
			Console.WriteLine("ending: no result screen to continue from");
			return;
		}
		Player.Run(1f);
		Transform enredo = GameObject.Find("EnredoBox/Enredo").transform;
		for (int i = 1; Application.loadedLevelName == "menu" && i <= enredo.childCount; i++)
		{
			Transform frase = enredo.Find("Frase" + i);
			string text = frase.Find("Texto").GetComponent<TextMesh>().text.Replace("\n", " ").Trim();
			Console.WriteLine("ending " + i + " " + frase.Find("Personagem").GetComponent<LinePersonagem>().pessoa + ": " + text);
			if (!Player.Tap(frase.Find("Avancar").gameObject))
				Console.WriteLine("  (its scripted event moves on by itself)");
			Player.Run(i < enredo.childCount ? 2.5f : 4f);
		}
		Console.WriteLine("next: " + Application.loadedLevelName + ", mission " + AmyPersistentData.instance.currentMission);
	}
}
