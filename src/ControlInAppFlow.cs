/*
 * Runs the one in-app purchase and the restore of purchases. BuyFullVersion goes through a
 * parental gate, and AfterParentalGate then starts a market purchase; RestorePurchases starts a
 * transaction restore instead. Either path sets the static isBlocked flag and shows a loading
 * prefab. The store event handlers wired in Start then clear the flag, remove the loader and show
 * a success or failure prefab. Feedback prefabs are loaded by path through the scene instance, so
 * Start must run before any static method is called.
 */
using UnityEngine;
using Soomla.Store;

public class ControlInAppFlow : MonoBehaviour {
	public delegate void Action();

	private static Action pendingAction;

	public string feedbackLoadingPath = "inapp/prefabs/feedbackLoading";

	public string feedbackItemSuccessPath = "inapp/prefabs/feedbackItemSuccess";
	public string feedbackItemFailedPath = "inapp/prefabs/feedbackItemFailed";
	public string feedbackUnexpectedPath = "inapp/prefabs/feedbackItemFailed";

	public string feedbackRestoreFailedPath = "inapp/prefabs/feedbackRestoreFailed";
	public string feedbackRestoreSuccessPath = "inapp/prefabs/feedbackRestoreSuccess";
	public string feedbackRestoreFailedTryBuyPath = "inapp/prefabs/feedbackRestoreFailedTryBuy";

	/// <summary>
	/// Set by the first Start to run. The static Show methods read prefab paths through it, so they
	/// throw a NullReferenceException while it is still null.
	/// </summary>
	public static ControlInAppFlow instance = null;

	/// <summary>
	/// True from the moment a store call starts until one of the handlers below clears it.
	/// </summary>
	public static bool leavingForInApp = false;

	private static GameObject feedbackLoading = null;
	/// <summary>
	/// Stops a second purchase or restore from starting while one is pending. Each store handler
	/// clears it, OnRestoreFinished included.
	/// </summary>
	private static bool isBlocked = false;
	/// <summary>
	/// Called after a confirmed purchase. It starts as an empty delegate so it can be invoked
	/// without a null check. Subscribers add and remove themselves with += and -=.
	/// </summary>
	public static Action callBackOnSuccess = delegate {
		// Do nothing!
	};

	public void Start() {
		if (instance == null) {
			instance = this;
		} else {
			GameObject.Destroy(gameObject);
		}
		// Plain assignment replaces any handler set earlier, so only these methods receive the
		// three store events.
		StoreEvents.OnUnexpectedErrorInStore = OnUnexpectedError;
		StoreEvents.OnItemPurchased = OnItemPurchased;
		StoreEvents.OnMarketPurchaseCancelled = OnPurchaseCancelled;
	}

	public static void RestorePurchases() {
		if (!isBlocked) {
			isBlocked = true;
			
			// Attached only for one restore and detached again in OnRestoreFinished.
			StoreEvents.OnRestoreTransactionsFinished = OnRestoreFinished;
			
			ShowFeedbackLoading();

			GA.API.Design.NewEvent("RestorePurchase");


			leavingForInApp = true;
			SoomlaStore.RestoreTransactions();
		}
	}

	public static void OnRestoreFinished(bool success) {
		isBlocked = false;
		StoreEvents.OnRestoreTransactionsFinished = null;
		HideFeedbackLoading();
		leavingForInApp = false;
	}

	/// <summary>
	/// Placed at the main camera's z plus 2, while the result prefabs below use z plus 1.5. Only
	/// the most recent loader is kept in feedbackLoading.
	/// </summary>
	public static void ShowFeedbackLoading() {
		feedbackLoading = GameObject.Instantiate(Resources.Load<GameObject>(instance.feedbackLoadingPath), new Vector3(0, 0, Camera.main.transform.position.z + 2), Quaternion.identity) as GameObject;
	}

