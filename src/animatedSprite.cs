/*
 * Steps a sprite-sheet texture offset every timePerFrame seconds, moving tilingX along the sheet
 * per frame and wrapping to frame 0 after totalFrames frames.
 */
using UnityEngine;

public class animatedSprite : MonoBehaviour {

	public float tilingX = 0;
	public float timePerFrame = 0.1f;
	public int currentFrame = 0;
	public int totalFrames = 18;
	float innerTimer=0;
	void Update () {
		innerTimer+= Time.deltaTime;
		if(innerTimer>timePerFrame){
			innerTimer = 0;
			 GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(currentFrame++ *tilingX, 1)); 
			if(currentFrame >= totalFrames)
			{
				currentFrame= 0;
			}
		}
	}
}
