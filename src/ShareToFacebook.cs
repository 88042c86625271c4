/*
 * Shows a share button that, once the parental gate allows it, logs in to Facebook if needed and
 * posts a feed story with link. A successful post stamps lastShare, adds one to vidas, saves and
 * removes the button. A static loading overlay covers the login and post calls.
 */
using UnityEngine;
using Facebook;

public class ShareToFacebook : MonoBehaviour {
	private const string FACEBOOK_APP_ID = "123456789000";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/share";

	public string link;
	public string feedbackLoadingPath = "inapp/prefabs/feedbackLoading";

	// variables
	private static GameObject feedbackLoading = null;

	void Start() {
		// The button stays hidden for one day after lastShare, or whenever facebookOk is false;
		// e.g. a share at 10:00 keeps it gone until 10:00 the next day.
		if(System.DateTime.Compare(System.DateTime.Now, AmyPersistentData.instance.lastShare.AddDays(1)) < 0 || !AmyPersistentData.instance.facebookOk) {
			DestroyThisButton();
		}
	}

	void OnMouseUpAsButton() {
		ParentalGate.OnAllowed = checkLogin;
		ParentalGate.ShowGate();
	}

	void checkLogin() {
		if(FB.IsLoggedIn) {
			postToFacebook();
		}
		else if(!FB.IsLoggedIn) {
			ShowFeedbackLoading();
			FB.Login("", onLogin);
		}
	}

	void postToFacebook() {
		ShowFeedbackLoading();

		FB.Feed("", link, "", "", "", "", "", Translator.text("Jogar Agora!"),
		        link, "", null, onFeed);
	}

	void onLogin(FBResult result) {
		if(FB.IsLoggedIn) {
			postToFacebook();
		}
		else {
			HideFeedbackLoading();
		}
	}

	void onFeed(FBResult result) {
		// The post counts as done only if the response text contains "id" and does not contain
		// "cance".
		if(result.Text.Contains("id") && !result.Text.Contains("cance")) {
			AmyPersistentData.instance.lastShare = System.DateTime.Now;
			AmyPersistentData.instance.vidas++;
			AmyPersistentData.instance.save();

			DestroyThisButton();
		}

		HideFeedbackLoading();
	}


	void DestroyThisButton() {
		Destroy(transform.parent.gameObject);
	}


	public void ShowFeedbackLoading() {
		if(feedbackLoading == null) {
			ControlInAppFlow.leavingForInApp = true;
			feedbackLoading = (GameObject)Instantiate(Resources.Load<GameObject>(feedbackLoadingPath), new Vector3(0,0,Camera.main.transform.position.z + 2f), Quaternion.identity);
		}
	}

	public void HideFeedbackLoading() {
		if(feedbackLoading != null) {
			Object.Destroy(feedbackLoading);
			feedbackLoading = null;
			ControlInAppFlow.leavingForInApp = false;
		}
	}
}
