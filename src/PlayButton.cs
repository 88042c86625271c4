/*
 * On click, reveals the Loading overlay if it exists. It then opens in-game at mission 0 when
 * lastCronologyMission is still -1 and vidas is above 0, and opens the map otherwise.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {
	

	void OnMouseUpAsButton(){
        GameObject loadingMapa = GameObject.Find("Loading");
		if (loadingMapa != null) {
			loadingMapa.transform.Find("Fundo").renderer.enabled = true;
			loadingMapa.transform.Find("Fundo").collider.enabled = true;
			loadingMapa.transform.Find("Texto").renderer.enabled = true;
		}
		if (AmyPersistentData.instance != null && AmyPersistentData.instance.lastCronologyMission == -1 && AmyPersistentData.instance.vidas > 0) {
			AmyPersistentData.instance.currentMission = 0;
			Application.LoadLevel("in-game");
		} else {
			Application.LoadLevel("map");
		}


	}
}
