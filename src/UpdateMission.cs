/*
 * Fills a mission summary panel from Mission.data when it starts: the translated style name, the
 * time limit as minutes and seconds for timed missions, the numbered title, and a style icon
 * placed under icone. Each TextMesh's children get the same text as their parent. With no mission
 * data the whole object is hidden.
 */
using UnityEngine;

public class UpdateMission : MonoBehaviour {
	public TextMesh estilo;
	public TextMesh desafio;
	public TextMesh titulo;
	public Transform icone;
	// Use this for initialization
	void Start () {
		if(Mission.data!=null){
			estilo. text = Translator.text( CartaResource.convertStyleToString[Mission.data.estilo]);
			for(int i=0;i<estilo.transform.childCount;i++){
				estilo.transform.GetChild(i).GetComponent<TextMesh>().text = estilo.text;
			}
			if(Mission.data.isTimed){
				desafio.text = Desafio.prepareTempoToMMSS(Mission.data.time);
				for(int i=0;i<desafio.transform.childCount;i++){
					desafio.transform.GetChild(i).GetComponent<TextMesh>().text = desafio.text;
				} 		
			}
			// idMap is zero-based, so map 0 is shown as 1 in place of the "?".
			titulo.text = Translator.text("Desafio ?").Replace("?",(Mission.data.idMap+1).ToString());
			for(int i=0;i<titulo.transform.childCount;i++){
				titulo.transform.GetChild(i).GetComponent<TextMesh>().text = titulo.text;
			}
			if(icone!=null){
				GameObject iconeInstance = (GameObject) Object.Instantiate(pontuacao.stylesIcons[Mission.data.estilo],icone.position,Quaternion.identity );
				iconeInstance.transform.parent = icone;
				iconeInstance.transform.localScale = new Vector3(0.6f,0.6f,1);
			}
			
		}else{
			gameObject.SetActive(false);
		}
	}
}
