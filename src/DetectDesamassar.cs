/*
 * Counts up-and-down strokes. Each point's step from the previous one is added to a segment, and
 * when the vertical direction flips, a segment longer than 10 screen units is recorded. A batch
 * that records at least one segment fires callback once.
 */
using UnityEngine;
using System.Collections;

public class DetectDesamassar : DetectGesture {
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
                
                // While oldPoint stays at zero, deltaPoints is the raw point, so direction is the
                // step from the previous point. For example, steps of 6 and 6 upward and then a
                // step down record a 12-unit segment.
                direction = deltaPoints - oldDelta;
                
                if((oldDirection.y > 0 && direction.y < 0) || (oldDirection.y < 0 && direction.y > 0)) {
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
                if(callback != null) callback.Invoke();
                retas = new ArrayList();
            }
            
            v3PointsOfGesture = new ArrayList();
        }
    }
}
