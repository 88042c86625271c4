// Stand-in for UnityEngine.Object: the base of scene objects and assets. A destroyed object
// compares equal to null, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        [NonSerialized] internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => (other == null || other is Object) && this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        internal Object Copy() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original) => Player.Clone(original, null);
        /// <summary>
        /// The rotation is ignored: Unity gives the copy that rotation, while here it keeps the
        /// original's angles.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Player.Clone(original, position);

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (!(obj is null) && !Player.toDestroy.Contains(obj)) Player.toDestroy.Add(obj);
        }

        public static void DestroyImmediate(Object obj) => Player.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = (target as GameObject)?.transform ?? (target as Component)?.transform;
            while (t?.parentTransform != null) t = t.parentTransform;
            if (t != null) t.gameObject.keep = true;
        }

        // Active scene objects only; the array's element type is the given type.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Player.scene)
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }
}
