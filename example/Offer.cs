// Part of the host's scenes: the full-version offer scene, the in-game tutorial and
// share button, the parental gate and the store's feedback popups.
using UnityEngine;

public static partial class Scenes
{
	static void Offer()
	{
		MainCamera();
		GameObject oferta = Obj("Oferta");
		GameObject comprar = Button("Comprar", oferta, 0, -2);
		Label(comprar, "Peca ajuda a um adulto");
		comprar.AddComponent<Interlevelbuy>().OnOffer = Resources.Load<GameObject>("interlevel/prefabs/offer");
		GameObject fechar = Button("Fechar", oferta, 4, 3);
		Label(fechar, "Fechar");
		fechar.AddComponent<InterlevelClose>();
	}

	/// <summary>A translated label (TranslateText with one shadow) under parent.</summary>
	static TextMesh Label(GameObject parent, string key, int maxCharPerLine = -1)
	{
		TextMesh text = Text("Texto", parent, key, 1);
		text.gameObject.AddComponent<TranslateText>().maxCharPerLine = maxCharPerLine;
		return text;
	}

	// The tutorial holder stays when the tutorial removes itself; the mission clock (InGameOutfit) hides it
	// on a timeout.
	static void InGameExtras()
	{
		GameObject holder = Obj("Tutorial");
		Tutorial tutorial = Button("Balao", holder, -6, -3).AddComponent<Tutorial>();
		tutorial.particleOnEnd = Resources.Load<GameObject>("tutorial/prefabs/fim");
		tutorial.steps = new GameObject[3];
		string[] keys = { "Escolha roupas do estilo pedido", "Toque em Usar para vestir a Amy", "Toque em Pronto quando terminar" };
		for (int i = 0; i < 3; i++)
		{
			GameObject step = tutorial.steps[i] = Obj("Passo" + (i + 1), tutorial.gameObject);
			Label(step, keys[i], 16);
			// The second step points at two things; its last arrow drives the pulse, so both show one scale.
			for (int s = 0; s <= i % 2; s++)
			{
				GameObject seta = Obj("Seta" + s, step, 2 * s, 1);
				seta.AddComponent<Renderer>();
				seta.AddComponent<TutorialSeta>().isController = s == i % 2;
			}
			step.SetActive(false);
		}

		GameObject share = Obj("Compartilhar", null, 6, -3.5f);
		GameObject botao = Button("Botao", share);
		Label(botao, "Ganhe uma vida");
		botao.AddComponent<ShareToFacebook>().link = "http://example.com/";
	}

	static void PrefabsInApp()
	{
		// The parental gate before a buy or a share: a sum, its right answer allows, the others close it.
		Player.Prefab("prefabs/ParentalGate", () =>
		{
			GameObject gate = Obj("ParentalGate", null, 0, 0, -8);
			gate.AddComponent<Renderer>();
			Text("Pergunta", gate, "3 x 4 = ?");
			foreach (int answer in new[] { 7, 12, 14 })
			{
				GameObject button = Button(answer.ToString(), gate, answer / 3 - 3, -1);
				Text("Texto", button, answer.ToString());
				if (answer == 12) button.AddComponent<ParentalCorrect>(); else button.AddComponent<ParentalWrong>();
			}
			return gate;
		});
		Player.Prefab("interlevel/prefabs/offer", () => Button("Offer"));
		Player.Prefab("tutorial/prefabs/fim", () => { GameObject fim = Obj("Fim"); fim.AddComponent<ParticleSystem>(); return fim; });
		Player.Prefab("inapp/prefabs/feedbackLoading", () => { GameObject popup = Button("feedbackLoading"); Label(popup, "Carregando..."); return popup; });
		foreach (string name in new[] { "feedbackItemSuccess", "feedbackItemFailed", "feedbackRestoreFailed", "feedbackRestoreSuccess", "feedbackRestoreFailedTryBuy" })
			Player.Prefab("inapp/prefabs/" + name, () => Feedback(name));
	}

	static GameObject Feedback(string name)
	{
		GameObject popup = Obj(name);
		popup.AddComponent<Renderer>();
		GameObject fechar = Button("Fechar", popup, 2, -1);
		Label(fechar, "Fechar");
		fechar.AddComponent<KillFeedbackPopup>().popupToKill = popup;
		if (name.EndsWith("TryBuy"))
			Button("Comprar", popup, -2, -1).AddComponent<KillFeedbackPopupAndBuy>().popupToKill = popup;
		return popup;
	}
}
