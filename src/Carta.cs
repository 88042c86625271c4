/*
 * Manages one selectable item card. It looks up the card's resource record, picks the card's
 * current state, and rebuilds the card's visuals and action button to match. OnEnable and Start
 * both parse the group and id out of itemId and compute the status. UpdateStatus must run before
 * UpdateBotao, because the button and the banner are both chosen from currentStatus. The pacing
 * flags are static, so the values last read by any card apply to every card. Each status gets one
 * CartaBotao subclass, and those components write currentStatus back and call UpdateBotao and
 * ClickOnBotao to move the card from one challenge to the next.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Carta : MonoBehaviour
{
    public String itemId;
    /// <summary>
    /// Read lazily from pontuacao.getStylesOfItem on first access and cached after that; assigning
    /// a value replaces the cache.
    /// </summary>
    public pontuacao.Style[] itemStyle
    {
        get { 
            if (_itemStyle == null) {
                _itemStyle = pontuacao.getStylesOfItem(itemId);
            }
            return _itemStyle;
        }
        set { _itemStyle = value; }
    }
    /// <summary>
    /// Used as the key into sendToSelected.selecteds and compared with Item.selectionGroup when the
    /// card is used, so cards sharing this number replace each other.
    /// </summary>
    public int selectedGroup;
    /// <summary>
    /// Groups whose current selection is cleared when this card is used.
    /// </summary>
    public int[] groupsToEliminate;
    
    /// <summary>
    /// These flags are shared by all cards and default to true. UpdateStatus overwrites them only
    /// when the current map has a Pacing entry; otherwise they keep whatever an earlier map set. A
    /// false flag skips the matching care step when the status is chosen.
    /// </summary>
    public static bool pacingPossuiLavar = true;
    public static bool pacingPossuiSecar = true;
    public static bool pacingPossuiPassar = true;
    public static bool pacingPossuiRestaurar = true;
    public static bool pacingPossuiPentear = true;
    public static bool pacingPossuiColocar = true;
    public static bool pacingPossuiReutilizacao = true;
    
    /// <summary>
    /// INDISPONIVEL takes the implicit value 8. The numeric order has no effect on priority, which
    /// is fixed by the if-chain in UpdateStatus.
    /// </summary>
    public enum Status {
        DISPONIVEL = 0, DESCABELADA = 1,
        SUJO = 2, MOLHADO = 3, AMASSADO = 4, USADO = 5, DANIFICADO = 6, COLOCARLENTE = 7, INDISPONIVEL
    };
    public Carta.Status currentStatus;

    private string group;
    private string id;
    private pontuacao.Style[] _itemStyle;
    private AmyPersistentData data;
    public Vector3 representacaoScale;

    private CartaResource _cartaRes;
    /// <summary>
    /// Uses the map-specific lookup while a mission is active and the plain item lookup otherwise.
    /// The result is cached for the life of the component, so a later change to Mission.data is not
    /// seen.
    /// </summary>
    public CartaResource cartaRes {
        get {
            if (_cartaRes == null) {
                if (Mission.data != null) {
                    _cartaRes = CartaResource.getByItemIdAndMap(itemId, Mission.data.idMap.ToString());
                } else {
                    _cartaRes = CartaResource.getByItemId(itemId);
                }
            }
            return _cartaRes;   
        }
    }

    /// <summary>
    /// Shared by every card and loaded on first use by makeItGolden.
    /// </summary>
    public static Material fontShermlockGold;
    public static Material fontShermlockBorder;

    /// <summary>
    /// toDisableOnSelect is turned off by CartaBotaoDisponivel.UpdateAmy. The two deselect arrays
    /// are handed to the controlActivation on the cloned image.
    /// </summary>
    public GameObject[] toDisableOnSelect;
    public GameObject[] toEnableOnDeselect;
    public GameObject[] toDisableOnDeselect;

    public string getId() { return id; }
    public string getGroup() { return group; }

    void Awake() { 
    }

    void Start() {
        updateCarta();
        UpdateEstilosIcones();
        UpdateStatus();
    }

    /// <summary>
    /// OnEnable runs before Start, so group and id are parsed here as well. itemId must have at
    /// least 8 characters or Substring throws. Characters 4–5 become the group and 6–7 the id, so
    /// if those four characters are "1003", group is "10" and id is "03".
    /// </summary>
    void OnEnable() {
        group = itemId.Substring(4, 2);
        id = itemId.Substring(6, 2);
        UpdateStatus();
        UpdateBotao();
    }

    /// <summary>
    /// Parses the group and id again and fills in the style labels. It runs once, from Start.
    /// </summary>
    void updateCarta() {
        group = itemId.Substring(4, 2);
        id = itemId.Substring(6, 2);
        UpdateEstilos();
    }

    /// <summary>
    /// Picks the status in three stages, each able to override the previous one. First comes the
    /// purchase lock, then the first pending care step allowed by pacing, with the mission-unlock
    /// lock applied after it. Last, the timed reuse lock is checked, and the timer child is shown
    /// or hidden to match.
    /// </summary>
    public void UpdateStatus() {
        data = AmyPersistentData.instance;
        /**
         * 
         * UPDATE PACING DINAMICO
         * 
         * **/
        if (Mission.data != null)
        {
            // Updates the shared pacing flags from the current map's settings, so a care step can
            // be turned off per map.
            if (Pacing.levels.ContainsKey(Mission.data.idMap))
            {
                pacingPossuiLavar = Pacing.levels[Mission.data.idMap].possuiLavar;
                pacingPossuiSecar = Pacing.levels[Mission.data.idMap].possuiSecar;
                pacingPossuiPassar = Pacing.levels[Mission.data.idMap].possuiPassar;
                pacingPossuiRestaurar = Pacing.levels[Mission.data.idMap].possuiRestaurar;
                pacingPossuiPentear = Pacing.levels[Mission.data.idMap].possuiPentear;
                pacingPossuiColocar = Pacing.levels[Mission.data.idMap].possuiColocar;
                pacingPossuiReutilizacao = Pacing.levels[Mission.data.idMap].possuiTempoDeReutilizacao;
            }
        }
        /**
         * 
         * UPDATE PACING DINAMICO - FIM
         * 
         * **/
        if (cartaRes.itemPago && !ControlInAppFlow.AlreadyBought()) {
            // A paid item stays locked until the full version is bought, whatever care steps it
            // has.
            currentStatus = Carta.Status.INDISPONIVEL;
        } else {
            // Priority order: restore, then wash, dry, iron, comb, then lens. Only the first
            // pending step whose pacing flag is on is shown.
            if (cartaRes.precisaRestaurar && pacingPossuiRestaurar) {
                currentStatus = Carta.Status.DANIFICADO;
            } else if (cartaRes.precisaLavar && pacingPossuiLavar) {
                currentStatus = Carta.Status.SUJO;
            } else if (cartaRes.precisaSecar && pacingPossuiSecar) {
                currentStatus = Carta.Status.MOLHADO;
            } else if (cartaRes.precisaPassar && pacingPossuiPassar) {
                currentStatus = Carta.Status.AMASSADO;
            } else if (cartaRes.precisaPentear && pacingPossuiPentear){
                currentStatus = Carta.Status.DESCABELADA;
            } else if (cartaRes.precisaColocarLente && pacingPossuiColocar){
                currentStatus = Carta.Status.COLOCARLENTE;
            } else {
                currentStatus = Carta.Status.DISPONIVEL;
            }
            // Locks items whose unlock mission has not been passed yet. For example,
            // missaoDeDesbloqueio 5 on map 3 or map 5 locks the item, while map 6 leaves it open.
            // Buying the full version lifts this lock.
            if (Mission.data != null && cartaRes.missaoDeDesbloqueio >= Mission.data.idMap && !ControlInAppFlow.AlreadyBought()) {
                currentStatus = Carta.Status.INDISPONIVEL;
            }
        }

        // Paid items always get the gold look, even once bought.
        if (cartaRes.itemPago) {
            makeItGolden();
        }

        // An item stays USADO while its stored release time is still in the future, unless reuse
        // pacing is off or the full version was bought. While it is USADO, the timer child counts
        // the wait.
        if (pacingPossuiReutilizacao && !ControlInAppFlow.AlreadyBought() && data != null && data.bloqueadosPosXEventos.ContainsKey(itemId) && System.DateTime.Compare(data.bloqueadosPosXEventos[itemId], System.DateTime.Now) > 0) {
            currentStatus = Carta.Status.USADO;
            enableTimer();
        } else if (data != null && data.bloqueadosPosXEventos.ContainsKey(itemId)) {
            data.bloqueadosPosXEventos.Remove(itemId);
            disableTimer();  
        } else {
            disableTimer();
        }
    }

    void enableTimer() {
        // Gives the timer a reference back to this card before the timer is shown.
        CartaTimer timer = transform.Find("Timer").GetComponent<CartaTimer>();
        timer.carta = this;
        transform.Find("Timer").gameObject.SetActive(true);
    }

    void disableTimer() {
        transform.Find("Timer").gameObject.SetActive(false);
    }

    /// <summary>
    /// Swaps the card's plain backgrounds for the gold ones and switches the banner, button and
    /// style-label fonts to the shared gold and border materials. The materials are loaded only on
    /// the first call.
    /// </summary>
    void makeItGolden() {
        if (fontShermlockGold == null) {
            fontShermlockGold = Resources.Load<Material>("app/fontes/font-carta-shermlock-gold");
        }
        if (fontShermlockBorder == null) {
            fontShermlockBorder = Resources.Load<Material>("app/fontes/font-carta-shermlock-border");
        }
        transform.Find("Fundo").gameObject.SetActive(false);
        transform.Find("FundoDourada").gameObject.SetActive(true);
        
        transform.Find("Tarja").Find("Fundo").gameObject.SetActive(false);
        transform.Find("Tarja").Find("FundoDourada").gameObject.SetActive(true);
        
        transform.Find("Tarja").Find("Texto").renderer.sharedMaterial = fontShermlockGold;
        Transform tarjaText = transform.Find("Tarja").Find("Texto");
        for (int i = 0; i < tarjaText.transform.childCount; i++)
        {
            // Every child text mesh under the banner text gets the border material.
            tarjaText.transform.GetChild(i).renderer.material = fontShermlockBorder;
        }

        transform.Find("Botao").Find("Texto").renderer.material = fontShermlockGold;

        for (int i = 0; i < transform.Find("Estilos").childCount; i++)
        {
            Transform aux = transform.Find("Estilos").GetChild(i);
            aux.renderer.sharedMaterial = fontShermlockBorder;
            for (int j = 0; j < aux.childCount; j++)
            {
                // Empties the child copies of each style label. When UpdateEstilos calls this
                // after filling the labels, only the parent text survives.
                aux.GetChild(j).GetComponent<TextMesh>().text = string.Empty;
            }
        }
    }

    void UpdateRepresentacao() {
    }

    /// <summary>
    /// Writes each translated style name into the slots "estilo1", "estilo2" and so on, copying it
    /// into every child text mesh. A list longer than the slots that exist makes Find return null
    /// and throws.
    /// </summary>
    void UpdateEstilos() {
        int i = 0;
        Transform estilosTransform = transform.Find("Estilos");
        foreach (string estilo in cartaRes.estilos) {
            // The prefix ++ makes the first style go into "estilo1".
            Transform estiloTransform = estilosTransform.Find("estilo" + ++i);
            TextMesh estiloText = estiloTransform.GetComponent<TextMesh>();
            estiloText.text = Translator.text(estilo);
            for (int j = 0; j < estiloTransform.childCount; j++) {
                estiloTransform.GetChild(j).GetComponent<TextMesh>().text = estiloText.text;
            }
        }
        // Five or more styles make the card gold and move the block up to y = -3. Otherwise slots
        // 5 and 6 are blanked and the block sits at y = -3.4.
        if (cartaRes.estilos.Count > 4) {
            makeItGolden();
            Vector3 posAux = estilosTransform.transform.localPosition;
            posAux.y = -3f;
            estilosTransform.transform.localPosition = posAux;
        } else {
            TextMesh estilo5Text = estilosTransform.Find("estilo5").gameObject.GetComponent<TextMesh>();
            estilo5Text.text = string.Empty;
            for (int j = 0; j < estilosTransform.Find("estilo5").childCount; j++) {
                estilosTransform.Find("estilo5").GetChild(j).GetComponent<TextMesh>().text = estilo5Text.text;
            }
            TextMesh estilo6Text = estilosTransform.Find("estilo6").gameObject.GetComponent<TextMesh>();
            estilo6Text.text = string.Empty;
            for (int j = 0; j < estilosTransform.Find("estilo6").childCount; j++) {
                estilosTransform.Find("estilo6").GetChild(j).GetComponent<TextMesh>().text = estilo5Text.text;
            }
            Vector3 posAux = estilosTransform.transform.localPosition;
            posAux.y = -3.4f;
            estilosTransform.transform.localPosition = posAux;
        }
    }

    /// <summary>
    /// Creates one icon per style from pontuacao.stylesIcons at the matching slot and parents it
    /// there. Each call adds new icons without removing earlier ones. The block's y position
    /// follows the same five-or-more rule as the labels.
    /// </summary>
    void UpdateEstilosIcones() {
        int i = 0;
        Transform estilosInconsTransform = transform.Find("IconesEstilos");
        foreach (pontuacao.Style estilo in cartaRes.estilosEnumList) {
            Transform estiloIconeTransform = estilosInconsTransform.Find("estilo" + ++i);
            GameObject styleIcon = (GameObject)GameObject.Instantiate(pontuacao.stylesIcons[estilo], estiloIconeTransform.position, Quaternion.identity);
            styleIcon.transform.parent = estiloIconeTransform;
        }
        if (cartaRes.estilos.Count > 4) {
            Vector3 posAux = estilosInconsTransform.transform.localPosition;
            posAux.y = -3f;
            estilosInconsTransform.transform.localPosition = posAux;
        } else {
            Vector3 posAux = estilosInconsTransform.transform.localPosition;
            posAux.y = -3.4f;
            estilosInconsTransform.transform.localPosition = posAux;
        }
    }

    /// <summary>
    /// Refreshes the banner, then swaps the button's behaviour: every CartaBotao component is
    /// destroyed and one subclass chosen by currentStatus is added. The label is copied to the
    /// child text meshes, and the new component gets a reference to this card.
    /// </summary>
    public void UpdateBotao() {
        UpdateTarja();
        GameObject botaoGO = transform.Find("Botao").gameObject;
        GameObject buttonText = botaoGO.transform.Find("Texto").gameObject;
        TextMesh textmesh = buttonText.GetComponent<TextMesh>();
        foreach (CartaBotao component in botaoGO.GetComponents<CartaBotao>()) {
            Destroy(component);
        }
        CartaBotao cb = null;
        // USADO and INDISPONIVEL share the purchase behaviour and differ only in their label.
        // COLOCARLENTE keeps the "Usar" label but gets its own challenge component.
        switch (currentStatus) {
            case Carta.Status.DISPONIVEL : 
                textmesh.text = Translator.text("Usar"); 
                cb = botaoGO.AddComponent<CartaBotaoDisponivel>();
                break;
            case Carta.Status.AMASSADO : 
                textmesh.text = Translator.text("Passar"); 
                cb = botaoGO.AddComponent<CartaBotaoAmassado>();
                break;
            case Carta.Status.MOLHADO : 
                textmesh.text = Translator.text("Secar"); 
                cb = botaoGO.AddComponent<CartaBotaoMolhado>(); 
                break;
            case Carta.Status.SUJO : 
                textmesh.text = Translator.text("Lavar"); 
                cb = botaoGO.AddComponent<CartaBotaoSujo>(); 
                break;
            case Carta.Status.USADO : 
                textmesh.text = Translator.text("Desbloquear");
                cb = botaoGO.AddComponent<CartaBotaoComprar>();
                break;
            case Carta.Status.INDISPONIVEL:
                textmesh.text = Translator.text("Comprar");
                cb = botaoGO.AddComponent<CartaBotaoComprar>();
                break;
            case Carta.Status.DANIFICADO:
                textmesh.text = Translator.text("Costurar");
                cb = botaoGO.AddComponent<CartaBotaoDanificado>();
                break;
            case Carta.Status.DESCABELADA:
                textmesh.text = Translator.text("Pentear");
                cb = botaoGO.AddComponent<CartaBotaoDespenteado>();
                break;
            case Carta.Status.COLOCARLENTE:
                textmesh.text = Translator.text("Usar");
                cb = botaoGO.AddComponent<CartaBotaoColocar>();
                break;
        }
        for (int i = 0; i < buttonText.transform.childCount; i++) {
            buttonText.transform.GetChild(i).GetComponent<TextMesh>().text = buttonText.GetComponent<TextMesh>().text;
        }
        if (cb != null) {
            cb.carta = this;
        }
    }

    /// <summary>
    /// Shows the banner with a translated word for currentStatus and mirrors it into the child text
    /// meshes.
    /// </summary>
    public void UpdateTarja() {
        transform.Find("Tarja").gameObject.SetActive(true);
        TextMesh textmesh = transform.Find("Tarja").Find("Texto").GetComponent<TextMesh>();
        switch (currentStatus) {
            case Carta.Status.DISPONIVEL : 
                textmesh.text = Translator.text("Liberado"); 
                break;
            case Carta.Status.AMASSADO : 
                textmesh.text = Translator.text("Amassado"); 
                break;
            case Carta.Status.MOLHADO : 
                textmesh.text = Translator.text("Molhado"); 
                break;
            case Carta.Status.SUJO : 
                textmesh.text = Translator.text("Sujo"); 
                break;
            case Carta.Status.USADO : 
                textmesh.text = Translator.text("Bloqueado");
                break;
            case Carta.Status.INDISPONIVEL:
                textmesh.text = Translator.text("Novo");
                break;
            case Carta.Status.DANIFICADO:
                textmesh.text = Translator.text("Rasgado");
                break;
            case Carta.Status.DESCABELADA:
                // A card needing combing shows no banner at all.
                transform.Find("Tarja").gameObject.SetActive(false);
                textmesh.text = Translator.text(string.Empty);
                break;
            case Carta.Status.COLOCARLENTE:
                textmesh.text = Translator.text("Liberado");
                break;
        }
        for (int i = 0; i < textmesh.transform.childCount; i++)
        {
            textmesh.transform.GetChild(i).GetComponent<TextMesh>().text = textmesh.GetComponent<TextMesh>().text;   
        }
    }

    /// <summary>
    /// Acts as a click on the card's button by sending OnMouseUpAsButton to its GameObject. This
    /// lets a finished challenge move straight into the next step.
    /// </summary>
    public void ClickOnBotao() {
        GameObject botaoGO = transform.Find("Botao").gameObject;
        CartaBotao cb = botaoGO.GetComponent<CartaBotao>();
        if (cb != null) {
            cb.SendMessage("OnMouseUpAsButton");
        }
    }
}
