/*
 * Plays the mission's closing dialogue and then moves to the next scene. Start reads the mission's
 * ending rows, and Prepare builds one speech-bubble prefab per row, showing only the first. Each
 * nextLine slides the current bubble out and the next one in. After the last bubble, endOfLines
 * marks the Amy replica for removal, logs the ending's duration to GameAnalytics and starts a
 * fade. The fadeoutToLoad coroutine then hides the bubbles, clears menu selection state, advances
 * the mission counter and loads a scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnderLines : Liner
{
	public GameObject loading;
	public GameObject fadeout;
	public GameObject popup;
	public successMessage suc;
	public int caracteres = 30;
    private System.DateTime startTimer;
	// Takes the mission's ending rows (resource;place;pessoa;expressao;text;ESQ|DIR;customResource,
	// place not QUARTO) from the lines table Mission read the intro from.
	private void Start()
	{
		// Mission.cronology chooses between the chronology table and the random table.
		TextAsset txt = (TextAsset)Resources.Load(Mission.cronology ? "eventos/cronology_lines" : "eventos/random_lines", typeof(TextAsset));
		foreach (string row in txt.text.Split('\n'))
		{
			string[] args = row.Split(';');
			// Every matching row must have at least seven fields, since args[6] is read; the place
			// field is only used for filtering.
			if (args[0] == Mission.data.resourceName && args[1] != "QUARTO")
			{
				// The side text must exactly match a Line.Side name, or Enum.Parse throws.
				this.lines.Add(new Line { pessoa = MissionData.ParsePessoa(args[2]), expressao = Line.ParseExpressao(args[3]), text = args[4], side = (Line.Side)Enum.Parse(typeof(Line.Side), args[5]), customResource = args[6] });
			}
		}
		this.Prepare();
	}
	public override void Prepare()
	{
		// num numbers the bubbles from zero; it drives the Frase1, Frase2… names and picks the
		// first bubble to show.
		int num = 0;
		foreach (Line current in this.lines)
		{
			GameObject gameObject;
			if (current.side == Line.Side.ESQ)
			{
				gameObject = (UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("eventos/prefabs/fraseEndderEsq")) as GameObject);
			}
			else
			{
				gameObject = (UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("eventos/prefabs/fraseEndderDir")) as GameObject);
			}
			// A non-empty customResource is added as a component by its type name.
			if (current.customResource != string.Empty)
			{
				gameObject.AddComponent(current.customResource);
			}
			gameObject.transform.Find("Personagem").GetComponent<LinePersonagem>().pessoa = current.pessoa;
			gameObject.transform.Find("Personagem").GetComponent<LinePersonagem>().expressao = current.expressao;
			gameObject.transform.Find("Avancar").GetComponent<NextLine>().liner = this;
			// With a textoAnimation present, the wrapped text goes to the animation and the
			// TextMesh starts blank. Otherwise the TextMesh gets the text directly. Both wrap the
			// translated text at caracteres characters.
			if (gameObject.transform.Find("Texto").GetComponent<textoAnimation>() != null)
			{
				gameObject.transform.Find("Texto").GetComponent<textoAnimation>().textOriginal = Util.AddBreakLines(Translator.text(current.text), this.caracteres);
				gameObject.transform.Find("Texto").GetComponent<TextMesh>().text = string.Empty;
			}
			else
			{
				gameObject.transform.Find("Texto").GetComponent<TextMesh>().text = Util.AddBreakLines(Translator.text(current.text), this.caracteres);
			}
			gameObject.name = "Frase" + (num + 1);
			gameObject.transform.parent = base.transform;
			this.gameobjectsLines.Add(gameObject);
			// The first bubble's animation target is its own position, and it is then pushed 30
			// units right so it slides in.
			if (num == 0)
			{
				gameObject.SetActive(true);
				Transform transform = gameObject.transform;
				gameObject.GetComponent<localPositionAnimation>().target = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
				gameObject.transform.localPosition = new Vector3(transform.localPosition.x + 30f, transform.localPosition.y, transform.localPosition.z);
			}
			else
			{
				gameObject.SetActive(false);
			}
			num++;
			// Reset on every pass, so the ending timer effectively starts when Prepare finishes.
			this.startTimer = System.DateTime.Now;
		}
	}
	public override void nextLine()
	{
		// The outgoing bubble's target is 30 units left, and disableOnReach deactivates it on
		// arrival.
		Transform transform = ((GameObject)this.gameobjectsLines[this.currentLine]).transform;
		((GameObject)this.gameobjectsLines[this.currentLine]).GetComponent<localPositionAnimation>().target = new Vector3(transform.localPosition.x - 30f, transform.localPosition.y, transform.localPosition.z);
		((GameObject)this.gameobjectsLines[this.currentLine]).GetComponent<localPositionAnimation>().disableOnReach = true;
		// If Amy is shown in this bubble, camera state 1 is set on the left camera when she is on
		// the left and it exists. Otherwise the right camera is used, if it exists.
		if (transform.FindChild("Personagem").FindChild("Amy").gameObject.activeSelf)
		{
			if (transform.FindChild("Personagem").FindChild("Amy").GetComponent<ShowHideObjectCamera>().left && CameraAmy.cameraEsq != null)
			{
				CameraAmy.cameraEsq.GetComponent<CameraAmy>().estado = 1;
			}
			else if (CameraAmy.cameraDir != null)
			{
				CameraAmy.cameraDir.GetComponent<CameraAmy>().estado = 1;
			}
		}
		// The next bubble enters the same way as in Prepare, 30 units right of its target.
		// disableOnReach is cleared so it stays visible.
		if (this.currentLine + 1 < this.gameobjectsLines.Count)
		{
			this.currentLine++;
			transform = ((GameObject)this.gameobjectsLines[this.currentLine]).transform;
			((GameObject)this.gameobjectsLines[this.currentLine]).GetComponent<localPositionAnimation>().target = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
			transform.localPosition = new Vector3(transform.localPosition.x + 30f, transform.localPosition.y, transform.localPosition.z);
			((GameObject)this.gameobjectsLines[this.currentLine]).GetComponent<localPositionAnimation>().disableOnReach = false;
			((GameObject)this.gameobjectsLines[this.currentLine]).SetActive(true);
		}
		else
		{
            endOfLines();
		}
	}
	protected override void endOfLines()
	{
		// The replica survives until the scene change that fadeoutToLoad triggers.
		replicateActiveAmy.replica.AddComponent<DestroyOnLevelLoad>();
		// The event value is the seconds since startTimer, under a name that carries the
		// zero-padded map id.
		GA.API.Design.NewEvent("Mapa:tempoHistoriaFinal:"+Mission.data.leadingZeroIdMap, (float)System.DateTime.Now.Subtract(startTimer).TotalSeconds);
		this.fadeout.SetActive(true);
		base.StartCoroutine(this.fadeoutToLoad());
	}
	/// <summary>
	/// Opens popup when no XP was gained this run, otherwise the success message.
	/// </summary>
	private void startExperience()
	{
		if (this.suc.currentXpAchieved == 0)
		{
			this.popup.SetActive(true);
		}
		else
		{
			this.suc.mensagem.SetActive(true);
		}
	}
	protected IEnumerator fadeoutToLoad()
	{
		// Waits for the fade's time plus delay so the screen is dark before anything is swapped.
		yield return new WaitForSeconds(this.fadeout.GetComponent<FadeoutScreen>().time + this.fadeout.GetComponent<FadeoutScreen>().delay);
		// Shows the loading background, its collider and its text.
		this.loading.transform.Find("Fundo").renderer.enabled = true;
		this.loading.transform.Find("Fundo").collider.enabled = true;
		this.loading.transform.Find("Texto").renderer.enabled = true;
		foreach (UnityEngine.Object current in this.gameobjectsLines)
		{
			((GameObject)current).SetActive(false);
		}
		this.fadeout.SetActive(false);
		resetSelectedRun();
		// The counter is incremented before the check. Example: finishing with it at 19 makes it
		// 20, which loads interlevel-offer unless the purchase exists.
		AmyPersistentData.instance.currentMission++;
		if (AmyPersistentData.instance.currentMission >= 20 && !ControlInAppFlow.AlreadyBought())
		{
			Application.LoadLevel("interlevel-offer");
		}
		else
		{
			Application.LoadLevel("in-game");
		}
		yield break;
	}
	/// <summary>
	/// Does nothing unless an object named Menu exists. Otherwise it clears the static selection
	/// state, destroys every child under BarraSubmenu/Selected, snaps the submenu to its retracted
	/// position and moves the menu to a fixed spot.
	/// </summary>
	protected void resetSelectedRun()
	{
		GameObject gameObject = GameObject.Find("Menu");
		if (gameObject != null)
		{
			GameObject gameObject2 = gameObject.transform.Find("BarraSubmenu").Find("Selected").gameObject;
			GameObject gameObject3 = gameObject.transform.Find("BarraSubmenu").gameObject;
			sendToSelected.selecteds = new Dictionary<int, GameObject>();
			// Hightlights.OnEnable calls ContainsKey on itemsByStyle, so it must be refilled
			// before highlights run again.
			pontuacao.itemsByStyle = null;
			pontuacao.stylesSelecteds = null;
			GameObject[] array = new GameObject[gameObject2.transform.childCount];
			for (int i = 0; i < gameObject2.transform.childCount; i++)
			{
				array[i] = gameObject2.transform.GetChild(i).gameObject;
			}
			GameObject[] array2 = array;
			for (int j = 0; j < array2.Length; j++)
			{
				GameObject obj = array2[j];
				UnityEngine.Object.Destroy(obj);
			}
			gameObject3.transform.localPosition = gameObject3.GetComponent<animationSubmenu>().targetRetracted;
			gameObject.transform.localPosition = new Vector3(7.31667f, 0f, 10f);
		}
	}
}
