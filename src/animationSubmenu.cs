/*
 * Slides a submenu open while selected has children and closed while it has none. FixedUpdate
 * picks a direction only when idle (estado 0) and the menu is away from that target. Update eases
 * toward the target and snaps once within 0.1, then returns to idle so a new direction can be
 * chosen.
 */
using UnityEngine;

public class animationSubmenu : MonoBehaviour {
	
	public Transform selected;
	public GameObject voltar;
	public Vector3 targetExpanded;
	public Vector3 targetRetracted;
	Vector3 speed = Vector3.zero;
	public float animationTime = 0.05f;
	int estado = 0;
	
	// Update is called once per frame
	void Update () {
		if(estado == 1){
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition,targetExpanded, ref speed, animationTime);	
			if(Vector3.Distance(transform.localPosition,targetExpanded)<0.1f){
				transform.localPosition = targetExpanded;
				estado = 0;
			}
		}
		else if( estado == 2){
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition,targetRetracted, ref speed,animationTime);
			if(Vector3.Distance(transform.localPosition, targetRetracted)<0.1f){
				transform.localPosition = targetRetracted;
				estado = 0;
			}
		}
	}
	void FixedUpdate()
	{ 	
		if(estado == 0){
			if(selected.childCount>0 && transform.localPosition!=targetExpanded){
				estado = 1;
			}
			else if( selected.childCount==0 && transform.localPosition!=targetRetracted){
				estado = 2;
			}	
		}
		}
}
