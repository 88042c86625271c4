/*
 * Button on the lives-timer popup. Its label turns into the translated "Jogar" once lives are
 * available, and a tap then destroys the popup and sends LoadIt to scriptLoadMission. Otherwise a
 * tap opens the full-version purchase, and while the button is enabled a successful purchase also
 * sends LoadIt.
 */
using UnityEngine;

public class botaoEsperar : MonoBehaviour {
public Component scriptLoadMission;
	public void FixedUpdate () {
		if(AmyPersistentData.instance.vidas>0 && GetComponent<TextMesh>().text!=Translator.text("Jogar"))
		{
			GetComponent<TextMesh>().text=Translator.text("Jogar");
			for(int i=0;i< transform.childCount;i++){
				transform.GetChild(i).GetComponent<TextMesh>().text = GetComponent<TextMesh>().text;
			}
		}
	}
	
		public void OnMouseUpAsButton(){
		if(scriptLoadMission!=null && AmyPersistentData.instance.vidas>0){
			Destroy(transform.parent.gameObject);
			scriptLoadMission.SendMessage("LoadIt");
		}
		else{
			ControlInAppFlow.BuyFullVersion();
		}
	}	
	
	
	public void OnEnable(){
		ControlInAppFlow.callBackOnSuccess += OnSuccessBuy;
	}
	
	public void OnDisable(){
		ControlInAppFlow.callBackOnSuccess -= OnSuccessBuy;	
	}
	
	public void OnSuccessBuy(){
		scriptLoadMission.SendMessage("LoadIt");
	}
}
