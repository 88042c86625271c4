/*
 * Runs the restoring challenge for a damaged card with the shared popup-and-progress-bar pattern,
 * using a factor of 2. Completion does not free the item. It moves the card to SUJO, rebuilds the
 * button and clicks it, so the washing step starts at once.
 */
using UnityEngine;
using System;

public class CartaBotaoDanificado : CartaBotao
{
    GameObject progress;
    GameObject popup;

    float doneAnimation = 0;
    float speedDoneAnimation = 0;

    DateTime start;

    public override void OnMouseUpAsButton() {
        base.OnMouseUpAsButton();
        Resources.UnloadUnusedAssets();
        MostraPopupParaRestaurar();
        start = System.DateTime.Now;
    }

    public override int getDificulty()
    {
        return 2;
    }

    public void MostraPopupParaRestaurar() {
        if (popup == null) {
            popup = (GameObject)Instantiate(Resources.Load<GameObject>("prefabs/desafios/restaurar"));
            ((DetectGesture)popup.transform.Find("FundoDesafio").GetComponent<DetectSquare>()).callback += OnGestureComplete;
            progress = popup.transform.Find("progresso").gameObject;
        }
    }

    void Update() {
        if (progress != null) {
            doneAnimation = Mathf.SmoothDamp(doneAnimation, done, ref speedDoneAnimation, 0.05f);
            // The bar grows left-anchored: width 9.1 × fraction, shifted left by half the unfilled
            // width.
            progress.transform.localScale = new Vector3(9.1f * (doneAnimation / needed), 0.8f, 1f);
            progress.transform.localPosition = new Vector3((9.1f - progress.transform.localScale.x) / -2f, 3.95f, -2f);
            progress.renderer.material.mainTextureScale = new Vector2(doneAnimation / needed, 1f);
            if ((needed - doneAnimation) < 0.1f && done == needed) {
                if (Mission.data != null) {
                    GA.API.Design.NewEvent("Mapa:TempoDesafio:Restaurar:" + Mission.data.leadingZeroIdMap, (float)DateTime.Now.Subtract(start).TotalSeconds);
                }
                // Restoring hands over to washing rather than to DISPONIVEL.
                carta.currentStatus = Carta.Status.SUJO;
                carta.UpdateBotao();
                Destroy(popup);
                carta.ClickOnBotao();
            }
        }
    }

    public void OnGestureComplete() {
        if (done < needed) {
            done++;
        }
    }
}
