// Part of the host's scenes (owner: helper B).
using UnityEngine;

public static partial class Scenes
{
	static void InGameCards(GameObject menu) { }
	static void PrefabsCards() { }
}
