/*
 * Eases a camera toward positionOnIdle while estado is 0 and toward positionOnLeave while it is 1,
 * using a 0.1-second SmoothDamp. Other values leave it where it is. Start finds and disables the
 * two shared side cameras, and when adeptToCamera is set it matches this camera's viewport height
 * to adeptCamera's.
 */
using UnityEngine;

public class CameraAmy: MonoBehaviour {

    public static GameObject cameraEsq;
    public static GameObject cameraDir;
    public bool adeptToCamera = false;
    public Camera adeptCamera;
    public float rectY = 0.138f;
    public Vector3 positionOnEnter;
    public Vector3 positionOnIdle;
    public Vector3 positionOnLeave;
    private Vector3 speedRef;
    public int estado = 0;

    public void Start () 
    {
        // The side cameras are static, so only the first instance looks them up and disables them.
        // Later instances reuse the stored references.
        if(cameraEsq == null)
        {
            cameraEsq = GameObject.Find("AmyCameraEsq");
            cameraEsq.SetActive(false);
        }
        if(cameraDir == null)
        {
            cameraDir = GameObject.Find("AmyCameraDir");
            cameraDir.SetActive(false);
        }
        if(adeptToCamera)
        {
            Rect rect = camera.rect;
            rect.height = adeptCamera.rect.height;
            // Example: adept height 0.8, y 0.1 and rectY 0.138 give y = 0.8*0.138 + 0.1 = 0.2104.
            rect.y = (adeptCamera.rect.height * rectY) + adeptCamera.rect.y;
            camera.rect = rect;
        }
    }

    void Update()
    {
        if(estado == 0)
        {
            transform.position = Vector3.SmoothDamp(transform.position, positionOnIdle, ref speedRef, 0.1f);
        }
        else if(estado == 1)
        {
            transform.position = Vector3.SmoothDamp(transform.position, positionOnLeave, ref speedRef, 0.1f);
        }
    }
}
