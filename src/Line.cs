/*
 * One line of dialogue: speaker, text, side, facial expression and an optional resource name. It
 * includes a parser that turns an expression name into the enum.
 */
using UnityEngine;

public class Line {

	public enum Expressao {
		ANGRY = 0,
		HAPPY = 1,
		NORMAL = 2,
		SAD = 3,
		SHOCKED = 4,
		SARCASTIC = 5
	}

	public enum Side {
		ESQ = 0,
		DIR = 1
	}

	public MissionData.Pessoa pessoa;
	public string text;
	public Side side;
	public Expressao expressao;
	public string customResource;

	/// <summary>
	/// Matching is exact and case-sensitive. An unknown string such as "happy" or "HAPPY " returns
	/// NORMAL instead of throwing.
	/// </summary>
	public static Expressao ParseExpressao(string stringExpressao) {
		string[] stringValues = System.Enum.GetNames(typeof(Expressao));
		for (int i = 0; i < stringValues.Length; i++) {
			if (stringValues[i] == stringExpressao) {
				return (Expressao) System.Enum.Parse(typeof(Expressao), stringValues[i]);
			}
		}
		
		return Expressao.NORMAL;
	}
}
