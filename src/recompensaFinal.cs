/*
 * Plays a reward pop-in each time the object is enabled. Starting from zero, it grows to scale 4
 * in about 0.2 s, pauses 0.1 s, shrinks to 1.5 in about 0.2 s, waits 3 s and then hides its
 * parent; a click hides the parent at any point. It also provides a map from unlock mission to
 * item id, built on first access.
 */
using UnityEngine;
using System.Collections.Generic;

public class recompensaFinal : MonoBehaviour {

	private int estado;
	private Vector3 speedVector;
	private float innerTimer;
	private static Dictionary<int, string> _itemIdByMissionId;

	public static Dictionary<int, string> itemIdByMissionId {
		get {
			if ( _itemIdByMissionId == null ) {
				_itemIdByMissionId = new Dictionary<int, string>();
				// Built once from each item's default entry; if two items share a
				// missaoDeDesbloqueio, the one enumerated later wins.
				foreach ( string itemId in CartaResource.importedData.Keys ) {
					CartaResource resource = CartaResource.importedData[itemId]["__default__"];
					_itemIdByMissionId[resource.missaoDeDesbloqueio] = itemId;
				}
			}
			return _itemIdByMissionId;
		}
	}

	void OnEnable() {
		estado = 0;
		innerTimer = 0;
		this.transform.localScale = Vector3.zero;
	}

	void Update() {
		if ( estado == 0 ) {
			// De pequeno para grande rapidamente
			this.transform.localScale = Vector3.SmoothDamp(this.transform.localScale, Vector3.one * 4, ref speedVector, 0.1f);
			
			if ( innerTimer > 0.2f ) {
				this.transform.localScale = Vector3.one * 4;
				speedVector =  Vector3.zero;
				innerTimer = 0;
				estado = 1;
			}
		} else if ( estado == 1 ) {
			// Pequena pausa
			if ( innerTimer > 0.1f ) {
				innerTimer = 0;
				estado = 2;
			}
		} else if ( estado == 2 ) {
			// De grande para tamanho final rapidamente
			this.transform.localScale = Vector3.SmoothDamp(this.transform.localScale, Vector3.one * 1.5f, ref speedVector, 0.1f);
			
			if ( innerTimer > 0.2f ) {
				this.transform.localScale = Vector3.one * 1.5f;
				innerTimer = 0;
				estado = 3;
			}
		} else if ( estado == 3 ) {
			// Pausa suspense
			if ( innerTimer > 3 ) {
				this.OnMouseUpAsButton();
				innerTimer = 0;
				estado = 4;
			}
		}
		
		// The timer advances after the checks, so each phase's wait is measured from the frame in
		// which that phase started.
		innerTimer += Time.deltaTime;
	}

	void OnMouseUpAsButton() {
		this.transform.parent.gameObject.SetActive(false);
	}
}
