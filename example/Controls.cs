// Part of the host's scenes: scrollers, menus, effects, sound, banner and cameras.
using UnityEngine;

public static partial class Scenes
{
	static void InGameControls(GameObject menu)
	{
		Screens();
		// InGame adds BarraSubmenu with its animationSubmenu before it calls this method. If the
		// child were missing, Find would return null and GetComponent would throw.
		animationSubmenu submenu = menu.transform.Find("BarraSubmenu").GetComponent<animationSubmenu>();
		submenu.targetRetracted = new Vector3(3, 0, 0);

		// The scenery menu slides in from below; its items are dragged sideways, its arrows and tab move it.
		GameObject painel = Obj("PainelCenarios", null, 0, -8);
		// The panel is created at y -8 and its animationMenu target is y -3.5, so it rises 4.5
		// units.
		painel.AddComponent<animationMenu>().target = new Vector3(0, -3.5f, 0);
		GameObject cenarios = Button("Cenarios", painel);
		// The items sit at x 0, 2, 4 and 6 (2 * i), so a box centred at 3 and 8 wide spans -1 to 7
		// and covers all four with a unit to spare on each side.
		Box(cenarios, 3, 8, 2);
		scrollableHolder holder = cenarios.AddComponent<scrollableHolder>();
		holder.matchChildren = true;
		holder.items = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			holder.items[i] = Button("Cenario" + i, cenarios, 2 * i);
			holder.items[i].transform.localScale = new Vector3(2, 2, 1);
			// The cast gives each item the CENARIO value whose number equals its index, 0 to 3.
			holder.items[i].AddComponent<selectMenu>().selectCenario = (selectMenu.CENARIO)i;
		}
		// The arrows' steps of 2 and -2 equal the two-unit spacing the loop gives the items, with
		// opposite signs for the two sides.
		Arrow("SetaEsquerda", painel, -6, 2, cenarios);
		Arrow("SetaDireita", painel, 6, -2, cenarios);
		GameObject aba = Button("AbaCenarios", painel, -5, 1.5f);
		aba.AddComponent<SetCurrentSelectedMenu>().nextMenu = cenarios;
		// The marker is a child of the tab, and its target sits half a unit above it.
		Obj("Marcador", aba).AddComponent<selectedAnimation>().target = new Vector3(0, 0.5f, 0);

