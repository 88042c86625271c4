/*
 * When the localPositionAnimation on this object first reports reached, this moves the Amy-Final
 * object to a fixed position. It also gives the CASA scenery under Cenas a material from
 * Resources. The previous position and material are saved so OnDisable can put them back. The
 * camera is not touched.
 */
using UnityEngine;

public class c2e1f3 : MonoBehaviour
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
        Transform cena = GameObject.Find("Cenas").transform.Find("CASA");
        this.cenarioCasa = (Object)cena != (Object)null ? cena.gameObject : null;
        if (!((Object)this.cenarioCasa != (Object)null))
            return;
        this.cenaDaCasa = this.cenarioCasa.renderer.material;
        Material material = Resources.Load<Material>("eventos/customizados/Materials/c2e1f3_fundo");
        // Resources.Load yields null for a missing asset; the original material then stays, and
        // restoring it in OnDisable changes nothing.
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
