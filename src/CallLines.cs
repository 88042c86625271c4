/*
 * Builds the mission's opening dialogue on top of Liner. Prepare creates one "fraseCall" prefab
 * per line, fills in the character, expression and translated text wrapped at 35 characters, and
 * shows only the first line. hideLine and showLast slide the current line off and back by a fixed
 * offset and toggle the "fundo" backdrop. endOfLines opens the challenge popup, hides the line and
 * logs the seconds since Prepare.
 */
using UnityEngine;
using System;

public class CallLines: Liner
{
    protected GameObject showAgain;
	public GameObject menu;
	public GameObject popupDesafio;
	private DateTime startTimer;

	public override void Prepare()
	{
		// The popup is found before being hidden, since GameObject.Find only returns active
		// objects.
		menu = GameObject.Find("Menu");
		popupDesafio = GameObject.Find("PopupDesafio");
		popupDesafio.SetActive(false);

		showAgain = transform.parent.Find("ShowAgain").gameObject;
        showAgain.SetActive(false);
		int i = 0;
        foreach(Line current in this.lines)
        {
            GameObject frase = (GameObject)Instantiate(Resources.Load("eventos/prefabs/fraseCall"));
			frase.transform.Find("Ready").gameObject.SetActive(false);
			frase.transform.Find("NotReady").gameObject.SetActive(false);
            // Each line's Avancar button points back to this liner so that it can advance the
            // dialogue.
            frase.transform.Find("Avancar").GetComponent<NextLine>().liner = this;
            frase.transform.Find("Personagem").GetComponent<LinePersonagem>().pessoa = current.pessoa;
            frase.transform.Find("Personagem").GetComponent<LinePersonagem>().expressao = current.expressao;
            // If the text has a textoAnimation, it is typed in from textOriginal. Otherwise the
            // text is set directly.
            if(frase.transform.Find("Texto").GetComponent<textoAnimation>() != null)
            {
                frase.transform.Find("Texto").GetComponent<textoAnimation>().textOriginal = Util.AddBreakLines(Translator.text(current.text), 35);
                frase.transform.Find("Texto").GetComponent<TextMesh>().text = "";
            }else{
                frase.transform.Find("Texto").GetComponent<TextMesh>().text = Util.AddBreakLines(Translator.text(current.text), 35);
            }

            this.gameobjectsLines.Add(frase);
            // Lines are named Frase1, Frase2 and so on, counting from one.
            frase.name = "Frase"+(i + 1);
            frase.transform.parent = this.transform;
            frase.transform.localPosition = Vector3.zero;

			if(i == 0)
			{
				// The first line starts 30 units to the right and is the only one active.
				frase.transform.localPosition = new Vector3(frase.transform.localPosition.x + 30, frase.transform.localPosition.y, frase.transform.localPosition.z);
				frase.SetActive(true);
			}
			else
			{
				frase.SetActive(false);
			}

			i++;
        }

		startTimer = DateTime.Now;
    }

	
	public void hideLine()
	{
		// Acts on the line at Liner's currentLine index.
		Transform frase = ((GameObject)this.gameobjectsLines[currentLine]).transform;
		
		frase.parent.parent.FindChild("fundo").gameObject.SetActive(false);

		((GameObject)this.gameobjectsLines[currentLine]).GetComponent<localPositionAnimation>().target = new Vector3(frase.localPosition.x - 13.57753f, frase.localPosition.y, frase.localPosition.z);
		showAgain.gameObject.SetActive(true);
	}

	public void showLast()
	{
		Transform frase = ((GameObject)this.gameobjectsLines[currentLine]).transform;
		
		frase.parent.parent.FindChild("fundo").gameObject.SetActive(true);

		((GameObject)this.gameobjectsLines[currentLine]).GetComponent<localPositionAnimation>().target = new Vector3(frase.localPosition.x + 13.57753f, frase.localPosition.y, frase.localPosition.z);
	}

	protected override void endOfLines()
	{
		showPopUpDesafio();
		// Hidden after the popup opens. The event that follows reports seconds since Prepare,
		// keyed by the map's leadingZeroIdMap.
		hideLine();

        // Analytics - Mapa
        GA.API.Design.NewEvent("Mapa:tempoHistoriaInicial:" + Mission.data.leadingZeroIdMap, (float?) System.DateTime.Now.Subtract(this.startTimer).TotalSeconds);
	}


	private void showPopUpDesafio()
	{
		popupDesafio.SetActive(true);
		popupDesafio.audio.Play();
	}

    private void findMenuAndCleanIt()
    {
        GameObject submenu = menu.transform.Find("BarraSubmenu").gameObject;
        GameObject selecteds = submenu.transform.Find("Selected").gameObject;
        manualScrollableHolder holder = selecteds.GetComponent<manualScrollableHolder>();
        // The children are gathered first and then destroyed, along with clearing the shared
        // selection dictionary and the holder's items.
        GameObject[] destroyer = new GameObject[selecteds.transform.childCount];
        sendToSelected.selecteds = new System.Collections.Generic.Dictionary<int, GameObject>();
        for (int i = 0; i < selecteds.transform.childCount; i++)
        {
            destroyer[i] = selecteds.transform.GetChild(i).gameObject;
        }

        foreach (GameObject current in destroyer)
        {
            Destroy(current);
        }
        holder.items = new GameObject[0];

        // Resets the submenu to its retracted position and the menu to a fixed position.
        submenu.transform.localPosition = submenu.GetComponent<animationSubmenu>().targetRetracted;
        menu.transform.localPosition = new Vector3(7.31667f, 0, 10);
    }
    

    /// <summary>
    /// Keeps a copy of Amy across the scene change, replacing any earlier copy. The copy has its
    /// inactive parts removed, is hidden on layer 8, and the loading screen is shown before the
    /// "menu" scene loads.
    /// </summary>
    private void replicateAmy()
    {
        GameObject amy = GameObject.Find("Amy");
        if(replicateActiveAmy.replica != null)
        {
            Destroy(replicateActiveAmy.replica);
        }
        replicateActiveAmy.replica = (GameObject)Instantiate(amy);
        GameObject.DontDestroyOnLoad(replicateActiveAmy.replica);
        this.DestroyInactiveObjects(replicateActiveAmy.replica.transform);
        replicateActiveAmy.replica.SetActive(false);
        replicateActiveAmy.replica.gameObject.name = "Amy-Final";
        replicateActiveAmy.replica.layer = 8;

        GameObject.Find("Loading").transform.Find("Fundo").renderer.enabled = true;
        GameObject.Find("Loading").transform.Find("Fundo").collider.enabled = true;
        GameObject.Find("Loading").transform.Find("Texto").renderer.enabled = true;;

        Application.LoadLevel("menu");
        
    }

    /// <summary>
    /// Walks the hierarchy recursively. Active children are kept and moved to layer 8, and inactive
    /// ones are destroyed with everything under them. Destroy is deferred, so childCount stays the
    /// same during the loop.
    /// </summary>
    private void DestroyInactiveObjects(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                DestroyInactiveObjects(child);
                child.gameObject.layer = 8;
            }
            else
            {
                Destroy(child.gameObject);
            }
            

        }
    }
}
