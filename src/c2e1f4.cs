/*
 * On the first frame the localPositionAnimation on this object reports reached, this moves
 * Amy-Final and the CameraAmy.cameraDir camera to fixed positions. It then replaces the CASA
 * scenery's material under Cenas with one from Resources. The old Amy position, camera position,
 * positionOnIdle and material are kept in fields, and OnDisable restores whichever of them Update
 * got as far as changing.
 */
using UnityEngine;

public class c2e1f4 : MonoBehaviour
{
    private GameObject cenarioCasa;
    private Material cenaDaCasa;
    private GameObject amy;
    private Vector3 oldAmyPos;
    private GameObject camera;
    private Vector3 oldCameraPos;
    private Vector3 oldCameraIdlePos;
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
        // The previous position is read first so OnDisable can return Amy to it.
        this.oldAmyPos = this.amy.transform.position;
        this.amy.transform.position = new Vector3(-33.85397f, -2.108795f, 100f);
        this.camera = CameraAmy.cameraDir;
        // Without a camera object the method returns here, before the scenery lookup, so the CASA
        // material is not changed.
        if ((Object)this.camera == (Object)null)
            return;
        this.oldCameraPos = this.camera.transform.position;
        this.oldCameraIdlePos = this.camera.GetComponent<CameraAmy>().positionOnIdle;
        this.camera.transform.position = new Vector3(-41f, 11.4982f, -10.83446f);
        this.camera.GetComponent<CameraAmy>().positionOnIdle = this.camera.transform.position;
        Transform cena = GameObject.Find("Cenas").transform.Find("CASA");
        this.cenarioCasa = (Object)cena != (Object)null ? cena.gameObject : null;
        if (!((Object)this.cenarioCasa != (Object)null))
            return;
        this.cenaDaCasa = this.cenarioCasa.renderer.material;
        Material material = Resources.Load<Material>("eventos/customizados/Materials/c2e1f4_fundo");
        if (!((Object)material != (Object)null))
            return;
        this.cenarioCasa.renderer.material = material;
    }

    private void OnDisable()
    {
        if ((Object)this.amy == (Object)null)
            return;
        this.amy.transform.position = this.oldAmyPos;
        if ((Object)this.cenarioCasa != (Object)null)
            this.cenarioCasa.renderer.material = this.cenaDaCasa;
        // The camera fields are only filled when a camera was found, so a null camera skips their
        // restore.
        if ((Object)this.camera == (Object)null)
            return;
        this.camera.GetComponent<CameraAmy>().positionOnIdle = this.oldCameraIdlePos;
        this.camera.transform.position = this.oldCameraPos;
    }
}
