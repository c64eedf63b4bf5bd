// Stand-in for the Unity engine (UnityEngine.dll): a plain object model with no renderer, only what
// the game's scripts call. Objects, components and the messages Unity sends them by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // Unity treats a destroyed object as null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => PlayerLoop.pendingDestroy.Add(obj);
        /// <summary>
        /// This keeps the root of whatever it is given. In Unity it works only for root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) =>
            PlayerLoop.kept.Add((target as GameObject ?? ((Component)target).gameObject).transform.root.gameObject);

        /// <summary>Clones the object with its children and components; references to the
        /// original's own objects point at the clone's. The copy is active in the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(original, null, map);
            foreach (var component in map.Values.OfType<Component>())
                for (var type = component.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var current = field.GetValue(component);
                        if (current is Object value && map.TryGetValue(value, out var mapped))
                            field.SetValue(component, mapped);
                        else if (current is Object[] array)
                        {
                            var copy = (Object[])array.Clone();
                            for (int i = 0; i < copy.Length; i++)
                                if (copy[i] is not null && map.TryGetValue(copy[i], out var m)) copy[i] = m;
                            field.SetValue(component, copy);
                        }
                    }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // The clone is always activated here. In Unity a clone of an inactive original stays
            // inactive, and LevelScene's hidden bullet prefab relies on this activation to give
            // live bullets.
            clone.SetActive(true);
            return clone;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            clone.activeSelf = parent != null && original.activeSelf;
            map[original] = clone;
            map[original.transform] = clone.transform;
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localRotation = original.transform.localRotation;
            foreach (var component in original.components.Where(c => c is not Transform))
            {
                // The copy is shallow: fields other than an Object or an Object array, such as
                // lists, are shared with the original, and Objects inside lists are not remapped.
                // Unity copies serialized lists and remaps the references in them.
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour mb) mb.awoken = mb.started = false;
                clone.components.Add(copy);
                map[component] = copy;
            }
            foreach (var child in original.transform.children.ToList())
                CloneTree(child.gameObject, clone.transform, map);
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var tree = transform.Descendants().Select(t => t.gameObject).ToList();
            var before = tree.Select(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
                if (tree[i].activeInHierarchy != before[i])
                    foreach (var mb in tree[i].components.OfType<MonoBehaviour>().ToList())
                        if (value) mb.Wake(); else if (mb.enabled) mb.Send("OnDisable");
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(c => required.requiredType.IsInstanceOfType(c))) AddComponent(required.requiredType);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour mb && activeInHierarchy) mb.Wake();
            return component;
        }

        /// <summary>
        /// This compares the whole name only. Unity also reads a name with slashes as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>Calls the named method on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            // With no receiver this does nothing. Unity's default option logs an error when no
            // method is found.
            foreach (var mb in components.OfType<MonoBehaviour>().ToList()) mb.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;
        public GameObject gameObject { get => gameObjectField; internal set => gameObjectField = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) mb.Send(value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal void Wake()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            if (enabled && gameObject.activeInHierarchy) Send("OnEnable");
        }

        /// <summary>Finds a method by name as Unity does: private and inherited ones too.</summary>
        internal bool Send(string method, object value = null)
        {
            var key = (GetType(), method);
            if (!methods.TryGetValue(key, out var info))
            {
                for (var type = GetType(); info == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
                methods[key] = info;
            }
            if (info == null) return false;
            var result = info.Invoke(this, info.GetParameters().Length == 0 ? null : new[] { value });
            if (result is System.Collections.IEnumerator routine) StartCoroutine(routine);
            return true;
        }

        public static void print(object message) => Debug.Log(message);
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            PlayerLoop.invokes.Add(new PlayerLoop.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(i => i.target == this);
        public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            PlayerLoop.Step(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal float resumeAt;
        internal int resumeFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
