/*
 * Runs the lens challenge. The structure matches the other gesture challenges: a popup, one step
 * per completed gesture, and an eased progress bar. Its step count comes from a factor of 18 times
 * the card difficulty. On completion the card is briefly made available and its button clicked to
 * use the item. The status is then set to DESCABELADA and the button is rebuilt again.
 */
using UnityEngine;
using System;

public class CartaBotaoColocar : CartaBotao
{
    GameObject progress;
    GameObject popup;

    float doneAnimation = 0;
    float speedDoneAnimation = 0;

    DateTime start;

    public override void OnMouseUpAsButton() {
        base.OnMouseUpAsButton();
        Resources.UnloadUnusedAssets();
        MostraPopupParaColocar();
        start = System.DateTime.Now;
    }

    public override int getDificulty() {
        return 18;
    }

    public void MostraPopupParaColocar() {
        if (popup == null) {
            popup = (GameObject)Instantiate(Resources.Load<GameObject>("prefabs/desafios/colocar"));
            ((DetectGesture)popup.transform.Find("FundoDesafio").GetComponent<DetectLavar>()).callback += OnGestureComplete;
            progress = popup.transform.Find("progresso").gameObject;
        }
    }

    void Update() {
        if (progress != null) {
            doneAnimation = Mathf.SmoothDamp(doneAnimation, done, ref speedDoneAnimation, 0.05f);
            progress.transform.localScale = new Vector3(9.1f * (doneAnimation / needed), 0.8f, 1f);
            progress.transform.localPosition = new Vector3((9.1f - progress.transform.localScale.x) / -2f, 3.95f, -2f);
            progress.renderer.material.mainTextureScale = new Vector2(doneAnimation / needed, 1f);
            // This fires once; the popup's destruction makes progress read as null from the next
            // frame.
            if ((needed - doneAnimation) < 0.1f && done == needed) {
                if (Mission.data != null) {
                    GA.API.Design.NewEvent("Mapa:TempoDesafio:Colocar:" + Mission.data.leadingZeroIdMap, (float)DateTime.Now.Subtract(start).TotalSeconds);
                }
                carta.currentStatus = Carta.Status.DISPONIVEL;
                carta.UpdateBotao();
                Destroy(popup);
                carta.ClickOnBotao();
                // After the item is used, the card is left on the combing status with its button
                // rebuilt for it.
                carta.currentStatus = Carta.Status.DESCABELADA;
                carta.UpdateBotao();
            }
        }
    }

    public void OnGestureComplete() {
        if (done < needed) {
            done++;
        }
    }
}
