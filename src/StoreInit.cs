/*
 * Keeps one object alive across scene loads and initializes the store with the catalog in its
 * Start. Later copies destroy themselves immediately in Awake, so their Start never runs.
 */
using UnityEngine;
using Soomla.Store;

public class storeInit : MonoBehaviour {
	public static storeInit Instance;

	void Awake() {
		if (Instance != null) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}

	// Use this for initialization
	void Start () {
		SoomlaStore.Initialize(new storeAssets());
	}
}
