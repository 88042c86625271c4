/*
 * Scores a dress-up round from the items and styles the player picked, and loads the tables that
 * scoring reads. calculate resets XP and adds the points that stylesSelecteds holds for the
 * mission's requested style. It then multiplies by a fixed weight, zeroes the result when the
 * outfit is incomplete and clamps it to minXp..maxXp. If the round earned at least one star, it
 * locks the used items for their reuse time. All state is static and shared by the whole game, so
 * other classes fill stylesSelecteds, itemsByStyle and selecteds before calculate, and clear them
 * with resetSelecteds or by assigning null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class pontuacao {
	
	#region variaveis
	/// <summary>
	/// Per-item style weights, keyed by the id in the first column of eventos/weights. The file is
	/// read on first access, and assigning null makes the next read load it again.
	/// </summary>
	public static Dictionary<string, Dictionary<Style, int>> weights {
		get {
			
			if (iweights == null) 
			{
				prepareWeights();
			}
			
			return iweights;		
		} 
		set {
			iweights = value;
		}
	}
	
	private static Dictionary<string, Dictionary<Style, int>> iweights;
	
	
	private static int _currentXp = 0;
	
	
	/**
	 * Serão usados de bonus de pontuação caso o estilo pedido e os estilos dos itens combinem.
	 * */
	public static float weight;

	/// <summary>
	/// Points gathered per style for the current outfit; calculateByStyles reads only the entry for
	/// the mission's style. After a null assignment, the next read returns a new empty dictionary.
	/// </summary>
	public static Dictionary<Style, int> stylesSelecteds {
		
		get {
			if (istylesSelecteds == null) 
			{
				istylesSelecteds = new Dictionary<Style, int>();
			}

			return istylesSelecteds;
		} 
		set {
			istylesSelecteds = value;
		}
	}
	
	/// <summary>
	/// Holds the previous round's style points, handed over by resetSelecteds before
	/// stylesSelecteds is replaced.
	/// </summary>
	public static Dictionary<Style, int> oldSelecteds;
	
	private static Dictionary<Style, int> istylesSelecteds;

	private static Dictionary<Style, ArrayList> iitemsByStyle;
	/// <summary>
	/// Item ids grouped by style for the current outfit; bloqueaRoupaUsada walks every list to put
	/// each item on cooldown. As with stylesSelecteds, a null value reads back as an empty
	/// dictionary.
	/// </summary>
	public static Dictionary<Style, ArrayList> itemsByStyle {
		
		get {
			if (iitemsByStyle == null) 
			{
				iitemsByStyle = new Dictionary<Style, ArrayList>();
			}

			return iitemsByStyle;
		} 
		set {
			iitemsByStyle = value;
		}
	}

	public static Dictionary<Style, GameObject> _stylesIcons;
	/// <summary>
	/// Read-only view that loads all icon prefabs on first access; the backing field is public, so
	/// assigning it directly skips that load.
	/// </summary>
	public static Dictionary<Style, GameObject> stylesIcons 
	{
		get {	
			if (_stylesIcons == null) 
			{
				prepareStyleIcons();
			}

			return _stylesIcons;
		}
	}

	//Calculo final
	public static int minXp = 0;
	public static int maxXp = 100;
	/// <summary>
	/// Star thresholds that howManyStarsIGot compares against the final XP, which calculate caps at
	/// maxXp.
	/// </summary>
	public static int minOneStar = 60;
	public static int minTwoStars = 79;
	public static int minThreeStars = 98;
	public static int xpOnWrongMap = -15;
	public static int xpOnCorrectMap = 0;
	/// <summary>
	/// Factor that calculateByMap applies to the style points, so 8 style points become 80 XP.
	/// </summary>
	public static float weightMultiplierWhenNULLStyle = 10;
	public static float multiplierForStyle = 1;
	/// <summary>
	/// Written by checkIfHaveCloths on every calculate; it is true when the last outfit checked was
	/// incomplete.
	/// </summary>
	public static bool naked = true;


	public static int currentXp {
		get {
			return _currentXp;
		}
		set {
			_currentXp = value;
		}
	}
	
	/**
	 * Serão todos os itens que a Amy escolher. Fundo, roupa, etc.
	 * */
	public static ArrayList selecteds = new ArrayList();

	public static Style mapStyle = Style.NULL;
	
	public enum Style { 
		VERAO,
		INVERNO,
		CLARA,
		ESCURA,
		VERMELHO,
		CUTE,
		ESPORTIVA,
		FEMMEFATAL,
		ELEGANTE,
		MONSTRUOSA,
		VAMPIRO,
		FANTASMA,
		EMPRESARIA,
		ZUMBI,
		DEMONIO,
		CAMPONESA,
		STREETPOPGIRL,
		BALADA,
		NOIVACADAVER,
		VINTAGE,
		COLEGIAL,
		CEIFADOURA,
		NEUTRO,
		NULL
	};
	#endregion
	
	public pontuacao()
	{
		
	}

	/// <summary>
	/// Replaces the whole icon map with one prefab per Style value, loaded from Resources. A prefab
	/// that is not found leaves null for that style instead of throwing.
	/// </summary>
	public static void prepareStyleIcons() {
		_stylesIcons = new Dictionary<Style, GameObject>();

		_stylesIcons[Style.VERAO] = Resources.Load<GameObject>("prefabs/carta/icones/circulo-amarelo");
		_stylesIcons[Style.INVERNO] = Resources.Load<GameObject>("prefabs/carta/icones/circulo-branco");
		_stylesIcons[Style.CLARA] = Resources.Load<GameObject>("prefabs/carta/icones/quadrado-branco");
		_stylesIcons[Style.ESCURA] = Resources.Load<GameObject>("prefabs/carta/icones/quadrado-preto");
		_stylesIcons[Style.VERMELHO] = Resources.Load<GameObject>("prefabs/carta/icones/circulo-vermelho");
		_stylesIcons[Style.CUTE] = Resources.Load<GameObject>("prefabs/carta/icones/circulo-rosa");
		_stylesIcons[Style.ESPORTIVA] = Resources.Load<GameObject>("prefabs/carta/icones/circulo-preto");
		_stylesIcons[Style.FEMMEFATAL] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-vermelho");
		_stylesIcons[Style.ELEGANTE] = Resources.Load<GameObject>("prefabs/carta/icones/quadrado-azul");
		_stylesIcons[Style.MONSTRUOSA] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-laranja");
		_stylesIcons[Style.VAMPIRO] = Resources.Load<GameObject>("prefabs/carta/icones/quadrado-vermelho");
		_stylesIcons[Style.FANTASMA] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-rosa");
		_stylesIcons[Style.EMPRESARIA] = Resources.Load<GameObject>("prefabs/carta/icones/quadrado-amarelo");
		_stylesIcons[Style.ZUMBI] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-amarelo");
		_stylesIcons[Style.DEMONIO] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-preto");
		_stylesIcons[Style.CAMPONESA] = Resources.Load<GameObject>("prefabs/carta/icones/quadrado-verde");
		_stylesIcons[Style.STREETPOPGIRL] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-azul");
		_stylesIcons[Style.BALADA] = Resources.Load<GameObject>("prefabs/carta/icones/circulo-verde");
		_stylesIcons[Style.NOIVACADAVER] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-branco");
		_stylesIcons[Style.VINTAGE] = Resources.Load<GameObject>("prefabs/carta/icones/quadrado-rosa");
		_stylesIcons[Style.COLEGIAL] = Resources.Load<GameObject>("prefabs/carta/icones/circulo-azul");
		_stylesIcons[Style.CEIFADOURA] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-verde");
		// NEUTRO and NULL use the same icon path as FANTASMA.
		_stylesIcons[Style.NEUTRO] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-rosa");
		_stylesIcons[Style.NULL] = Resources.Load<GameObject>("prefabs/carta/icones/triangulo-rosa");
	}

	/// <summary>
	/// Compares the string exactly and case-sensitively with each enum name. Any unknown or null
	/// string therefore yields Style.NULL instead of the exception Enum.Parse would throw.
	/// </summary>
	public static Style ParseStyle(string stringStyle) {
		string[] styles = System.Enum.GetNames(typeof(Style));
		
		for ( int i=0; i<styles.Length; i++ ) {
			if ( styles[i] == stringStyle ) {
				return (Style) System.Enum.Parse(typeof(Style), styles[i]);
			}
		}
		
		return Style.NULL;
	}
	
	/**
	 * reseta o XP para o start
	 * */
	public static void resetXp() 
	{
		currentXp = minXp;
	}
	
	/**
	 * Quando a fase for a errada, perde pontos
	 * */
	public static void wrongMap() 
	{
		currentXp += xpOnWrongMap;
	}
	
	/**
	 * Quando a fase for a certa, soma os pontos da fase certa
	 * */
	public static void correctMap() 
	{
		currentXp += xpOnCorrectMap;
	}
	
	/**
	 * Calcula os pontos
	 * */
	public static void calculate() 
	{
		// Order matters: XP starts at minXp, the style points are added, and only then is the sum
		// scaled by the weight. For example, 8 points give 8, then 80 after calculateByMap.
		resetXp();
		calculateByStyles();
		calculateByMap();


		// An incomplete outfit scores zero, however many style points it had.
		if ( !checkIfHaveCloths() ) {
			currentXp = 0;
		} 

		int oldXp = currentXp;

		// Clamping to minXp and then to maxXp keeps the score in 0..100; with 80 XP both clamps
		// leave it unchanged and howManyStarsIGot returns 2.
		currentXp = Mathf.Max(minXp, currentXp);

		if ( oldXp > 0 ) {
			multiplierForStyle = currentXp / oldXp;
		} else {
			multiplierForStyle = 1;
		}

		currentXp = Mathf.Min(maxXp, currentXp);

		// Runs after clamping, so the star count that decides the item lock matches the final
		// score.
		bloqueaRoupaUsada();
	}

	public static void resetSelecteds() {
			
		pontuacao.selecteds = new ArrayList();
		// Keeps the old style points before a fresh dictionary replaces them; selecteds is simply
		// emptied.
		pontuacao.oldSelecteds = pontuacao.stylesSelecteds;
		pontuacao.stylesSelecteds = new Dictionary<Style, int>();
		
	}
	
	/// <summary>
	/// Checks the highest threshold first: 98 or more gives 3, 79 to 97 gives 2, 60 to 78 gives 1,
	/// and anything lower gives 0.
	/// </summary>
	public static int howManyStarsIGot() {
		if ( currentXp >= minThreeStars ) {
			return 3;
		} else if ( currentXp >= minTwoStars ) {
			return 2;
		} else if ( currentXp >= minOneStar ) {
			return 1;
		}
		return 0;
	}

	/**	
	 * Todos os itens contribuem no cálculo de pontuação final. Se a amy estiver nua, não pontua!
	 * true = tem roupa!
	 * false = nao tem roupa!
	 * */
	private static bool checkIfHaveCloths() {
		// Starts as naked and clears the flag only when a full outfit is found, so an empty
		// selecteds list counts as no clothes and returns false.
		naked = true;

		bool haveSkirt = false;
		bool haveDress = false;
		bool haveBlouse = false;

		// The foreach casts each entry to string, so selecteds must hold item id strings.
		foreach (string item in pontuacao.selecteds) {
			if ( item.StartsWith("item06") ) {
				haveSkirt = true;
			}

			if ( item.StartsWith("item07") ) {
				haveBlouse = true;
			}

			if ( item.StartsWith("item08") ) {
				haveDress = true;
			}

			// A dress (item08 prefix) alone is enough; otherwise a skirt (item06) and a blouse
			// (item07) are both needed, in any order. The loop stops at the first item that
			// completes the outfit.
			if ( haveDress || (haveSkirt && haveBlouse) ) {
				naked = false;
				break;
			}
		}

		return !naked;
	}

	/**
	 * Calcula os pontos para dar bonus dependendo do estilo
	 * */
	private static void calculateByStyles() 
	{
		// Only the points for the style the current mission asks for are counted; with no entry
		// for that style, XP stays at minXp.
		if ( pontuacao.stylesSelecteds.ContainsKey(Mission.data.estilo) == true ) {
			pontuacao.currentXp += pontuacao.stylesSelecteds[Mission.data.estilo];
		}

	}

	private static void bloqueaRoupaUsada() {
		// Items are locked only when the round earned at least one star.
		if ( pontuacao.howManyStarsIGot () > 0 ) {
			AmyPersistentData data = AmyPersistentData.instance;

			foreach ( Style key in pontuacao.itemsByStyle.Keys ) {
				foreach ( string itemId in pontuacao.itemsByStyle[key] ) {
					// The lock expires at the current local time plus the item's reuse time in
					// minutes. An item listed under several styles simply has its entry written
					// again.
					data.bloqueadosPosXEventos[itemId] = System.DateTime.Now.AddMinutes(CartaResource.getByItemId(itemId).tempoDeReutilizacao);
				}
			}
		}
	}

	/**
	 * Realiza a multiplicação pelo peso final
	 * */
	private static void calculateByMap() {
		// NOTE: Excluida a diferença do mapa, como o style Null sempre vai ser usado, este peso será equivalente a sempre estar selecionado o peso do estilo que estava sendo pedido.
		weight = weightMultiplierWhenNULLStyle;
		// The cast truncates toward zero after scaling.
		currentXp = (int) (currentXp * weight);
	}

	public static void prepareWeights() 
	{
		
		// Does nothing when the table is already loaded, so calling it again does not reread the
		// file.
		if ( iweights == null ) {
			
			iweights = new Dictionary<string, Dictionary<Style, int>>();
			
			/****
			 * PREPARA TODOS OS PESOS AQUI!
			 * */

			/* Criando objeto tipo TextAsset */
			TextAsset tex = (TextAsset) Resources.Load("eventos/weights",typeof(TextAsset));

			// Troca as quebras de linha do Windows
			string text = tex.text.Replace("\r\n", "\n");

			// After Windows line endings are normalised, splitting gives one entry per row. A
			// trailing newline leaves an empty last entry, which the empty first-column check
			// skips.
			string[] lines = text.Split('\n');

			/* Lendo arquivo no Unity
			 * A primeira linha é o cabeçalho e é ignorada*/
			for ( int i = 1; i<lines.Length; i++) {

				string line = lines[i];
				// Rows are semicolon-separated: column 0 is the id, and columns 1 to 23 hold
				// integer weights in the Style enum's order from VERAO to NEUTRO.
				string[] columns = line.Split(';');
				
				// quando é uma linha vazia ou com  erro, ignora
				if ( columns[0] == string.Empty ) continue;
				
				//columns[0] == eventoId
				iweights[columns[0]] = new Dictionary<Style, int>();
				// A later row with the same id replaces the earlier one. A non-numeric cell, or a
				// row with fewer than 24 columns, throws out of prepareWeights and leaves only the
				// rows read so far in iweights.
				iweights[columns[0]][Style.VERAO]  		= int.Parse(columns[1 ]);
				iweights[columns[0]][Style.INVERNO]     = int.Parse(columns[2 ]);
				iweights[columns[0]][Style.CLARA]       = int.Parse(columns[3 ]);
				iweights[columns[0]][Style.ESCURA]      = int.Parse(columns[4 ]);
				iweights[columns[0]][Style.VERMELHO]    = int.Parse(columns[5 ]);
				iweights[columns[0]][Style.CUTE]        = int.Parse(columns[6 ]);
				iweights[columns[0]][Style.ESPORTIVA]   = int.Parse(columns[7 ]);
				iweights[columns[0]][Style.FEMMEFATAL]  = int.Parse(columns[8 ]);
				iweights[columns[0]][Style.ELEGANTE]    = int.Parse(columns[9 ]);
				iweights[columns[0]][Style.MONSTRUOSA]  = int.Parse(columns[10]);
				iweights[columns[0]][Style.VAMPIRO]     = int.Parse(columns[11]);
				iweights[columns[0]][Style.FANTASMA]    = int.Parse(columns[12]);
				iweights[columns[0]][Style.EMPRESARIA]  = int.Parse(columns[13]);
				iweights[columns[0]][Style.ZUMBI]       = int.Parse(columns[14]);
				iweights[columns[0]][Style.DEMONIO]     = int.Parse(columns[15]);
				iweights[columns[0]][Style.CAMPONESA]   = int.Parse(columns[16]);
				iweights[columns[0]][Style.STREETPOPGIRL] = int.Parse(columns[17]);
				iweights[columns[0]][Style.BALADA]      = int.Parse(columns[18]);
				iweights[columns[0]][Style.NOIVACADAVER]= int.Parse(columns[19]);
				iweights[columns[0]][Style.VINTAGE]     = int.Parse(columns[20]);
				iweights[columns[0]][Style.COLEGIAL]    = int.Parse(columns[21]);
				iweights[columns[0]][Style.CEIFADOURA]  = int.Parse(columns[22]);
				// No column maps to Style.NULL, so these dictionaries have no NULL key.
				iweights[columns[0]][Style.NEUTRO]      = int.Parse(columns[23]);
			}
		}
		
	}
	
	/// <summary>
	/// Returns the styles whose weight for this item is above zero; an item id missing from the
	/// table gives an empty array, not null.
	/// </summary>
	public static Style[] getStylesOfItem(string itemId) {

		ArrayList arr = new ArrayList();

		if ( weights.ContainsKey(itemId) ) {
			foreach ( Style style in weights[itemId].Keys ) {
				if ( weights[itemId][style] > 0 ) {
					arr.Add(style);
				}
			}
		}

		// Copies the ArrayList into a typed array of exactly that size.
		Style[] styles = new Style[arr.Count];
		
		int i = 0;
		foreach ( Style style in arr ) {
			styles[i++] = style;
		}
		
		return styles;
	}
}
