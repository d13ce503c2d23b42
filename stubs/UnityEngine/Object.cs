// A stand-in for the Unity engine (not Unity's code): objects, game objects and their components,
// with only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            // Any object is marked here, whereas Unity accepts only root objects (or their
            // components) and warns otherwise.
            gameObject.kept = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed;
            bool bGone = ReferenceEquals(b, null) || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Returns only the name, whereas Unity's ToString adds the type in brackets, as in
            // "Player (UnityEngine.GameObject)".
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        private bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Type transformType = components.FirstOrDefault(type => typeof(Transform).IsAssignableFrom(type));
            transform = (Transform)Attach(transformType ?? typeof(Transform));
            PlayerLoop.roots.Add(this);
            foreach (Type type in components.Where(type => type != transformType))
            {
                AddComponent(type);
            }
        }

        public Transform transform { get; private set; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes, whereas Unity also calls OnEnable or OnDisable on the
            // object's scripts.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // A script added while a scene is built gets Awake once the scene is built; any other, at once.
        public Component AddComponent(Type type)
        {
            Component component = Attach(type);
            if (component is MonoBehaviour script)
            {
                if (PlayerLoop.building != null)
                {
                    PlayerLoop.building.Add(script);
                }
                else
                {
                    PlayerLoop.Call(script, "Awake");
                }
            }
            return component;
        }

        private Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            PlayerLoop.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Self and children, skipping inactive objects.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found)
        {
            if (activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
                foreach (Transform child in transform.children)
                {
                    child.gameObject.Collect(found);
                }
            }
        }

        // Active objects only: a name at any depth, or a path such as "GameUI/Success" from a root.
        public static GameObject Find(string name)
        {
            int slash = name.IndexOf('/');
            if (slash < 0)
            {
                return PlayerLoop.roots.SelectMany(root => root.GetComponentsInChildren<Transform>())
                    .FirstOrDefault(found => found.name == name)?.gameObject;
            }
            return PlayerLoop.roots.Where(root => root.name == name.Substring(0, slash))
                .Select(root => root.transform.Find(name.Substring(slash + 1)))
                .FirstOrDefault(found => found != null && found.gameObject.activeInHierarchy)?.gameObject;
        }

        // Calls the named method, public or not, on each script of this object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                // A method that no script has is skipped silently, whereas Unity's SendMessage by
                // default logs an error when there is no receiver.
                PlayerLoop.Call(script, methodName, value);
            }
        }

        internal void Destroy()
        {
            foreach (Transform child in transform.children)
            {
                child.gameObject.Destroy();
            }
            foreach (Component component in components)
            {
                component.destroyed = true;
                PlayerLoop.components.Remove(component);
            }
            destroyed = true;
            PlayerLoop.roots.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    // Nothing here disables a component, so it counts as enabled whenever its object is active.
    public class Behaviour : Component
    {
        public bool isActiveAndEnabled
        {
            get { return gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
