/*
 * Locks an item until the player reaches a given level, using a table read once from
 * eventos/itemLevel and shared by all instances. Awake gets the item id from the sibling
 * modifyStyleSelected. When that id is listed, it sets the required level on the sibling
 * controlActivation and marks it locked.
 */
using UnityEngine;
using System.Collections.Generic;

public class readLevelRequired : MonoBehaviour {

	modifyStyleSelected itemIdC;
	controlActivation controlAc;
	string itemId;

	public static Dictionary<string, int> itemLevel {
		get {
			if ( _itemLevel == null ) {
				prepareItemLevel();
			}
			return _itemLevel;
		}
		set {
			_itemLevel = value;
		}
	}
	private static Dictionary<string, int> _itemLevel;

	void Awake() {
		itemIdC = GetComponent<modifyStyleSelected>();
		controlAc = GetComponent<controlActivation>();

		itemId = itemIdC.itemId;

		if ( itemLevel.ContainsKey(itemId) ) {
			controlAc.levelRequired = itemLevel[itemId];
			controlAc.isLocked = true;
		}
	}


	public static void prepareItemLevel() {
		TextAsset asset = Resources.Load<TextAsset>("eventos/itemLevel");
		string removeR = asset.text.Replace("\r", string.Empty);
		string[] lines = removeR.Split('\n');
		_itemLevel = new Dictionary<string, int>();
		foreach ( string line in lines ) {
			string [] pieces = line.Split(';');
			// Only lines of the form id;level are used, and the first line for an id wins; a
			// non-numeric level makes int.Parse throw.
			if ( pieces.Length == 2 && !_itemLevel.ContainsKey(pieces[0]) ) {
				_itemLevel[pieces[0]] = int.Parse(pieces[1]);
			}
		}	
	}

}
