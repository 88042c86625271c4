/*
 * On click, clones the scene object named Amy into one persistent copy and strips the clone's
 * inactive children. It then hides the copy, shows the loading screen and loads the menu scene;
 * any earlier copy held in replica is destroyed first.
 */
using UnityEngine;

public class replicateActiveAmy : MonoBehaviour {

	GameObject amyObj;
	public static GameObject replica;

	public void Start() {
		amyObj = GameObject.Find("Amy");
	}

	public void OnMouseUpAsButton() {
		if ( replica != null ) {
			Destroy(replica);
		}
		replica = (GameObject) Instantiate(amyObj);
		DontDestroyOnLoad(replica);
		DestroyInactiveObjects(replica.transform);

		replica.SetActive(false);

		replica.name = "Amy-Final";
		replica.layer = 8;
	
		GameObject loading = GameObject.Find("Loading");
		loading.transform.Find("Fundo").renderer.enabled = true;
		loading.transform.Find("Fundo").collider.enabled = true;
		loading.transform.Find("Texto").renderer.enabled = true;

		Application.LoadLevel("menu");
	}

	void DestroyInactiveObjects(Transform parent) {
		// Destroy takes effect at the end of the frame, so childCount and the indices stay valid
		// during the loop; children that remain are put on layer 8, like the root.
		for ( int i=0; i<parent.childCount; i++ ) {
			Transform transform = parent.GetChild(i);
			if ( transform.gameObject.activeSelf ) {
				DestroyInactiveObjects(transform);
				transform.gameObject.layer = 8;
			} else {
				Destroy(transform.gameObject);
			}
		}
	}
}
