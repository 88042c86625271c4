// Stand-in for Unity's asset types (Material, Shader, Texture, Texture2D, TextAsset, AudioClip),
// the immediate-mode GUI (GUI.Label draws nothing), GUIStyle and SerializeField.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text;
        public TextAsset(string text) { this.text = text; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1f, 1f);
        public Vector2 mainTextureOffset;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material() { }
        public Material(Material source)
        {
            name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture;
            mainTextureScale = source.mainTextureScale; mainTextureOffset = source.mainTextureOffset;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string property, float value) { floats[property] = value; }
        // "_MainTex" is the main texture; other texture slots are not kept.
        public void SetTextureOffset(string property, Vector2 offset) { if (property == "_MainTex") mainTextureOffset = offset; }
        public void SetTextureScale(string property, Vector2 scale) { if (property == "_MainTex") mainTextureScale = scale; }
    }

    public class GUIStyle { }

    public static class GUI
    {
        public static void Label(Rect position, Texture image, GUIStyle style) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}

// Imported only; the type gives the namespace a presence in the assembly.
namespace UnityEngine.SocialPlatforms { internal static class Imported { } }
