/*
 * On enable, selects the world entry for the last chronological mission at twenty missions per
 * world. Missions 0 to 18 give 0, and mission 19 gives 1.
 */
using UnityEngine;

public class MundoAutoSelect : MonoBehaviour {
	void OnEnable () {
		int index = Mathf.CeilToInt((AmyPersistentData.instance.lastCronologyMission + 2) / 20.0f) - 1;

		GetComponent<fishEyeScroll>().selected = index;
	}
}
