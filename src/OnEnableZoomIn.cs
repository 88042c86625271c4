/*
 * Plays a one-shot scale pop each time the object is enabled. It shrinks to zero, waits
 * timeBeforeStart, eases up to crescente, holds for tempoEsperando, then eases to final and stops.
 * Update advances estado from 0 to the resting value 4, which no branch handles, and innerTimer
 * restarts at each change.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;



public class OnEnableZoomIn : MonoBehaviour {




	private int estado;

    private Vector3 speedVector;
    private float innerTimer;

    public float crescente;
    public float final;
    public float tempoCrescendo = 0.1f;
    public float tempoEsperando = 0.1f;
    public float tempoDiminuindo = 0.1f;
    public float timeBeforeStart = 0.5f;



    void OnEnable()
    {
        estado = 0;
        innerTimer = 0;

        this.transform.localScale = Vector3.zero;
    }

    void Update() {

        innerTimer += Time.deltaTime;

        if (estado == 0)
        {

            // With the default timings, the pop ends about 0.5 + 0.1 + 0.1 + 0.1 = 0.8 seconds
            // after enabling.
            if (innerTimer > timeBeforeStart)
            {

                this.transform.localScale = Vector3.zero;

                innerTimer = 0;
                estado = 1;
            }
        }
        else if (estado == 1)
        {
            this.transform.localScale = Vector3.SmoothDamp(this.transform.localScale, Vector3.one * crescente, ref speedVector, tempoCrescendo);

            if (innerTimer > tempoCrescendo)
            {
                // SmoothDamp with a smoothTime equal to the phase length stops short of its
                // target, so the scale is snapped to the exact value here.
                this.transform.localScale = Vector3.one * crescente;
                speedVector = Vector3.zero;
                innerTimer = 0;
                estado = 2;
            }
        }
        else if (estado == 2)
        {

            if (innerTimer > tempoEsperando)
            {


                innerTimer = 0;
                estado = 3;
            }
        }
        else if (estado == 3)
        {
            this.transform.localScale = Vector3.SmoothDamp(this.transform.localScale, Vector3.one * final, ref speedVector, tempoDiminuindo);

            if (innerTimer > tempoDiminuindo)
            {
                this.transform.localScale = Vector3.one*final;

                innerTimer = 0;
                estado = 4;
            }
        }
        
    }
    

}
