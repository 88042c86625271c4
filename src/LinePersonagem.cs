/*
 * Shows one character portrait with one expression. On its first Update it switches off all six
 * character objects. It then turns on the object matching pessoa and, inside it, the child named
 * after expressao. Because this waits for the first Update, values set right after instantiation
 * are still used.
 */
using UnityEngine;

public class LinePersonagem : MonoBehaviour {
	public MissionData.Pessoa pessoa;
	public Line.Expressao expressao;

	public GameObject petObject;
	public GameObject alanaObject;
	public GameObject trishaObject;
	public GameObject blakeObject;
	public GameObject amyObject;
	public GameObject meganObject;

	private bool updated = false;

	public void Update() {
		if (!updated) {
			updated = true;
			petObject.SetActive(false);
			alanaObject.SetActive(false);
			trishaObject.SetActive(false);
			blakeObject.SetActive(false);
			amyObject.SetActive(false);
			meganObject.SetActive(false);

			if (pessoa == MissionData.Pessoa.PET) {
				petObject.SetActive(true);
				// The child's name must equal the enum name exactly, for example HAPPY. Otherwise
				// Find returns null and the call throws.
				petObject.transform.Find(expressao.ToString()).gameObject.SetActive(true);
			} else if (pessoa == MissionData.Pessoa.ALANA) {
				alanaObject.SetActive(true);
				alanaObject.transform.Find(expressao.ToString()).gameObject.SetActive(true);
			} else if (pessoa == MissionData.Pessoa.TRISHA) {
				trishaObject.SetActive(true);
				trishaObject.transform.Find(expressao.ToString()).gameObject.SetActive(true);
			} else if (pessoa == MissionData.Pessoa.BLAKE) {
				blakeObject.SetActive(true);
				blakeObject.transform.Find(expressao.ToString()).gameObject.SetActive(true);
			} else if (pessoa == MissionData.Pessoa.AMY) {
				// For AMY only the root object is turned on; no expression child is switched.
				amyObject.SetActive(true);
			} else if (pessoa == MissionData.Pessoa.MEGAN) {
				meganObject.SetActive(true);
				meganObject.transform.Find(expressao.ToString()).gameObject.SetActive(true);
			}
		}
	}
}
