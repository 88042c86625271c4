/*
 * Runs the combing challenge, with a factor of 3 and the shared popup-and-progress-bar pattern. On
 * completion the card is made available, its button is clicked to use the item, and then the card
 * is set back to DESCABELADA.
 */
using UnityEngine;
using System;

public class CartaBotaoDespenteado : CartaBotao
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
         // Starts timing after the popup exists, so the analytics duration runs from the click.
         start = System.DateTime.Now;
    }

    public override int getDificulty() {
        return 3;
    }

    public void MostraPopupParaDesamassar() {
        if (popup == null) {
            popup = (GameObject)Instantiate(Resources.Load<GameObject>("prefabs/desafios/pentear"));
            ((DetectGesture)popup.transform.Find("FundoDesafio").GetComponent<DetectPentear>()).callback += OnGestureComplete;
            progress = popup.transform.Find("progresso").gameObject;
        }
    }

    void Update() {
        if (progress != null) {
            doneAnimation = Mathf.SmoothDamp(doneAnimation, done, ref speedDoneAnimation, 0.05f);
            progress.transform.localScale = new Vector3(9.1f * (doneAnimation / needed), 0.8f, 1f);
            progress.transform.localPosition = new Vector3((9.1f - progress.transform.localScale.x) / -2f, 3.95f, -2f);
            progress.renderer.material.mainTextureScale = new Vector2(doneAnimation / needed, 1f);
            // The completion check waits for both the real count and the eased bar to reach
            // needed.
            if ((needed - doneAnimation) < 0.1f && done == needed) {
                 if (Mission.data != null) {
                    GA.API.Design.NewEvent("Mapa:TempoDesafio:Pentear:" + Mission.data.leadingZeroIdMap, (float)DateTime.Now.Subtract(start).TotalSeconds);
                }
                carta.currentStatus = Carta.Status.DISPONIVEL;
                carta.UpdateBotao();
                Destroy(popup);
                carta.ClickOnBotao();
                // The card goes back to the combing status after use, and its button is rebuilt
                // for it.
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
