/*
 * Shows the player's life count from AmyPersistentData and refreshes it every tempoDeReload
 * seconds of fixed time. When the count rises above the last value seen, toActived is restarted as
 * a notice, the objects in ToActivedList are restarted and those in ToDisactivedList are hidden.
 * The notice is switched off again after afterThisDesactived seconds. Once the full version is
 * bought, the background texture is swapped.
 */
using UnityEngine;

public class atualizaVidas : MonoBehaviour {
	
	public TextMesh quantidadeTexto;
	public float tempoDeReload = 60;
	public float innerTimer = 0;
	public string ifPaiedTexture = "interface/result/vidas_pago";
	public GameObject toActived;
	public GameObject[] ToActivedList ;
	public GameObject[] ToDisactivedList;
	public float afterThisDesactived = 60;

	private float innerTimerToDesactived = 0;
	
	void FixedUpdate(){
		innerTimer+= Time.fixedDeltaTime;
		if(innerTimer>tempoDeReload){
			innerTimer = 0;
			atualizaQuantidadeDeVidas();
		}
		if(toActived!=null && toActived.activeSelf){
			innerTimerToDesactived+= Time.fixedDeltaTime;
			// The notice hides after afterThisDesactived seconds; the count starts again with each
			// notice.
			if(innerTimerToDesactived>afterThisDesactived){
				toActived.SetActive(false);
			}
		}
	}
	int oldVidas;
	void OnEnable(){
		// oldVidas is taken after the refill check and before the refresh, so lives gained while
		// disabled trigger no notice.
		if(AmyPersistentData.instance!=null){
			AmyPersistentData.instance.checkIfNewVidaAvaliable();
			oldVidas = AmyPersistentData.instance.vidas;
			
		}
		atualizaQuantidadeDeVidas();
	}
	
	void atualizaQuantidadeDeVidas(){
		if(AmyPersistentData.instance!=null){
			AmyPersistentData.instance.checkIfNewVidaAvaliable();
			quantidadeTexto.text = AmyPersistentData.instance.vidas.ToString();
			for(int i=0;i<quantidadeTexto.transform.childCount;i++){
					quantidadeTexto.transform.GetChild(i).GetComponent<TextMesh>().text = quantidadeTexto.text;
			} 
				if(toActived!=null && AmyPersistentData.instance.vidas> oldVidas)
				{	oldVidas = AmyPersistentData.instance.vidas;
					innerTimerToDesactived = 0;
					toActived.SetActive(false);
					// Switching it off first makes an already active notice go through its enable
					// logic again.
					toActived.SetActive(true);
					foreach(GameObject safe in ToActivedList){
						safe.SetActive(false);
						safe.SetActive(true);
					}
					foreach(GameObject safe in ToDisactivedList){
						safe.SetActive(false);
					}
				}
		}
		if(ControlInAppFlow.AlreadyBought()){
			// Fundo is looked up as a direct child, and the texture is loaded from Resources again
			// on every refresh.
			transform.Find("Fundo").renderer.material.mainTexture = Resources.Load<Texture>(ifPaiedTexture);
		}
	}
}
