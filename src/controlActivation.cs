/*
 * Generic menu button: a tap, unless isOnScroll, is sent on as a Tap message. An unlocked button
 * hides toDisable, shows toEnable and passes the tap to whichever dress, scene, sound and
 * selection components Start found. A locked button with a selection component previews its item
 * through the selected clone and then opens the full-version purchase; without one it opens the
 * purchase directly. Locks lift on enable at levelRequired or with a bought full version, and on
 * purchase success.
 */
using UnityEngine;
using System.Collections;

public class controlActivation : MonoBehaviour {
	public GameObject[] toEnable;
	public GameObject[] toDisable;
	public bool androidBackActivate;
	public bool isOnScroll = false;
	public bool playSound = true;
	
	public bool isLocked = false;
	public int levelRequired = 0;
	public bool unlockAutomatic = true;
	public bool toggle = false;
	public static AmyPersistentData data;
	/// <summary>
	/// Shared by all instances: while false, taps are ignored on every button except those marked
	/// canClickEvenIfNotReady, as during the locked-item preview.
	/// </summary>
	public static bool readyToGo = true;
	
	public bool canClickEvenIfNotReady = false;
	
	private isADress dress;
	private soundOnTap sound;
	private sendToSelected selected;
	private FadeOutSelected fadeout;
	private loadScene loadscene;
	private GameObject lockedIcon;
	public static GameObject lockedIconSample;
	
public void OnEnable(){
		ControlInAppFlow.callBackOnSuccess += OnSuccessBuy;
		
		// data is static, so the first instance with unlockAutomatic fills it for all of them.
		if(data==null && unlockAutomatic){
			data = AmyPersistentData.instance;
		}
		
		if(unlockAutomatic && isLocked && levelRequired>0 && data.level >= levelRequired){
			isLocked = false;
		}
		
		if(isLocked)
		{	
			if(ControlInAppFlow.AlreadyBought()){
				isLocked = false;
			}
			if(lockedIconSample==null){
				lockedIconSample = (GameObject) Resources.Load("inGame/locked");	
			}
			if(isLocked && lockedIcon == null){
				lockedIcon =(GameObject) Instantiate( lockedIconSample);
				lockedIcon.name = "locked";
				lockedIcon.transform.parent = transform;
				lockedIcon.transform.localPosition = new Vector3(0.3f,-0.3f,-1);
			}
		}
		
	}
 
	// Use this for initialization
	public void Start () {
		dress = GetComponent<isADress>();
		sound = GetComponent<soundOnTap>();
		selected = GetComponent<sendToSelected>();
		fadeout = GetComponent<FadeOutSelected>();
		loadscene = GetComponent<loadScene>();
	}
	public void OnDisable(){
		ControlInAppFlow.callBackOnSuccess -= OnSuccessBuy;	
	}
	
	public void OnSuccessBuy(){
		if(lockedIcon!=null){
			Destroy(lockedIcon);
		}
		lockedIcon =null;
		isLocked = false;
	}
	
	void OnMouseUpAsButton () {
		if(!isOnScroll)
		SendMessage("Tap");
	}
	int i = 0;
	public void Tap(){
		if(readyToGo || canClickEvenIfNotReady){
			
			if(!isLocked){
				DisableObjects();
				// Disabling before enabling means an object listed in both arrays ends up active.
				EnableObjects();
				
				if(dress!=null){
					dress.Tap();
				}
				if(loadscene!=null){
					loadscene.OnMouseUpAsButton();
				}
				if(!isOnScroll && sound!=null&& playSound){
					sound.Tap();
				}
				if(selected!=null){
					
					selected.Select();	
				}
				if(toggle){
					// Swapping the arrays makes the next tap undo this one.
					GameObject[] safe = toDisable;
					toDisable = toEnable;
					toEnable = safe;		
				}
				
			}else if(isLocked){
				GA.API.Design.NewEvent("ShowInApp:UnlockEverything");
				
				if(selected!=null){
					DisableObjects();
					EnableObjects();
					readyToGo = false;
					selected.Select();
					selected.clone.GetComponent<controlActivation>().isLocked = false;
					if(dress!=null){
						dress.Tap();
					}
					if(!isOnScroll && sound!=null){
						sound.Tap();
					}
					if(fadeout!=null){
						fadeout.Tap();
				
					}
					
					StartCoroutine(showItemBeforeBuy());
				}else{
					ControlInAppFlow.BuyFullVersion();	
				}
			}	
		}
	}
	
	/// <summary>
	/// Preview timeline: one second after the clone appears it is tapped as if ready, the purchase
	/// opens 0.2 s later, and taps are allowed again one second after that.
	/// </summary>
	IEnumerator showItemBeforeBuy(){
		yield return new WaitForSeconds(1);
		selected.clone.GetComponent<controlActivation>().canClickEvenIfNotReady = true;
		selected.clone.SendMessage("Tap");
		yield return new WaitForSeconds(0.2f);
		ControlInAppFlow.BuyFullVersion();
		yield return new WaitForSeconds(1);
		readyToGo = true;
	}
	
	void DisableObjects(){
		int l = toDisable.Length;
		for( i = 0; i < l; i++){
			toDisable[i].SetActive(false);
		}
	}
	
	void EnableObjects(){
		int l = toEnable.Length;
		for( i = 0; i < l; i++){
			toEnable[i].SetActive(true);
		}
	}
}
