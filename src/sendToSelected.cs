using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On a menu item with controlActivation: Select puts a copy of the item in the selected bar, one
/// per selection group, and adds the item's style points. Tapping the copy takes the item off.
/// </summary>
public class sendToSelected : MonoBehaviour {

	/// <summary>
	/// Selection group to the clone shown for it in the selected bar.
	/// </summary>
	public static Dictionary<int, GameObject> selecteds = new Dictionary<int, GameObject>();
	public static GameObject selectedHolderStatic;

	/// <summary>
	/// The selection group of this item.
	/// </summary>
	public int type;
	/// <summary>
	/// The copy made by the last Select.
	/// </summary>
	public GameObject clone;

	/// <summary>
	/// Called when a worn item is taken off: drops its group and takes its style points off through
	/// its clone's modifyStyleSelected.
	/// </summary>
	public static void removeFromSelected(int type) {
		if(!selecteds.ContainsKey(type))
			return;
		GameObject selected = selecteds[type];
		selecteds.Remove(type);
		if(selected != null && selected.GetComponent<modifyStyleSelected>() != null)
			selected.GetComponent<modifyStyleSelected>().UpdateStyles();
	}

	/// <summary>
	/// The menu version of CartaBotaoDisponivel.UpdateSelectedScroll. Called by controlActivation
	/// after it switched the item's objects.
	/// </summary>
	public void Select() {
		GameObject selectedHolder = GameObject.Find("Menu").transform.Find("BarraSubmenu").Find("Selected").gameObject;
		selectedHolderStatic = selectedHolder;
		clone = (GameObject)Instantiate(gameObject, new Vector3(), Quaternion.identity);
		// The copy must not select again nor act as a dress; its controlActivation undoes the item's.
		DestroyImmediate(clone.GetComponent<sendToSelected>());
		if(clone.GetComponent<isADress>() != null)
			DestroyImmediate(clone.GetComponent<isADress>());
		controlActivation item = GetComponent<controlActivation>();
		controlActivation controlAc = clone.GetComponent<controlActivation>();
		controlAc.toEnable = item.toDisable;
		controlAc.toDisable = item.toEnable;
		controlAc.isOnScroll = true;
		clone.name = "i" + (selectedHolder.transform.childCount + 1);
		clone.transform.parent = selectedHolder.transform;
		// The earlier item of the group comes off: its objects are hidden (its full undo would show
		// again what this item's tap has just hidden; this item's objects stay shown), then its copy
		// leaves the bar with its points.
		if(selecteds.ContainsKey(type) && selecteds[type] != null) {
			foreach(GameObject g in selecteds[type].GetComponent<controlActivation>().toDisable)
				g.SetActive(false);
			foreach(GameObject g in item.toEnable)
				g.SetActive(true);
			selecteds[type].GetComponent<FadeOutSelected>().Tap();
		}
		selecteds[type] = clone;
		FadeOutSelected fadeOutSelected = clone.GetComponent<FadeOutSelected>();
		if(fadeOutSelected == null)
			fadeOutSelected = clone.AddComponent<FadeOutSelected>();
		fadeOutSelected.type = type;
		fadeOutSelected.started = false;
		// The item's modifyStyleSelected adds its points; the clone's copy takes them off.
		if(GetComponent<modifyStyleSelected>() != null) {
			GetComponent<modifyStyleSelected>().UpdateStyles();
			clone.GetComponent<modifyStyleSelected>().toAdd = false;
		}
		if(selectedHolder.GetComponent<fishEyeScroll>() != null)
			selectedHolder.GetComponent<fishEyeScroll>().updater();
	}
}
