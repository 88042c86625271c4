// Part of the host's scenes (owner: helper F).
using UnityEngine;

public static partial class Scenes
{
	static void MenuEnding() { }
	static void PrefabsEnding() { }
}
