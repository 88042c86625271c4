/*
 * Reads mission m from the chronology text resource, one line per mission with semicolon-separated
 * fields: required level, resource name, place and person. It returns null when the line is
 * missing or the player's level is too low.
 */
using UnityEngine;
using System.Collections;

public class enredoScreen : MonoBehaviour {
	System.Collections.ArrayList falasBefore;
	System.Collections.ArrayList falasAfter;
	System.Collections.ArrayList gameobjectsLines;
	
	public MissionData GetMission(int m ){
		TextAsset chronology = Resources.Load<TextAsset>("eventos/cronology");
		string[] a = chronology.text.Replace("\r",string.Empty).Split('\n');
		MissionData mission = null;
		// An empty last line, after a trailing newline, counts as past the end.
		if(m < a.Length && a[m].Length > 0){
			string safe = a[m];
			string[] arraySafe = safe.Split(';');
			mission = new MissionData();
			mission.levelRequired = int.Parse(arraySafe[0]);
			
			// A mission above the player's level is discarded, and only an accepted one resets
			// pontuacao.mapStyle.
			if(AmyPersistentData.instance.level >= mission.levelRequired){
			
				mission.resourceName = arraySafe[1];
				mission.lugar = MissionData.ParseLugar(arraySafe[2]);
				mission.pessoa =  MissionData.ParsePessoa(arraySafe[3]);
				pontuacao.mapStyle = pontuacao.Style.NULL;
			}else{
				mission = null;
		
			}
		}
		return mission;
	}
	// Use this for initialization
	void Start () {
		
	}
}
