/*
 * Pulses the scale of every enabled instance in step, since all share one static scale. Only the
 * controller instance moves it, smooth-damping toward 1.5 or 0.5 times its own start scale and
 * flipping the target every 0.35 seconds.
 */
using UnityEngine;

public class TutorialSeta : MonoBehaviour {


    public bool isController;
    Vector3 initialScale;
    public static float currentSizeMultiplier = .5f;
    static float timeToReach = .35f;


    void OnEnable()
    {
        // The start scale is read before being overwritten, and the shared scale applies at once
        // so the object joins the pulse.
        initialScale = this.transform.localScale;
        this.transform.localScale = currentScale;
    }

    static Vector3 scaleSpeed;
    static float innerTimer;

    static Vector3 currentScale;

    void Update()
    {
        this.transform.localScale = currentScale;
        if (isController)
        {
            currentScale = Vector3.SmoothDamp(currentScale, initialScale * (1+currentSizeMultiplier), ref scaleSpeed, timeToReach);
            innerTimer += Time.deltaTime;
            if (innerTimer > timeToReach)
            {
                currentSizeMultiplier *= -1;
                innerTimer = 0;
            }
        }


    }

}
