/*
 * Keeps exactly one of the splash, title and credits screens active, according to the static
 * current value. Because that value outlives this object, a reloaded scene reopens the same
 * screen. Enabling the object or calling setScreen applies the value again, and instance points to
 * the last started copy.
 */
using UnityEngine;

public class currentScreen : MonoBehaviour {
	public enum screens{SPLASH, TITLE, CREDITS};
	public static screens current = screens.SPLASH;
	public GameObject splashScreen;
	public GameObject titleScreen;
	public GameObject creditsScreen;
	
	public static currentScreen instance;
	// Use this for initialization
	public void Start () {
		instance = this;
	}
	
	public void OnEnable () {
		checkScreen();
	}
	public void checkScreen(){
		if(current == screens.SPLASH){
			splashScreen.SetActive(true);
			titleScreen.SetActive(false);
			creditsScreen.SetActive(false);
		}else if (current == screens.TITLE){
			titleScreen.SetActive(true);
			splashScreen.SetActive(false);
			creditsScreen.SetActive(false);
		}else if(current == screens.CREDITS){
			titleScreen.SetActive(false);
			splashScreen.SetActive(false);
			creditsScreen.SetActive(true);
		}
	}
	
	public void setScreen(screens screen){
		current = screen;
		checkScreen();
	}
}
