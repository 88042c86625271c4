/*
 * Drives a horizontal alpha slider. While the handle is held it follows the mouse x, and val
 * becomes the handle's position within the range. Every frame val is written as the alpha of the
 * material on the static editing object.
 */
using UnityEngine;

public class ChangeAlphaOnSlider : MonoBehaviour {
    public static GameObject editing;
    
    public float     maxY;
    public float     minY;
    
         float     innerMax;
    
    public float     val;
    
    void Start() {
        innerMax = maxY - minY;
    }
    
    void OnEnable() {
        Vector3 x = transform.localPosition;
        x.x = maxY;
        transform.localPosition = x;
        
        val = 1f;
        // Enabling resets the handle to full opacity and hides the parent slider again.
        transform.parent.gameObject.SetActive(false);
    }
    
    public bool hold;
    
    void Update() {
        
        if(hold) {
            Vector3 x = transform.localPosition;
            
            Vector3 posicaoNoMundo = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
            x.x = (posicaoNoMundo.x - transform.parent.localPosition.x);
            
            // Mathf.Clamp takes min then max, so maxY is the low bound. val is 1 at maxY and 0 at
            // minY: with maxY -2 and minY 2, x 0 gives (0 - 2) / -4 = 0.5.
            x.x = Mathf.Clamp(x.x, maxY, minY);
            
            transform.localPosition = x;
            
            if(innerMax != 0) {
                val = (transform.localPosition.x - minY) / innerMax;
            } else {
                val = 1;
            }
            
            if(Input.GetMouseButtonUp(0)) {
                hold = false;
            }
        }
        
        if(editing != null) {
            Color c = editing.renderer.material.color;
            c.a = val;
            editing.renderer.material.color = c;
        }
    }
    
    void OnMouseDown() {
        hold = true;
    }
}
