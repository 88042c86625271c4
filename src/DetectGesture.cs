/*
 * Base for touch gestures that follows only the first touch. It clears the points when the touch
 * begins, adds the touch position every frame, and hands the points to processPoints on movement
 * and on end or cancel. Subclasses detect their gesture in processPoints and invoke callback,
 * which challenge popups subscribe to.
 */
using UnityEngine;
using System.Collections;

public class DetectGesture : MonoBehaviour {
    public delegate void Callback();
    
    protected ArrayList v3PointsOfGesture = new ArrayList();
    
    public Callback callback;
    
    void Update () {
        if(Input.touchCount > 0) {
            
            Touch t = Input.GetTouch (0);
            if(t.phase == TouchPhase.Began) {
                cleanUp();
            }
            v3PointsOfGesture.Add(t.position);
            if(t.phase == TouchPhase.Moved) {
                processPoints();
            } else if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
                processPoints();
                cleanUp();
            }
        }
    }
    
    protected virtual void processPoints() {
    }
    
    protected virtual void cleanUp() {
        v3PointsOfGesture = new ArrayList();
    }
}
