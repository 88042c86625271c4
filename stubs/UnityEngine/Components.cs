// Stand-in for Unity's components: Component, Behaviour, MonoBehaviour (with coroutines),
// Transform, Renderer, Collider, BoxCollider, Camera (orthographic), AudioSource, TextMesh and
// ParticleSystem. Nothing is drawn or heard; their state is kept.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        /// <summary>
        /// Player's bookkeeping, absent in Unity: awoken once Awake ran, started once Start ran,
        /// live while OnEnable is in force.
        /// </summary>
        [NonSerialized] internal bool awoken, started, live;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Renderer renderer => gameObject.renderer;
        public Collider collider => gameObject.collider;
        public Camera camera => gameObject.camera;
        public AudioSource audio => gameObject.audio;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, options);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set { if (isEnabled == value) return; isEnabled = value; Player.Sync(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
        internal bool endOfFrame, done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    // Rotation is kept as Euler angles and ignored when positions are composed.
    public sealed class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Vector3 localEuler;

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
            set => localPosition = parentTransform == null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale);
        }

        public Vector3 eulerAngles
        {
            get { Vector3 e = parentTransform == null ? localEuler : parentTransform.eulerAngles + localEuler; return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); }
            set => localEuler = parentTransform == null ? value : value - parentTransform.eulerAngles;
        }

        // Keeps the world position, scale and angles, as Unity does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (ReferenceEquals(value, parentTransform)) return;
                Vector3 p = position, s = lossyScale, e = eulerAngles;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                localScale = value == null ? s : Divide(s, value.lossyScale);
                eulerAngles = e;
                Player.SyncTree(gameObject);
            }
        }

        public void Rotate(Vector3 eulerAngles) => localEuler += eulerAngles;
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        // A child name or an "a/b" path; inactive children are found too.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string name) => Find(name);

        static float Wrap(float angle) => (angle % 360f + 360f) % 360f;
        static float Div(float a, float b) => b == 0f ? 0f : a / b;
        static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;
        [NonSerialized] bool ownMaterial;

        public Material sharedMaterial { get => shared; set { shared = value; ownMaterial = false; } }

        // The first read makes this renderer's own copy of the shared material.
        public Material material
        {
            get
            {
                if (!ownMaterial) { shared = shared == null ? new Material() : new Material(shared); ownMaterial = true; }
                return shared;
            }
            set { shared = value; ownMaterial = true; }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    // Orthographic, looking along +z; maps through its position, orthographicSize, rect and Screen.
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float orthographicSize = 5f;
        public TransparencySortMode transparencySortMode;

        // The first active, enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Player.scene)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera is Camera c && c.enabled) return c;
                return null;
            }
        }

        float HalfWidth => orthographicSize * (rect.width * Screen.width) / (rect.height * Screen.height);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(
                rect.x * Screen.width + (position.x - p.x + HalfWidth) / (2f * HalfWidth) * rect.width * Screen.width,
                rect.y * Screen.height + (position.y - p.y + orthographicSize) / (2f * orthographicSize) * rect.height * Screen.height,
                position.z - p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(
                p.x + ((position.x - rect.x * Screen.width) / (rect.width * Screen.width) * 2f - 1f) * HalfWidth,
                p.y + ((position.y - rect.y * Screen.height) / (rect.height * Screen.height) * 2f - 1f) * orthographicSize,
                p.z + position.z);
        }

        /// <summary>
        /// The ray starts at the camera's own z, where Unity's orthographic ray starts at the near
        /// clip plane, so a box between the camera and that plane can be hit here.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] bool playing;

        public bool isPlaying => playing;
        /// <summary>
        /// isPlaying stays true until Pause because no clip ever ends, whereas Unity clears it when
        /// a non-looping clip finishes.
        /// </summary>
        public void Play() => playing = true;
        public void Pause() => playing = false;
        /// <summary>
        /// Does nothing; Unity creates a temporary object with an AudioSource to play the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class ParticleSystem : Component
    {
        public float startLifetime = 5f;
    }
}
