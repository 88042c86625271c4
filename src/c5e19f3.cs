/*
 * On the first frame the localPositionAnimation reports reached, this moves Amy-Final to a fixed
 * position and gives the CASTELO scenery a material loaded from Resources. The old position and
 * material are kept so OnDisable can restore them. The camera is left as it is.
 */
using UnityEngine;

public class c5e19f3 : MonoBehaviour
{
    private GameObject cenarioCasa;
    private Material cenaDaCasa;
    private GameObject amy;
    private Vector3 oldAmyPos;
    private localPositionAnimation animation;
    private bool played;

    private void OnEnable()
    {
        this.animation = this.GetComponent<localPositionAnimation>();
    }

    private void Update()
    {
        if (!this.animation.reached || this.played)
            return;
        this.played = true;
        this.amy = GameObject.Find("Amy-Final");
        this.oldAmyPos = this.amy.transform.position;
        this.amy.transform.position = new Vector3(-33.85397f, -2.108795f, 100f);
        Transform cena = GameObject.Find("Cenas").transform.Find("CASTELO");
        this.cenarioCasa = (Object)cena != (Object)null ? cena.gameObject : null;
        if (!((Object)this.cenarioCasa != (Object)null))
            return;
        this.cenaDaCasa = this.cenarioCasa.renderer.material;
        Material material = Resources.Load<Material>("eventos/customizados/Materials/c5e19f3_fundo");
        // A missing material leaves the scenery unchanged, and restoring the saved material later
        // is then a no-op.
        if (!((Object)material != (Object)null))
            return;
        this.cenarioCasa.renderer.material = material;
    }

    private void OnDisable()
    {
        if ((Object)this.amy == (Object)null)
            return;
        this.amy.transform.position = this.oldAmyPos;
        if (!((Object)this.cenarioCasa != (Object)null))
            return;
        this.cenarioCasa.renderer.material = this.cenaDaCasa;
    }
}
