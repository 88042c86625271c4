/*
 * Each frame, sizes the level bar's fill to xp/xpToUp of the background width and shows the
 * current level number.
 */
using UnityEngine;

public class BarraDeLevel : MonoBehaviour {

    public GameObject barraFill;
    public GameObject barraBack;

    public TextMesh levelNumero;

    AmyPersistentData data;

    float scaleX;


	public void Start () {
        data = AmyPersistentData.instance;
        scaleX = barraBack.transform.localScale.x;
	}
	
	public void Update () {
        // With xp 40 and xpToUp 100 the fill is 0.4 of the width. Its centre sits at 0.2 of the
        // width, so it grows from the left.
        float xpPct = (float)data.xp / (float)data.xpToUp;
        barraFill.transform.localScale = new Vector3(scaleX * xpPct , 0.82f,1);
        barraFill.transform.localPosition = new Vector3(scaleX * xpPct * 0.5f, 0 ,-1);
        barraFill.renderer.material.SetTextureScale("_MainTex", new Vector2(xpPct * 1, 1));
        levelNumero.text = data.level.ToString();
    }
}
