/*
 * Replaces the text of this object's TextMesh with its translation once the translator is ready,
 * optionally re-wrapping it to a maximum line length, and copies the result onto every direct
 * child's TextMesh. Until TranslatorInitializer reports it is ready, the translation is retried
 * every quarter second.
 */
using UnityEngine;
using System.Collections;

public class TranslateText : MonoBehaviour {

    /// <summary>
    /// Zero or below turns wrapping off; the default -1 leaves the translated text as it is.
    /// </summary>
    public int maxCharPerLine = -1;
    
	// Use this for initialization
	void Start () {
        StartCoroutine(translateIt());
	}
	
    public IEnumerator translateIt()
    {
        if (!TranslatorInitializer.initialized)
        {
            yield return new WaitForSeconds(.25f);
            // A fresh coroutine repeats the check and this one ends, so polling continues every
            // 0.25 seconds until the flag is set.
            StartCoroutine(translateIt());
        }
        else
        {
            // The TextMesh's current text is the lookup key; Translator returns it unchanged when
            // no entry matches.
            string newText = Translator.text(this.GetComponent<TextMesh>().text);

            if (maxCharPerLine > 0)
                newText = AddBreakLines(newText, maxCharPerLine);

            for (int i = 0; i < this.transform.childCount; i++)
            {
                // Each direct child must carry a TextMesh, and each gets the same string as the
                // parent.
                this.transform.GetChild(i).GetComponent<TextMesh>().text = newText;
            }
            this.GetComponent<TextMesh>().text = newText;
        }
    }

    /// <summary>
    /// Greedy word wrap: existing line breaks become spaces, words are packed into lines, and a
    /// line is closed when adding the next word would pass the limit. Each word is stored with a
    /// trailing space, which counts toward the length, so with limit 5 "aa bbb cc" gives
    /// "aa\nbbb\ncc ", because "aa " (3) plus "bbb" (3) is 6.
    /// </summary>
    public static string AddBreakLines(string toBreak, int maxCaracteres)
    {
        toBreak = toBreak.Replace("\r", string.Empty);
        toBreak = toBreak.Replace("\n", " ");

        string[] words = toBreak.Split(' ');

        string currentLine = string.Empty;
        string returnValue = string.Empty;
        foreach (string s in words)
        {
            bool toAdd = true;
            if (currentLine.Length + s.Length > maxCaracteres)
            {
                if (s.Length > maxCaracteres)
                {
                    // A word longer than the limit fills the rest of the current line, then lines
                    // of the limit, and carries its remainder to the next line.
                    int room = Mathf.Max(0, maxCaracteres - currentLine.Length);
                    string thisLine = s.Substring(0, room);
                    string nextLine = s.Substring(room);
                    returnValue += currentLine + thisLine + "\n";
                    for (; nextLine.Length > maxCaracteres; nextLine = nextLine.Substring(maxCaracteres))
                        returnValue += nextLine.Substring(0, maxCaracteres) + "\n";
                    currentLine = nextLine + " ";
                    toAdd = false;
                }
                else
                {
                    returnValue += currentLine.TrimEnd(' ') + "\n";
                    currentLine = string.Empty;
                }
            }

            if (toAdd)
               currentLine += s + " ";
        }

        // The last line is appended untrimmed, so the result can end in a space.
        returnValue += currentLine;

        return returnValue;

    }
}
