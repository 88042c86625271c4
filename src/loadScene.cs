using UnityEngine;

/// <summary>
/// Script usado nos botões que mandam o user de uma tela para outra com
/// efeito de loading.
/// </summary>
public class loadScene : MonoBehaviour 
{
	public string sceneName;
	public void OnMouseUpAsButton()
	{
		// The loading overlay must exist in every scene that uses this; its collider blocks input
		// while the level loads.
		GameObject loading = GameObject.Find("Loading");
		loading.transform.Find("Fundo").renderer.enabled = true;
		loading.transform.Find("Fundo").collider.enabled =true;
		loading.transform.Find("Texto").renderer.enabled = true;
		Application.LoadLevel(sceneName);
	}
}
