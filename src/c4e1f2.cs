/*
 * On the first frame the localPositionAnimation reports reached, this deactivates Amy-Final and
 * gives the GALERIAS scenery under Cenas a Resources material. The objects and the previous
 * material are kept in static fields. There is no OnDisable here: c4e1f11 reads these fields to
 * restore them when it is disabled.
 */
using UnityEngine;

public class c4e1f2 : MonoBehaviour
{
    private float innerTimer;
    private GameObject avancar;
    private localPositionAnimation animation;
    public bool played;
    public static Material oldGaleriasTexture;
    public static GameObject casa;
    public static GameObject amy;

    private void OnEnable()
    {
        this.animation = this.GetComponent<localPositionAnimation>();
        c4e1f2.amy = GameObject.Find("Amy-Final");
    }

    private void Update()
    {
        if (!this.animation.reached || this.played)
            return;
        this.played = true;
        Transform transform1 = this.transform.FindChild("FundoMensagem");
        c4e1f2.amy.SetActive(false);
        // Amy is deactivated before this check, so it stays hidden even when FundoMensagem is
        // missing.
        if (!((Object)transform1 != (Object)null))
            return;
        c4e1f2.casa = GameObject.Find("Cenas").transform.Find("GALERIAS").gameObject;
        if (!((Object)c4e1f2.casa != (Object)null))
            return;
        c4e1f2.oldGaleriasTexture = c4e1f2.casa.renderer.material;
        Material material = Resources.Load<Material>("eventos/customizados/Materials/c4e1f2_fundo");
        if (!((Object)material != (Object)null))
            return;
        c4e1f2.casa.renderer.material = material;
    }
}
