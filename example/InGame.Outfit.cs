// Part of the host's scenes (owner: helper C).
using UnityEngine;

public static partial class Scenes
{
	static void InGameOutfit(GameObject menu) { }
	static void MenuResult() { }
	static void PrefabsOutfit() { }
}
