/*
 * Counts side-to-side strokes the way DetectDesamassar counts vertical ones. Steps between points
 * are added to a segment, and a flip in horizontal direction records that segment if it is longer
 * than 10 screen units. Any batch with a recorded segment fires callback once.
 */
using UnityEngine;
using System.Collections;

public class DetectSecar : DetectGesture {
    protected ArrayList retas;
    protected Vector2 proximaReta;
    
    protected Vector2 oldPoint;
    
    public void Start() {
        retas = new ArrayList();
    }
    
    Vector2 deltaPoints;
    Vector2 direction;
    Vector2 oldDelta = Vector2.zero;
    
    Vector2 oldDirection = Vector2.zero;
    
    protected override void processPoints() {
        if(v3PointsOfGesture.Count > 0) {
            foreach(Vector2 newPoint in v3PointsOfGesture) {
                deltaPoints = newPoint - oldPoint;
                
                direction = deltaPoints - oldDelta;
                
                if((oldDirection.x > 0 && direction.x < 0) || (oldDirection.x < 0 && direction.x > 0)) {
                    // For example, steps of 4 and 4 to the right followed by a step left give a
                    // segment of length 8, which is dropped rather than recorded.
                    if(proximaReta.magnitude > 10) {
                        retas.Add(proximaReta);
                    }
                    proximaReta = Vector2.zero;
                } else {
                    proximaReta += direction;
                }

                if(direction.x != 0) {
                    oldDirection.x = direction.x;
                }
                
                if(direction.y != 0) {
                    oldDirection.y = direction.y;
                }
                
                oldDelta = deltaPoints;
            }
            
            if(retas.Count >= 1) {
                retas = new ArrayList();
                if(callback != null) callback.Invoke();
            }
            
            v3PointsOfGesture = new ArrayList();
        }
    }
}
