// Stand-in for UnityEngine.Object (the engine is not rebuilt): names, destruction at the end of the
// frame, Unity's null comparison for destroyed objects, Instantiate as a deep copy of a hierarchy,
// DontDestroyOnLoad and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, NotEditable = 8, HideAndDontSave = 61 }

    public class Object
    {
        static int sNextId;
        readonly int id = ++sNextId;
        internal bool destroyed;
        internal bool destroyPending;

        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return id; }

        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        /// <summary>Destroys the object at the end of the current frame, as the engine does.</summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj) || obj.destroyPending) return;
            obj.destroyPending = true;
            Host.QueueDestroy(obj);
        }

        public static void Destroy(Object obj, float t)
        {
            if (t <= 0f) { Destroy(obj); return; }
            Host.After(t, () => Destroy(obj));
        }

        public static void DestroyObject(Object obj) { Destroy(obj); }

        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            obj.DestroyNow();
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Host.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
            }
            return found.ToArray();
        }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            if (go != null) return CloneHierarchy(go, null);
            Component c = original as Component;
            if (c != null)
            {
                GameObject copy = CloneHierarchy(c.gameObject, null);
                return copy.GetComponent(c.GetType());
            }
            // Any other kind of Object is copied field by field, so the clone keeps the original's
            // instance ID and shares any list or class it holds. Unity gives such a clone its own
            // instance ID and copies its serialized data.
            Object clone = (Object)original.MemberwiseClone();
            clone.name = original.name + "(Clone)";
            return clone;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Instantiate(original);
            Transform t = clone is GameObject g ? g.transform : (clone as Component)?.transform;
            if (t != null)
            {
                t.position = position;
                t.rotation = rotation;
            }
            return clone;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        static GameObject CloneHierarchy(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            Host.DeferAwake(() =>
            {
                GameObject copy = CopyObject(original, map);
                copy.name = original.name + "(Clone)";
                copy.transform.parent = parent;
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component c && !(c is Transform)) CopySerialized(c, pair.Value, map, 0);
            });
            return (GameObject)map[original];
        }

        static GameObject CopyObject(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name, false);
            map[original] = copy;
            copy.layer = original.layer;
            copy.tag = original.tag;
            copy.activeSelfValue = original.activeSelf;
            Transform ot = original.transform, ct = copy.transform;
            ct.localPosition = ot.localPosition;
            ct.localRotation = ot.localRotation;
            ct.localScale = ot.localScale;
            map[ot] = ct;
            foreach (Component c in original.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.Attach(copy);
                if (c is Behaviour b) ((Behaviour)cc).enabledValue = b.enabledValue;
                copy.components.Add(cc);
                map[c] = cc;
                Host.ComponentAdded(cc);
            }
            foreach (Transform child in ot.children.ToArray())
            {
                GameObject cchild = CopyObject(child.gameObject, map);
                cchild.transform.SetParentRaw(ct);
            }
            copy.Register();
            return copy;
        }

        /// <summary>
        /// Copies what the engine serializes: the public and [SerializeField] fields of the game's
        /// scripts and of the [Serializable] classes they hold (all fields of the stand-ins' own
        /// components), with lists, arrays and those classes copied and each reference to an object
        /// of the copied hierarchy, also inside them, pointed at its copy, down to the engine's
        /// depth limit of 10. The engine serializes no null string: a null one is copied empty.
        /// A field of a type the engine does not serialize is not copied.
        /// </summary>
        static void CopySerialized(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || !Serialized(f.FieldType))) continue;
                    object v = f.GetValue(from);
                    // A null field of a [Serializable] class, list or array stays null in the
                    // clone. Unity serializes no null for these, so in Unity the clone gets an
                    // empty list or array or an instance with default values.
                    f.SetValue(to, v == null && f.FieldType == typeof(string) ? "" : Copy(v, map, depth));
                }
            }
        }

        /// <summary>
        /// Whether the engine serializes a field of this type: plain values, strings, engine types,
        /// objects and the game's [Serializable] classes, and arrays and lists of them. Any other
        /// class (a .NET collection such as a Dictionary, or a class not marked [Serializable]) is
        /// left as the clone's own field initializer set it.
        /// </summary>
        static bool Serialized(Type t)
        {
            // Nested collections such as a list of lists, a jagged array or an int[,] pass here
            // when their innermost element type does. Unity serializes none of these.
            if (t.IsArray) return Serialized(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Assembly == typeof(Object).Assembly
                || (t.IsSerializable && !t.IsInterface && t.Assembly != typeof(object).Assembly);
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v is Object o) return map.TryGetValue(o, out Object copy) ? copy : v;
            if (v == null || depth >= 10) return v;
            if (v is System.Collections.IList list && (v is Array || v.GetType().IsGenericType))
            {
                list = v is Array array ? (System.Collections.IList)array.Clone() : (System.Collections.IList)Activator.CreateInstance(v.GetType(), v);
                for (int i = 0; i < list.Count; i++) list[i] = Copy(list[i], map, depth + 1);
                return list;
            }
            Type t = v.GetType();
            // A struct is returned as it is, so a reference inside it to an object of the copied
            // hierarchy still points at the original. Unity points such a reference at the copy.
            if (!t.IsClass || !t.IsSerializable || t.Assembly == typeof(object).Assembly) return v;
            object plain = Activator.CreateInstance(t, true);
            CopySerialized(v, plain, map, depth + 1);
            return plain;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
