/*
 * Runs the countdown for timed missions and holds helpers used when a challenge ends. FixedUpdate
 * adds physics-step time until a whole second has passed, then lowers tempoRestante and writes it
 * as M:SS to this TextMesh and every child TextMesh. When the time reaches zero it scores the
 * round, takes a life and opens the lose popup, once. findMenuAndCleanIt empties the selection
 * menu, and replicateAmy keeps the visible parts of the "Amy" object across the load of the "menu"
 * scene.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using GA;

public class Desafio : MonoBehaviour {
    /// <summary>
    /// Static so other code can pause the countdown; each OnEnable turns it back on.
    /// </summary>
    public static bool isTimerOn = true;
    
    public         int        tempoRestante = 240;
    public         float      innerTimer;
    
    public         GameObject menu;
    public         GameObject popOver;
    public         GameObject tutorial;
    TextMesh        textMesh;
    Transform       thisT;
    bool            calculated;
    
    public static int         leftMoves;
    
    void FixedUpdate() {
        if(Mission.data != null && Mission.data.isTimed && isTimerOn) {
            innerTimer += Time.fixedDeltaTime;
            
            if(innerTimer >= 1f && tempoRestante > 0) {
                tempoRestante--;
                // Subtracting one instead of zeroing keeps the leftover fraction. With 0.02 s
                // steps the counter drops once every 50 steps.
                innerTimer--;
                textMesh.text = prepareTempoToMSS(tempoRestante);
                for(int c = 0; c < thisT.childCount; c++) {
                    thisT.GetChild(c).GetComponent<TextMesh>().text = textMesh.text;
                }
            }
            
            if(tempoRestante <= 0) {
                tempoRestante = 0;
                // calculated makes the lose handling run once, even though FixedUpdate keeps
                // reaching this branch at zero.
                if(!calculated) {
                    calculated = true;
                    pontuacao.resetSelecteds();
                    pontuacao.calculate();
                    AmyPersistentData.instance.perdeuVida();
                    popOver.SetActive(true);
                    tutorial.SetActive(false);
                    Transform container = popOver.transform.Find("PopUp").Find("Lose").Find("TextoFalha");
                    string text = Translator.text("Tempo Esgotado");
                    container.GetComponent<TextMesh>().text = text;
                    for(int c = 0; c < container.childCount; c++) {
                        container.GetChild(c).GetComponent<TextMesh>().text = text;;
                    }
                }
            }
        }
    }
    
    void OnEnable() {
        isTimerOn = true;
        
        textMesh = GetComponent<TextMesh>();
        thisT    = GetComponent<Transform>();
        // Untimed missions, or no mission data, leave the text empty, and FixedUpdate never
        // counts.
        if(Mission.data != null && Mission.data.isTimed) {
            tempoRestante = Mission.data.time;
            
            textMesh.text = prepareTempoToMSS(tempoRestante);
            for(int c = 0; c < thisT.childCount; c++) {
                thisT.GetChild(c).GetComponent<TextMesh>().text = textMesh.text;
            }
        } else {
            textMesh.text = string.Empty;
        }
    }
    
    /// <summary>
    /// Pads minutes to two digits: 65 gives "01:05", and 600 gives "10:00".
    /// </summary>
    public static string prepareTempoToMMSS(int tempoSegundos) {
        string tempo = string.Empty;
        int min = Mathf.FloorToInt(tempoSegundos/60f);
        if(min < 10) tempo += "0";
        tempo += min.ToString();
        
        tempo += ":";
        
        int seg = tempoSegundos - (min*60);
        if(seg < 10) tempo += "0";
        tempo += seg.ToString();
        
        return tempo;
    }
    
    /// <summary>
    /// Leaves minutes unpadded: 65 gives "1:05". A negative input floors the minutes down, so -5
    /// gives "-1:55".
    /// </summary>
    public static string prepareTempoToMSS(int tempoSegundos) {
        string tempo = string.Empty;
        int min = Mathf.FloorToInt(tempoSegundos/60f);
        tempo += min.ToString();
        
        tempo += ":";
        
        int seg = tempoSegundos - (min*60);
        if(seg < 10) tempo += "0";
        tempo += seg.ToString();
        
        return tempo;
    }
    
    public void findMenuAndCleanIt() {
        GameObject submenu = menu.transform.Find("BarraSubmenu").gameObject;
        GameObject targetParent = submenu.transform.Find("Selected").gameObject;
        // Children are collected first and then destroyed, and the shared selection dictionary is
        // replaced by an empty one.
        GameObject[] selecteds = new GameObject[targetParent.transform.childCount];
        sendToSelected.selecteds = new Dictionary<int, GameObject>();

        for(int c = 0; c < targetParent.transform.childCount; c++) {
            selecteds[c] = targetParent.transform.GetChild(c).gameObject;
        }
        
        foreach(GameObject selected in selecteds) {
            Destroy(selected);
        }
        
        // The submenu returns to its retracted position and the menu to a fixed position.
        submenu.transform.localPosition = submenu.GetComponent<animationSubmenu>().targetRetracted;
        menu.transform.localPosition = new Vector3(7.31667f, 0, 10);
    }
    
    public void replicateAmy() {
        GameObject parent = GameObject.Find("Amy");
        
        if(replicateActiveAmy.replica != null) {
            Destroy(replicateActiveAmy.replica);
            replicateActiveAmy.replica = null;
        }
        
        GameObject loading = GameObject.Find("Loading");
        // The loading screen's background renderer and collider and its text are turned on while
        // the menu scene loads.
        loading.transform.Find("Fundo").renderer.enabled = true;
        loading.transform.Find("Fundo").collider.enabled = true;
        loading.transform.Find("Texto").renderer.enabled = true;
        
        // Inactive children are removed before the object is kept, so only what was visible
        // carries over.
        DestroyInactiveObjects(parent.transform);
        
        replicateActiveAmy.replica = parent;
        
        Resources.UnloadUnusedAssets();
        // DontDestroyOnLoad keeps the stripped object through LoadLevel. It is stored inactive,
        // renamed "Amy-Final" and placed on the LOADING layer.
        DontDestroyOnLoad(replicateActiveAmy.replica);
        replicateActiveAmy.replica.SetActive(false);
        replicateActiveAmy.replica.name = "Amy-Final";
        replicateActiveAmy.replica.layer = (int)Layers.LOADING;
        Application.LoadLevel("menu");
    }
    
    /// <summary>
    /// Recurses only into active children and moves each kept one to the LOADING layer. Destroy
    /// takes effect at the end of the frame, so childCount and the indices stay valid during the
    /// loop.
    /// </summary>
    void DestroyInactiveObjects(Transform parent) {
        for(int c = 0; c < parent.childCount; c++) {
            Transform child = parent.GetChild(c);
            
            if(child.gameObject.activeSelf) {
                DestroyInactiveObjects(child);
                child.gameObject.layer = (int)Layers.LOADING;
            } else {
                Destroy(child.gameObject);
            }
        }
    }
}
