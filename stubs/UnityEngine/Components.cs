// Stand-in for the Unity engine: plain physics (every collider a sphere), animation, audio,
// attributes, UI, navigation and the bridge to Android's Java classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
        public bool enabled = true;
    }
    public class CapsuleCollider : Collider { }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        /// <summary>
        /// In this stub this is always the collider's own transform. In Unity, a hit on a collider
        /// under a Rigidbody gives the Rigidbody's transform.
        /// </summary>
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

        static List<Collider> Active() => PlayerLoop.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        /// <summary>A pair with a trigger that starts to overlap sends OnTriggerEnter to both objects.</summary>
        internal static void Simulate()
        {
            var colliders = Active();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // In this stub a trigger pair needs no Rigidbody, unlike Unity. Only
                    // OnTriggerEnter is sent, never OnTriggerStay or OnTriggerExit.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject &&
                        Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !overlaps.Contains(p)).ToList())
            {
                if (a.gameObject) a.gameObject.SendMessage("OnTriggerEnter", b);
                if (b.gameObject) b.gameObject.SendMessage("OnTriggerEnter", a);
            }
            overlaps.Clear();
            overlaps.UnionWith(now);
        }

        /// <summary>The nearest active collider on the ray; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var dir = direction.normalized;
            float best = float.MaxValue;
            foreach (var collider in Active())
            {
                var toCentre = collider.transform.position - origin;
                if (toCentre.magnitude <= collider.radius) continue;
                float along = Vector3.Dot(toCentre, dir);
                float squared = collider.radius * collider.radius - (toCentre.magnitude * toCentre.magnitude - along * along);
                if (along < 0 || squared < 0) continue;
                float distance = along - (float)Math.Sqrt(squared);
                if (distance > maxDistance || distance >= best) continue;
                best = distance;
                hitInfo = new RaycastHit { point = origin + dir * distance, distance = distance, collider = collider };
            }
            return hitInfo.collider != null;
        }
    }

    public class Animation : Behaviour
    {
        string playing;
        /// <summary>
        /// Play only records the name, needs no clip and always returns true, and IsPlaying stays
        /// true until another name is played. Unity returns false for a missing clip and stops
        /// reporting a clip once it ends.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// In this stub isPlaying stays true until Stop, and no clip is needed. In Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredType;
        public RequireComponent(Type requiredComponent) { requiredType = requiredComponent; }
    }

    /// <summary>Reaches the C# class whose full name is the Java class's name.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected Type type;
        protected object instance;
        internal AndroidJavaObject(object instance) { this.instance = instance; type = instance?.GetType(); }
        protected AndroidJavaObject(string className)
        {
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                ?? throw new Exception("ClassNotFoundException: " + className);
        }

        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        protected object Invoke(string method, object[] args) =>
            type.GetMethods(Members).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(instance, args);
        public T Call<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);
        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args);
        public T GetStatic<T>(string fieldName)
        {
            object value = (object)type.GetField(fieldName, Members)?.GetValue(null) ?? type.GetProperty(fieldName, Members).GetValue(null);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class Image : MonoBehaviour { public float fillAmount = 1; }
    public class Scrollbar : MonoBehaviour { public float value; }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at speed while enabled.</summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        Vector3? destination;
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        void Update()
        {
            if (destination.HasValue)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }
}
