/*
 * Runs a timed scene step with values shared through public static fields. On the first reached
 * frame, Update deactivates and moves Amy-Final. When FundoMensagem exists, it also swaps the CASA
 * material, moves the camera and plays a sound. Two seconds later Avancar gets a simulated click.
 * OnDisable only reactivates Amy; the saved position, camera values and material stay in the
 * static fields.
 */
using UnityEngine;

public class c5e1f14 : MonoBehaviour
{
    private float timeToPress = 2f;
    private float innerTimer;
    private GameObject avancar;
    private localPositionAnimation animation;
    public bool played;
    /// <summary>
    /// Starting at 1 keeps the auto-press idle until the reached frame sets it to 0.
    /// </summary>
    private int estado = 1;
    public static Material oldMansaoTexture;
    private GameObject casa;
    public static GameObject amy;
    public static GameObject camera;
    public static Vector3 oldAmyPos;
    public static Vector3 oldCameraPos;
    public static Vector3 oldCameraIdlePos;

    private void OnEnable()
    {
        this.animation = this.GetComponent<localPositionAnimation>();
        Transform transform = this.transform.FindChild("FundoMensagem");
        if ((Object)transform != (Object)null)
            transform.renderer.enabled = false;
        this.transform.Find("Avancar").renderer.enabled = false;
        this.transform.Find("Avancar").collider.enabled = false;
        c5e1f14.amy = GameObject.Find("Amy-Final");
    }

    private void Update()
    {
        if (this.animation.reached && !this.played)
        {
            this.played = true;
            Transform transform1 = this.transform.FindChild("FundoMensagem");
            c5e1f14.amy.SetActive(false);
            // Amy is deactivated before its position is saved and changed; the old position goes
            // to a static field that OnDisable does not use.
            c5e1f14.oldAmyPos = c5e1f14.amy.transform.position;
            c5e1f14.amy.transform.position = new Vector3(-33.85397f, -2.108795f, 100f);
            if ((Object)transform1 != (Object)null)
            {
                Transform cena = GameObject.Find("Cenas").transform.Find("CASA");
                this.casa = (Object)cena != (Object)null ? cena.gameObject : null;
                if ((Object)this.casa != (Object)null)
                {
                    c5e1f14.oldMansaoTexture = this.casa.renderer.material;
                    Material material = Resources.Load<Material>("eventos/customizados/Materials/c5e1f14_fundo");
                    if ((Object)material != (Object)null)
                        this.casa.renderer.material = material;
                }
                c5e1f14.camera = CameraAmy.cameraDir;
                if ((Object)c5e1f14.camera != (Object)null)
                {
                    c5e1f14.oldCameraPos = c5e1f14.camera.transform.position;
                    c5e1f14.oldCameraIdlePos = c5e1f14.camera.GetComponent<CameraAmy>().positionOnIdle;
                    c5e1f14.camera.transform.position = new Vector3(-41f, 11.4982f, -10.83446f);
                    c5e1f14.camera.GetComponent<CameraAmy>().positionOnIdle = c5e1f14.camera.transform.position;
                }
                AudioClip clip = Resources.Load<AudioClip>("eventos/customizados/c5e1f14_som");
                if ((Object)clip != (Object)null)
                    AudioSource.PlayClipAtPoint(clip, Vector3.zero);
            }
            // Set outside the FundoMensagem check, so the auto-press runs even without that child.
            this.estado = 0;
        }
        if (this.estado != 0 || !this.animation.reached)
            return;
        this.innerTimer += Time.deltaTime;
        if ((double)this.innerTimer <= (double)this.timeToPress)
            return;
        // Avancar is looked up by name at the moment of the click rather than through the avancar
        // field.
        this.transform.Find("Avancar").SendMessage("OnMouseUpAsButton");
        this.estado = 1;
    }

    private void OnDisable()
    {
        if (!((Object)c5e1f14.amy != (Object)null))
            return;
        c5e1f14.amy.SetActive(true);
    }
}
