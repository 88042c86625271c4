// Part of the host's scenes: the map (worlds, mission icons, lives counter), the
// in-game mission part (Mission, the mission card, the challenge popup, the pause menu) and the story
// prefabs (the caller and its lines, the wait-for-lives popup, a saved object).
using UnityEngine;

public static partial class Scenes
{
	static void Map()
	{
		// MainCamera comes first because MapControls calls Screens, which looks the camera up by
		// name.
		MainCamera();
		Loading();
		MapControls();
		// The back button loads the "title" scene.
		Button("Voltar", null, -7, 4).AddComponent<loadScene>().sceneName = "title";
		Lives(Obj("Vidas", null, -5, 4));
	}

	// The lives counter: the count, the countdown to the next life and the notice when one comes back.
	static void Lives(GameObject parent)
	{
		// The counter component sits on the parent, and its text and notice are children built
		// next.
		atualizaVidas counter = parent.AddComponent<atualizaVidas>();
		Obj("Fundo", parent).AddComponent<Renderer>();
		counter.quantidadeTexto = Text("Quantidade", parent, "", 1);
		Text("Tempo", parent, "", 1).gameObject.AddComponent<calculateTimeToNextLife>();
		counter.toActived = Obj("VidaGanha", parent);
		// The "life regained" notice starts hidden.
		counter.toActived.SetActive(false);
		// Both lists share one empty array.
		counter.ToActivedList = counter.ToDisactivedList = new GameObject[0];
	}

	static void InGameMission()
	{
		Mission mission = Obj("Mission").AddComponent<Mission>();
		mission.eventosCronologicosResourceName = "eventos/cronology";
		mission.eventosAleatoriosResourceName = "eventos/random";

		// The challenge popup is left active here. That lets InGameOutfit, which runs later in
		// InGame, reach "PopupDesafio/Fechar" with GameObject.Find.
		GameObject popup = Obj("PopupDesafio", null, 0, 0, 5);
		popup.AddComponent<AudioSource>();
		controlActivation close = Button("Fechar", popup).AddComponent<controlActivation>();
		// This empty toEnable is replaced in InGameOutfit by the mission clock.
		close.toEnable = new GameObject[0];
		close.toDisable = new[] { popup };

		UpdateMission card = Obj("Missao", null, -6, 4).AddComponent<UpdateMission>();
		card.titulo = Text("Titulo", card.gameObject, "", 1);
		card.estilo = Text("Estilo", card.gameObject, "", 1);
		// The card's desafio field gets the "Tempo" text.
		card.desafio = Text("Tempo", card.gameObject, "", 1);
		card.icone = Obj("Icone", card.gameObject).transform;

		// The pause menu is built active and switched off at the end; BotaoPausa is its only
		// opener.
		GameObject pause = Obj("Pausa", null, 0, 0, 4);
		controlActivation open = Button("BotaoPausa", null, 7, 4).AddComponent<controlActivation>();
		open.toEnable = new[] { pause };
		open.toDisable = new GameObject[0];
		Obj("Icone", pause, 0, 2).AddComponent<iconeDaMissao>();
		GameObject exit = Button("Sair", pause, -2);
		exit.AddComponent<loseLife>();
		exit.AddComponent<loadScene>().sceneName = "map";
		// Restarting also costs a life, and checkIfhasVidas sits on the same button.
		GameObject retry = Button("Reiniciar", pause, 2);
		retry.AddComponent<loseLife>();
		retry.AddComponent<checkIfhasVidas>();
		// A second lives counter lives inside the pause menu.
		Lives(Obj("Vidas", pause, 0, -2));
		pause.SetActive(false);
	}

	static void PrefabsStory()
	{
		Player.Prefab("eventos/prefabs/caller", () =>
		{
			GameObject caller = Obj("caller", null, 0, -2.5f, 2);
			CallLines lines = Obj("Enredo", caller).AddComponent<CallLines>();
			Button("ShowAgain", caller, 7).AddComponent<LineShowAgain>();
			// The background's LineHider is given the caller's CallLines built just above.
			Button("fundo", caller).AddComponent<LineHider>().caller = lines;
			return caller;
		});
		Player.Prefab("eventos/prefabs/fraseCall", () =>
		{
			GameObject frase = Obj("fraseCall");
			frase.AddComponent<localPositionAnimation>();
			Obj("Ready", frase);
			Obj("NotReady", frase);
			Button("Avancar", frase, 5).AddComponent<NextLine>();
			LinePersonagem speaker = Obj("Personagem", frase, -5).AddComponent<LinePersonagem>();
			GameObject[] people = new GameObject[6];
			// The speakers are built in enum order, one child per MissionData.Pessoa name. Every
			// one except Amy gets one hidden child per Line.Expressao name.
			for (int i = 0; i < 6; i++)
			{
				MissionData.Pessoa pessoa = (MissionData.Pessoa)i;
				people[i] = Obj(pessoa.ToString(), speaker.gameObject);
				if (pessoa != MissionData.Pessoa.AMY)
					foreach (string face in System.Enum.GetNames(typeof(Line.Expressao)))
						Obj(face, people[i]).SetActive(false);
			}
			// The fields below are filled by index, from people[0] for Blake to people[5] for
			// Megan.
			speaker.blakeObject = people[0]; speaker.trishaObject = people[1]; speaker.alanaObject = people[2];
			speaker.petObject = people[3]; speaker.amyObject = people[4]; speaker.meganObject = people[5];
			Text("Texto", frase, "", 1).gameObject.AddComponent<textoAnimation>();
			return frase;
		});
		Player.Prefab("prefabs/VidasTimerHolder", () =>
		{
			GameObject holder = Obj("VidasTimerHolder");
			// The button is the text object itself: "Jogar Agora!" gets a BoxCollider and is
			// translated.
			GameObject button = Text("botao", holder, "Jogar Agora!", 1).gameObject;
			button.AddComponent<BoxCollider>();
			button.AddComponent<TranslateText>();
			button.AddComponent<botaoEsperar>();
			Text("Tempo", holder, "", 1).gameObject.AddComponent<calculateTimeToNextLife>();
			Button("Fechar", holder, 3, 2).AddComponent<DestroyOnTap>().toDestroy = holder;
			// This popup carries its own lives counter at (0, 2).
			Lives(Obj("Contador", holder, 0, 2));
			return holder;
		});
		Player.Prefab("prefabs/Enfeite", () =>
		{
			GameObject item = Button("Enfeite");
			// The saved object's resourceName is its own prefab path.
			item.AddComponent<PersistentData.BasicPersistentObject>().resourceName = "prefabs/Enfeite";
			return item;
		});
	}
}
