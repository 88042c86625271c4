// The title scene: the persistent game object, the screens and the play button.
using UnityEngine;

public static partial class Scenes
{
	static void Title()
	{
		MainCamera();
		GameObject persistent = Obj("PersistentData");
		persistent.AddComponent<AmyPersistentData>();
		persistent.AddComponent<storeInit>();
		persistent.AddComponent<ControlInAppFlow>();
		TranslatorInitializer translator = persistent.AddComponent<TranslatorInitializer>();
		translator.translations = new translateResource[] {
			new translateResource { resource = "translations/english", language = SystemLanguage.English },
			new translateResource { resource = "translations/portuguese", language = SystemLanguage.Portuguese },
		};

		Loading();
		currentScreen screens = Obj("Screens").AddComponent<currentScreen>();
		screens.splashScreen = Obj("Splash", screens.gameObject);
		screens.titleScreen = Obj("Title", screens.gameObject);
		screens.creditsScreen = Obj("Credits", screens.gameObject);
		Button("PlayButton", screens.titleScreen).AddComponent<PlayButton>();
		Button("ResetButton", screens.creditsScreen).AddComponent<resetGameData>();
	}
}
