/*
 * Pops the reward gift in when enabled, and opens the reward popup on click or by itself three
 * seconds after the gift settles. Update walks estado from 0 to 4: it eases the scale toward 1.7
 * for 0.2 s, snaps to 1.5, holds for 0.1 s, eases to 1 over 0.2 s, then waits.
 */
using UnityEngine;

public class PresenteClick : MonoBehaviour {

	private int estado;
	
	private Vector3 speedVector;
	private float innerTimer;



	void OnEnable()
	{
		estado = 0;
		innerTimer = 0;
		
		this.transform.localScale = Vector3.zero;
	}
	
	void Update() {

		if (estado == 0)
		{
			this.transform.localScale = Vector3.SmoothDamp(this.transform.localScale, Vector3.one * 1.7f, ref speedVector, 0.1f);
			
			if (innerTimer > 0.2f)
			{
				this.transform.localScale = Vector3.one * 1.5f;
				speedVector = Vector3.zero;
				innerTimer = 0;
				estado = 1;
			}
		}
		else if (estado == 1)
		{
			if (innerTimer > 0.1f)
			{
				
				innerTimer = 0;
				estado = 2;
			}
		}
		else if (estado == 2)
		{
			this.transform.localScale = Vector3.SmoothDamp(this.transform.localScale, Vector3.one, ref speedVector, 0.1f);

			if (innerTimer > 0.2f)
			{
				this.transform.localScale = Vector3.one;
				innerTimer = 0;
				estado = 3;
			}
		}else if (estado == 3){
			
			if (innerTimer > 3){
				OnMouseUpAsButton();
				estado = 4;
				innerTimer = 0;
			}	

		}
		

		// The timer advances after the phase checks, so a phase first sees elapsed time on its
		// second frame.
		innerTimer += Time.deltaTime;
	}




	void OnMouseUpAsButton () {

		if (Mission.data != null && recompensaFinal.itemIdByMissionId.ContainsKey (Mission.data.idMap) && !ControlInAppFlow.AlreadyBought ()) {

			string itemId = recompensaFinal.itemIdByMissionId [Mission.data.idMap];

			Transform recompensaPopup = transform.parent.Find ("Recompensas");
			if (recompensaPopup != null && itemId.Length==8) {

				// The material path comes from characters 4–5 and 6–7 of the eight-character id;
				// an id ending in 0307 loads interface/menu/Lateral/menu03/Materials/menu0307.
				string namepart1 = itemId.Substring (4, 2);
				string namepart2 = itemId.Substring (6, 2);
				recompensaPopup.Find ("Recompensa").Find ("Imagem").renderer.material = Resources.Load<Material>("interface/menu/Lateral/menu"+namepart1+"/Materials/menu"+namepart1+namepart2);
				
				recompensaPopup.gameObject.SetActive (true);
				gameObject.SetActive (false);
			}
		}
	
	}

}
