/*
 * Runs the ironing challenge for a crumpled card. A click opens a gesture popup, each completed
 * gesture adds one step, and Update eases a progress bar toward the step count. Once every step is
 * done and the bar has caught up, the card becomes available and its button is rebuilt and
 * clicked, so the item is used at once.
 */
using UnityEngine;
using System;

public class CartaBotaoAmassado : CartaBotao
{
    GameObject progress;
    GameObject popup;

    float doneAnimation = 0;
    float speedDoneAnimation = 0;

    DateTime start;

    public override void OnMouseUpAsButton() {
        base.OnMouseUpAsButton();
        Resources.UnloadUnusedAssets();
        MostraPopupParaDesamassar();
        start = System.DateTime.Now;
    }

    public override int getDificulty() {
        return 3;
    }

    public void MostraPopupParaDesamassar() {
        // The null check stops a second click from opening another popup; the click only resets
        // the start time.
        if (popup == null) {
            popup = (GameObject)Instantiate(Resources.Load<GameObject>("prefabs/desafios/desamassar"));
            ((DetectGesture)popup.transform.Find("FundoDesafio").GetComponent<DetectDesamassar>()).callback += OnGestureComplete;
            progress = popup.transform.Find("progresso").gameObject;
        }
    }

    void Update() {
        if (progress != null) {
            doneAnimation = Mathf.SmoothDamp(doneAnimation, done, ref speedDoneAnimation, 0.05f);
            // The bar's width is 9.1 times the eased fraction. Its x is minus half the unfilled
            // width, so at 0 steps x is -4.55 and at full width x is 0.
            progress.transform.localScale = new Vector3(9.1f * (doneAnimation / needed), 0.8f, 1f);
            progress.transform.localPosition = new Vector3((9.1f - progress.transform.localScale.x) / -2f, 3.95f, -2f);
            progress.renderer.material.mainTextureScale = new Vector2(doneAnimation / needed, 1f);
            // Both conditions are required: done must have reached needed, and the eased animation
            // must be within 0.1 of it, so the bar visibly fills first. After the popup is
            // destroyed, progress reads as null and this block stops.
            if ((needed - doneAnimation) < 0.1f && done == needed) {
                if (Mission.data != null) {
                    // Reports the seconds since the click as an analytics event keyed by the map.
                    GA.API.Design.NewEvent("Mapa:TempoDesafio:Passar:" + Mission.data.leadingZeroIdMap, (float)DateTime.Now.Subtract(start).TotalSeconds);
                }
                carta.currentStatus = Carta.Status.DISPONIVEL;
                carta.UpdateBotao();
                Destroy(popup);
                carta.ClickOnBotao();
            }
        }
    }

    public void OnGestureComplete() {
        // Capped at needed, so done == needed can be reached and the bar never overshoots.
        if (done < needed) {
            done++;
        }
    }
}
