/*
 * Uses the pensamento texture when the sibling Texto's text starts with an opening parenthesis.
 */
using UnityEngine;

public class changeToPensamento : MonoBehaviour {

	public Texture pensamento;
	// Use this for initialization
	void Start () {
		if(transform.parent.FindChild("Texto").GetComponent<TextMesh>().text[0]=='(')
		{
			renderer.material.mainTexture = pensamento;
		}
	}
}
