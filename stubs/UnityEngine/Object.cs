// Stand-in for part of Unity's engine: Object, Component, Behaviour, MonoBehaviour, GameObject and Transform.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj)
        {
            // The object is marked destroyed at once, so it compares equal to null straight away,
            // while Unity waits until the end of the current frame. No OnDisable or OnDestroy is
            // sent from here. A Transform component can be removed here, which Unity refuses.
            if (IsNull(obj)) return;
            if (obj is GameObject go)
            {
                Transform parent = go.transform.parentLink;
                if ((object)parent != null) parent.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            if (go.scene != null) go.scene.objects.Remove(go);
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Copy(original, false, Vector3.zero, Quaternion.identity) as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Copy(original, true, position, rotation) as T;
        }

        // Awake/OnEnable of the copy wait until its fields are copied and it is placed.
        static GameObject Copy(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            GameObject go = original as GameObject;
            // Unity also clones from a component original: it copies that component's whole
            // GameObject and returns the matching component. This stub throws instead.
            if ((object)go == null) throw new ArgumentException("Instantiate: only GameObject originals are supported");
            Engine.deferDepth++;
            try
            {
                var map = new Dictionary<Object, Object>();
                GameObject copy = CopyObject(go, null, map);
                copy.name = go.name + "(Clone)";
                if (place)
                {
                    copy.transform.position = position;
                    copy.transform.rotation = rotation;
                }
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                }
                return copy;
            }
            finally { Engine.EndDefer(); }
        }

        // Builds the object, its components (fields not yet copied) and its children, in the current scene.
        static GameObject CopyObject(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            var to = new GameObject(from.name);
            to.tag = from.tag;
            to.activeSelf = from.activeSelf;
            to.transform.parent = parent;
            to.transform.localPosition = from.transform.localPosition;
            to.transform.rotation = from.transform.rotation;
            to.transform.localScale = from.transform.localScale;
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (Component c in from.components)
            {
                if (c is Transform) continue;
                map[c] = to.AddComponent(c.GetType());
            }
            foreach (Transform child in from.transform.children) CopyObject(child.gameObject, to.transform, map);
            return to;
        }

        // Copies the fields declared below Component; references into the copied hierarchy point to the copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unity copies only serialized fields. Here every field not marked
                    // NonSerialized is copied, private ones included. Reference-type values such
                    // as lists or arrays end up shared between original and copy rather than
                    // duplicated.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    f.SetValue(to, value);
                }
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is T found) return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        public T GetComponentInParent<T>()
        {
            // The parent chain is searched whether or not its objects are active, while Unity's
            // default call finds components only on active objects.
            for (Transform t = transform; (object)t != null; t = t.parentLink)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && !destroyed && (object)gameObject != null && gameObject.scene != null && gameObject.activeInHierarchy)
                    Engine.Message(this, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class SerializeField : Attribute
    {
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal SceneManagement.Scene scene;

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, Engine.CurrentScene()) { }

        internal GameObject(string name, SceneManagement.Scene scene)
        {
            this.name = name;
            this.scene = scene;
            if (scene != null) scene.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parentLink;
                return activeSelf && ((object)parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool before = activeInHierarchy;
            activeSelf = value;
            if (before != activeInHierarchy) Engine.ActiveChanged(this, !before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T found) list.Add(found);
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            CollectInChildren(this, list);
            return list.ToArray();
        }

        static void CollectInChildren<T>(GameObject go, List<T> list)
        {
            if (!go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children) CollectInChildren(child.gameObject, list);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.LiveObjects())
            {
                // The name is matched whole. Unity treats a name containing '/' as a path and
                // walks down the hierarchy to follow it.
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                if (m == null) continue;
                received = true;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new object[] { Engine.ConvertTo(value, ps[0].ParameterType) };
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Transform : Component
    {
        internal Transform parentLink;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // The world position is the ancestors' positions summed with localPosition. Unlike in
            // Unity, a parent's rotation and scale do not turn, stretch or move the child.
            get { return (object)parentLink == null ? localPosition : parentLink.position + localPosition; }
            set { localPosition = (object)parentLink == null ? value : value - parentLink.position; }
        }

        public Transform parent
        {
            get { return parentLink; }
            set
            {
                if (ReferenceEquals(value, parentLink)) return;
                Vector3 world = position;
                bool wasActive = gameObject.activeInHierarchy;
                if ((object)parentLink != null) parentLink.children.Remove(this);
                parentLink = value;
                if ((object)value != null)
                {
                    value.children.Add(this);
                    MoveToScene(gameObject, value.gameObject.scene);
                }
                position = world;
                if (wasActive != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !wasActive);
            }
        }

        static void MoveToScene(GameObject go, SceneManagement.Scene scene)
        {
            if (go.scene != scene)
            {
                if (go.scene != null) go.scene.objects.Remove(go);
                go.scene = scene;
                if (scene != null) scene.objects.Add(go);
            }
            foreach (Transform child in go.transform.children) MoveToScene(child.gameObject, scene);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string name)
        {
            foreach (Transform child in children)
            {
                if (child.gameObject.name == name) return child;
            }
            return null;
        }
    }
}
