// Stand-in for the Unity engine: UnityEngine.Object with Instantiate, Destroy, DontDestroyOnLoad and Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object && this == (Object)o || o == null && !this; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation, null); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }

        /// <summary>Destroys at the end of the frame, or after t seconds of scaled time.</summary>
        public static void Destroy(Object o, float t = 0f)
        {
            if (!o) return;
            Engine.ScheduleDestroy(o, t);
        }


        /// <summary>
        /// Given a child object, this stub marks the root of its hierarchy as kept across loads;
        /// Unity keeps only root objects or components on them, and for any other object just warns
        /// and keeps nothing.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        /// <summary>Active objects of the scene only, as in Unity.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    /// <summary>Copies a hierarchy the way Instantiate does, pointing references inside it at the copies.</summary>
    static class Cloner
    {
        public static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            // As renderer.material in Unity, each renderer of the copy has a material of its own.
            foreach (Renderer r in map.Values.OfType<Renderer>()) r.material = new Material(r.material);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (parent != null) copy.transform.SetParent(parent, false);
            Engine.AddToScene(copy);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, true);
            map[source] = go;
            go.tag = source.tag;
            go.layer = source.layer;
            go.activeSelfValue = source.activeSelfValue;
            Transform t = go.transform, st = source.transform;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObjectValue = go;
                if (nc is Behaviour) ((Behaviour)nc).ResetLifeCycle(((Behaviour)c).enabled);
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in st.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.SetParent(t, false);
            }
            return go;
        }

        /// <summary>Copies the fields the serializer keeps (public or [SerializeField], not static).</summary>
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serializer.IsSerialized(f)) f.SetValue(to, Remap(f.GetValue(from), map, true));
        }

        static object Remap(object value, Dictionary<object, object> map, bool deep)
        {
            if (value == null) return null;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            if (value is Object) return value;
            if (!deep) return value;
            if (value is Array)
            {
                var a = (Array)((Array)value).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map, true), i);
                return a;
            }
            Type t = value.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object o in (IList)value) list.Add(Remap(o, map, true));
                return list;
            }
            if (Serializer.IsSerializableClass(t))
            {
                object copy = Activator.CreateInstance(t, true);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (Serializer.IsSerialized(f)) f.SetValue(copy, Remap(f.GetValue(value), map, true));
                return copy;
            }
            // Values of any other type, such as a Dictionary or a class without [Serializable],
            // come back as they are, so the copy shares the original's object; Unity does not
            // serialize such fields, and its copy keeps what its own field initializers give.
            return value;
        }
    }

    /// <summary>The serializer's rules for which fields it keeps and the defaults it gives them.</summary>
    static class Serializer
    {
        public static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        public static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray
                && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        /// <summary>Fills serializable class fields and array elements, and gives unset arrays no elements.</summary>
        public static void ApplyDefaults(object target)
        {
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!IsSerialized(f)) continue;
                Type t = f.FieldType;
                object value = f.GetValue(target);
                // Only one-dimensional arrays get an empty default here; a null List field stays
                // null in this stub, where Unity's serializer gives it an empty list.
                if (t.IsArray && t.GetArrayRank() == 1)
                {
                    Type e = t.GetElementType();
                    if (value == null) f.SetValue(target, Array.CreateInstance(e, 0));
                    else if (IsSerializableClass(e))
                    {
                        var a = (Array)value;
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) == null) a.SetValue(NewInstance(e), i);
                    }
                }
                else if (value == null && IsSerializableClass(t)) f.SetValue(target, NewInstance(t));
            }
        }

        static object NewInstance(Type t)
        {
            object o = Activator.CreateInstance(t, true);
            ApplyDefaults(o);
            return o;
        }
    }
}
