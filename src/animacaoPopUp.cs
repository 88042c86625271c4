/*
 * Plays a pop-in each time the object is enabled. It starts small and below its rest point, then
 * eases up to posOver while growing to 1.2 and turning one way. It then shrinks back to full size
 * while turning the other way and settles unrotated. estado goes 1, 2, then 3, where it stays
 * still.
 */
using UnityEngine;

public class animacaoPopUp : MonoBehaviour {
	
	public int estado = 0;
	public Vector3 posOver;
	Vector3 speed=Vector3.zero;
	Vector3 speedS=Vector3.zero;
	Vector3 scaleUp = new Vector3(1.2f,1.2f,1.2f);
	
	void OnEnable () {
		estado = 1;
		this.transform.localPosition = new Vector3(0,-40f,0);
		this.transform.localScale = new Vector3(.2f,.2f,.2f);
	}
	
	
	// Update is called once per frame
	void Update () {
		if(estado == 1){
			
			this.transform.localPosition = Vector3.SmoothDamp(this.transform.localPosition,posOver,ref speed,0.035f);
			this.transform.localScale = Vector3.SmoothDamp(this.transform.localScale,scaleUp,ref speedS,0.035f);
			
			this.transform.Rotate(new Vector3(0,0,30)*(Time.deltaTime));
			// Stage 1 ends on position alone, so the scale may still be short of 1.2 when stage 2
			// starts easing it back to one.
			if(Vector3.Distance(this.transform.localPosition, posOver ) < 0.05f)
			{ 	this.transform.localPosition = posOver;
				estado = 2;
			}
		}else if(estado==2){
			this.transform.localPosition = Vector3.SmoothDamp(this.transform.localPosition,posOver,ref speed,0.035f);
			this.transform.localScale = Vector3.SmoothDamp(this.transform.localScale,Vector3.one,ref speedS,0.035f);
			this.transform.Rotate(new Vector3(0,0,-30)*(Time.deltaTime));
			if(Vector3.Distance(this.transform.localScale, Vector3.one) < 0.05f)
			{ 	this.transform.localPosition = posOver;
				this.transform.localScale = Vector3.one;
				this.transform.eulerAngles = Vector3.zero;
				estado = 3;
			}			
			
		}
	}
}
