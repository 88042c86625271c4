/*
 * Serves as the base for a card's action button. A click records the pressed button in a shared
 * static and sets the number of gesture steps the challenge needs, and subclasses override
 * getDificulty and extend the click handler.
 */
using UnityEngine;

public class CartaBotao : MonoBehaviour
{
    public static CartaBotao currentBotaoPressed;
    public Carta carta;
    
    protected int done = 0;
    protected int needed = 10;

    public virtual void OnMouseUpAsButton() {
        currentBotaoPressed = this;
        // For example, getDificulty 3 and a card difficulty of 2 give needed = 6.
        needed = getDificulty() * carta.cartaRes.dificuldade;
        PlaySound();
    }

    public virtual int getDificulty() {
        return 20;
    }

    private static AudioClip soundOnClick;
    public void PlaySound() {
        if (soundOnClick == null) {
            soundOnClick = Resources.Load<AudioClip>("app/sounds/click");
        }
    }
}
