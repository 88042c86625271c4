/*
 * Turns the button into a purchase trigger. A click starts the full-version purchase, and a
 * success callback recomputes the card's status and button.
 */
using UnityEngine;

public class CartaBotaoComprar : CartaBotao
{
    public override void OnMouseUpAsButton() {
        base.OnMouseUpAsButton();
        ControlInAppFlow.BuyFullVersion();
        Resources.UnloadUnusedAssets();
    }

    public void OnEnable() {
        ControlInAppFlow.callBackOnSuccess += OnSuccessBuy;
    }

    /// <summary>
    /// Unsubscribing when disabled or destroyed keeps the shared callback from calling a button
    /// that UpdateBotao has already replaced.
    /// </summary>
    public void OnDisable() {
        ControlInAppFlow.callBackOnSuccess -= OnSuccessBuy;
    }

    public void OnSuccessBuy() {
        carta.UpdateStatus();
        carta.UpdateBotao();
    }
}
