// Stand-in for UnityEngine.GameObject: a named holder of components with a Transform, active or not.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool asset;
        internal bool keep;
        bool switching;
        static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

        public int layer;
        public bool isStatic;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy);


        // Joins the current scene, or is an asset while a prefab is being built.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            asset = Player.assetMode > 0;
            if (!asset) Player.scene.Add(this);
        }

        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();
        public AudioSource audio => GetComponent<AudioSource>();

        // As in Unity, a switch asked for while this object's own switch is running (from a child's
        // OnEnable or OnDisable) is refused with an error line.
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            if (switching) { Debug.Log("GameObject is already being activated or deactivated."); return; }
            activeSelf = value;
            switching = true;
            try { Player.SyncTree(this); }
            finally { switching = false; }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Player.Sync(c);
            return c;
        }

        // The class is looked up by name in the loaded assemblies that use the engine.
        public Component AddComponent(string className)
        {
            if (!typesByName.TryGetValue(className, out Type type))
            {
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                    if (a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "Stubs"))
                        type ??= a.GetTypes().FirstOrDefault(t => typeof(Component).IsAssignableFrom(t) && (t.Name == className || t.FullName == className));
                typesByName[className] = type;
            }
            if (type != null) return AddComponent(type);
            Debug.Log("AddComponent: no component class named " + className);
            return null;
        }

        // Calls the parameterless methods of that name on every component, enabled or not.
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (activeInHierarchy) foreach (Component c in components.ToArray()) received |= Player.Call(c, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        // Active scene objects only, by name or "a/b" path.
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/', 2);
            foreach (GameObject go in Player.scene)
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                Transform t = parts.Length == 1 ? go.transform : go.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
