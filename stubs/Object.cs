// Stand-in for the Unity engine's object model (not the engine): Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform and ScriptableObject, with the hierarchy, cloning,
// destruction, Find, tags and SendMessage that the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Clones the whole hierarchy; references to objects inside it point at the clones.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Unlike Unity, which can clone any Object, and given a component clones its
            // GameObject and returns that component's copy, this stub works only from a
            // GameObject: any other original gives a null source, and the next lines throw.
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject;
            GameObject copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component c)
                    CopyFields(c, (Component)pair.Value, map);
            }
            copy.transform.SetParent(parent);
            return copy as T;
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            foreach (Component c in source.components)
                map[c] = c is Transform ? copy.transform : copy.Add(c.GetType());
            foreach (Transform child in source.transform)
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>
        /// Public fields: values, Object references, arrays and lists element by
        /// element. Other class fields keep the new instance's own value.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Only public fields are copied here, while Unity also copies private fields marked
            // SerializeField.
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(flags))
                {
                    Type ft = f.FieldType;
                    object value = f.GetValue(from);
                    if (value is Array array)
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                            copy.SetValue(Remap(array.GetValue(i), map), i);
                        f.SetValue(to, copy);
                    }
                    else if (value is IList list && ft.IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(ft);
                        foreach (var item in list)
                            copy.Add(Remap(item, map));
                        f.SetValue(to, copy);
                    }
                    else if (ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft))
                        f.SetValue(to, Remap(value, map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            return value is Object o && map.TryGetValue(o, out Object copy) ? copy : value;
        }

        /// <summary>
        /// At the end of the frame, or after that many seconds of game time.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // A component passed here is queued as null, where Unity would remove just that
            // component.
            PlayerLoop.destroys.Add((obj as GameObject, t > 0 ? Time.time + t : float.MinValue));
        }

        /// <summary>
        /// Takes only a GameObject: a component throws InvalidCastException here, while Unity keeps
        /// that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        internal Component Add(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            // Each required type is added even when the object already has it, so repeated calls
            // stack copies, while Unity adds a required component only when it is missing.
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                Add(r.type);
            return (T)Add(typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                    return t;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
        }

        /// <summary>
        /// This object and its active descendants.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>(GetComponents<T>());
            foreach (Transform child in transform)
            {
                if (child.gameObject.activeSelf)
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        /// <summary>
        /// Calls the method of that name on every component that has one, the value converted to
        /// its parameter's type.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= PlayerLoop.Call(c, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Active objects only; a name, or a path such as A/B.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject g in PlayerLoop.objects)
            {
                if (g.name != path[0] || !g.activeInHierarchy)
                    continue;
                Transform t = g.transform;
                for (int i = 1; t && i < path.Length; i++)
                    t = t.Find(path[i]);
                if (t && t.gameObject.activeInHierarchy)
                    return t.gameObject;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.invokes.Add((this, methodName, Time.time + time, repeatRate));
        }
    }

    /// <summary>
    /// Positions are world positions; a child does not follow its parent.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
        }

        public void SetParent(Transform p)
        {
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
        }

        public Transform Find(string n)
        {
            return children.Find(c => c.name == n);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        public void Translate(Vector3 translation)
        {
            position += translation;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
