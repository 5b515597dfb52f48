// Stand-in for UnityEngine (Unity 4): the scene object model. Nothing is drawn; state is kept so
// that a run can read it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) {
            if (!Dead(obj)) Host.destroyQueue.Add(new KeyValuePair<double, Object>(Host.time + t, obj));
        }

        /// <summary>
        /// Only the root's components are copied and the rotation is ignored, unlike Unity, which
        /// clones the whole child hierarchy and applies the rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf || source.asset;
            copy.transform.position = position;
            foreach (Component c in source.components) {
                if (c is Transform) continue;
                Component clone = c.CloneTo(copy);
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class Component : Object {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public Renderer renderer { get { return owner.renderer; } }
        public AudioSource audio { get { return owner.audio; } }
        public Animation animation { get { return owner.animation; } }
        public ParticleSystem particleSystem { get { return owner.particleSystem; } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        internal virtual Component CloneTo(GameObject target) {
            // A shallow copy: fields still point at the source's objects, while Unity points
            // references inside the cloned hierarchy at their clones.
            Component clone = (Component)MemberwiseClone();
            clone.owner = target;
            return clone;
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool asset;
        public string tag = "Untagged";

        public GameObject(string name) {
            this.name = name;
            Transform t = new Transform();
            t.owner = this;
            components.Add(t);
            Host.scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        internal bool activeInHierarchy {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { activeSelf = value; } }
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component {
            foreach (Component c in components) {
                if (c is T t && !c.destroyed) return t;
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component {
            if (!activeInHierarchy) return null;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children) {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        // Makes the script class of that name, as Unity's AddComponent(string) does.
        public Component AddComponent(string className) {
            // Assembly.GetType needs the namespace-qualified name here, while Unity's
            // AddComponent(string) finds a script by its class name.
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(className, false))
                .FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));
            Component c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            return c;
        }

        // Active objects only; "a/b" walks children and a leading "/" starts at a root.
        public static GameObject Find(string path) {
            bool fromRoot = path.StartsWith("/");
            string[] parts = path.TrimStart('/').Split('/');
            foreach (GameObject go in Host.scene.ToList()) {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                if (fromRoot && go.transform.parent != null) continue;
                GameObject current = go;
                for (int i = 1; i < parts.Length && current != null; i++) {
                    current = current.transform.children
                        .Select(t => t.gameObject)
                        .FirstOrDefault(c => c.name == parts[i] && c.activeInHierarchy);
                }
                if (current != null) return current;
            }
            return null;
        }
    }

    public class Transform : Component {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        internal Transform parent {
            get { return parentTransform; }
            set {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// Position only adds parent offsets, unlike Unity, where a parent's rotation and scale
        /// also move a child's world position.
        /// </summary>
        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) {
            if (routine == null) {
                Debug.Log("Coroutine couldn't be started: the routine is null");
                return null;
            }
            Coroutine co = new Coroutine(routine, this);
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName) {
            var method = GetType().GetMethod(methodName, Host.AnyInstance, null, Type.EmptyTypes, null);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        internal override Component CloneTo(GameObject target) {
            MonoBehaviour clone = (MonoBehaviour)base.CloneTo(target);
            clone.started = false;
            return clone;
        }
    }

    public class YieldInstruction {
    }

    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A routine belongs to the behaviour it was started on and stops when that behaviour or its
    // object is destroyed; an exception ends that routine only.
    public sealed class Coroutine : YieldInstruction {
        readonly IEnumerator routine;
        readonly MonoBehaviour owner;
        internal bool done;
        internal bool waitingOnChild;
        internal long readyFrame;
        internal double readyTime;
        readonly List<Coroutine> waiters = new List<Coroutine>();

        internal Coroutine(IEnumerator routine, MonoBehaviour owner) {
            this.routine = routine;
            this.owner = owner;
        }

        internal bool OwnerGone { get { return owner == null || owner.gameObject == null; } }

        internal void Step() {
            if (done) return;
            if (OwnerGone) { done = true; return; }
            bool more;
            try {
                more = routine.MoveNext();
            } catch (Exception e) {
                Debug.Log("Exception in a coroutine of " + owner.GetType().Name + ": " + e);
                more = false;
            }
            if (!more) { Finish(); return; }
            object current = routine.Current;
            readyFrame = Host.frame + 1;
            readyTime = 0;
            if (current is WaitForSeconds wait) {
                readyTime = Host.time + wait.seconds;
            } else if (current is Coroutine child && !child.done) {
                waitingOnChild = true;
                child.waiters.Add(this);
            }
        }

        void Finish() {
            done = true;
            foreach (Coroutine waiter in waiters) {
                waiter.waitingOnChild = false;
                waiter.Step();
            }
        }
    }
}
