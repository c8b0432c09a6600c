// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// This stub overloads no == operator, so a destroyed object still compares unequal to null
    /// here, unlike Unity; only the bool test sees the destroy.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>False for null and for a destroyed object.</summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied in this stub: a component throws
            // InvalidCastException, unlike Unity.
            return (T)(Object)Engine.Clone((GameObject)(Object)original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone((GameObject)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>After t seconds, at the end of the frame.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) Engine.DestroyLater(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                Engine.scene.Remove(go);
                Engine.kept.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
                Engine.Stop(r => r.owner.gameObject == go);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                Engine.Stop(r => r.owner == component);
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            // A component given here throws InvalidCastException in this stub, unlike Unity, which
            // keeps its GameObject.
            Engine.kept.Add((GameObject)obj);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;

        /// <summary>A new object joins the scene, active, with a Transform of its own.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.scene.Add(this);
        }

        /// <summary>The first active object in the scene with that name, else null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.scene.Find(go => go.active && go.name == name);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public bool active
        {
            get { return activeSelf; }
            set
            {
                activeSelf = value;
                if (!value) Engine.Stop(r => r.owner.gameObject == this);
            }
        }

        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component AddComponent(Type type)
        {
            // Awake waits for the next Engine.Frame in this stub, unlike Unity, which calls it
            // inside AddComponent on an active object.
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method of that name on each MonoBehaviour of the object: with value
        /// where it takes one parameter, bare where it takes none.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (Engine.Method(b.GetType(), methodName, 1) != null) Engine.Call(b, methodName, value);
                else if (Engine.Method(b.GetType(), methodName, 0) != null) Engine.Call(b, methodName);
                else continue;
                received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public Camera camera { get { return GetComponent<Camera>(); } }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
            return new Coroutine();
        }
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>There is no hierarchy: the local values are the world values.</summary>
    public sealed class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 localPosition { get { return position; } set { position = value; } }

        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

        /// <summary>Turns by the given degrees about the object's own axes.</summary>
        public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
    }
}