	public static void HideFeedbackLoading() {
		if (feedbackLoading != null) {
			GameObject.Destroy(feedbackLoading);
		}
	}

	public static void ShowFeedbackRestoreSuccess() {
		GameObject.Instantiate(Resources.Load<GameObject>(instance.feedbackRestoreSuccessPath), new Vector3(0, 0, Camera.main.transform.position.z + 1.5f), Quaternion.identity);
	}

	public static void ShowFeedbackRestoreFailed() {
		GameObject.Instantiate(Resources.Load<GameObject>(instance.feedbackRestoreFailedPath), new Vector3(0, 0, Camera.main.transform.position.z + 1.5f), Quaternion.identity);
	}
	
	public static void ShowFeedbackRestoreFailedTryBuy() {
		GameObject.Instantiate(Resources.Load<GameObject>(instance.feedbackRestoreFailedTryBuyPath), new Vector3(0, 0, Camera.main.transform.position.z + 1.5f), Quaternion.identity);
	}

	public static void ShowFeedbackItemSuccess() {
		GameObject.Instantiate(Resources.Load<GameObject>(instance.feedbackItemSuccessPath), new Vector3(0, 0, Camera.main.transform.position.z + 1.5f), Quaternion.identity);
	}

	public static void ShowFeedbackItemFailed() {
		GameObject.Instantiate(Resources.Load<GameObject>(instance.feedbackItemFailedPath), new Vector3(0, 0, Camera.main.transform.position.z + 1.5f), Quaternion.identity);
	}

	public static void ShowFeedbackUnexpected() {
		GameObject.Instantiate(Resources.Load<GameObject>(instance.feedbackUnexpectedPath), new Vector3(0, 0, Camera.main.transform.position.z + 1.5f), Quaternion.identity);
	}

	public static void BuyFullVersion() {	
		// Assigns rather than adds, so the gate calls back only into AfterParentalGate.
		ParentalGate.OnAllowed = AfterParentalGate;
		ParentalGate.InstantiateParentalGate();
	}

	public static void AfterParentalGate() {
		if (!isBlocked) {
			isBlocked = true;
			ShowFeedbackLoading();

			leavingForInApp = true;

			GA.API.Design.NewEvent("ShowInApp:UnlockEverything");
			SoomlaStore.BuyMarketItem(storeAssets.UNLOCK_EVERYTHING.ItemId, string.Empty);
		}
	}

	public static void OnItemPurchased(PurchasableVirtualItem item, string payload) {
		isBlocked = false;

		HideFeedbackLoading();
		
		
		// Success needs both conditions: the inventory must already hold the non-consumable, and
		// the event must be for that item. Anything else shows the failure prefab.
		if (AlreadyBought() && item.ItemId == storeAssets.UNLOCK_EVERYTHING.ItemId) {
			GA.API.Business.NewEvent("Buy:UnlockEverything", "USD", 899);

			// Lives are set before callBackOnSuccess runs, so a subscriber that loads a scene
			// already sees the new value.
			AmyPersistentData.instance.vidas = 5;
			callBackOnSuccess();
			ShowFeedbackItemSuccess();

			AdmobAds.HideAd();
		} else {
			ShowFeedbackItemFailed();
		}

		leavingForInApp = false;
	}

	/// <summary>
	/// Reads the store inventory rather than a local flag, so it reflects whatever that inventory
	/// currently records.
	/// </summary>
	public static bool AlreadyBought() {
		return StoreInventory.NonConsumableItemExists(storeAssets.UNLOCK_EVERYTHING.ItemId);
	}

	public static void OnPurchaseCancelled(PurchasableVirtualItem item) {
		isBlocked = false;
		HideFeedbackLoading();
		ShowFeedbackItemFailed();

		leavingForInApp = false;
	}

	public static void OnUnexpectedError(string message) {
		isBlocked = false;
		HideFeedbackLoading();
		ShowFeedbackUnexpected();

		leavingForInApp = false;
	}
}
