/*
 * Shares one material per resource path among enabled objects by reference counting. The first
 * enable loads the material, later enables raise the count, and the disable that brings the count
 * to zero unloads it and drops both table entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlTexture : MonoBehaviour {
    public static Dictionary<string,Material> loadedMaterials;
    public static Dictionary<string,int>      materialsUsages;
    
    /// <summary>
    /// Should stay the same while enabled, since OnDisable decrements the count under the current
    /// value.
    /// </summary>
    public string pathToMaterial = "inGame/";
    
    static ControlTexture() {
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
        materialsUsages[pathToMaterial] = materialsUsages[pathToMaterial] - 1;

        // The renderer's reference is cleared before any unload, so no disabled object keeps
        // pointing at the material.
        renderer.sharedMaterial = null;
        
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
