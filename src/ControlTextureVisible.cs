/*
 * Uses the same reference-counted material sharing as ControlTexture, but with its own static
 * tables. The two classes never share a count or a loaded material for the same path.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlTextureVisible : MonoBehaviour {
    public static Dictionary<string,Material> loadedMaterials;
    public static Dictionary<string,int>      materialsUsages;
    
    public string pathToMaterial = "inGame/";
    
    static ControlTextureVisible() {
        loadedMaterials = new Dictionary<string, Material>();
        materialsUsages = new Dictionary<string, int>();
    }
    
    void OnEnable() {
        if(!loadedMaterials.ContainsKey(pathToMaterial)) {
            Material m = Resources.Load<Material>(pathToMaterial);
            
            loadedMaterials[pathToMaterial] = m;
            materialsUsages[pathToMaterial] = 1;
        } else {
            materialsUsages[pathToMaterial] = materialsUsages[pathToMaterial] + 1;
        }
        
        renderer.sharedMaterial = loadedMaterials[pathToMaterial];
    }
    
    void OnDisable() {
        // A disable with no count recorded for the path is ignored instead of throwing on the
        // missing key.
        if(materialsUsages.ContainsKey(pathToMaterial)) {
            materialsUsages[pathToMaterial] = materialsUsages[pathToMaterial] - 1;
    
            renderer.sharedMaterial = null;
            
            // At zero the material is removed from both tables and unloaded, so the next enable
            // loads it again from Resources.
            if(materialsUsages[pathToMaterial] == 0) {
                Material m = loadedMaterials[pathToMaterial];
                
                loadedMaterials[pathToMaterial] = null;
                materialsUsages[pathToMaterial] = 0;
                
                loadedMaterials.Remove(pathToMaterial);
                materialsUsages.Remove(pathToMaterial);
                
                Resources.UnloadAsset(m);
                
                m = null;
            }
        }
    }
}
