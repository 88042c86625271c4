using UnityEngine;

/// <summary>
/// Utilizado somente no esqueleto e pause game. Ela carrega o ícone referente ao estilo
/// e o posiciona na tela.
/// </summary>
public class iconeDaMissao : MonoBehaviour 
{
	void Start () 
	{
		// Mission.data.estilo indexes stylesIcons and must be within its range.
		GameObject icon = (GameObject)Instantiate(pontuacao.stylesIcons[Mission.data.estilo],transform.position,Quaternion.identity);
		icon.transform.parent = transform;
		icon.transform.localScale = new Vector3(0.6f,0.6f,1f);
	}
}
