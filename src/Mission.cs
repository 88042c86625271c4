/*
 * Chooses the mission when scene index 1 loads and prepares its dialogue. OnLevelWasLoaded first
 * tries the chronological list at the current mission index. If that returns null, it falls back
 * to a random mission whose level range fits. Along the way it sets the static style in pontuacao,
 * resets the style item table, may show or request an interstitial ad, and builds a caller prefab
 * filled with the chosen resource's dialogue. Update reveals that caller 0.6 seconds later. Both
 * mission lists are semicolon-separated text resources with one mission per row.
 */
using UnityEngine;
using System.Collections;

public class Mission : MonoBehaviour {
	public string eventosCronologicosResourceName;
	public string eventosAleatoriosResourceName;
	public AmyPersistentData persistentData;
	public GameObject icon;

	public static MissionData data = null;

	/// <summary>
	/// Reads row m of the chronological file. Its fields are required level, resource, place,
	/// person, style, timed flag and time. Returns null when m is past the end, the row is blank,
	/// or the player's level is below the requirement. A Pacing entry for m overrides the time.
	/// </summary>
	public MissionData GetMission(int m) {
		TextAsset txt = (TextAsset)Resources.Load(eventosCronologicosResourceName, typeof(TextAsset));
		string content = txt.text;
		content = content.Replace("\r", string.Empty);
		string[] lines = content.Split("\n"[0]);
		
		MissionData data = null;

		if (m < lines.Length) {
			string mission = lines[m];
			
			// Cada mapa
			string[] args = mission.Split(";"[0]);
			// An empty row, such as the one after a trailing newline, counts as past the end. Split
			// always returns at least one element, so a short row fails on the indexes below.
			if (mission.Length == 0) {
				data = null;
			} else {
				data = new MissionData();
				data.idMap = m;
				data.levelRequired = int.Parse(args[0]);
				data.resourceName = args[1];
				data.lugar = MissionData.ParseLugar(args[2]);
				data.pessoa = MissionData.ParsePessoa(args[3]);
				// Only the exact text SIM marks a mission as timed.
				data.isTimed = args[5] == "SIM";
				data.time = int.Parse(args[6]);

				// Also sets the static pontuacao.mapStyle as a side effect, as the random path
				// does.
				pontuacao.mapStyle = pontuacao.ParseStyle(args[4]);
				data.estilo = pontuacao.mapStyle;

				if (data.levelRequired > persistentData.level) {
					data = null;
				}
				
				if (data != null && Pacing.levels.ContainsKey(m)) {
					data.time = Pacing.levels[m].tempoSegundos;
				}
			}
		}
		
		return data;
	}
	
	public MissionData GetRandomMission() {
		return GetRandomMission(persistentData.lastCronologyMission);
	}
	
	/// <summary>
	/// Random-file rows hold resource, place, person, minimum level, maximum level and an optional
	/// style. A row qualifies only when currentMission lies strictly between its limits; with
	/// limits 10 and 20, only 11 through 19 pass.
	/// </summary>
	public MissionData GetRandomMission(int currentMission) {
		// Recupera os mapas não cronológicos, e joga um mapa aleatoriamente
		TextAsset txtMundosRandom = (TextAsset)Resources.Load(eventosAleatoriosResourceName, typeof(TextAsset));
		string contentMundosRandom = txtMundosRandom.text;
		contentMundosRandom = contentMundosRandom.Replace("\r", string.Empty);
		string[] randomMaps = contentMundosRandom.Split("\n"[0]);
		
		ArrayList filtered = new ArrayList();
		// Loop through all lines
		foreach(string mission in randomMaps) {
			// Cada mapa
			string[] mapArgs = mission.Split(";"[0]);
			
			// A blank line, such as the one after a trailing newline, is no mission.
			if (mission.Length == 0) continue;
			int minimumLevel = int.Parse(mapArgs[3]);
			int maximumLevel = int.Parse(mapArgs[4]);
			
			if (currentMission > minimumLevel && currentMission < maximumLevel) {
				filtered.Add(mapArgs);
			}
		}
		
		// A new System.Random is created per call and seeded from the clock, so calls very close
		// together can pick the same row.
		System.Random rd = new System.Random();
		MissionData mapaArgs = null;
		
		// With no qualifying row the result is null and pontuacao.mapStyle keeps its previous
		// value.
		if (filtered.Count > 0) {
			string[] values = (string[]) filtered[rd.Next(0, filtered.Count)];
			
			mapaArgs = new MissionData();
			mapaArgs.levelRequired = 0;
			mapaArgs.resourceName = values[0];
			mapaArgs.lugar = MissionData.ParseLugar(values[1]);
			mapaArgs.pessoa = MissionData.ParsePessoa(values[2]);
			
			// Rows with fewer than six fields get the NULL style.
			if (values.Length >= 6) {
				pontuacao.mapStyle = pontuacao.ParseStyle(values[5]);
			} else {
				pontuacao.mapStyle = pontuacao.Style.NULL;	
			}
			mapaArgs.estilo = pontuacao.mapStyle;
		}
		
		return mapaArgs;
	}

