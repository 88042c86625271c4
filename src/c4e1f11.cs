/*
 * When disabled, this undoes what c4e1f2 set up, reading its static fields to put back the
 * GALERIAS material and reactivate Amy-Final.
 */
using UnityEngine;

public class c4e1f11 : MonoBehaviour
{
    private void OnDisable()
    {
        if ((Object)c4e1f2.oldGaleriasTexture != (Object)null)
            c4e1f2.casa.renderer.material = c4e1f2.oldGaleriasTexture;
        if (!((Object)c4e1f2.amy != (Object)null))
            return;
        c4e1f2.amy.SetActive(true);
    }
}
