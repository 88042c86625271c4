/*
 * Base class for a sequence of line objects that slide in and out. Subclasses fill lines and
 * gameobjectsLines in Prepare and react in endOfLines. Each call to nextLine sends the current
 * object 30 units left and disables it on arrival, then slides the next one in from 30 units
 * right.
 */
using UnityEngine;
using System.Collections;

public class Liner : MonoBehaviour {

	public int currentLine = 0;

	public ArrayList lines = new ArrayList();
	protected ArrayList gameobjectsLines = new ArrayList();

	public virtual void Prepare() {}
	
	/// <summary>
	/// Every entry must be a GameObject with a localPositionAnimation, and currentLine must be a
	/// valid index. An empty list throws on the first access.
	/// </summary>
	public virtual void nextLine() {
		// Move current line to left, to get gone from the line
		Transform position = ((GameObject)gameobjectsLines[currentLine]).transform;
		((GameObject)gameobjectsLines[currentLine]).GetComponent<localPositionAnimation>().target = new Vector3(position.localPosition.x - 30, position.localPosition.y, position.localPosition.z);
		((GameObject)gameobjectsLines[currentLine]).GetComponent<localPositionAnimation>().disableOnReach = true;

		// Advances only while another object exists. After the last one, the current object still
		// slides out before endOfLines runs.
		if (currentLine + 1 < gameobjectsLines.Count) {
			currentLine++;

			position = ((GameObject)gameobjectsLines[currentLine]).transform;
			((GameObject)gameobjectsLines[currentLine]).GetComponent<localPositionAnimation>().target = new Vector3(position.localPosition.x, position.localPosition.y, position.localPosition.z);
			// The target keeps the resting position while the object jumps 30 to its right, so it
			// animates back. For example, a resting x of 0 starts the slide at 30.
			position.localPosition = new Vector3(position.localPosition.x + 30, position.localPosition.y, position.localPosition.z);

			((GameObject)gameobjectsLines[currentLine]).GetComponent<localPositionAnimation>().disableOnReach = false;

			((GameObject)gameobjectsLines[currentLine]).SetActive(true);
		} else {
			endOfLines();
		}
	}

	protected virtual void endOfLines() {}
}
