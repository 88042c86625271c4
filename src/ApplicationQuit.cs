/*
 * Quits the application when this object's collider is pressed and released over it.
 */
using UnityEngine;

public class ApplicationQuit : MonoBehaviour
{

	void OnMouseUpAsButton()
    {
        Application.Quit();
    }

}