	public void Awake() {
		persistentData = AmyPersistentData.instance;
	}

	float innerTimer = 0;
	/// <summary>
	/// Starts at -1 and becomes 0 when scene 1 loads, which starts the 0.6 second wait. It becomes
	/// 1 once the icon has been shown.
	/// </summary>
	int estado = -1;
	public static bool cronology;

	public void Update() {
		if (estado == 0) {
			innerTimer += Time.deltaTime;
			// data is checked because the random fallback can also return null.
			if (innerTimer > 0.6f && data != null) {
				if (icon != null && data != null) {
					icon.SetActive(true);
				}
				estado = 1;
			}
		}
	}
	
	void OnLevelWasLoaded(int level) {
		// Load branch level
		if (level == 1) {
			estado = 0;
			pontuacao.itemsByStyle = new System.Collections.Generic.Dictionary<pontuacao.Style, ArrayList>();

			innerTimer = 0;
			data = null;
			cronology = true;

			if (persistentData != null) {
				 data = GetMission(persistentData.currentMission);
			}

			if (data == null) {
				cronology = false;
				data = GetRandomMission();
			}
			
			if (icon != null) {
				Destroy(icon);
			}
			
			TextAsset txt;

			// Which dialogue file is read depends on which list supplied the mission.
			if (cronology) {
				txt = (TextAsset) Resources.Load("eventos/cronology_lines", typeof(TextAsset) );
			} else {
				txt = (TextAsset) Resources.Load("eventos/random_lines", typeof(TextAsset) );
			}

			// Ads are handled only before mission 20. A pending flag shows the interstitial once
			// and is cleared; otherwise an interstitial is requested.
			if (AmyPersistentData.instance.currentMission < 20) {
				if (AdmobAds.showOnGameLevel) {
					AdmobAds.ShowInterstitial();
					AdmobAds.showOnGameLevel = false;
				} else {
					AdmobAds.RequestInterstitial();
				}
			}

			icon = (GameObject) Instantiate(Resources.Load("eventos/prefabs/caller"));

			string content = txt.text;
			string[] lines = content.Split("\n"[0]);

			CallLines caller = icon.transform.Find("Enredo").GetComponent<CallLines>();
			
			if (data != null) {
				foreach(string line in lines) {
					// Atributos CSV
					string[] args = line.Split(";"[0]);

					// Verificando quais linhas são de acordo com a missão atual
					if (args[0] == data.resourceName && args[1] == "QUARTO") {
						Line l = new Line();
						l.pessoa = MissionData.ParsePessoa(args[2]);
						l.text = args[4];
						l.expressao = Line.ParseExpressao(args[3]);
						l.side = Line.Side.ESQ;

						caller.lines.Add(l);
					}
				}			
			}

			// Prepare runs while the icon is still active. The icon is then hidden until Update
			// shows it.
			caller.Prepare();
			icon.SetActive(false);
		}
	}
}
