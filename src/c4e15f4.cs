/*
 * As soon as it is enabled, this hides the message box, Avancar and the text, and plays a sound.
 * It then sends Avancar a simulated click 1.5 seconds after the localPositionAnimation reports
 * reached.
 */
using UnityEngine;

public class c4e15f4 : MonoBehaviour
{
    private float timeToPress = 1.5f;
    private float innerTimer;
    private GameObject avancar;
    private localPositionAnimation animation;
    private int estado = 1;

    private void OnEnable()
    {
        Transform transform1 = this.transform.FindChild("FundoMensagem");
        // With no FundoMensagem child nothing else happens: no sound plays, and estado stays 1, so
        // Update does nothing.
        if (!((Object)transform1 != (Object)null))
            return;
        transform1.renderer.enabled = false;
        AudioClip clip = Resources.Load<AudioClip>("eventos/customizados/c4e15f4_som");
        if ((Object)clip != (Object)null)
            AudioSource.PlayClipAtPoint(clip, Vector3.zero);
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
        this.innerTimer += Time.deltaTime;
        if ((double)this.innerTimer <= (double)this.timeToPress)
            return;
        // Setting estado to 1 makes the click happen only once.
        this.avancar.SendMessage("OnMouseUpAsButton");
        this.estado = 1;
    }
}
