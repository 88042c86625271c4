// The example's intro: from the splash and the title into mission 0, then the caller's lines one
// tap at a time until the challenge popup shows.
using System;
using UnityEngine;

public static partial class Walkthrough
{
	static void Intro()
	{
		Player.Tap(GameObject.Find("Splash"));
		Player.Frame();
		Player.Tap(GameObject.Find("PlayButton"));
		Player.Run(0.7f);
		MissionData m = Mission.data;
		Console.WriteLine("mission " + m.idMap + " (" + m.resourceName + "): " + m.lugar + ", " + m.pessoa + ", style " + m.estilo
			+ (m.isTimed ? ", " + m.time + " s" : "") + "; card: " + GameObject.Find("Missao/Titulo").GetComponent<TextMesh>().text);
		Transform enredo = GameObject.Find("Enredo").transform;
		for (int i = 0; i < enredo.childCount; i++)
		{
			Player.Run(2.5f);
			Transform frase = enredo.GetChild(i);
			LinePersonagem speaker = frase.Find("Personagem").GetComponent<LinePersonagem>();
			string text = frase.Find("Texto").GetComponent<TextMesh>().text.Replace("\n", " ").Trim();
			Console.WriteLine("  " + speaker.pessoa + " (" + speaker.expressao + "): " + text);
			Player.Tap(frase.Find("Avancar").gameObject);
		}
		Player.Run(0.5f);
		Console.WriteLine("challenge popup: " + (GameObject.Find("PopupDesafio") != null));
	}
}
