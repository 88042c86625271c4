/*
 * Survives the scene change started by Persister.load and finishes the load once the new level is
 * ready.
 */
using UnityEngine;

namespace PersistentData{
public class PersistentCheckLoadLevel : MonoBehaviour {
	
	public void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}	
	
	public void OnLevelWasLoaded (int level) {
		Persister.AfterLoadScene();
	}
	
}
}
