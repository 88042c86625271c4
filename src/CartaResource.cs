/*
 * Loads item settings from two semicolon-separated text assets into a table keyed by item id and
 * then by map. Rows from eventos/itens are stored under "__default__", and rows from
 * eventos/itensByMap are stored under their map key. The table is built on first access of
 * importedData. Lookups by map fall back to the default row. Each parsed row also gets the item's
 * style weights from pontuacao.weights and the display names of its positively weighted styles.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class CartaResource {
    public string    itemId;
    public int       missaoDeDesbloqueio;
    public bool      itemPago;
    public int       tempoDeReutilizacao;
    public int       dificuldade;
    public bool      precisaLavar;
    public bool      precisaSecar;
    public bool      precisaPassar;
    public bool      precisaRestaurar;
    public bool      precisaPentear;
    public bool      precisaColocarLente;
    public ArrayList estilos;
    public ArrayList estilosEnumList;
    /// <summary>
    /// In rows that parse their own columns, this is the same dictionary object as the item's
    /// pontuacao.weights entry, not a copy.
    /// </summary>
    public Dictionary<pontuacao.Style,int> weights;
    
    static Dictionary<pontuacao.Style, string> iconvertStyleToString;
    
    /// <summary>
    /// Built on first read, so callers never see a null table.
    /// </summary>
    public static Dictionary<pontuacao.Style, string> convertStyleToString {
        get {
            if(iconvertStyleToString == null) {
                prepareStyleToString();
            }
            
            return iconvertStyleToString;
        }
    }
    
    /// <summary>
    /// Rebuilds the table from scratch on each call. NEUTRO has no entry, which is why both loaders
    /// skip it. Any other style that can carry a positive weight needs a name here, since the
    /// loaders index this table directly.
    /// </summary>
    public static void prepareStyleToString() {
        iconvertStyleToString = new Dictionary<pontuacao.Style, string>();
        iconvertStyleToString [pontuacao.Style.BALADA] = "Balada";
        iconvertStyleToString [pontuacao.Style.CAMPONESA] = "Camponesa";
        iconvertStyleToString [pontuacao.Style.CEIFADOURA] = "Ceifadora";
        iconvertStyleToString [pontuacao.Style.CLARA] = "Clara";
        iconvertStyleToString [pontuacao.Style.COLEGIAL] = "Colegial";
        iconvertStyleToString [pontuacao.Style.CUTE] = "Fofinha";
        iconvertStyleToString [pontuacao.Style.DEMONIO] = "Demonio";
        iconvertStyleToString [pontuacao.Style.ELEGANTE] = "Elegante";
        iconvertStyleToString [pontuacao.Style.EMPRESARIA] = "Empresaria";
        iconvertStyleToString [pontuacao.Style.ESCURA] = "Escura";
        iconvertStyleToString [pontuacao.Style.ESPORTIVA] = "Esportiva";
        iconvertStyleToString [pontuacao.Style.FANTASMA] = "Fantasma";
        iconvertStyleToString [pontuacao.Style.FEMMEFATAL] = "Sedutora";
        iconvertStyleToString [pontuacao.Style.INVERNO] = "Inverno";
        iconvertStyleToString [pontuacao.Style.MONSTRUOSA] = "Monstruosa";
        iconvertStyleToString [pontuacao.Style.NOIVACADAVER] = "Noiva";
        iconvertStyleToString [pontuacao.Style.STREETPOPGIRL] = "Descolada";
        iconvertStyleToString [pontuacao.Style.VAMPIRO] = "Vampiro";
        iconvertStyleToString [pontuacao.Style.VERAO] = "Verao";
        iconvertStyleToString [pontuacao.Style.VERMELHO] = "Vermelho";
        iconvertStyleToString [pontuacao.Style.VINTAGE] = "Classico";
        iconvertStyleToString [pontuacao.Style.ZUMBI] = "Zumbi";
    }
    
    static Dictionary<string, Dictionary<string, CartaResource>> _importedData;
    
    /// <summary>
    /// Assigning null makes the next read reload both text assets.
    /// </summary>
    public static Dictionary<string, Dictionary<string, CartaResource>> importedData {
        get {
            if(_importedData == null) {
                prepareImportedData();
            }
            
            return _importedData;
        }
        
        set {
            _importedData = value;
        }
    }
    
    /// <summary>
    /// Returns the map-specific row when one exists and the item's "__default__" row otherwise; an
    /// unknown item gives null. For example, an item with a default row and one map row, asked for
    /// a different map, yields its default row.
    /// </summary>
    public static CartaResource getByItemIdAndMap(string itemId, string map) {
        if(importedData.ContainsKey(itemId)) {
            if(importedData[itemId].ContainsKey(map)) {
                return importedData[itemId][map];
            } else {
                return importedData[itemId]["__default__"];
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Ignores map rows entirely and returns null for unknown ids.
    /// </summary>
    public static CartaResource getByItemId(string itemId) {
        if(importedData.ContainsKey(itemId)) {
            return importedData[itemId]["__default__"];
        }
        
        return null;
    }
    
    /// <summary>
    /// Defaults must load first, because map rows copy the unlock mission and paid flag from the
    /// item's default row.
    /// </summary>
    public static void prepareImportedData() {
        _importedData = new Dictionary<string, Dictionary<string, CartaResource>>();

        prepareDefaultCards();
        prepareCardsByMap();
    }
    
    static void prepareCardsByMap() {
        // Columns: 0 id, 1 map key, 2 reuse time, 3 difficulty, 4 to 9 the lavar, secar, passar,
        // restaurar, pentear and colocar lente flags, each true only for "SIM".
        TextAsset data = Resources.Load<TextAsset>("eventos/itensByMap");
        string content = data.text;
        
        content = content.Replace("\r",string.Empty);
        string[] lines = content.Split('\n');
        
        // Starting at 1 skips the header row.
        for(int c = 1; c < lines.Length; c++) {
            string line = lines[c];
            // An empty line, such as the one after a trailing newline, names no item.
            if(line.Length == 0) continue;
            string[] items = line.Split(';');
            
            CartaResource resource = new CartaResource();
            
            // Every item id listed here needs a row in eventos/itens, since defaultCard is read in
            // both branches, and parsed rows also need the id as a key of pontuacao.weights.
            CartaResource defaultCard = getByItemId(items[0]);

            
            if(items.Length > 9) {
                resource.itemId = items[0];
                resource.missaoDeDesbloqueio = defaultCard.missaoDeDesbloqueio;
                resource.itemPago = defaultCard.itemPago;
                resource.tempoDeReutilizacao = int.Parse(items[2]);
                resource.dificuldade = int.Parse(items[3]);
                resource.precisaLavar = items[4] == "SIM";
                resource.precisaSecar = items[5] == "SIM";
                resource.precisaPassar = items[6] == "SIM";
                resource.precisaRestaurar = items[7] == "SIM";
                resource.precisaPentear = items[8] == "SIM";
                resource.precisaColocarLente = items[9] == "SIM";
                resource.weights = pontuacao.weights[items[0]];
                resource.estilos = new ArrayList();
                resource.estilosEnumList = new ArrayList();
                foreach(pontuacao.Style key in pontuacao.weights[items[0]].Keys) {
                    if(pontuacao.weights[items[0]][key] > 0 && key != pontuacao.Style.NEUTRO) {
                        resource.estilos.Add(convertStyleToString[key]);
                        resource.estilosEnumList.Add(key);
                    }
                }
            } else {
                resource.itemId = items[0];
                resource.missaoDeDesbloqueio = defaultCard.missaoDeDesbloqueio;
                resource.itemPago = defaultCard.itemPago;
                resource.tempoDeReutilizacao = defaultCard.tempoDeReutilizacao;
                resource.dificuldade = defaultCard.dificuldade;
                resource.precisaLavar = defaultCard.precisaLavar;
                resource.precisaSecar = defaultCard.precisaSecar;
                resource.precisaPassar = defaultCard.precisaPassar;
                resource.precisaRestaurar = defaultCard.precisaRestaurar;
                resource.precisaPentear = defaultCard.precisaPentear;
                resource.precisaColocarLente = defaultCard.precisaColocarLente;
                resource.estilos = defaultCard.estilos;
                resource.estilosEnumList = defaultCard.estilosEnumList;
                resource.weights = new Dictionary<pontuacao.Style, int>();
            }
            
            if(!_importedData.ContainsKey(resource.itemId)) {
                _importedData[resource.itemId] = new Dictionary<string, CartaResource>();
            }
            
            // Rows with three or fewer fields are parsed but not stored. Longer ones are keyed by
            // the map in column 1, overwriting any earlier row for the same item and map.
            if(items.Length > 3) {
                _importedData[resource.itemId][items[1]] = resource;
            }
        }
    }
    
    static void prepareDefaultCards() {
        // Columns: 0 id, 1 unlock mission, 2 paid ("SIM"), 3 reuse time, 4 difficulty, 5 to 10 the
        // six need flags.
        TextAsset data = Resources.Load<TextAsset>("eventos/itens");
        string content = data.text;
        
        content = content.Replace("\r",string.Empty);
        string[] lines = content.Split('\n');
        
        for(int c = 1; c < lines.Length; c++) {
            string line = lines[c];
            // There is no empty-line skip here: a blank line splits into one empty field and is
            // stored as an item with id "" and the fallback values.
            string[] items = line.Split(';');
            
            CartaResource resource = new CartaResource();
            
            if(items.Length > 10) {
                resource.itemId = items[0];
                resource.missaoDeDesbloqueio = int.Parse(items[1]);
                resource.itemPago = items[2] == "SIM";
                resource.tempoDeReutilizacao = int.Parse(items[3]);
                resource.dificuldade = int.Parse(items[4]);
                resource.precisaLavar = items[5] == "SIM";
                resource.precisaSecar = items[6] == "SIM";
                resource.precisaPassar = items[7] == "SIM";
                resource.precisaRestaurar = items[8] == "SIM";
                resource.precisaPentear = items[9] == "SIM";
                resource.precisaColocarLente = items[10] == "SIM";
                resource.estilos = new ArrayList();
                resource.estilosEnumList = new ArrayList();
                resource.weights = pontuacao.weights[items[0]];
                // A style is listed only if its weight is positive and it is not NEUTRO. estilos
                // holds display names and estilosEnumList the matching enum values, in the same
                // order.
                foreach(pontuacao.Style key in pontuacao.weights[items[0]].Keys) {
                    if(pontuacao.weights[items[0]][key] > 0 && key != pontuacao.Style.NEUTRO) {
                        resource.estilos.Add(convertStyleToString[key]);
                        resource.estilosEnumList.Add(key);
                    }
                }
            } else {
                // Rows with 10 or fewer fields get placeholder values: unlock mission -1, reuse
                // time 1, difficulty 1, no needs and no styles.
                resource.itemId = items[0];
                resource.missaoDeDesbloqueio = -1;
                resource.itemPago = false;
                resource.tempoDeReutilizacao = 1;
                resource.dificuldade = 1;
                resource.precisaLavar = false;
                resource.precisaSecar = false;
                resource.precisaPassar = false;
                resource.precisaRestaurar = false;
                resource.precisaPentear = false;
                resource.precisaColocarLente = false;
                resource.estilos = new ArrayList();
                resource.estilosEnumList = new ArrayList();
                resource.weights = new Dictionary<pontuacao.Style, int>();
            }
            
            if(!_importedData.ContainsKey(resource.itemId)) {
                _importedData[resource.itemId] = new Dictionary<string, CartaResource>();
            }
            
            // A repeated id overwrites the earlier default row.
            _importedData[resource.itemId]["__default__"] = resource;
        }
    }
}
