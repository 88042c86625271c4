/*
 * On click, resets the persistent progress to level 1 with no XP and an empty star table.
 */
using UnityEngine;

public class resetGameData : MonoBehaviour {

	public AmyPersistentData data;
	
	public void Start() {
		data = AmyPersistentData.instance;
	}

	public void OnMouseUpAsButton() {
		data.level = 1;
		data.xp = 0;
		data.xpToUp = 0;
		data.lastCronologyMission = 999;
		data.estrelas = new System.Collections.Generic.Dictionary<int, int>();
	}

}
