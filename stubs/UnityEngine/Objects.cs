// Stand-in for the Unity engine, not Unity's code: objects, components and transforms.
using N = System.Numerics.Vector3;
using Q = System.Numerics.Quaternion;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        // On an active object: Awake, then OnEnable; else when it is first set active
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour)
            {
                Engine.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (value) Engine.Wake(behaviour);
                else if (behaviour.enabled) Engine.Call(behaviour, "OnDisable");
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => Engine.timers.Add((this, methodName, Time.time + time));
    }

    // Position (local to the parent's position), scale, and a rotation for forward, right, LookAt and RotateAround
    public class Transform : Component
    {
        /// <summary>
        /// Assigning parent keeps localPosition, so the world position moves, while Unity's parent
        /// setter keeps the world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Q rotation = Q.Identity;

        public Vector3 position
        {
            // Only the parent's position is added, with its rotation and scale ignored, unlike
            // Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 forward => new Vector3(N.Transform(N.UnitZ, rotation));

        public Vector3 right => new Vector3(N.Transform(N.UnitX, rotation));

        public void LookAt(Transform target)
        {
            N f = N.Normalize((target.position - position).n);
            N r = N.Normalize(N.Cross(N.UnitY, f));
            N u = N.Cross(f, r);
            rotation = Q.CreateFromRotationMatrix(new System.Numerics.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Q turn = Q.CreateFromAxisAngle(N.Normalize(axis.n), angle * MathF.PI / 180);
            position = point + new Vector3(N.Transform((position - point).n, turn));
            rotation = Q.Concatenate(rotation, turn);
        }
    }
}
