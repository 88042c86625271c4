/*
 * Makes an object pulse in scale around the size it had when enabled, easing up to (100 +
 * variation)% and down to (100 - variation)%. For example, a scale of 1 with variacao 10 swings
 * between 1.1 and 0.9. It repeats forever when loop is set, otherwise for quantidadeDeVezes
 * down-swings, and then settles back to the initial scale. A click stops it, and it stays still on
 * later enables until a new level loads.
 */
using UnityEngine;

public class pulsando : MonoBehaviour {
	public float variacao = 10f;
	public float tempoDoPulso = 0.1f;
	public bool loop = true;
	public int quantidadeDeVezes;
	public Estado estadoInicial;
	public float diminuicaoDaVariacao;
	private int innerCounterTimes;
	private bool nextEnableDontGrow;
	private float tempoPulsoReal;
	private float variacaoAtual;
	
	public enum Estado { CRESCENDO, DIMINUINDO, PARADO };
	private Estado atual;
	
	private Vector3 speed;
	private Vector3 target;
	private Vector3 initial;
	
	private void Start() {
		// Each ease covers half a pulse, so the smoothing time is half of tempoDoPulso.
		tempoPulsoReal = tempoDoPulso * 0.5f;
	}
	
	private void Update() {
		if ( atual == Estado.CRESCENDO ) {
			transform.localScale = Vector3.SmoothDamp(transform.localScale, target, ref speed, tempoPulsoReal);
			
			if ( Vector3.Distance(transform.localScale , target) < 0.1f ) {
				transform.localScale = target;
				target = initial * ( ( 100f - variacaoAtual ) / 100f );
				
				atual = Estado.DIMINUINDO;
			}			
		} else if ( atual  == Estado.DIMINUINDO ) {
			
			transform.localScale = Vector3.SmoothDamp(transform.localScale, target, ref speed, tempoPulsoReal);
			
			if ( Vector3.Distance(transform.localScale , target) < 0.1f ) {
				transform.localScale = target;
				// With loop off, the counter goes up only here, once per completed down-swing.
				if ( this.loop || ++this.innerCounterTimes < quantidadeDeVezes ) {
					// The amplitude shrinks by this much on every cycle, down to none. For example,
					// 10 with a decrease of 2 gives 8, then 6.
					variacaoAtual = Mathf.Max(0f, variacaoAtual - diminuicaoDaVariacao);
					target = initial * ( ( 100f + variacaoAtual ) / 100f );
					atual = Estado.CRESCENDO;
				} else {
					atual = Estado.PARADO;
					transform.localScale = initial;
				}
			}			
		}
	}
	
	private void OnEnable() {
		this.innerCounterTimes = 0;
		// Each enable pulses from the full amplitude again.
		this.variacaoAtual = variacao;
		// After a click the state stays PARADO and the stored initial scale is kept, so the object
		// does not pulse and a mid-pulse size is not taken as its resting size.
		if ( !nextEnableDontGrow ) {
			atual = estadoInicial;
			
			if ( atual == Estado.CRESCENDO ) {
				initial = transform.localScale;
				target = initial * ( ( 100f + variacao ) / 100f );			
			} else {
				initial = transform.localScale;
				target = initial * ( ( 100f - variacao ) / 100f );
			}	
		} else {
			target = initial * ( ( 100f + variacao ) / 100f );
		}
	}
	
	private void OnLevelWasLoaded(int level) {
		nextEnableDontGrow = false;
	}
	
	private void OnMouseUpAsButton() {
		atual = Estado.PARADO;
		nextEnableDontGrow = true;
	}
}
