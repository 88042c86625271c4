using UnityEngine;

/// <summary>
/// Holds no behaviour; the Unity callbacks are empty.
/// </summary>
public class XpController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
