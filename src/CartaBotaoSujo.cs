/*
 * Runs the washing challenge for a card. A tap opens the "lavar" popup, links its DetectLavar
 * sector visits to OnGestureComplete and notes the start time. Update eases a progress bar toward
 * the inherited done/needed count. Once the count is full it logs the time, sets the card to
 * MOLHADO, closes the popup and clicks the card again.
 */
using UnityEngine;

public class CartaBotaoSujo : CartaBotao {
     GameObject        progress;
     GameObject        popup;
     float             doneAnimation;
     float             speedDoneAnimation;
     System.DateTime   start;
    
    public override void OnMouseUpAsButton() {
        base.OnMouseUpAsButton();
        
        Resources.UnloadUnusedAssets();
        MostraPopupParaLavar();
        start = System.DateTime.Now;
    }
    
    public override int getDificulty() {
        return 18;
    }
    
    public void MostraPopupParaLavar() {
        // Repeated taps reuse the open popup instead of adding a second one and a second callback
        // subscription.
        if(popup == null) {
            popup = Instantiate(Resources.Load<GameObject>("prefabs/desafios/lavar")) as GameObject;
            popup.transform.Find("FundoDesafio").GetComponent<DetectLavar>().callback += OnGestureComplete;
            progress = popup.transform.Find("progresso").gameObject;
        }
    }
    
    void Update() {
        if(progress != null) {
            doneAnimation = Mathf.SmoothDamp(doneAnimation, done, ref speedDoneAnimation, 0.05f);
            progress.transform.localScale = new Vector3(9.1f * doneAnimation / needed, 0.8f, 1f);
            progress.transform.localPosition = new Vector3((9.1f - progress.transform.localScale.x) / -2f, 3.95f, -2f);
            progress.renderer.material.mainTextureScale = new Vector2(doneAnimation / needed, 1f);
            
            // Both checks are needed: done == needed confirms the count is full, and the 0.1 gap
            // lets the eased bar reach the end before the popup is destroyed.
            if(needed - doneAnimation < 0.1f && done == needed) {
                if(Mission.data != null) GA.API.Design.NewEvent("Mapa:TempoDesafio:Lavar:"+Mission.data.leadingZeroIdMap, (float)System.DateTime.Now.Subtract(start).TotalSeconds);
                carta.currentStatus = Carta.Status.MOLHADO;
                carta.UpdateBotao();
                Destroy(popup);
                
                carta.ClickOnBotao();
            }
        }
    }
    
    public void OnGestureComplete() {
        if(done < needed) done++;
    }
}
