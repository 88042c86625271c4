/*
 * Shows the time left until the card's entry in bloqueadosPosXEventos as M:SS each frame. Once
 * that moment is reached it refreshes the card's status and button; OnEnable runs the same step so
 * the text is right at once.
 */
using UnityEngine;

public class CartaTimer : MonoBehaviour {
    public Carta     carta;
    public TextMesh  textmesh;
    
    public void OnEnable() {
        LateUpdate();
    }
    
    public void LateUpdate() {
        System.TimeSpan deltaTime = AmyPersistentData.instance.bloqueadosPosXEventos[carta.itemId].Subtract(System.DateTime.Now);
        textmesh.text = Desafio.prepareTempoToMSS(Mathf.RoundToInt((float)deltaTime.TotalSeconds));
        
        if(System.DateTime.Now.CompareTo(AmyPersistentData.instance.bloqueadosPosXEventos[carta.itemId]) >= 0) {
            carta.UpdateStatus();
            carta.UpdateBotao();
        }
    }
}
