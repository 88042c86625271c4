// Stand-in for the Unity player itself (not a Unity class): the host registers scenes and prefabs,
// runs frames and feeds input through it; it calls the scripts' lifecycle methods by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static int assetMode;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int hold, busy, frameCount;
        static double time, fixedTime;
        static string pendingLoad;

        // Exceptions thrown by the scripts' callbacks; as in Unity they are logged and the frame goes on.
        public static readonly List<Exception> Errors = new List<Exception>();

        // Scenes in build order: the index is the registration order.
        public static void Scene(string name, Action build) => scenes.Add((name, build));

        // Built on the first Resources.Load of the path, as an asset (outside the scene).
        public static void Prefab(string path, Func<GameObject> build) => prefabs[path] = build;

        public static void Frame(float deltaTime = 1f / 30f)
        {
            busy++;
            frameCount++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Input.BeginFrame();
            for (List<Component> todo; (todo = Live(c => !c.started)).Count > 0;)
                foreach (Component c in todo)
                    if (c.live && !c.started) { c.started = true; Call(c, "Start"); }
            fixedTime += deltaTime;
            // No cap like Unity's maximumDeltaTime: Frame(1f) runs fifty FixedUpdate calls where
            // Unity would clamp the step; the 1e-6 slack keeps a 0.02 frame from losing its call
            // to rounding.
            while (fixedTime >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Phase("FixedUpdate");
            }
            Time.deltaTime = deltaTime;
            Phase("Update");
            RunCoroutines(false);
            Phase("LateUpdate");
            RunCoroutines(true);
            FlushDestroys();
            if (pendingLoad != null) { string name = pendingLoad; pendingLoad = null; DoLoad(name); }
            // A held touch lasts only this frame unless the host feeds it again, where Unity keeps
            // reporting a touch until it ends.
            Input.Clear(false);
            busy--;
        }

        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            for (double t = 0; t < seconds - 1e-6; t += deltaTime) Frame(deltaTime);
        }

        // Touch 0 (and the left mouse button) for the next frame.
        public static void Touch(Vector2 position, TouchPhase phase)
        {
            Vector2 delta = phase == TouchPhase.Began ? Vector2.zero : position - Input.lastPosition;
            Input.fed = new UnityEngine.Touch { position = position, deltaPosition = delta, phase = phase };
            Input.lastPosition = position;
        }

        // A click on the object's collider: OnMouseDown, then OnMouseUpAsButton, on its enabled
        // components; then the end-of-frame work (destroys, a scene load). False if not clickable.
        public static bool Tap(GameObject go)
        {
            // Unlike a Unity click, no ray checks what is in front of the collider, both messages
            // come in one call rather than on press and release, and OnMouseUp is never sent.
            if (go == null || !go.activeInHierarchy || !(go.collider is Collider c) || !c.enabled) return false;
            busy++;
            foreach (string message in new[] { "OnMouseDown", "OnMouseUpAsButton" })
                foreach (Component component in go.components.ToArray())
                    if (component.live) Call(component, message);
            busy--;
            if (busy == 0) { FlushDestroys(); LoadPending(); }
            return true;
        }

        // Drops every object (no callbacks), scene, prefab, placeholder and input; a new app launch
        // whose saved data (PlayerPrefs) lives in that folder (a new temporary one when null).
        public static void Reset(string persistentDataPath = null)
        {
            foreach (Object o in scene.Concat<Object>(assets.Values).ToArray())
                if (o is GameObject go) Drop(go); else o.destroyed = true;
            scene.Clear(); assets.Clear(); toDestroy.Clear(); coroutines.Clear(); scenes.Clear(); prefabs.Clear(); Errors.Clear();
            hold = busy = assetMode = 0;
            time = fixedTime = 0;
            pendingLoad = null;
            Input.Clear(true);
            Application.loadedLevelName = "";
            Application.ResetLanguage();
            Screen.width = 1024;
            Screen.height = 768;
            Application.persistentDataPath = persistentDataPath;
            Directory.CreateDirectory(Application.persistentDataPath);
            PlayerPrefs.Reload();
        }

        static void Drop(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform t in go.transform.children) Drop(t.gameObject);
        }

        // ---- lifecycle ----

        internal static bool Call(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                Type[] types = args.Length == 0 ? Type.EmptyTypes : new[] { typeof(int) };
                for (Type t = key.Item1; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                methods[key] = m;
            }
            if (m == null) return false;
            // The return value is discarded, so a Start written as an IEnumerator never runs its
            // body, whereas Unity starts it as a coroutine.
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine(e);
        }

        // Brings one component's Awake/OnEnable/OnDisable up to date with its object's state.
        internal static void Sync(Component c)
        {
            GameObject go = c.gameObject;
            if (hold > 0 || go.asset || c.destroyed || go.destroyed) return;
            bool active = go.activeInHierarchy;
            if (active && !c.awoken) { c.awoken = true; Call(c, "Awake"); active = go.activeInHierarchy; }
            bool wanted = active && !c.destroyed && (!(c is Behaviour b) || b.enabled);
            if (!active) StopCoroutines(c);
            if (wanted == c.live) return;
            c.live = wanted;
            Call(c, wanted ? "OnEnable" : "OnDisable");
        }

        internal static void SyncTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Sync(c);
            foreach (Transform t in go.transform.children.ToArray()) SyncTree(t.gameObject);
        }

        static void SyncAll()
        {
            foreach (GameObject go in scene.ToArray())
                foreach (Component c in go.components.ToArray()) Sync(c);
        }

        static List<Component> Live(Func<Component, bool> filter)
        {
            var list = new List<Component>();
            foreach (GameObject go in scene.ToArray())
                foreach (Component c in go.components)
                    if (c.live && c is MonoBehaviour && filter(c)) list.Add(c);
            return list;
        }

        static void Phase(string name)
        {
            foreach (Component c in Live(c => c.started))
                if (c.live) Call(c, name);
        }

        // ---- destroy ----

        static void FlushDestroys()
        {
            while (toDestroy.Count > 0)
            {
                Object[] list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
        }

        // OnDisable, then OnDestroy, for the object and its children.
        internal static void DestroyNow(Object o)
        {
            // A Transform passed alone is left as it is with no message, where Unity refuses with
            // an error.
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                go.transform.parentTransform?.children.Remove(go.transform);
                go.transform.parentTransform = null;
                var all = new List<Component>();
                Collect(go, all);
                foreach (Component c in all) if (c.live) { c.live = false; Call(c, "OnDisable"); }
                foreach (Component c in all) if (c.awoken) Call(c, "OnDestroy");
                foreach (Component c in all)
                {
                    c.destroyed = c.gameObject.destroyed = true;
                    scene.Remove(c.gameObject);
                    StopCoroutines(c);
                }
            }
            else if (o is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                if (c.live) { c.live = false; Call(c, "OnDisable"); }
                if (c.awoken) Call(c, "OnDestroy");
                c.destroyed = true;
                StopCoroutines(c);
            }
            else if (!(o is Component)) o.destroyed = true;
        }

        static void Collect(GameObject go, List<Component> all)
        {
            all.AddRange(go.components);
            foreach (Transform t in go.transform.children) Collect(t.gameObject, all);
        }

        // ---- scenes and prefabs ----

        // During a frame (or a tap) the load waits for its end; otherwise it happens at once.
        internal static void LoadLevel(string name)
        {
            pendingLoad = name;
            if (busy == 0) LoadPending();
        }

        static void LoadPending()
        {
            busy++;
            while (pendingLoad != null) { string name = pendingLoad; pendingLoad = null; DoLoad(name); }
            busy--;
        }

        static void DoLoad(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) { Debug.Log("Level '" + name + "' couldn't be loaded because it has not been registered"); return; }
            FlushDestroys();
            foreach (GameObject go in scene.ToArray())
                if (go.transform.parentTransform == null && !go.keep) DestroyNow(go);
            FlushDestroys();
            hold++;
            try { scenes[index].build(); }
            finally { hold--; }
            SyncAll();
            Application.loadedLevelName = name;
            foreach (GameObject go in scene.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c.live) Call(c, "OnLevelWasLoaded", index);
        }

        internal static GameObject LoadPrefab(string path)
        {
            if (!prefabs.TryGetValue(path, out Func<GameObject> build)) return null;
            string key = "prefab:" + path;
            if (assets.TryGetValue(key, out Object built)) return (GameObject)built;
            assetMode++;
            try { built = build(); }
            finally { assetMode--; }
            assets[key] = built;
            return (GameObject)built;
        }

        // ---- Instantiate ----

        // Unity's serialization copy: the whole hierarchy, then Awake/OnEnable for the copy.
        internal static Object Clone(Object original, Vector3? position)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) { Object copy = original.Copy(); copy.name += "(Clone)"; return copy; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            hold++;
            try
            {
                root = CloneTree(source, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map, 0);
                root.name = source.name + "(Clone)";
                root.transform.localPosition = position ?? source.transform.position;
                root.transform.localScale = source.transform.lossyScale;
                root.transform.eulerAngles = source.transform.eulerAngles;
            }
            finally { hold--; }
            if (hold == 0) SyncTree(root);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { layer = source.layer, isStatic = source.isStatic, tag = source.tag, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
            {
                Transform t = CloneTree(child.gameObject, map).transform;
                t.parentTransform = copy.transform;
                copy.transform.children.Add(t);
            }
            return copy;
        }

        // Engine components copy their whole state; scripts and [Serializable] classes copy their
        // serialized fields (public or [SerializeField], not [NonSerialized] or readonly).
        static void CopyFields(object source, object target, Dictionary<object, object> map, int depth)
        {
            for (Type t = source.GetType(); t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = source is Component && t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
                    object value = f.GetValue(source);
                    if (engine) f.SetValue(target, Remap(value, map));
                    else if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && CopyValue(f.FieldType, value, map, depth, out object copy))
                        f.SetValue(target, copy);
                }
            }
        }

        static object Remap(object value, Dictionary<object, object> map) => value != null && map.TryGetValue(value, out object copy) ? copy : value;

        // False when Unity would not serialize a field of that type (the copy keeps its initializer).
        static bool CopyValue(Type type, object value, Dictionary<object, object> map, int depth, out object copy)
        {
            copy = value;
            bool custom = type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly;
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType && custom) return true;
            if (typeof(Object).IsAssignableFrom(type)) { copy = Remap(value, map); return true; }
            if (depth > 7) return false;
            Type listType = type;
            while (listType != null && !(listType.IsGenericType && listType.GetGenericTypeDefinition() == typeof(List<>))) listType = listType.BaseType;
            Type element = type.IsArray && type.GetArrayRank() == 1 ? type.GetElementType() : listType?.GetGenericArguments()[0];
            if (element != null)
            {
                if (element.IsArray || !CopyValue(element, null, map, depth + 1, out _)) return false;
                if (value == null) return true;
                var list = (IList)value;
                IList result = type.IsArray ? Array.CreateInstance(element, list.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < list.Count; i++)
                {
                    CopyValue(element, list[i], map, depth + 1, out object item);
                    if (type.IsArray) result[i] = item; else result.Add(item);
                }
                copy = result;
                return true;
            }
            if (!custom || !type.IsClass || type.IsAbstract || typeof(Delegate).IsAssignableFrom(type)) return false;
            if (value != null) { copy = Activator.CreateInstance(value.GetType(), true); CopyFields(value, copy, map, depth + 1); }
            return true;
        }

        // ---- coroutines ----

        // Runs to the first yield at once.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            Step(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { co.done = true; return; }
            object yielded = co.routine.Current;
            co.frame = frameCount;
            co.endOfFrame = yielded is WaitForEndOfFrame;
            // Any other yield, a nested Coroutine or IEnumerator included, waits just one frame,
            // while Unity waits for that nested routine to finish.
            co.until = yielded is WaitForSeconds w ? time + w.seconds : 0;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (co.endOfFrame != endOfFrame || !endOfFrame && co.frame == frameCount || co.until > time + 1e-5) continue;
                Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        static void StopCoroutines(Component owner)
        {
            foreach (Coroutine co in coroutines) if (co.owner == (object)owner) co.done = true;
        }
    }
}
