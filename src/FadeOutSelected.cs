/*
 * Tap removes this object's type from the shared selection and sets started. Because started
 * defaults to true, FixedUpdate destroys the object at the first physics step unless it is cleared
 * first.
 */
using UnityEngine;

public class FadeOutSelected : MonoBehaviour {
	
	private Color targetColor;
	private Color originalColor;
	private float speed;
	public int type;
	public bool started = true;

	private void Start () {
		
	}
	
	private void FixedUpdate () {
		if(started){
			GameObject.Destroy(gameObject);
		}
	}
	
	public void Tap() {
		Debug.Log ("Tap on FadeOut Called");
		sendToSelected.removeFromSelected(type);
		started = true;
	}
}
