/*
 * Runs the drying challenge for a card. A tap opens the "secar" popup, links its DetectSecar
 * strokes to OnGestureComplete and notes the start time. Update eases a progress bar toward the
 * inherited done/needed count. Once the count is full it logs the time, sets the card to AMASSADO,
 * closes the popup and clicks the card again.
 */
using UnityEngine;

public class CartaBotaoMolhado : CartaBotao {
    GameObject        progress;
    GameObject        popup;
    float             doneAnimation;
    float             speedDoneAnimation;
    System.DateTime   start;
    
    public override void OnMouseUpAsButton() {
        base.OnMouseUpAsButton();
        
        Resources.UnloadUnusedAssets();
        MostraPopupParaSecar();
        start = System.DateTime.Now;
    }
    
    public override int getDificulty() {
        return 4;
    }
    
    public void MostraPopupParaSecar() {
        // Repeated taps reuse the open popup instead of adding a second one and a second callback
        // subscription.
        if(popup == null) {
            popup = Instantiate(Resources.Load<GameObject>("prefabs/desafios/secar")) as GameObject;
            popup.transform.Find("FundoDesafio").GetComponent<DetectSecar>().callback += OnGestureComplete;
            progress = popup.transform.Find("progresso").gameObject;
        }
    }
    
    void Update() {
        if(progress != null) {
            doneAnimation = Mathf.SmoothDamp(doneAnimation, done, ref speedDoneAnimation, 0.05f);
            progress.transform.localScale = new Vector3(9.1f * doneAnimation / needed, 0.8f, 1f);
            // Shifting by half the unused width pins the bar's left edge: at half progress the
            // width is 4.55 and x is -2.275, so the left edge stays at -4.55.
            progress.transform.localPosition = new Vector3((9.1f - progress.transform.localScale.x) / -2f, 3.95f, -2f);
            progress.renderer.material.mainTextureScale = new Vector2(doneAnimation / needed, 1f);
            
            if(needed - doneAnimation < 0.1f && done == needed) {
                if(Mission.data != null) GA.API.Design.NewEvent("Mapa:TempoDesafio:Secar:"+Mission.data.leadingZeroIdMap, (float)System.DateTime.Now.Subtract(start).TotalSeconds);
                carta.currentStatus = Carta.Status.AMASSADO;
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
