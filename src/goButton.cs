/*
 * Handles the map's confirm button. It scores the outfit, sends star counts to analytics, then
 * takes one of three paths. With one or more stars it clears the selection, prepares ads and the
 * end of the map, and logs a win event per item. With no stars on mission 0 or 1 it only spawns a
 * tutorial prefab. Otherwise it shows the lose pop-up, costs a life and logs a lose event per
 * item.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Classe usada no botão de acordo do mapa. Manda reiniciar ao perder ou abre o final do mapa
/// ao ganhar. Ela também manda uma requisição de pontuação no Google Analytics.
/// </summary>
public class goButton : MonoBehaviour 
{

	public Desafio desafio;


	
	public GameObject popOver;
	
	/// <summary>
	/// Static, so repeat clicks are blocked until OnDisable or a tutorial branch clears it.
	/// </summary>
	public static bool clicked = false;
	public void OnMouseUpAsButton()
	{
		if(!clicked)
		{
			// The ids are copied because resetSelecteds clears the list before setCartasDoEvento
			// reads them.
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			foreach(string s in pontuacao.selecteds)
			{
				list.Add(s.Clone());
			}
			pontuacao.calculate();
			int qtd = pontuacao.howManyStarsIGot();
			GA.API.Design.NewEvent ("Mapa:estrelas:"+Mission.data.leadingZeroIdMap,(float)qtd);
			clicked = true;
			if(qtd>0)
			{
				pontuacao.resetSelecteds ();
				AdmobAds.showOnGameLevel = true;
				GA.API.Design.NewEvent("MapasConcluidos:",(float)(Mission.data.idMap+1));
				desafio.findMenuAndCleanIt();
				desafio.replicateAmy();
				setCartasDoEvento (list, true);
				AdmobAds.RequestInterstitial();
			}
			else if(AmyPersistentData.instance.currentMission == 0)
			{
				// Clicks are re-enabled and no life is lost, so the player can retry after the
				// tutorial.
				clicked = false;
				Instantiate(Resources.Load("tutorial/readytutorial/mapa1"));
			}
			else if(AmyPersistentData.instance.currentMission == 1)
			{
				clicked = false;
				Instantiate(Resources.Load("tutorial/readytutorial/mapa2"));
			}
			else
			{
				
				pontuacao.resetSelecteds();
				Desafio.isTimerOn = false;
				popOver.SetActive(true);
				Transform lose = popOver.transform.Find("PopUp").Find("Lose").Find("TextoFalha");
				string text = Translator.text("Faltou Estilo");
				// The missing-clothes message replaces the style message.
				if(pontuacao.naked)
				{
					text = Translator.text("Faltou as roupas");
				}
				lose.GetComponent<TextMesh>().text = text;
				// Each child of TextoFalha also receives the same text.
				for(int i = 0; i< lose.childCount; i++)
				{
					lose.GetChild(i).GetComponent<TextMesh>().text = text;
				}
				AmyPersistentData.instance.perdeuVida();
				setCartasDoEvento (list, false);
			}
		}
		
	}
	void OnDisable()
	{
		clicked = false;
	}
	void setCartasDoEvento(System.Collections.ArrayList itens, bool ganhou)
	{
		string prefix = "Mapa:";
		if(ganhou)
		{
			prefix += "ganhou:";
		}
		else
		{
			prefix+= "perdeu:";
		}
		// One event per item, shaped "Mapa:ganhou:" or "Mapa:perdeu:", then leadingZeroIdMap, ":"
		// and the item id.
		foreach(string s in itens)
		{
			GA.API.Design.NewEvent(prefix + Mission.data.leadingZeroIdMap + ":" + s);
		}
	}
}
