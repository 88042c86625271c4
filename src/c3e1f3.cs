/*
 * Runs a timed scene step while the CameraAmy.cameraDir object is kept inactive. On the first
 * reached frame, Update hides Amy-Final, gives the ESCOLA scenery a Resources material and
 * switches the background AudioSource to another clip. Two seconds later it sends Avancar a
 * simulated click. OnDisable puts back the material, Amy, the message box renderer and the
 * background clip.
 */
using UnityEngine;

public class c3e1f3 : MonoBehaviour
{
    private float timeToPress = 2f;
    private float innerTimer;
    private GameObject avancar;
    private localPositionAnimation animation;
    public bool played;
    /// <summary>
    /// 1 keeps the auto-press in Update idle; it becomes 0 only when FundoMensagem exists on the
    /// reached frame, and returns to 1 after the press.
    /// </summary>
    private int estado = 1;
    private Material oldCasaTexture;
    private AudioClip clip;
    private AudioClip backgroundClip;
    private AudioSource background;
    private GameObject casa;
    private GameObject amy;

    private void OnEnable()
    {
        this.animation = this.GetComponent<localPositionAnimation>();
        this.amy = GameObject.Find("Amy-Final");
        this.background = GameObject.Find("background").audio;
        // The clip in use at enable time is kept so OnDisable can switch back to it.
        this.backgroundClip = this.background.clip;
        // Without the camera object the camera, the message box and Avancar are left as they are.
        if (!((Object)CameraAmy.cameraDir != (Object)null))
            return;
        CameraAmy.cameraDir.SetActive(false);
        this.transform.Find("FundoMensagem").renderer.enabled = false;
        this.transform.Find("Avancar").renderer.enabled = false;
        this.transform.Find("Avancar").collider.enabled = false;
    }

    private void Update()
    {
        if (this.animation.reached && !this.played)
        {
            this.played = true;
            Transform transform1 = this.transform.FindChild("FundoMensagem");
            this.amy.SetActive(false);
            // Amy is hidden even without FundoMensagem; only the scenery, audio and auto-press
            // depend on that child.
            if ((Object)transform1 != (Object)null)
            {
                Transform cena = GameObject.Find("Cenas").transform.Find("ESCOLA");
                this.casa = (Object)cena != (Object)null ? cena.gameObject : null;
                if ((Object)this.casa != (Object)null)
                {
                    this.oldCasaTexture = this.casa.renderer.material;
                    Material material = Resources.Load<Material>("eventos/customizados/Materials/c3e1f3_fundo");
                    if ((Object)material != (Object)null)
                        this.casa.renderer.material = material;
                }
                this.clip = Resources.Load<AudioClip>("eventos/customizados/c3e1f3_som");
                if ((Object)this.clip != (Object)null)
                {
                    if (this.background.isPlaying)
                        this.background.Pause();
                    this.background.clip = this.clip;
                    this.background.Play();
                }
                Transform transform2 = this.transform.FindChild("Avancar");
                this.avancar = transform2.gameObject;
                this.avancar.renderer.enabled = false;
                this.transform.Find("Texto").renderer.enabled = false;
                this.estado = 0;
            }
        }
        else if (!this.played && !this.animation.reached && (Object)CameraAmy.cameraDir != (Object)null)
            CameraAmy.cameraDir.SetActive(false);
        // Before the reached frame, the branch above deactivates the camera object again on every
        // frame. From here, with estado 0, innerTimer adds up frame times, and after just over 2
        // seconds the click is sent once.
        if (this.estado != 0 || !this.animation.reached)
            return;
        this.innerTimer += Time.deltaTime;
        if ((double)this.innerTimer <= (double)this.timeToPress)
            return;
        this.avancar.SendMessage("OnMouseUpAsButton");
        this.estado = 1;
    }

    private void OnDisable()
    {
        // oldCasaTexture is only set when ESCOLA was found, so a non-null value also means casa is
        // set.
        if ((Object)this.oldCasaTexture != (Object)null)
            this.casa.renderer.material = this.oldCasaTexture;
        if ((Object)this.amy != (Object)null)
            this.amy.SetActive(true);
        if ((Object)CameraAmy.cameraDir != (Object)null)
            this.transform.Find("FundoMensagem").renderer.enabled = true;
        // The background is only switched back when the replacement clip was loaded, the only case
        // in which it was changed.
        if (!((Object)this.clip != (Object)null))
            return;
        if (this.background.isPlaying)
            this.background.Pause();
        this.background.clip = this.backgroundClip;
        this.background.Play();
    }
}
