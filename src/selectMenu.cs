/*
 * Stores the scenario of whichever item receives Tap in the shared static current.
 */
using UnityEngine;

public class selectMenu : MonoBehaviour {
	public static CENARIO current;
	
	public CENARIO selectCenario;
	
	public enum CENARIO { FLORESTA, CASTELO, CEMITERIO, CASA }
	
	public void Tap() {
		current = selectCenario;
	}
}
