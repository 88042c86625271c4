// Part of the host's scenes (owner: helper D).
using UnityEngine;

public static partial class Scenes
{
	static void Offer() { MainCamera(); Loading(); }
	static void InGameExtras() { }
	static void PrefabsInApp() { }
}
