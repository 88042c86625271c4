/*
 * Unity component exposing a public on flag that starts true and is editable in the Inspector.
 */
using UnityEngine;


public class setZoom : MonoBehaviour {


		public bool on = true;
		
		public void Tap() {
		}
}
