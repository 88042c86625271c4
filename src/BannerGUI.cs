/*
 * Keeps one persistent banner object and draws its material's texture as a label at the
 * bottom-left, width by height pixels.
 */
using UnityEngine;

public class BannerGUI : MonoBehaviour {
	
	public static BannerGUI Instance;
	public bool isShowingAd = false;
	public GUIStyle textureStyle;
	public float height = 50;
	public float width = 320;
	
	void Awake()
	{
		// The first instance becomes the singleton. Any later duplicate is destroyed at once.
		if(BannerGUI.Instance == null)
		{
			DontDestroyOnLoad(gameObject);
			BannerGUI.Instance = this;
		}
		else
		{
			DestroyImmediate(gameObject);
		}
	}
	
	public void OnGUI()
	{
		GUI.Label(new Rect(0,Screen.height - height, width ,height), renderer.material.mainTexture, textureStyle);
	}
}
