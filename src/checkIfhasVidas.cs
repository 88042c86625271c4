/*
 * On a tap, reloads the in-game scene. If the full version is not bought and no lives remain, it
 * spawns the lives-timer popup instead, and that popup's button later calls LoadIt here.
 */
using UnityEngine;

public class checkIfhasVidas : MonoBehaviour {
	
	public void OnMouseUpAsButton(){
		if(!ControlInAppFlow.AlreadyBought() && AmyPersistentData.instance.vidas<=0){
			GameObject safe = (GameObject) Instantiate(Resources.Load("prefabs/VidasTimerHolder"), new Vector3(0,0,2), Quaternion.identity);
			safe.transform.Find("botao").GetComponent<botaoEsperar>().scriptLoadMission = this;
		}
		else{
			reloadMap();
		}
	}
	
	public void reloadMap(){
		loadScene nextScene = gameObject.AddComponent<loadScene>();
		nextScene.sceneName = "in-game";
		resetSelected resetarSelecionado = gameObject.AddComponent<resetSelected>();
		resetarSelecionado.OnMouseUpAsButton();
		nextScene.OnMouseUpAsButton();
	}
	public void LoadIt(){
		reloadMap();
	}
}
