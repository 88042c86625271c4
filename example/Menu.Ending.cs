// Part of the host's scenes: the "menu" scene's ending story and the ender line
// prefabs.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Menu runs MenuResult before this method, since the method looks up its Hightlights. It also
	/// relies on Loading having created "Loading".
	/// </summary>
	static void MenuEnding()
	{
		// The ending box slides up while one of its lines is shown; the Enredo starts off.
		EnredoBox box = Obj("EnredoBox", null, 0, -10, 1).AddComponent<EnredoBox>();
		box.disactivedPosition = new Vector3(0, -10, 1);
		// The box is created at its inactive position, y -10, and rises 7 units to y -3 when
		// active.
		box.activedPosition = new Vector3(0, -3, 1);
		Button("fundo", box.gameObject);
		box.enredo = Obj("Enredo", box.gameObject);
		box.enredo.SetActive(false);
		EnderLines ender = box.enredo.AddComponent<EnderLines>();
		// GameObject.Find returns null unless an active "Loading" exists.
		ender.loading = GameObject.Find("Loading");
		// The fade-out sits at z -5, nearer the camera than the other objects here, and starts
		// hidden.
		ender.fadeout = Obj("Fadeout", null, 0, 0, -5);
		ender.fadeout.AddComponent<Renderer>();
		ender.fadeout.AddComponent<FadeoutScreen>();
		ender.fadeout.SetActive(false);
		ender.suc = Obj("Sucesso").AddComponent<successMessage>();
		ender.suc.mensagem = Obj("Mensagem", ender.suc.gameObject);
		ender.suc.mensagem.SetActive(false);

		// The result popup's Continuar starts the ending.
		ender.popup = ((Hightlights)Object.FindObjectsOfType(typeof(Hightlights))[0]).popup;
		// Continuar goes under the popup's win child, "Ganhou", so it shows only with the win.
		controlActivation start = Button("Continuar", ender.popup.GetComponent<PopupFinal>().win).AddComponent<controlActivation>();
		start.toEnable = new GameObject[] { box.enredo };
		start.toDisable = new GameObject[] { ender.popup };

		foreach (bool left in new[] { true, false })
		{
			// The left camera enters and leaves at x -20 and idles at x -12; the right one mirrors
			// it at 20 and 12, both at z -10.
			CameraAmy camera = Obj(left ? "AmyCameraEsq" : "AmyCameraDir").AddComponent<CameraAmy>();
			float side = left ? -1 : 1;
			camera.positionOnEnter = camera.positionOnLeave = new Vector3(side * 20, 0, -10);
			camera.positionOnIdle = new Vector3(side * 12, 0, -10);
		}
		// The five place backdrops sit far back, at z 20.
		GameObject cenas = Obj("Cenas", null, 0, 0, 20);
		foreach (string lugar in new[] { "CASA", "CASTELO", "ESCOLA", "FLORESTA", "GALERIAS" })
			Obj(lugar, cenas).AddComponent<Renderer>();
		GameObject music = Obj("background");
		// This music object gets no clip here, unlike the one Screens builds.
		music.AddComponent<AudioSource>();
		music.AddComponent<dontdestroysound>();

		// resetSelectedRun clears the selection through the scene's menu bar.
		GameObject menu = Obj("Menu", null, 7.31667f, 0, 10);
		GameObject submenu = Obj("BarraSubmenu", menu);
		// Only the animationSubmenu's selected field is set; the submenu's other fields are left
		// as they are.
		submenu.AddComponent<animationSubmenu>().selected = Obj("Selected", submenu).transform;
	}

	static void PrefabsEnding()
	{
		// Both prefabs come from Frase and differ only in side.
		Player.Prefab("eventos/prefabs/fraseEndderEsq", () => Frase(true));
		Player.Prefab("eventos/prefabs/fraseEndderDir", () => Frase(false));
	}

	/// <summary>An ending line: the speaker on its side, the text and the Avancar button.</summary>
	static GameObject Frase(bool left)
	{
		float side = left ? -1 : 1;
		// side is -1 for the left line and 1 for the right. The left line starts at (-1.5, -10)
		// and the right one at (1.5, -10).
		GameObject frase = Obj(left ? "fraseEndderEsq" : "fraseEndderDir", null, side * 1.5f, -10, 0);
		frase.AddComponent<localPositionAnimation>();
		Obj("FundoMensagem", frase).AddComponent<Renderer>();
		// The button goes opposite the speaker. On the left, Avancar is at x 4 and the speaker at
		// x -5.
		Button("Avancar", frase, -side * 4, -1).AddComponent<NextLine>();
		LinePersonagem personagem = Obj("Personagem", frase, side * 5).AddComponent<LinePersonagem>();
		personagem.petObject = Speaker("Pet", personagem);
		personagem.alanaObject = Speaker("Alana", personagem);
		personagem.trishaObject = Speaker("Trisha", personagem);
		personagem.blakeObject = Speaker("Blake", personagem);
		personagem.meganObject = Speaker("Megan", personagem);
		// Amy is built without expression children and only gets the camera-facing flag.
		personagem.amyObject = Obj("Amy", personagem.gameObject);
		personagem.amyObject.AddComponent<ShowHideObjectCamera>().left = left;
		personagem.amyObject.SetActive(false);
		Text("Texto", frase);
		return frase;
	}

	/// <summary>
	/// Adds a speaker child to personagem with one hidden child per Line.Expressao name, then hides
	/// the speaker itself.
	/// </summary>
	static GameObject Speaker(string name, LinePersonagem personagem)
	{
		GameObject speaker = Obj(name, personagem.gameObject);
		foreach (string expressao in System.Enum.GetNames(typeof(Line.Expressao)))
			Obj(expressao, speaker).SetActive(false);
		speaker.SetActive(false);
		return speaker;
	}
}
