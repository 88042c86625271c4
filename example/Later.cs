using UnityEngine;

public static partial class Scenes
{
	static void InGame() { }
	static void Menu() { }
	static void Map() { }
	static void Offer() { }
	static void Prefabs() { }
}
