/*
 * Keeps the first copy alive across scene loads and destroys any later copy at once.
 */
using UnityEngine;

public class dontdestroysound : MonoBehaviour {

	public static dontdestroysound Instance;
	// Use this for initialization
	void Awake () {
		if(Instance!=null) DestroyImmediate(gameObject);
		else{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}
}
