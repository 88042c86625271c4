/*
 * Animates the end-of-mission popup and records its result. OnEnable scores the mission, saves the
 * best stars and progress on a win, and toggles the win or lose panel. Update then flies the popup
 * up to posOver while it grows and turns, brings it back to the centre at normal size, and after
 * one second reveals the gift when the reward condition holds. estado steps from 1 to the idle
 * value 4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupFinal : MonoBehaviour {

	public GameObject[] estrelas;
	public GameObject win;
	public GameObject lose;
	public int estado;


	private Vector3 scaleUp = new Vector3(1.2f, 1.2f, 1.2f);


	public Vector3 posOver;

	private Vector3 speed;
	private Vector3 speedS;
	private float innerTimer;


	// Update is called once per frame
	void Update (){
		if (estado == 1) {
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition, posOver, ref speed, 0.035f);
			// Position and scale use separate damping velocities, so the two eases do not disturb
			// each other.
			transform.localScale = Vector3.SmoothDamp(transform.localScale, scaleUp, ref speedS, 0.035f);

			transform.Rotate(new Vector3(0,0,30)  * Time.deltaTime);

			// This phase ends on distance to the target, not on elapsed time.
			if (Vector3.Distance(transform.localPosition, posOver) < 0.05f){
				transform.localPosition = posOver;
				estado = 2;
			}
		}else if (estado == 2) {
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition, Vector3.zero, ref speed, 0.035f);
			transform.localScale = Vector3.SmoothDamp(transform.localScale, Vector3.one, ref speedS, 0.035f);

			transform.Rotate(new Vector3(0,0,-30)  * Time.deltaTime);
			
			if (Vector3.Distance(transform.localPosition, Vector3.zero) < 0.05f){
				transform.localPosition = Vector3.zero;
				transform.localScale = Vector3.one;
				transform.eulerAngles = Vector3.zero;
				estado = 3;	

				innerTimer = 0;

				// The reward shows only when Mission.data exists, its idMap has an entry in
				// recompensaFinal.itemIdByMissionId, and ControlInAppFlow.AlreadyBought() returns
				// false. The blocker goes up now and comes down when the gift appears.
				if (Mission.data != null && recompensaFinal.itemIdByMissionId.ContainsKey (Mission.data.idMap) && !ControlInAppFlow.AlreadyBought ()) {
					
					if (transform.parent.Find ("PresenteBlocker") != null) {
						transform.parent.Find ("PresenteBlocker").gameObject.SetActive (true);
					}
				}

			}
		}else if (estado == 3){

			innerTimer += Time.deltaTime;

			if  (innerTimer > 1) {
				
				
				if (Mission.data != null && recompensaFinal.itemIdByMissionId.ContainsKey (Mission.data.idMap) && !ControlInAppFlow.AlreadyBought ()) {
					
					if (transform.parent.Find ("Presente") != null) {
						
						transform.parent.Find ("Presente").gameObject.SetActive (true);
					}
				}
				
				if (Mission.data != null && recompensaFinal.itemIdByMissionId.ContainsKey (Mission.data.idMap) && !ControlInAppFlow.AlreadyBought ()) {
					if (transform.parent.Find ("PresenteBlocker") != null) {
						transform.parent.Find ("PresenteBlocker").gameObject.SetActive (false);
					}
				}
				estado = 4;
			}
		}
	}




	void OnEnable () {

		estado = 1;
		transform.localPosition = new Vector3(0, -40, 0);
		transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);

		int stars = pontuacao.howManyStarsIGot ();
		if (stars > 0) {
			// Only a better result replaces the stored stars: 2 stored and 3 earned stores 3,
			// while 3 stored and 2 earned keeps 3.
			if(!AmyPersistentData.instance.estrelas.ContainsKey(AmyPersistentData.instance.currentMission)){
				AmyPersistentData.instance.estrelas[AmyPersistentData.instance.currentMission] = stars;
			}else{
				if(stars > AmyPersistentData.instance.estrelas[AmyPersistentData.instance.currentMission]){
					AmyPersistentData.instance.estrelas[AmyPersistentData.instance.currentMission] = stars;
				}
			}


			// Progress advances only when this mission directly follows the last one reached: last
			// 3 and current 4 gives 4, while replaying an earlier mission changes nothing.
			if (AmyPersistentData.instance.lastCronologyMission == (AmyPersistentData.instance.currentMission-1)) {
				AmyPersistentData.instance.lastCronologyMission += 1;
			}
				win.SetActive(true);
				lose.SetActive(false);
			for(int i = 0; i < stars; i++) {
				// Stars appear one by one at 0.35, 0.6 and 0.85 seconds; the star count must not
				// exceed estrelas.Length.
				StartCoroutine(showStart((((float)(i+1))*0.25f)+0.1f, estrelas[i]));
			}
			AmyPersistentData.instance.save();
		} else {
			lose.SetActive(true);
			win.SetActive(false);
		}
	}
	IEnumerator showStart(float time, GameObject obj) {
		yield return new WaitForSeconds(time);
		obj.SetActive(true);

	}
}
