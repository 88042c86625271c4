/*
 * While fewer than five lives remain, shows the time left until AmyPersistentData.nextvida as
 * minutes and seconds on this TextMesh and its children.
 */
using UnityEngine;

public class calculateTimeToNextLife : MonoBehaviour {

	public void FixedUpdate () {
		if(AmyPersistentData.instance.vidas<5)
		{
			System.TimeSpan span = AmyPersistentData.instance.nextvida.Subtract(System.DateTime.Now);
			GetComponent<TextMesh>().text = Desafio.prepareTempoToMMSS((int)span.TotalSeconds);
			for(int i=0;i< transform.childCount;i++){
				transform.GetChild(i).GetComponent<TextMesh>().text = GetComponent<TextMesh>().text;
			}
		}	
	}
}
