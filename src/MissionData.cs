/*
 * A serializable record of one mission. It includes parsers that turn place and person names from
 * the text files into enums and fall back to a random value for unknown names.
 */
using UnityEngine;
using System;

[Serializable]
public class MissionData {
	public enum Lugar {
		FLORESTA = 0,
		CASTELO = 1,
		CEMITERIO = 2,
		CASA = 3,
		GALERIAS = 4,
		ESCOLA = 5
	}
	
	public enum Pessoa {
		BLAKE = 0,
		TRISHA = 1,
		ALANA = 2,
		PET = 3,
		AMY = 4,
		MEGAN = 5,
		NOT = 6
	}
	
	public int idMap;
	public Lugar lugar;
	public Pessoa pessoa;
	public pontuacao.Style estilo;
	public string resourceName;
	public int levelRequired;
	public bool isTimed;
	public int time;
	
	string idMapEvent = string.Empty;
	/// <summary>
	/// Builds a two-digit, one-based id on first read and caches it. For example, idMap 4 gives 05
	/// and idMap 12 gives 13. Changing idMap after the first read doesn't change the cached text.
	/// </summary>
	public string leadingZeroIdMap {
		get {
			if (idMapEvent == string.Empty) {
				if (idMap + 1 < 10) {
					idMapEvent += "0";
				}
				
				idMapEvent += (idMap + 1);
			}
			return idMapEvent;	
		}
	}
	
	/// <summary>
	/// Exact, case-sensitive match. An unknown name returns a random place instead of failing.
	/// </summary>
	public static Lugar ParseLugar(string stringLugar) {
		string[] stringValues = System.Enum.GetNames(typeof(Lugar));
		for (int i = 0; i < stringValues.Length; i++) {
			if (stringValues[i] == stringLugar) {
				return (Lugar) System.Enum.Parse(typeof(Lugar), stringValues[i]);
			}
		}
		return RandomLugar();
	}
	
	public static Pessoa ParsePessoa(string stringPessoa) {
		string[] stringValues = System.Enum.GetNames(typeof(Pessoa));
		for (int i = 0; i < stringValues.Length; i++) {
			if (stringValues[i] == stringPessoa) {
				return (Pessoa) System.Enum.Parse(typeof(Pessoa), stringValues[i]);
			}
		}
		
		return RandomPessoa();
	}
	
	/// <summary>
	/// Picks a name with equal chance among all enum names. For Pessoa that includes NOT.
	/// </summary>
	private static Lugar RandomLugar() {
		if (typeof(Lugar).IsEnum) {
			string[] stringValues = System.Enum.GetNames(typeof(Lugar));
			System.Random rd = new System.Random();
			return (Lugar) System.Enum.Parse(typeof(Lugar), stringValues[rd.Next(0, stringValues.Length)]);
		} else {
			return Lugar.FLORESTA;
		}
	}
	
	private static Pessoa RandomPessoa() {
		if (typeof(Pessoa).IsEnum) {
			string[] stringValues = System.Enum.GetNames(typeof(Pessoa));
			System.Random rd = new System.Random();
			return (Pessoa) System.Enum.Parse(typeof(Pessoa), stringValues[rd.Next(0, stringValues.Length)]);
		} else {
			return Pessoa.BLAKE;
		}
	}
}
