/*
 * Once the localPositionAnimation on this object reports reached, a one-time setup moves the
 * Amy-Final object and the CameraAmy.cameraDir camera to fixed positions. It then swaps the
 * material of the CASA child under Cenas for one loaded from Resources. Each value it replaces is
 * first saved in a field, and OnDisable writes the saved values back. The steps run in a fixed
 * order with early returns, so without a camera object the scenery is left unchanged.
 */
using UnityEngine;

public class c2e1f2 : MonoBehaviour
{
    private GameObject cenarioCasa;
    private Material cenaDaCasa;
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
        // Set before any lookup, so the setup runs at most once per instance even when a later
        // step returns early.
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
        // Copies the new position into positionOnIdle so the two agree; the old positionOnIdle was
        // saved just above for OnDisable.
        this.camera.GetComponent<CameraAmy>().positionOnIdle = this.camera.transform.position;
        Transform cena = GameObject.Find("Cenas").transform.Find("CASA");
        this.cenarioCasa = (Object)cena != (Object)null ? cena.gameObject : null;
        if (!((Object)this.cenarioCasa != (Object)null))
            return;
        this.cenaDaCasa = this.cenarioCasa.renderer.material;
        Material material = Resources.Load<Material>("eventos/customizados/Materials/c2e1f2_fundo");
        if (!((Object)material != (Object)null))
            return;
        this.cenarioCasa.renderer.material = material;
    }

    private void OnDisable()
    {
        // A null amy means the setup never ran, so nothing is restored.
        if ((Object)this.amy == (Object)null)
            return;
        this.amy.transform.position = this.oldAmyPos;
        if ((Object)this.cenarioCasa != (Object)null)
            this.cenarioCasa.renderer.material = this.cenaDaCasa;
        if ((Object)this.camera == (Object)null)
            return;
        this.camera.GetComponent<CameraAmy>().positionOnIdle = this.oldCameraIdlePos;
        this.camera.transform.position = this.oldCameraPos;
    }
}
