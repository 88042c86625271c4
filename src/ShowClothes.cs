/*
 * Cycles the object's children one at a time. Each child is reset to scale 0.4 at z -124, shown,
 * and eased by SmoothDamp toward one of two targets picked at random. Once it is within 0.02 of
 * its target, it waits 0.3 seconds, is hidden and sent to the back of the queue, and the next
 * child is shown. Entries at the same index in enabled, speedPosition and targetsPosition belong
 * to the same object.
 */
using UnityEngine;
using System.Collections;

public class ShowClothes : MonoBehaviour {

	public float timeToTarget = 0.25f;
	public Vector3 targetPosition1;
	public Vector3 targetPosition2;

	private ArrayList enabled;
	private ArrayList listOfClothes;
	private ArrayList speedPosition;
	private ArrayList targetsPosition;
	private ArrayList marked;

	void OnEnable() {
		listOfClothes = new ArrayList();
		enabled = new ArrayList();
		speedPosition = new ArrayList();
		targetsPosition = new ArrayList();
		marked = new ArrayList();

		for(int i=0, ii=transform.childCount; i<ii; i++) {
			listOfClothes.Add(transform.GetChild(i).transform.gameObject);
		}
		EnableNext();
	}
	
	void Update() {
		for(int i=0; i<enabled.Count; i++) {
			GameObject obj = (GameObject)enabled[i];
			Vector3 speed = (Vector3)speedPosition[i];
			obj.transform.localPosition = Vector3.SmoothDamp(obj.transform.localPosition, (Vector3)targetsPosition[i], ref speed, timeToTarget);
			speedPosition[i] = speed;
			// marked stops a second coroutine from starting on each later frame while the object
			// stays close to its target.
			if(Vector3.Distance(obj.transform.localPosition, (Vector3)targetsPosition[i]) < 0.02f && !marked.Contains(obj)) {
				marked.Add(obj);
				StartCoroutine(hideAfterWhile(i));
			}
		}
	}

	IEnumerator hideAfterWhile(int position) {
		yield return new WaitForSeconds(0.3f);
		DisableObj(position);
		EnableNext();
	}

	void EnableNext() {
		GameObject obj = ((GameObject)listOfClothes[0]);
		obj.transform.localScale = new Vector3(.4f,.4f,.4f);
		obj.transform.localPosition = new Vector3(0f, 0f, -124f);
		obj.SetActive(true);
		listOfClothes.RemoveAt(0);
		enabled.Add(obj);
		speedPosition.Add(new Vector3(0f,0f,0f));
		// Range(1,101) yields 1 to 100, so values 51 to 100 pick targetPosition2, an even split.
		if(Random.Range(1,101) > 50) {			
			targetsPosition.Add(targetPosition2);
		}
		else {
			targetsPosition.Add(targetPosition1);
		}
	}

	void DisableObj(int position) {
		GameObject obj = (GameObject)enabled[position];
		listOfClothes.Add(obj);
		enabled.RemoveAt(position);
		speedPosition.RemoveAt(position);
		targetsPosition.RemoveAt(position);
		obj.SetActive(false);
		marked.Remove(obj);
	}
}
