/*
 * A lazily built table of English and Portuguese strings, keyed by an id joined with a language
 * name. On every call, GetInstance creates the shared instance if needed and switches to the
 * system language when it is one of the two supported. Translate joins the id with the current
 * language. For example, "shop-unlock-title" under English looks up "shop-unlock-title-English".
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalizedText {
	/// <summary>
	/// Static and rebuilt by every constructor call, so another new LocalizedText() replaces the
	/// shared table.
	/// </summary>
	static Dictionary<string, string> dictionary;

	static LocalizedText instance;

	/// <summary>
	/// Stays English when the system language is neither of the supported two.
	/// </summary>
	static UnityEngine.SystemLanguage language = UnityEngine.SystemLanguage.English;

	public LocalizedText () {
		if (instance == null)
			instance = this;

		dictionary = new Dictionary<string, string>();
		
		// Shop
		dictionary[string.Format("shop-unlock-title-{0}", UnityEngine.SystemLanguage.Portuguese)] = "Desbloquear tudo";
		dictionary[string.Format("shop-unlock-description-{0}", UnityEngine.SystemLanguage.Portuguese)] = "Desbloquear tudo e remover propagandas";
		
		dictionary[string.Format("shop-unlock-title-{0}", UnityEngine.SystemLanguage.English)] = "Unlock everything";
		dictionary[string.Format("shop-unlock-description-{0}", UnityEngine.SystemLanguage.English)] = "Unlock everything and remove advertisers";

		dictionary[string.Format("game-map-desc-casa-{0}", UnityEngine.SystemLanguage.Portuguese)] = "na casa abandonada";
		dictionary[string.Format("game-map-desc-castelo-{0}", UnityEngine.SystemLanguage.Portuguese)] = "no castelo amaldiçoado";
		dictionary[string.Format("game-map-desc-cemiterio-{0}", UnityEngine.SystemLanguage.Portuguese)] = "no cemitério";
		dictionary[string.Format("game-map-desc-floresta-{0}", UnityEngine.SystemLanguage.Portuguese)] = "no bosque assombrado";
		dictionary[string.Format("reward-label-on-won-{0}", UnityEngine.SystemLanguage.Portuguese)] = "Voce mereceu, pegue esse item!";

		dictionary[string.Format("game-map-desc-casa-{0}", UnityEngine.SystemLanguage.English)] = "the forsaken house";
		dictionary[string.Format("game-map-desc-castelo-{0}", UnityEngine.SystemLanguage.English)] = "the cursed castle";
		dictionary[string.Format("game-map-desc-cemiterio-{0}", UnityEngine.SystemLanguage.English)] = "the cemitery";
		dictionary[string.Format("game-map-desc-floresta-{0}", UnityEngine.SystemLanguage.English)] = "the haunted woods";
		dictionary[string.Format("reward-label-on-won-{0}", UnityEngine.SystemLanguage.English)] = "You deserved, grab this item!";

	}

	public static LocalizedText GetInstance() {
		if (instance == null) {
			new LocalizedText();
		}

		// The language changes only here. An instance kept from earlier stays on the language set
		// by the last GetInstance call.
		if (isSupported(Application.systemLanguage)) {
			language = Application.systemLanguage;
		}

		return instance;
	}

	public static bool isSupported(UnityEngine.SystemLanguage nLanguage) {
		return nLanguage == UnityEngine.SystemLanguage.English || nLanguage == UnityEngine.SystemLanguage.Portuguese;
	}
	
	public string Translate (string toTranslateId) {
		if (dictionary.ContainsKey(string.Format("{0}-{1}", toTranslateId, language))) {
			return dictionary[string.Format("{0}-{1}", toTranslateId, language)];
		}
		
		// A missing key returns the literal text NOT FOUND rather than null or the id.
		return "NOT FOUND";
	}
}
