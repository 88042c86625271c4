/*
 * Base class for saved objects. Start registers the object with Persister, which gives it a fresh
 * id when id is 0, and OnDestroy unregisters it. Subclasses fill or read data in OnSave and OnLoad
 * after calling the base, which makes sure data exists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PersistentData {
public class PersistentObject : MonoBehaviour {
	
	[SerializeField]
	public long id = 0;

    public string resourceName;

    public Dictionary<string, string> data;
	
	public void Start () {
		Persister.setPersistentObject(this);
	}
	
	public virtual void OnSave () {
        if(data == null) {
            data = new Dictionary<string, string>();
        }
    }
	
	public virtual void OnLoad () {
        if(data == null) {
            data = new Dictionary<string, string>();
        }
    }
	
	public void OnDestroy () {
		Persister.unregisterObject(this);
	}
	
}
}
