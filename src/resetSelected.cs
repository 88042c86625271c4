/*
 * Clears the current outfit on click by emptying the static selection maps, which pontuacao's
 * getters rebuild as empty after the null assignment. It then destroys every child of the Selected
 * holder and snaps the submenu and menu back to their resting positions. If no Menu object existed
 * at Start, only the static data is cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class resetSelected : MonoBehaviour {

	GameObject selectedHolder;
	GameObject submenu;
	manualScrollableHolder holder;
	
	GameObject menu;
	
	public void Start() {
		menu = GameObject.Find("Menu");
		
		if ( menu != null ) {
			
			selectedHolder = menu.transform.Find("BarraSubmenu").Find("Selected").gameObject;
			submenu = menu.transform.Find("BarraSubmenu").gameObject;
		}
	}

	public void OnMouseUpAsButton() {
		sendToSelected.selecteds = new Dictionary<int, GameObject>();

		pontuacao.itemsByStyle = null;
		pontuacao.stylesSelecteds = null;

		if ( menu != null ) {

			// All children are collected before any Destroy call, so the loop walks a fixed list.
			GameObject[] selecteds = new GameObject[selectedHolder.transform.childCount];

			for ( int i = 0; i < selectedHolder.transform.childCount; i++ ) {
				selecteds[i] = selectedHolder.transform.GetChild(i).gameObject;	
			}

			foreach ( GameObject current in selecteds ) {
				Destroy(current);
			}

			submenu.transform.localPosition = submenu.GetComponent<animationSubmenu>().targetRetracted;
			menu.transform.localPosition = new Vector3(7.31667f,0,10);
		}
	}
	
}
