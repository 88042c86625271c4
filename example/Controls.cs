// Part of the host's scenes (owner: helper E).
using UnityEngine;

public static partial class Scenes
{
	static void InGameControls(GameObject menu) { }
	static void MapControls() { }
	static void PrefabsControls() { }
}
