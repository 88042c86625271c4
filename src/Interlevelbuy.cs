/*
 * An offer popup that buys the full version when clicked. It closes itself at once if the item is
 * already owned. While it is enabled and not owned, it subscribes to the purchase callback so that
 * a successful buy closes it.
 */
using UnityEngine;

public class Interlevelbuy : MonoBehaviour {
	public static bool levelRestrict = false;
	
	public GameObject OnLevelRestricted;
	public GameObject OnOffer;

	public void OnMouseUpAsButton() {
		ControlInAppFlow.BuyFullVersion();
		Resources.UnloadUnusedAssets();
	}

	public void OnEnable() {
		if (ControlInAppFlow.AlreadyBought()) {
			OnSuccessBuy();
		} else {
			// Missions from 60 upward mark the level as restricted. The flag is static, so other
			// code reads it.
			if (AmyPersistentData.instance.currentMission >= 60) {
				levelRestrict = true;
			} else {
				levelRestrict = false;
			}

			GameObject go = (GameObject)Instantiate(OnOffer);
			go.transform.parent = transform.parent;
			// Removed again in OnDisable, so a disabled popup doesn't react to a later purchase.
			ControlInAppFlow.callBackOnSuccess += OnSuccessBuy;
		}
	}
	
	public void OnDisable() {
		ControlInAppFlow.callBackOnSuccess -= OnSuccessBuy;
	}

	public void OnSuccessBuy() {
		this.transform.parent.gameObject.SetActive(false);
		Application.LoadLevel("in-game");
	}
}
