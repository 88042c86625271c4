/*
 * Walks the offer scene's buy button through the parental gate and the store events. A wrong
 * answer asks the store nothing, and a right answer asks it while the loading popup shows. An
 * unpaid answer leaves a failure popup, and a restore finds nothing. A purchase marked paid fills
 * the lives and moves on to the mission.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void OfferSceneBuyIsAnsweredUnpaidUntilATestRecordsThePurchase()
	{
		Host.Boot();
		AmyPersistentData.instance.vidas = 2;
		AmyPersistentData.instance.currentMission = 20;
		Application.LoadLevel("interlevel-offer");
		Player.Frame();
		Assert.NotNull(GameObject.Find("Oferta/Offer(Clone)"));

		// The gate shows first; a wrong answer closes it and asks the store nothing.
		string output = Host.Output(() => Assert.True(Player.Tap(GameObject.Find("Comprar"))));
		Assert.NotNull(GameObject.Find("ParentalGate(Clone)/Pergunta"));
		output += Host.Output(() => Assert.True(Host.AnswerGate(false)));
		Assert.Null(GameObject.Find("ParentalGate(Clone)"));
		Assert.DoesNotContain("ShowInApp:UnlockEverything", output);
		Assert.Null(GameObject.Find("feedbackLoading(Clone)"));

		// The right answer lets the buy through; the store is asked with the loading popup up and answers unpaid.
		bool loadingWhenAsked = false;
		// The cancel handler is wrapped to note whether the loading popup is up when the store
		// answers. It then calls the handler it replaced, so the flow goes on as usual.
		System.Action<PurchasableVirtualItem> cancelled = StoreEvents.OnMarketPurchaseCancelled;
		StoreEvents.OnMarketPurchaseCancelled = item => { loadingWhenAsked = GameObject.Find("feedbackLoading(Clone)") != null; cancelled(item); };
		Player.Tap(GameObject.Find("Comprar"));
		output = Host.Output(() => Assert.True(Host.AnswerGate()));
		Assert.Null(GameObject.Find("ParentalGate(Clone)"));
		Assert.Contains("ShowInApp:UnlockEverything", output);
		Assert.True(loadingWhenAsked);
		Assert.Null(GameObject.Find("feedbackLoading(Clone)"));
		Assert.False(ControlInAppFlow.AlreadyBought());
		Assert.Equal(2, AmyPersistentData.instance.vidas);
		Assert.True(Player.Tap(GameObject.Find("feedbackItemFailed(Clone)/Fechar")));
		Assert.Null(GameObject.Find("feedbackItemFailed(Clone)"));

		// A restore finishes with nothing restored and takes its loading popup away.
		ControlInAppFlow.RestorePurchases();
		Assert.NotNull(GameObject.Find("feedbackLoading(Clone)"));
		Player.Frame();
		Assert.Null(GameObject.Find("feedbackLoading(Clone)"));
		// The empty restore neither marks the purchase as bought nor sets leavingForInApp, so the
		// scene stays put.
		Assert.False(ControlInAppFlow.AlreadyBought() || ControlInAppFlow.leavingForInApp);
		Assert.Equal("interlevel-offer", Application.loadedLevelName);

		// Paid: the success callbacks fill the lives and leave the offer scene for the mission.
		StoreInventory.SetPaidForTest(storeAssets.UNLOCK_EVERYTHING.ItemId);
		Assert.True(Player.Tap(GameObject.Find("Comprar")));
		Assert.True(Host.AnswerGate());
		Assert.Equal(5, AmyPersistentData.instance.vidas);
		Assert.Equal("in-game", Application.loadedLevelName);
		// Once the item is bought, loading the offer scene ends in the in-game scene, as the check
		// right after shows.
		Application.LoadLevel("interlevel-offer");
		Assert.Equal("in-game", Application.loadedLevelName);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void FeedbackPopupButtonsCloseThePopupOrBuyAgainAndCloseLeavesTheOffer()
	{
		Host.Boot();
		AmyPersistentData.instance.currentMission = 20;
		Application.LoadLevel("interlevel-offer");
		// The popup is shown directly. Its buy button goes through the gate too and, while unpaid,
		// gives way to the item-failed popup.
		ControlInAppFlow.ShowFeedbackRestoreFailedTryBuy();
		Assert.True(Player.Tap(GameObject.Find("feedbackRestoreFailedTryBuy(Clone)/Comprar")));
		Assert.True(Host.AnswerGate());
		Assert.Null(GameObject.Find("feedbackRestoreFailedTryBuy(Clone)"));
		Assert.NotNull(GameObject.Find("feedbackItemFailed(Clone)"));

		Assert.True(Player.Tap(GameObject.Find("Oferta/Fechar")));
		Assert.Equal("in-game", Application.loadedLevelName);
		Assert.Empty(Player.Errors);
	}
}
