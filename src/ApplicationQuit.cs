using UnityEngine;

public class ApplicationQuit : MonoBehaviour
{

    /// <summary>
    /// Destroys itself as soon as it is enabled, so the quit click never fires.
    /// </summary>
    void OnEnable()
    {
        Destroy(gameObject);
    }

	void OnMouseUpAsButton()
    {
        Application.Quit();
    }

}
