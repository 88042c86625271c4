/*
 * Detects circular wiping around this object. The angle of each touch point around the object's
 * screen position, taken once in Start, picks one of six 60-degree sectors. The first visit to a
 * sector fires callback. Once all six sectors have been visited they are cleared, so another lap
 * counts again.
 */
using UnityEngine;
using System.Collections;

public class DetectLavar : DetectGesture {
    public int[] sessions;
    public static int totalSessions = 6;
    Vector2 screenPoint;
    
    public void Start() {
        Vector3 p = Camera.main.WorldToScreenPoint(this.transform.position);
        screenPoint.x = p.x;
        screenPoint.y = p.y;
        
        resetSessions();
    }
    
    protected override void processPoints() {
        if(v3PointsOfGesture.Count > 0) {
            foreach(Vector2 newPoint in v3PointsOfGesture) {
                Vector2 tempScreenPoint = newPoint;
                Vector2 delta= tempScreenPoint - screenPoint;
                float angle = Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg;
                angle += 180;
                
                // Atan2 plus 180 gives 0 to 360, and 360/6 gives 60. An angle of 90 gives
                // ceil(1.5) - 1 = sector 1, and an angle of 360 gives sector 5.
                int currentSession = Mathf.CeilToInt(angle / (360/totalSessions)) - 1;
                
                if(sessions[currentSession] == 0) {
                    callback();
                }
                
                sessions[currentSession] = 1;
                
                bool allDone = true;
                for(int c = 0; c < totalSessions; c++) {
                    if(sessions[c] == 0) {
                        allDone = false; break;
                    }
                }
                
                if(allDone) {
                    resetSessions();
                }
            }
            
            v3PointsOfGesture = new ArrayList();
        }
    }
    
    void resetSessions() {
        sessions = new int[totalSessions];
    }
}
