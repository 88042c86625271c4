/*
 * Runs a scripted scene tied to a localPositionAnimation on the same object. While the move runs,
 * the camera direction object stays hidden. On arrival, Amy-Final is hidden, the ESCOLA scene
 * texture is swapped for a custom background, and the advance button and text are hidden. After
 * timeToPress seconds the advance button is pressed automatically. Disabling restores the texture
 * and shows Amy and the message background again.
 */
using UnityEngine;

public class c1e1f1 : MonoBehaviour {
	float innerTimer = 0;
	/// <summary>
	/// Starts at 1 so the auto-press waits until the arrival branch sets it to 0, and it goes back
	/// to 1 after a single press.
	/// </summary>
	int estado = 1;
	public bool played = false;
	localPositionAnimation animation;
	float timeToPress = 1.5f;
	GameObject avancar;
	Texture oldCasaTexture;
	GameObject casa;
	GameObject amy;
	
	void OnEnable(){
		animation = this.GetComponent<localPositionAnimation>();
		amy = GameObject.Find("Amy-Final");
		if(CameraAmy.cameraDir!=null){
			CameraAmy.cameraDir.SetActive(false);
			transform.Find("FundoMensagem").renderer.enabled = false;
			transform.Find("Avancar").renderer.enabled = false;
			transform.Find("Avancar").collider.enabled = false;
		}
	}
	
	
	
	void Update () {
		if(animation.reached && !played)
		{	played = true;
			Transform safe1 = transform.FindChild("FundoMensagem");
			amy.SetActive(false);			
			if(safe1!=null)
			{
				Transform cena = GameObject.Find("Cenas").transform.Find("ESCOLA");
				casa = cena!=null ? cena.gameObject : null;
				if(casa!=null)
				{	oldCasaTexture = casa.renderer.material.mainTexture;
					Texture loadedTexture = Resources.Load<Texture>("eventos/customizados/c1e1f1_fundo");
					if(loadedTexture!=null){
						casa.renderer.material.mainTexture = loadedTexture;
					}
				}
				avancar = transform.FindChild("Avancar").gameObject;
				avancar.renderer.enabled = false;
				transform.Find("Texto").renderer.enabled = false;
				
				estado = 0;
			}
		}else if(!played && !animation.reached && CameraAmy.cameraDir!=null){
			CameraAmy.cameraDir.SetActive(false);
		}
		if(estado == 0 && animation.reached){
			innerTimer += Time.deltaTime;
			if(innerTimer>timeToPress){
				avancar.SendMessage("OnMouseUpAsButton");			
				estado = 1;
			}
		}
	}
	void OnDisable(){
		if(oldCasaTexture!=null){
			casa.renderer.material.mainTexture = oldCasaTexture;			
		}
		if(amy !=null){
			amy.SetActive(true);	
		}
		if(CameraAmy.cameraDir!=null){
			transform.Find("FundoMensagem").renderer.enabled = true;
		}
	}
}
