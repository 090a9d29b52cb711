// Stand-in for the Unity engine (not the engine): the scene's objects, their components and scripts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public string name;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.active && o.name == name);
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        // Calls the method of that name on every script of this object
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently here, whereas Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (Component component in components.ToArray())
            {
                (component as MonoBehaviour)?.Call(methodName, value);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        private Vector3 angles;

        public Vector3 position;

        // Degrees, each in 0..360 as Unity reads them back
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Vector3 forward => Rotate(Vector3.forward);

        public void Translate(Vector3 translation)
        {
            position += Rotate(translation);
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = (target.position - position).normalized;
            eulerAngles = new Vector3(-Degrees(Math.Asin(direction.y)), Degrees(Math.Atan2(direction.x, direction.z)), 0f);
        }

        // Turns v by the rotation: about z, then x, then y, as Unity applies Euler angles
        private Vector3 Rotate(Vector3 v)
        {
            double z = angles.z * Math.PI / 180, x = angles.x * Math.PI / 180, y = angles.y * Math.PI / 180;
            v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
        }

        private static float Wrap(float degrees)
        {
            return (degrees % 360f + 360f) % 360f;
        }

        private static float Degrees(double radians)
        {
            return (float)(radians * 180 / Math.PI);
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
    }

    public enum ForceMode
    {
        Acceleration,
        Impulse
    }

    /// <summary>
    /// This Rigidbody never simulates. It adds no gravity, never moves the transform by its
    /// velocity and never damps angularVelocity, all of which Unity's physics step does.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 linearVelocity;
        public Vector3 angularVelocity;

        // A mass of 1: an impulse adds the force, an acceleration adds it over one frame
        public void AddForce(Vector3 force, ForceMode mode)
        {
            // Changes the velocity at once, whereas Unity applies the force at its next physics
            // step.
            linearVelocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        public bool ignoreListenerPause;
        public bool ignoreListenerVolume;
    }

    public class Collision
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
