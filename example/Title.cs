// The title scene: the persistent game object, the screens (the splash goes on to the title by a tap
// or after 2 s; the title's credits button and the credits' back button), the play button and the quit
// button.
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
		screens.splashScreen = Button("Splash", screens.gameObject);
		screens.titleScreen = Obj("Title", screens.gameObject);
		screens.creditsScreen = Obj("Credits", screens.gameObject);
		ScreenButton(screens.splashScreen, currentScreen.screens.TITLE).tempo = 2;
		Button("PlayButton", screens.titleScreen).AddComponent<PlayButton>();
		Button("QuitButton", screens.titleScreen).AddComponent<ApplicationQuit>();
		ScreenButton(Button("CreditsButton", screens.titleScreen), currentScreen.screens.CREDITS);
		Button("ResetButton", screens.creditsScreen).AddComponent<resetGameData>();
		ScreenButton(Button("BackButton", screens.creditsScreen), currentScreen.screens.TITLE);
	}

	static changeScreen ScreenButton(GameObject button, currentScreen.screens screen)
	{
		changeScreen change = button.AddComponent<changeScreen>();
		change.screen = screen;
		return change;
	}
}
