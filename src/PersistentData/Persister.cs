/*
 * Keeps the static save state: string settings plus every registered PersistentObject keyed by id,
 * written and read through a PersistStrategy that defaults to XML files. save stores the scene
 * name and the next id, asks each object to fill its data, then writes. With loadScene set, load
 * reads the file, adds a PersistentCheckLoadLevel helper and loads the saved scene. Once that
 * scene is loaded, the helper calls AfterLoadScene, which swaps the scene's objects for the saved
 * ones and calls OnLoad on each. The Before and After delegates bracket both operations when
 * assigned.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using PersistentData;

namespace PersistentData {
	public class Persister
	{

        private static PersistentState state = new PersistentState();
		/// <summary>
		/// Ids start at 1, which leaves 0 to mean an object that has no id yet.
		/// </summary>
		private static long nextGoodId = 1;
		public static bool loadScene = true;

		private static PersistStrategy strategy;
		
		public delegate void delegatedVoid();
		public static delegatedVoid BeforeSave;
		public static delegatedVoid AfterSave;
		public static delegatedVoid BeforeLoad;
		public static delegatedVoid AfterLoad;
		
		private static GameObject checkLoad;

		/// <summary>
		/// Carries the save name across the scene change until AfterLoadScene reads it.
		/// </summary>
		private static string name;
			
		public static void save(string savename)
		{
			if (BeforeSave != null)
			{
				BeforeSave();
			}
			
			if (strategy == null)
			{
				strategy = new PersistStrategyUnityXML();
			}
			
			// These two entries overwrite any settings that have the same names.
			state.settings["scene"] = Application.loadedLevelName;
			state.settings["next_good_id"] = nextGoodId.ToString();

			foreach(PersistentObject o in state.objetcs.Values)
			{
				o.OnSave();
			}
			
			strategy.save(savename, state);
			
			if (AfterSave != null)
			{
				AfterSave();
			}
		}
		
		public static bool exist(string savename)
		{
			if (strategy == null)
			{
				strategy = new PersistStrategyUnityXML();
			}
			return strategy.exist(savename);
		}


		public static void load(string savename)
		{
			if (BeforeLoad != null)
			{
				BeforeLoad();
			}
			
			if (strategy == null)
			{
				strategy = new PersistStrategyUnityXML();
			}

			name = savename;
			
			if (loadScene)
			{
				// Reading the file here gives access to the saved scene name for the level change.
				state = strategy.load(savename);

				if (checkLoad == null)
				{
					checkLoad = new GameObject("persistentDataCheckLoaded");
				}
				checkLoad.AddComponent<PersistentCheckLoadLevel>();
				Application.LoadLevel(state.settings["scene"]);
			} else
			{
				AfterLoadScene();
			}

		}


		public static void AfterLoadScene()
		{
			if (loadScene)
			{
				state = strategy.load(name);
				// Restores the counter so that ids handed out later do not collide with the loaded
				// ones.
				nextGoodId = long.Parse(state.settings["next_good_id"]);
			} else
			{
				// Without a scene load only the settings are restored; the scene's own objects stay
				// registered under their ids.
				state.settings = strategy.load(name).settings;
			}

			if (loadScene)
			{
				// Every persistent object already in the scene is removed, so only the saved set
				// remains.
				PersistentObject[] currentPersistentObjects = (PersistentObject[]) GameObject.FindObjectsOfType(typeof(PersistentObject));
				
				foreach(PersistentObject o in currentPersistentObjects)
				{
					GameObject.Destroy(o.gameObject);
				}
				
				// The loop replaces entries in state.objetcs, so it enumerates a copy to keep the
				// enumerator valid.
				Dictionary<long, PersistentObject> clonePersistentObject = new Dictionary<long, PersistentObject>(state.objetcs);
				foreach(PersistentObject o in clonePersistentObject.Values)
				{
					// Each resourceName must name a Resources prefab that carries a
					// PersistentObject component.
					GameObject newObject = (GameObject) GameObject.Instantiate(Resources.Load(o.resourceName));
					PersistentObject po = newObject.GetComponent<PersistentObject>();
					// Because id is set before the clone's Start runs, its registration finds the
					// id already stored and leaves the entry alone.
					po.id = o.id;
					po.data =  o.data;
					state.objetcs[o.id] = po;
				}
				
				GameObject.Destroy(checkLoad);
				checkLoad = null;
				
				foreach(PersistentObject o in state.objetcs.Values)
				{
					o.OnLoad();
				}
			}
			
			if (AfterLoad != null)
			{
				AfterLoad();
			}
		}

		public static void setStrategy(PersistStrategy strategy)
		{
			Persister.strategy = strategy;
		}
		
		public static void setSetting(string name, string val)
		{
			state.settings[name] = val;
		}
		
		public static string getSetting(string name)
		{
			if (!state.settings.ContainsKey(name))
			{
				throw new KeyNotFoundException("Key not found on settings: " + name);
			}
			
			return state.settings[name];
		}
		
		public static string getSetting(string name, string defaultReturn)
		{
			if (!state.settings.ContainsKey(name))
			{
				return defaultReturn;
			}
			
			return state.settings[name];
		}
		
		/// <summary>
		/// Assigns an id when it is 0, then registers the object only if its id is free, so a
		/// duplicate id keeps the first object. For example, a scene object preset to id 12 while
		/// nextGoodId is 5 gets registered and moves nextGoodId to 13.
		/// </summary>
		public static void setPersistentObject(PersistentObject objectToPersist)
		{
			if (objectToPersist.id == 0)
			{
				objectToPersist.id = getNextGoodId();
			}
			
		
			if (!exists(objectToPersist))
			{

				if (objectToPersist.id >= nextGoodId)
				{
					nextGoodId = objectToPersist.id + 1;
				}

				state.objetcs[objectToPersist.id] = objectToPersist;
			}
		}
		
		public static void unregisterObject(PersistentObject objectToUnregister)
		{
			// Only the registered object itself: a loaded object may hold the same id.
			if (exists(objectToUnregister) && state.objetcs[objectToUnregister.id] == objectToUnregister)
			{
				state.objetcs.Remove(objectToUnregister.id);
			}
		}
		
		private static bool exists(PersistentObject objectToCheck)
		{
			return state.objetcs.ContainsKey(objectToCheck.id);
		}
		
		/// <summary>
		/// Returns the current value and then advances it: with 5 stored, it returns 5 and leaves
		/// 6.
		/// </summary>
		public static long getNextGoodId()
		{
			return nextGoodId++;
		}
	}

	/// <summary>
	/// Both collections are created in the constructor, so a new state is empty but never null.
	/// </summary>
	public class PersistentState
	{
		public Dictionary<string, string> settings;
        public Dictionary<long, PersistentObject> objetcs;
		
		public PersistentState()
		{
			objetcs = new Dictionary<long, PersistentObject>();
			settings = new Dictionary<string, string>();
		}
	}

	public interface PersistStrategy
	{
		void save(string savename, PersistentState state);
		PersistentState load(string savename);
		bool exist(string savename);
	}

	/// <summary>
	/// Stores only settings, each under its own PlayerPrefs key, and ignores savename. All saves
	/// therefore share one slot, and objects are not kept.
	/// </summary>
	public class PersistStrategyUnityPlayerPrefs : PersistStrategy
	{
		
		public void save(string savename, PersistentState state)
		{
			string keys = string.Empty;
			foreach(string key in state.settings.Keys)
			{
				keys += key + ",";
				PlayerPrefs.SetString(key, state.settings[key]);
			}
			// For example, the settings scene and next_good_id give the keys "scene,next_good_id";
			// a key that contains a comma would split apart on load.
			keys = keys.TrimEnd(new char[]{','});
			PlayerPrefs.SetString("keys", keys);
			
			PlayerPrefs.Save();
		}
		
		
		public PersistentState load(string savename)
		{
			PersistentState state = new PersistentState();

			string[] keys = PlayerPrefs.GetString("keys").Split(',');
			
			foreach(string key in keys)
			{
				state.settings[key] = PlayerPrefs.GetString(key);
			}
			
			return state;
		}
		
		
		public bool exist(string savename)
		{
			return PlayerPrefs.GetString("keys") != string.Empty;
		}
	}
	
	public class PersistBasicString
	{
		public string val;
		public PersistBasicString(string val)
		{
			this.val = val;
		}
		
		public override string ToString()
		{
			return val;
		}	
	}
}
