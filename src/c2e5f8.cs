/*
 * On enable this hides the message box, the Avancar button and the text. Once the
 * localPositionAnimation reports reached, it plays a sound once and, after 1.5 seconds, sends
 * Avancar a simulated click.
 */
using UnityEngine;

public class c2e5f8 : MonoBehaviour
{
    private float innerTimer;
    private GameObject avancar;
    private localPositionAnimation animation;
    private bool played;
    private float timeToPress = 1.5f;
    private int estado = 1;

    private void OnEnable()
    {
        Transform transform1 = this.transform.FindChild("FundoMensagem");
        // Without a FundoMensagem child, estado stays 1 and animation stays unset; Update checks
        // estado first, so it returns before touching animation.
        if (!((Object)transform1 != (Object)null))
            return;
        transform1.renderer.enabled = false;
        this.avancar = this.transform.FindChild("Avancar").gameObject;
        this.avancar.renderer.enabled = false;
        this.avancar.collider.enabled = false;
        this.transform.Find("Texto").renderer.enabled = false;
        this.estado = 0;
        this.animation = this.GetComponent<localPositionAnimation>();
    }

    private void Update()
    {
        if (this.estado != 0 || !this.animation.reached)
            return;
        if (!this.played)
        {
            this.played = true;
            AudioClip clip = Resources.Load<AudioClip>("eventos/customizados/c2e5f8_som");
            if ((Object)clip != (Object)null)
                AudioSource.PlayClipAtPoint(clip, Vector3.zero);
        }
        this.innerTimer += Time.deltaTime;
        // At 60 frames per second, about 90 frames pass before innerTimer exceeds 1.5.
        if ((double)this.innerTimer <= (double)this.timeToPress)
            return;
        this.avancar.SendMessage("OnMouseUpAsButton");
        this.estado = 1;
    }
}
