/*
 * Destroys the assigned toDestroy object when a press is released over this object's collider.
 */
using UnityEngine;

public class DestroyOnTap : MonoBehaviour 
{
    public GameObject toDestroy;
    void OnMouseUpAsButton() {
        GameObject.Destroy(toDestroy);
    }
}
