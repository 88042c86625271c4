// The in-game scene (build index 1): the menu skeleton the scripts look up by name; each part of the
// scene is built by its own file (mission and caller, cards, extras, outfit, controls).
using UnityEngine;

public static partial class Scenes
{
	static void InGame()
	{
		MainCamera();
		Loading();
		GameObject menu = Obj("Menu", null, 7.31667f, 0, 10);
		Button("Voltar", Obj("fundo", menu));
		GameObject submenu = Obj("BarraSubmenu", menu);
		GameObject selected = Obj("Selected", submenu);
		selected.AddComponent<BoxCollider>();
		Box(selected, 0, 1.5f, 6);
		selected.AddComponent<manualScrollableHolder>().items = new GameObject[0];
		selected.AddComponent<fishEyeScroll>();
		animationSubmenu slide = submenu.AddComponent<animationSubmenu>();
		slide.selected = selected.transform;
		slide.voltar = menu.transform.Find("fundo/Voltar").gameObject;

		InGameMission();
		InGameCards(menu);
		InGameExtras();
		InGameOutfit(menu);
		InGameControls(menu);
	}

	static void Menu()
	{
		MainCamera();
		Loading();
		MenuResult();
		MenuEnding();
	}

	static void Prefabs()
	{
		PrefabsStory();
		PrefabsCards();
		PrefabsOutfit();
		PrefabsEnding();
		PrefabsInApp();
	}
}