		// The hint pops up; its Ok slides it away and opens the make-up panel, which swaps in the slider.
		GameObject dica = Obj("Dica", null, 0, 2);
		dica.AddComponent<animacaoPopUp>().posOver = new Vector3(0, 2, 0);
		// The make-up panel is created before the Ok button so the button's toEnable can hold it.
		// It is switched off only at the end, after its parts are added.
		GameObject maquiagem = Obj("Maquiagem");
		OnClickDisableAfterAnimation ok = Button("Ok", dica).AddComponent<OnClickDisableAfterAnimation>();
		ok.toAnimate = dica;
		// The hint starts at y 2 and is animated to y 8, then disabled.
		ok.finalposition = new Vector3(0, 8, 0);
		ok.toDisable = new[] { dica };
		ok.toEnable = new[] { maquiagem };
		OnEnableStartAnimation entrada = maquiagem.AddComponent<OnEnableStartAnimation>();
		entrada.startposition = new Vector3(0, -8, 0);
		// The make-up panel travels from -8 to -3.5, the same path the scenery panel takes.
		entrada.finalposition = new Vector3(0, -3.5f, 0);
		GameObject slider = Obj("Slider", null, 0, 3.5f);
		OnEnableAction swap = maquiagem.AddComponent<OnEnableAction>();
		swap.objsToEnable = new[] { slider };
		// The scenery panel built above is what gets hidden when the make-up panel turns on.
		swap.objsToDisable = new[] { painel };
		GameObject bochechas = Obj("Bochechas", null, 0, 0.5f);
		bochechas.AddComponent<Renderer>();
		GameObject blush = Tappable("Blush", maquiagem, 0, 0);
		blush.AddComponent<SetAsEditableOnSlider>().editObject = bochechas;
		// The curve rises from 0 at time 0 to 1 at time 1. Two-argument Keyframes leave both
		// tangents flat, so the rise eases in and out.
		blush.AddComponent<ScaleOverTime>().curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		ChangeAlphaOnSlider handle = Button("Handle", slider).AddComponent<ChangeAlphaOnSlider>();
		handle.maxY = -2;
		// The handle's range runs between y 2 and y -2, with maxY at the lower end.
		handle.minY = 2;
		maquiagem.SetActive(false);
	}

	static void MapControls()
	{
		Screens();
		// Both the Renderer and the ControlTexture sit on the same FundoMapa object, which is
		// placed at z 5.
		Obj("FundoMapa", null, 0, 0, 5).AddComponent<Renderer>().gameObject.AddComponent<ControlTexture>().pathToMaterial = "mapa/fundo";

		// The worlds scroller, turned to the world of the next mission, in front of the map; a world is
		// locked until the mission before it is done, and its tap opens its mission icons.
		GameObject selecao = Obj("Selecao", null, 0, 0, -2);
		GameObject mundos = Button("Mundos", selecao);
		Box(mundos, 0, 10, 4);
		fishEyeScroll scroll = mundos.AddComponent<fishEyeScroll>();
		scroll.scaleOnSelected = new Vector3(3, 3, 1);
		// The selected world is drawn at scale 3 and the others at scale 2.
		scroll.scaleOnDeselected = new Vector3(2, 2, 1);
		mundos.AddComponent<MundoAutoSelect>();
		// Each world owns twenty missions. World i covers missions (i - 1) * 20 to i * 20 - 1, so
		// world 2 covers 20 to 39.
		for (int i = 1; i <= 3; i++)
		{
			GameObject missoes = Obj("Missoes" + i);
			OnEnableZoomIn zoom = missoes.AddComponent<OnEnableZoomIn>();
			zoom.crescente = 1.2f;
			zoom.final = 1;
			// The mission icons start hidden; only the world's tap enables them.
			missoes.SetActive(false);
			GameObject mundo = Button("Mundo" + i, mundos);
			controlActivation abre = mundo.AddComponent<controlActivation>();
			abre.isOnScroll = true;
			abre.toEnable = new[] { missoes };
			// Hiding the whole Selecao object also hides the two arrows that are its children.
			abre.toDisable = new[] { selecao };
			mundo.AddComponent<soundOnTap>().clip = Resources.Load<AudioClip>("sons/click");
			mundo.AddComponent<ControlTextureVisible>().pathToMaterial = "mapa/mundos";
			CheckMundoLocked check = mundo.AddComponent<CheckMundoLocked>();
			// For world 2 this is 19, the last mission of world 1. For world 1 it is -1, an index
			// no mission has, since the loop below starts at 0.
			check.mapNecessarioParaUnlock = (i - 1) * 20 - 1;
			check.lockScreen = Obj("Cadeado", mundo);
			// Columns come from x = m % 5 * 2 - 4, giving -4 to 4, and rows from y = 2 - m / 5 % 4
			// * 1.5, giving 2 down to -2.5, with integer division. For m = 27, x = 0 and y = 0.5.
			// Each world's range starts at a multiple of 20, so its icons fill one 5 by 4 grid.
			for (int m = (i - 1) * 20; m < i * 20; m++)
				Button("Missao" + m, missoes, m % 5 * 2 - 4, 2 - m / 5 % 4 * 1.5f).AddComponent<loadMission>().mission = m;
		}
		Arrow("SetaEsquerda", selecao, -6, 1, mundos);
		// The map arrows step by 1 and -1, and only the right arrow pulses.
		pulsando pulso = Arrow("SetaDireita", selecao, 6, -1, mundos).AddComponent<pulsando>();
		pulso.loop = false;
		// With loop off, the pulse plays twice.
		pulso.quantidadeDeVezes = 2;

		// A butterfly that flies its path when tapped (a sparkle where it lands) and a cloud on a loop.
		GameObject caminho = Obj("Caminho", null, 0, 3);
		BezierSpline path = caminho.AddComponent<BezierSplineComponent>().Spline;
		foreach (Vector3 p in new[] { new Vector3(-5, 0), new Vector3(-2, 1), new Vector3(2, -1), new Vector3(5, 0) })
			path.m_points.Add(new BezierSpline.BezierSplinePoint { m_point = p });
		// The start (-5, 3) is the path's first point (-5, 0) offset by the path object's y of 3.
		GameObject borboleta = Tappable("Borboleta", null, -5, 3);
		borboleta.AddComponent<animatedSprite>().tilingX = 0.125f;
		// A tilingX of 0.125 is one eighth of the texture, matching the 8 frames.
		borboleta.GetComponent<animatedSprite>().totalFrames = 8;
		AnimacaoSpline voo = borboleta.AddComponent<AnimacaoSpline>();
		voo.spline = caminho.GetComponent<BezierSplineComponent>();
		voo.speed = 6;
		voo.randomize = voo.reverseAtEnd = true;
		voo.randomLimitMinX = -4; voo.randomLimitMaxX = 4; voo.randomLimitMinY = -1; voo.randomLimitMaxY = 1;
		voo.resetAtEnd = voo.disableAtEnd = false;
		voo.initialEstado = 0;
		// The sparkle sits at (5, 3.5), half a unit above the path's last point at (5, 3).
		GameObject brilho = Obj("Brilho", caminho, 5, 0.5f);
		ShowEstrela estrela = brilho.AddComponent<ShowEstrela>();
		estrela.scaleAtMax = new Vector3(1.5f, 1.5f, 1);
		estrela.scaleAtMax2 = new Vector3(1.2f, 1.2f, 1);
		// The sparkle's scale goes from 1.5 to 1.2 and ends at 1.
		estrela.scaleAtEnd = Vector3.one;
		brilho.SetActive(false);
		// The sparkle is disabled above, so it appears only when the flight enables it at its end.
		voo.toEnableAtEnd = new[] { brilho };
		GameObject ceu = Obj("CaminhoNuvem", null, 0, 3.5f, 2);
		BezierSpline loop = ceu.AddComponent<BezierSplineComponent>().Spline;
		// With Loop wrap mode, the four points close into a ring around the cloud path's centre.
		loop.WrapMode = BaseSpline.SplineWrapMode.Loop;
		foreach (Vector3 p in new[] { new Vector3(-4, 0), new Vector3(0, 0.5f), new Vector3(4, 0), new Vector3(0, -0.5f) })
			loop.m_points.Add(new BezierSpline.BezierSplinePoint { m_point = p });
		Obj("Nuvem").AddComponent<SplineTest>().m_spline = ceu.GetComponent<BezierSplineComponent>();

		// The shop window parades the clothes, growing in first.
		GameObject vitrine = Obj("Vitrine", null, 4.5f, -3);
		vitrine.AddComponent<ScaleOverTime>().curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		for (int i = 0; i < 3; i++)
			Obj("Roupa" + i, vitrine).SetActive(false);
		vitrine.AddComponent<ShowClothes>().targetPosition1 = Vector3.zero;
	}


	/// <summary>The camera boxed to 4:3 with its four bar covers, the kept music with its button, the banner.</summary>
	static void Screens()
	{
		// GameObject.Find only returns an active object with this name, so MainCamera must have
		// run first, as Map and InGame do.
		GameObject camera = GameObject.Find("Main Camera");
		cameraAspect aspect = camera.AddComponent<cameraAspect>();
		aspect.widthRatio = 4;
		aspect.heightRatio = 3;
		// Each cover becomes a camera child named from the enum, such as "BarraLEFT", and carries
		// its own Camera.
		foreach (cameraAspectAuxBox.Position pos in new[] { cameraAspectAuxBox.Position.LEFT, cameraAspectAuxBox.Position.RIGHT, cameraAspectAuxBox.Position.TOP, cameraAspectAuxBox.Position.BOTTOM })
		{
			GameObject box = Obj("Barra" + pos, camera);
			box.AddComponent<Camera>();
			box.AddComponent<cameraAspectAuxBox>().pos = pos;
		}
		GameObject music = Obj("background");
		music.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("sons/musica");
		music.AddComponent<dontdestroysound>();
		SoundController som = Button("Som", null, -6, 3.5f).AddComponent<SoundController>();
		som.texOn = Resources.Load<Texture2D>("menu/somOn");
		som.texOff = Resources.Load<Texture2D>("menu/somOff");
		Obj("Banner").AddComponent<Renderer>().gameObject.AddComponent<BannerGUI>();
	}

	/// <summary>A button whose tap is sent as "Tap" to its object's scripts.</summary>
	static GameObject Tappable(string name, GameObject parent, float x, float y)
	{
		GameObject button = Button(name, parent, x, y);
		controlActivation tap = button.AddComponent<controlActivation>();
		// Both lists share one empty array, so the activation switches no objects.
		tap.toEnable = tap.toDisable = new GameObject[0];
		return button;
	}

	/// <summary>
	/// Puts a button at x and hands delta and the scroller to a ScrollMenu on it. Callers give the
	/// left arrow a positive delta and the right arrow a negative one.
	/// </summary>
	static GameObject Arrow(string name, GameObject parent, float x, float delta, GameObject menu)
	{
		GameObject arrow = Button(name, parent, x);
		ScrollMenu scroll = arrow.AddComponent<ScrollMenu>();
		scroll.delta = delta;
		scroll.defaultMenu = menu;
		return arrow;
	}

	/// <summary>A holder's own collider: behind its items, so the items take the taps.</summary>
	static void Box(GameObject holder, float x, float width, float height)
	{
		// The holder must already carry a BoxCollider. Any other collider type makes the cast
		// throw, and with no collider the next line throws.
		BoxCollider box = (BoxCollider)holder.collider;
		box.center = new Vector3(x, 0, 1);
		// The box is only 0.1 thick in z.
		box.size = new Vector3(width, height, 0.1f);
	}
}
