/*
 * Shakes the object once its localPositionAnimation gets within 0.1 of its target, playing an
 * optional sound and vibrating once. It then swings through states 0 to 3, rotating at 200 degrees
 * per second and snapping to 10, -10, 5 and finally 0 degrees, and stops at state 4.
 */
using UnityEngine;

public class c1e1f3 : MonoBehaviour {
	int estado =-1;
	float innerTimer = 0;
	localPositionAnimation animation;
	AudioClip somBatida;
	
	void OnEnable(){
		// Resetting here lets the shake play again each time the object is re-enabled.
		estado =-1;
		innerTimer = 0;
		animation = this.GetComponent<localPositionAnimation>();
		somBatida = Resources.Load<AudioClip>("eventos/customizados/c1e1f3_som");
	}
	void Update () {
	
		if(estado == -1 &&Vector3.Distance(transform.localPosition, animation.target) < 0.1f)
		{
			estado = 0;
			if(somBatida!=null){
				AudioSource.PlayClipAtPoint(somBatida, Vector3.zero);
			}
			Handheld.Vibrate();
		}
		if(estado == 0){
			transform.Rotate(0,0,200*Time.deltaTime);
			innerTimer+=Time.deltaTime;
			if(innerTimer>0.05f)
			{
				transform.eulerAngles = new Vector3(0,0,10);
				innerTimer=0;
				estado = 1;
			}
		}else if(estado==1){
			transform.Rotate(0,0,-200*Time.deltaTime);
			innerTimer+=Time.deltaTime;
			if(innerTimer>0.1f)
			{
				transform.eulerAngles = new Vector3(0,0,-10);
				innerTimer=0;
				estado = 2;
			}
		}else if(estado == 2){
			transform.Rotate(0,0,200*Time.deltaTime);
			innerTimer+=Time.deltaTime;
			if(innerTimer>0.075f)
			{
				transform.eulerAngles = new Vector3(0,0,5);
				innerTimer=0;
				estado = 3;
			}
		}else if(estado==3){
			transform.Rotate(0,0,-200*Time.deltaTime);
			innerTimer+=Time.deltaTime;
			if(innerTimer>0.025f)
			{
				transform.eulerAngles = new Vector3(0,0,0);
				innerTimer=0;
				estado = 4;
			}
		}

	}
}
