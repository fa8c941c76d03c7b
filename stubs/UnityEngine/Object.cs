// Stand-in for UnityEngine's object model: Object with Unity's null rules, GameObject, Component,
// Transform, Behaviour and MonoBehaviour, with Instantiate, Destroy, coroutines and Invoke.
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
        string objectName = "";

        public string name { get { return this is Component ? ((Component)this).gameObject.name : objectName; } internal set { objectName = value; } }

        public static implicit operator bool(Object obj) { return (object)obj != null && !obj.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object && this == (Object)other; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.Scene)
                if (go.activeInHierarchy)
                    foreach (var component in go.components)
                        if (component is T) return (T)(object)component;
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var component = original as Component;
            var copy = Clone(component != null ? component.gameObject : (GameObject)(object)original);
            if (component == null) return (T)(object)copy;
            return (T)(object)copy.components[component.gameObject.components.IndexOf(component)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var transform = copy is GameObject ? ((GameObject)(object)copy).transform : ((Component)(object)copy).transform;
            transform.SetPositionAndRotation(position, rotation);
            return copy;
        }

        static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is Component && !(pair.Value is Transform))
                    for (var t = pair.Value.GetType(); t != typeof(Object); t = t.BaseType)
                        foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Value), map));
            foreach (var behaviour in map.Values.OfType<Behaviour>()) Engine.Register(behaviour);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, true, parent);
            copy.activeSelf = original.activeSelf;
            copy.tag = original.tag;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = component.Copy();
                clone.destroyed = false;
                var behaviour = clone as Behaviour;
                if (behaviour != null) behaviour.awoken = behaviour.started = behaviour.enabledSent = false;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            var obj = value as Object;
            if ((object)obj != null) return map.TryGetValue(obj, out mapped) ? mapped : obj;
            var array = value as Array;
            if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
            var copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene;
        bool isActive = true;
        string objectTag = "Untagged";

        public GameObject(string name, params Type[] components) : this(name, true, null)
        {
            foreach (var type in components) AddComponent(type);
        }

        internal GameObject(string name, bool inScene, Transform parent)
        {
            this.name = name;
            this.inScene = inScene;
            var transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            if (parent != null)
            {
                transform.parentTransform = parent;
                parent.children.Add(transform);
            }
            (inScene ? Engine.Scene : Engine.Prefabs).Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public string tag { get { return objectTag; } internal set { objectTag = value; } }

        public bool activeSelf { get { return isActive; } internal set { isActive = value; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && isActive && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
        }

        public bool active { get { return activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (isActive == value) return;
            bool was = activeInHierarchy;
            isActive = value;
            if (was && !activeInHierarchy) Engine.Sleep(this);
            else if (!was && activeInHierarchy) Engine.Wake(this);
        }

        public Component AddComponent(Type type) { return AddComponent(type, null); }

        internal Component AddComponent(Type type, Action<object> deserialize)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            if (deserialize != null) deserialize(component);
            var replacing = component as Transform;
            if (replacing != null)
            {
                var old = transform;
                replacing.parentTransform = old.parentTransform;
                replacing.children = old.children;
                replacing.localPosition = old.localPosition;
                replacing.localRotation = old.localRotation;
                foreach (var child in old.children) child.parentTransform = replacing;
                if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = replacing;
                old.destroyed = true;
                components[0] = replacing;
                return replacing;
            }
            components.Add(component);
            Engine.Register(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T) return (T)(object)component;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            var found = GetComponent<T>();
            if (found != null) return found;
            foreach (var child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Send(behaviour, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Engine.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Scene.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        internal Component Copy() { return (Component)MemberwiseClone(); }

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        /// <summary>
        /// The walk up the parents never checks whether each GameObject is active, unlike Unity,
        /// whose default GetComponentInParent passes over inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parentTransform)
            {
                var found = t.owner.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public override string ToString() { return owner.name + " (" + GetType().Name + ")"; }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

        internal Quaternion localRotation { get { return localRot; } set { localRot = value; } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.position + parentTransform.rotation * localPos; }
            set { localPos = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

        public Transform parent { get { return parentTransform; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            var pos = position;
            var rot = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = pos;
            rotation = rot;
            if (was && !gameObject.activeInHierarchy) Engine.Sleep(gameObject);
            else if (!was && gameObject.activeInHierarchy) Engine.Wake(gameObject);
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        internal bool awoken, started, enabledSent;
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!value && enabledSent && this is MonoBehaviour) Engine.Send(this, "OnDisable");
                if (!value) enabledSent = false;
                else if (gameObject.inScene && !Engine.Building) Engine.Wake(this);
            }
        }

        internal bool isLive { get { return !destroyed && isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Engine.Log(message); }

        public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddTimer(this, methodName, time, repeatRate); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName, 0).Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.stopped = true;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal int frame;
        internal double due;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        internal bool requested;

        public bool allowSceneActivation { get; set; }

        public bool isDone { get; private set; }

        public float progress { get; private set; }

        /// <summary>
        /// Each call raises progress by a fixed 0.3, up to 0.9, so three calls reach the 0.9 mark
        /// in this stub. Unity instead reports the real loading progress.
        /// </summary>
        internal void Advance()
        {
            progress = Math.Min(0.9f, progress + 0.3f);
            if (progress >= 0.9f && allowSceneActivation && !requested)
            {
                requested = true;
                Engine.PendingLoad = sceneName;
            }
        }

        internal void Finish()
        {
            progress = 1;
            isDone = true;
        }
    }
}
