/*
 * When the localPositionAnimation first reports reached, this moves Amy-Final and the
 * CameraAmy.cameraDir camera to fixed positions. It swaps the CASTELO scenery's material for a
 * Resources one and plays a sound loaded in OnEnable. The old Amy position, camera position,
 * positionOnIdle and material are saved in fields and restored by OnDisable.
 */
using UnityEngine;

public class c5e19f5 : MonoBehaviour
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
    private AudioClip somBatida;

    private void OnEnable()
    {
        this.animation = this.GetComponent<localPositionAnimation>();
        this.somBatida = Resources.Load<AudioClip>("eventos/customizados/c5e19f5_som");
    }

    private void Update()
    {
        if (!this.animation.reached || this.played)
            return;
        this.played = true;
        this.amy = GameObject.Find("Amy-Final");
        this.oldAmyPos = this.amy.transform.position;
        this.amy.transform.position = new Vector3(-33.85397f, -2.108795f, 100f);
        this.camera = CameraAmy.cameraDir;
        // Returning here skips both the scenery and the sound when there is no camera object.
        if ((Object)this.camera == (Object)null)
            return;
        this.oldCameraPos = this.camera.transform.position;
        this.oldCameraIdlePos = this.camera.GetComponent<CameraAmy>().positionOnIdle;
        this.camera.transform.position = new Vector3(-41f, 11.4982f, -10.83446f);
        this.camera.GetComponent<CameraAmy>().positionOnIdle = this.camera.transform.position;
        Transform cena = GameObject.Find("Cenas").transform.Find("CASTELO");
        this.cenarioCasa = (Object)cena != (Object)null ? cena.gameObject : null;
        // Unlike the camera step, a missing CASTELO object does not return early, so the sound
        // below still plays.
        if ((Object)this.cenarioCasa != (Object)null)
        {
            this.cenaDaCasa = this.cenarioCasa.renderer.material;
            Material material = Resources.Load<Material>("eventos/customizados/Materials/c5e19f5_fundo");
            if ((Object)material != (Object)null)
                this.cenarioCasa.renderer.material = material;
        }
        if (!((Object)this.somBatida != (Object)null))
            return;
        AudioSource.PlayClipAtPoint(this.somBatida, Vector3.zero);
    }

    private void OnDisable()
    {
        // If Update never ran its setup, amy is null and nothing is restored; the material and
        // camera checks below match how far Update got.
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
