// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): objects, components and their life cycle, written from how the
// scripts call them. Not Unity: no rendering, no serialization, no editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // Unity's null: a destroyed object compares equal to null and converts to false.
        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return Cloner.Instantiate(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Cloner.Instantiate(original, position, rotation); }
        public static void Destroy(Object obj) { EngineStandIn.ScheduleDestroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { EngineStandIn.ScheduleDestroy(obj, t); }

        /// <summary>Components of type T on objects active in the hierarchy.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineStandIn.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            EngineStandIn.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            EngineStandIn.Refresh(this);
        }

        internal void Attach(Component c) { c.owner = this; components.Add(c); }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            if (c is Behaviour b) EngineStandIn.RefreshBehaviour(b);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>The object first, then its children depth first, active or not.</summary>
        public T GetComponentInChildren<T>()
        {
            // Unity's GetComponentInChildren<T>() returns a component only from an active
            // GameObject; this stub also searches inactive objects and returns their components.
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!EngineStandIn.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
                received |= EngineStandIn.Deliver(t.gameObject, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            // A name containing '/' is compared whole here, unlike Unity, which reads it as a path
            // through the hierarchy.
            return EngineStandIn.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that was never defined simply finds nothing here, unlike Unity, which throws a
            // UnityException.
            return EngineStandIn.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineStandIn.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(methodName, value, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { owner.SendMessageUpwards(methodName, value, options); }
        /// <summary>Per-frame work of the engine's own components (physics, navigation).</summary>
        internal virtual void Tick(float deltaTime) { }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        public bool enabled
        {
            get { return enabledValue; }
            set { if (enabledValue == value) return; enabledValue = value; EngineStandIn.RefreshBehaviour(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public void Invoke(string methodName, float time) { EngineStandIn.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineStandIn.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { EngineStandIn.invokes.RemoveAll(i => i.target == this); }
        public void CancelInvoke(string methodName) { EngineStandIn.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineStandIn.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentValue; } set { SetParent(value); } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Keeps the world position and rotation, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            // Only world position and rotation are kept; localScale is left as it was, unlike
            // Unity, which also adjusts it to keep the world scale.
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentValue != null) parentValue.children.Remove(this);
            parentValue = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = p;
            rotation = r;
            EngineStandIn.Refresh(gameObject);
        }

        public Vector3 position
        {
            // Parent scale is ignored here: Unity scales a child's local offset by its parents'
            // scale, while this stub only rotates and adds it.
            get { return parentValue == null ? localPosition : parentValue.position + parentValue.rotation * localPosition; }
            set { localPosition = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position); }
        }
        public Quaternion rotation
        {
            get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
            set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction);
        }
        /// <summary>Rotates by Euler angles about the object's own axes.</summary>
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
    }

    /// <summary>Instantiate: copies an object with its children and components, as a prefab copy.</summary>
    static class Cloner
    {
        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new NotSupportedException("Instantiate takes a GameObject or a component");
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            copy.activeSelfValue = source.activeSelf;
            EngineStandIn.Refresh(copy);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelfValue = false };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                if (clone is Behaviour b) b.enabledValue = ((Behaviour)c).enabledValue;
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.children.ToArray())
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform);
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localRotation = child.localRotation;
                childCopy.activeSelfValue = child.gameObject.activeSelf;
            }
            return copy;
        }

        // Copies what Unity serializes: public and [SerializeField] fields; references into the
        // copied tree point at their copies, arrays are copied.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Readonly public fields are copied too, unlike Unity, which serializes no
                    // readonly field.
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            // Lists and instances of plain serializable classes come back as the same reference,
            // so the clone and the original share them; Unity copies such values.
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
