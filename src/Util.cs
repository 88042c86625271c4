/*
 * Static helpers for three jobs: resizing an array of any element type while keeping its leading
 * elements, wrapping text into lines of at most a given length, and matching an e-mail string
 * against a regular expression.
 */
using UnityEngine;

public class Util : MonoBehaviour {

	/// <summary>
	/// Builds a new array of the same element type and copies the first min(old, new) elements.
	/// Shrinking a 5-element array to 2 keeps elements 0 and 1; growing leaves the extra slots at
	/// their default.
	/// </summary>
	public static System.Array ResizeArray(System.Array oldArray, int newSize)
	{
	    int oldSize = oldArray.Length;
	    System.Type elementType = oldArray.GetType().GetElementType();
	    System.Array newArray = System.Array.CreateInstance(elementType, newSize);
	    int preserveLength = System.Math.Min(oldSize, newSize);
	    if (preserveLength > 0)
	        System.Array.Copy (oldArray, newArray, preserveLength);
	    return newArray; 
	}

	/// <summary>
	/// Line endings become spaces, then words are packed into lines. A word that would push the
	/// line past maxCaracteres starts a new line, and a line broken this way loses its trailing
	/// space. The result ends with the last word's trailing space.
	/// </summary>
	public static string AddBreakLines(string toBreak, int maxCaracteres ){
		toBreak = toBreak.Replace("\r", string.Empty);
		toBreak = toBreak.Replace("\n", " ");
		string[] arr = toBreak.Split(' ');
		string retorno = string.Empty;
		string aux = string.Empty;
		foreach(string palavra in arr){

			bool calculaAux = true;
			if(aux.Length + palavra.Length > maxCaracteres)
			{
				// A word longer than the line limit is split, with the first piece filling the
				// current line and the rest cut into lines of the limit. Example: limit 5, empty
				// line, "abcdefgh" gives "abcde" then "fgh ".
				if(palavra.Length>maxCaracteres)
				{
					int espaco = Mathf.Max(0, maxCaracteres-aux.Length);
					string inicio = palavra.Substring(0,espaco);
					string fim = palavra.Substring(espaco);
					retorno += aux +inicio+ "\n";
					for(; fim.Length>maxCaracteres; fim = fim.Substring(maxCaracteres))
						retorno += fim.Substring(0,maxCaracteres)+ "\n";
					aux = fim+" ";
					calculaAux = false;
				}
				else
				{
					retorno += aux.TrimEnd(' ') + "\n";
					aux = string.Empty;
				}
			}
			if(calculaAux)
			aux += palavra + " ";
		}
		retorno+= aux;
		return retorno;

	}
	public static bool isAValidEmail(string email){
		bool retorno = System.Text.RegularExpressions.Regex.IsMatch(email, @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" + 
			                                   @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$",
		              System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		return retorno; 
	}
}
