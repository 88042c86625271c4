/*
 * When enabled with persistent data present, a world whose required mission is above the last
 * chronological mission loses its activation and tap-sound components and shows its lock screen;
 * otherwise the lock screen is hidden.
 */
using UnityEngine;

public class CheckMundoLocked : MonoBehaviour {
    public int mapNecessarioParaUnlock;
    public GameObject lockScreen;
    public void OnEnable() {
        if(AmyPersistentData.instance != null) {
            if(AmyPersistentData.instance.lastCronologyMission < mapNecessarioParaUnlock) {
                Destroy(GetComponent<controlActivation>());
                Destroy(GetComponent<soundOnTap>());
                lockScreen.SetActive(true);
            } else {
                lockScreen.SetActive(false);
            }
        }
    }
}
