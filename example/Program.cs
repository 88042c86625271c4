// The start: boots the title scene as the host would, runs some frames and prints what the game did.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Player.Reset();
		Scenes.Register();
		Application.LoadLevel("title");
		Player.Run(1f);
		Console.WriteLine("launches: " + AmyPersistentData.instance.launchedTimes + ", lives: " + AmyPersistentData.instance.vidas);
		Walkthrough.Run();
	}
}
