/*
 * On the first frame the localPositionAnimation reports reached, this moves Amy-Final and the
 * CameraAmy.cameraDir camera to fixed positions. It then gives the CASTELO scenery under Cenas a
 * material from Resources. Every replaced value is saved beforehand, and OnDisable writes back
 * those that were changed. A missing camera ends the setup before the scenery step.
 */
using UnityEngine;

public class c5e19f2 : MonoBehaviour
{
    private GameObject cenarioCastelo;
    private Material cenaDoCastelo;
    private GameObject amy;
    private Vector3 oldAmyPos;
    private GameObject camera;
    private Vector3 oldCameraPos;
    private Vector3 oldCameraIdlePos;
    private bool played;
    private localPositionAnimation animation;

    private void OnEnable()
    {
        this.animation = this.GetComponent<localPositionAnimation>();
    }

    private void Update()
    {
        if (!this.animation.reached || this.played)
            return;
        // Set first, so the setup happens once per instance even if a later step returns early.
        this.played = true;
        this.amy = GameObject.Find("Amy-Final");
        this.oldAmyPos = this.amy.transform.position;
        this.amy.transform.position = new Vector3(-33.85397f, -2.108795f, 100f);
        this.camera = CameraAmy.cameraDir;
        if ((Object)this.camera == (Object)null)
            return;
        this.oldCameraPos = this.camera.transform.position;
        this.oldCameraIdlePos = this.camera.GetComponent<CameraAmy>().positionOnIdle;
        this.camera.transform.position = new Vector3(-41f, 11.4982f, -10.83446f);
        // positionOnIdle is set to the new position; its old value was saved above for OnDisable.
        this.camera.GetComponent<CameraAmy>().positionOnIdle = this.camera.transform.position;
        Transform cena = GameObject.Find("Cenas").transform.Find("CASTELO");
        this.cenarioCastelo = (Object)cena != (Object)null ? cena.gameObject : null;
        if (!((Object)this.cenarioCastelo != (Object)null))
            return;
        this.cenaDoCastelo = this.cenarioCastelo.renderer.material;
        Material material = Resources.Load<Material>("eventos/customizados/Materials/c5e19f2_fundo");
        if (!((Object)material != (Object)null))
            return;
        this.cenarioCastelo.renderer.material = material;
    }

    private void OnDisable()
    {
        // amy is only set by the setup, so null means there is nothing to undo.
        if ((Object)this.amy == (Object)null)
            return;
        this.amy.transform.position = this.oldAmyPos;
        if ((Object)this.cenarioCastelo != (Object)null)
            this.cenarioCastelo.renderer.material = this.cenaDoCastelo;
        if ((Object)this.camera == (Object)null)
            return;
        this.camera.GetComponent<CameraAmy>().positionOnIdle = this.oldCameraIdlePos;
        this.camera.transform.position = this.oldCameraPos;
    }
}
