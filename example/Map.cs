// Part of the host's scenes (owner: helper A).
using UnityEngine;

public static partial class Scenes
{
	static void Map() { MainCamera(); Loading(); MapControls(); }
	static void InGameMission() { }
	static void PrefabsStory() { }
}
