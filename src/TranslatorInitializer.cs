/*
 * Hands the inspector-set resource list to Translator and signals TranslateText to proceed.
 */
using UnityEngine;

public class TranslatorInitializer : MonoBehaviour {

    public translateResource[] translations;
    public static bool initialized = false;
	
	void Awake () {
        Translator.translations = translations;
        initialized = true;
	}
}
