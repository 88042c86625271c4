/*
 * Plays a short shake on this object. Enabling it vibrates the device. When the object comes
 * within 0.1 of the localPositionAnimation target, a sound plays and Update steps through states 0
 * to 3, rotating about z and snapping to a set angle after each timed step. OnEnable resets
 * estado, so each enable runs the shake again.
 */
using UnityEngine;

public class c4e5f3 : MonoBehaviour
{
    private int estado;
    private float innerTimer;
    private localPositionAnimation animation;
    private AudioClip somBatida;

    private void OnEnable()
    {
        this.estado = -1;
        this.innerTimer = 0.0f;
        this.animation = this.GetComponent<localPositionAnimation>();
        this.somBatida = Resources.Load<AudioClip>("eventos/customizados/c4e5f3_som");
        Handheld.Vibrate();
    }

    private void Update()
    {
        if (this.estado == -1 && (double)Vector3.Distance(this.transform.localPosition, this.animation.target) < 0.100000001490116)
        {
            this.estado = 0;
            if ((Object)this.somBatida != (Object)null)
                AudioSource.PlayClipAtPoint(this.somBatida, Vector3.zero);
        }
        if (this.estado == 0)
        {
            // Each step turns at 200 degrees a second for a set time, so the angle covered matches
            // the snap: 200 × 0.025 = 5 degrees here, then −10 to reach −5, +7.5 to reach 2.5, and
            // −2.5 to reach 0.
            this.transform.Rotate(0.0f, 0.0f, 200f * Time.deltaTime);
            this.innerTimer += Time.deltaTime;
            if ((double)this.innerTimer <= 0.0249999994784594)
                return;
            // Frames rarely end exactly at the time limit, so the angle is set outright to drop
            // the overshoot.
            this.transform.eulerAngles = new Vector3(0.0f, 0.0f, 5f);
            this.innerTimer = 0.0f;
            this.estado = 1;
        }
        else if (this.estado == 1)
        {
            this.transform.Rotate(0.0f, 0.0f, -200f * Time.deltaTime);
            this.innerTimer += Time.deltaTime;
            if ((double)this.innerTimer <= 0.0500000007450581)
                return;
            this.transform.eulerAngles = new Vector3(0.0f, 0.0f, -5f);
            this.innerTimer = 0.0f;
            this.estado = 2;
        }
        else if (this.estado == 2)
        {
            this.transform.Rotate(0.0f, 0.0f, 200f * Time.deltaTime);
            this.innerTimer += Time.deltaTime;
            if ((double)this.innerTimer <= 0.0374999977648258)
                return;
            this.transform.eulerAngles = new Vector3(0.0f, 0.0f, 2.5f);
            this.innerTimer = 0.0f;
            this.estado = 3;
        }
        else
        {
            // State 4 is the end: the object stays at 0 degrees and Update does nothing more.
            if (this.estado != 3)
                return;
            this.transform.Rotate(0.0f, 0.0f, -200f * Time.deltaTime);
            this.innerTimer += Time.deltaTime;
            if ((double)this.innerTimer <= 0.0124999997764826)
                return;
            this.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            this.innerTimer = 0.0f;
            this.estado = 4;
        }
    }
}
