/*
 * Lazily reads the pacing table from the Resources text asset eventos/pacing into one LevelPacing
 * per column, kept in a static dictionary keyed by column index. Rows select the field: row 0
 * creates the entries, row 2 holds the seconds, and rows 5 to 12 hold the feature flags, while
 * every other row is skipped.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelPacing {
	public int idLevel;
	public int tempoSegundos;
	public bool possuiColocar;
	public bool possuiPentear;
	public bool possuiPassar;
	public bool possuiSecar;
	public bool possuiLavar;
	public bool possuiRestaurar;
	public bool possuiTempoDeReutilizacao;
	public bool possuiSequencia;
}

public class Pacing {
	private static Dictionary<int, LevelPacing> _levels;
	public static Dictionary<int, LevelPacing> levels{
		get{
			if (_levels == null) {
				_levels = new Dictionary<int, LevelPacing>();

				string itemCSVConteudo = Resources.Load<TextAsset>("eventos/pacing").text;
				itemCSVConteudo = itemCSVConteudo.Replace("\r",string.Empty);
				string[] itemLinha = itemCSVConteudo.Split('\n');


				int i = 0;
				foreach(string linha in itemLinha) {
					string[] keys = linha.Split(';');
					for (int j = 0; j < keys.Length; j++) {
						// Later rows index _levels by column, so no row may have more cells than
						// row 0.
						if (i == 0) {
							_levels[j] = new LevelPacing();
							_levels[j].idLevel = j;
						} else if (i == 2) {
							_levels[j].tempoSegundos = int.Parse(keys[j]);
						} else if (i == 5) {
							// A flag is true for any value of at least 1: for example "1" or "2"
							// gives true and "0.5" gives false.
							_levels[j].possuiColocar = float.Parse(keys[j]) >= 1;
						} else if (i == 6) {
							_levels[j].possuiPentear = float.Parse(keys[j]) >= 1;
						} else if (i == 7) {
							_levels[j].possuiPassar = float.Parse(keys[j]) >= 1;
						} else if (i == 8) {
							_levels[j].possuiSecar = float.Parse(keys[j]) >= 1;
						} else if (i == 9) {
							_levels[j].possuiLavar = float.Parse(keys[j]) >= 1;
						} else if (i == 10) {
							_levels[j].possuiRestaurar = float.Parse(keys[j]) >= 1;
						} else if (i == 11) {
							_levels[j].possuiTempoDeReutilizacao = float.Parse(keys[j]) >= 1;
						} else if (i == 12) {
							_levels[j].possuiSequencia = float.Parse(keys[j]) >= 1;
						}
					}
					i++;
				}
			}
			return _levels;
		}
	}

	public Pacing(){
	}
}
