/*
 * Holds static parental-gate state: the callback to run on success, the allowed and showing flags,
 * and the spawned gate instance. ShowGate spawns the prefab, and AllowAction runs OnAllowed when
 * isAllowed is set.
 */
using UnityEngine;

public class ParentalGate : MonoBehaviour {

	public delegate void VoidAction();

	public static VoidAction OnAllowed;
	
	public static bool isAllowed = true;

	public static bool isShowing = false;
	
	public static GameObject currentGate;
	
	public static void ShowGate () {

        // The gate shows; its right answer (ParentalCorrect) runs the callback.
        InstantiateParentalGate();
	}

    public static void AllowAction()
    {
        if (isAllowed)
        {
            OnAllowed();
        }
    }
	
	public static void InstantiateParentalGate(){
		isShowing = true;
		currentGate = (GameObject) Instantiate(Resources.Load("prefabs/ParentalGate"));

	}
}
