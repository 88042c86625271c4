using UnityEngine;

/// <summary>
/// Types textOriginal into this TextMesh and its shadow TextMeshes (the children), a few letters
/// each frame, until the whole text shows.
/// </summary>
public class textoAnimation : MonoBehaviour {

	public string textOriginal;
	/// <summary>
	/// Letters per second.
	/// </summary>
	public float velocidade = 40f;
	private float mostradas;

	void Update () {
		if(textOriginal == null || mostradas >= textOriginal.Length)
			return;
		mostradas += velocidade * Time.deltaTime;
		string texto = textOriginal.Substring(0, Mathf.Min(textOriginal.Length, (int)mostradas));
		GetComponent<TextMesh>().text = texto;
		// Every child is a shadow and carries a TextMesh, as in TranslateText.
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).GetComponent<TextMesh>().text = texto;
		}
	}
}
