/*
 * Holds a static key-to-text table loaded from a semicolon-separated text resource, chosen by the
 * device's system language and falling back to English when that language is not listed. text()
 * builds the table on first use and looks keys up in it, returning the key itself when nothing
 * matches. The translations array must be assigned, by TranslatorInitializer, before the first
 * lookup; while it is null no table is built and every call returns its key unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class Translator {

    static SystemLanguage currentLanguage;
    static Dictionary<string, string> values;
    public static translateResource[] translations = null;

    static TextAsset currentTranslation;

    static bool found = false;

    public static void Prepare()
    {
        // Rebuilds when nothing is loaded yet, or when the system language changed since a load
        // that found that language listed.
        if (values == null || (currentLanguage != Application.systemLanguage && found))
        {
            if ((translations != null))
            {
                found = false;
                foreach (translateResource tr in translations)
                    if (tr.language == Application.systemLanguage)
                    {
                        currentLanguage = Application.systemLanguage;
                        found = true;
                        break;
                    }


                if (!found)
                    currentLanguage = SystemLanguage.English;

                // If several entries share the language, the last one loaded wins.
                foreach (translateResource tr in translations)
                    if (tr.language == currentLanguage)
                        currentTranslation = (TextAsset)Resources.Load(tr.resource, typeof(TextAsset));

                values = new Dictionary<string, string>();
                if (currentTranslation != null)
                {
                    string text = currentTranslation.text.Replace("\r", string.Empty);

                    // Each line holds one entry as key;value; lines with no semicolon or with more
                    // than one are skipped.
                    string[] lines = text.Split('\n');
                    foreach (string l in lines)
                    {
                        string[] pair = l.Split(';');
                        if (pair.Length == 2)
                        {
                            try
                            {
                                Translator.values.Add(pair[0], pair[1]);
                            }
                            catch (System.ArgumentException e)
                            {
                                // A duplicate key keeps its first value, and the exception is
                                // stored in AmyPersistentData.exceptions instead of propagating.
                                AmyPersistentData.exceptions.Add(e);
                            }
                        }
                    }
                }

            }
        }

    }

    public static string text(string key)
    {

        Prepare();
        if (values != null)
        {
            // Newlines become spaces and carriage returns are dropped, so multi-line TextMesh text
            // can match a one-line key in the file.
            string adjustedKey = key.Replace("\n", " ");
            adjustedKey = adjustedKey.Replace("\r", string.Empty);

            if (Translator.values.ContainsKey(adjustedKey))
            {
                return Translator.values[adjustedKey];
            }
            else
            {
                // A miss under a known system language is reported as a warning event through
                // GA.API.Error.
                if (Application.systemLanguage != SystemLanguage.Unknown)
                    GA.API.Error.NewEvent(GA_Error.SeverityType.warning, "TranslationMissing:" + Application.systemLanguage);
            }
        }

        return key;
    }
}

[System.Serializable]
public class translateResource
{
    public string resource;
    public SystemLanguage language;

}
