// Stand-in for the Unity engine (not the engine): input, time, physics, logging and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        W,
        A,
        S,
        D,
        Y,
        Space,
        LeftShift
    }

    // The host sets this state between frames; what happened in a frame is cleared after it
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly bool[] buttonHeld = new bool[3];
        private static readonly bool[] buttonDown = new bool[3];
        private static Vector3 mouseDelta;
        private static float scroll;

        public static Vector3 mousePosition { get; private set; }

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key))
            {
                down.Add(key);
            }
            else if (!pressed)
            {
                held.Remove(key);
            }
        }

        public static void SetMouseButton(int button, bool pressed)
        {
            buttonDown[button] |= pressed && !buttonHeld[button];
            buttonHeld[button] = pressed;
        }

        public static void MoveMouse(Vector3 position)
        {
            mouseDelta += position - mousePosition;
            mousePosition = position;
        }

        public static void Scroll(float delta)
        {
            scroll += delta;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => buttonHeld[button];
        public static bool GetMouseButtonDown(int button) => buttonDown[button];
        public static bool GetButton(string buttonName) => buttonName == "Jump" && GetKey(KeyCode.Space);
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return (GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.A) ? 1f : 0f);
                case "Vertical": return (GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.S) ? 1f : 0f);
                case "Mouse X": return mouseDelta.x;
                case "Mouse Y": return mouseDelta.y;
                // Any other axis name returns the scroll amount in this stub, whereas Unity throws
                // for an axis not set up in its input settings.
                default: return scroll; // "Mouse ScrollWheel"
            }
        }

        internal static void EndFrame()
        {
            down.Clear();
            Array.Clear(buttonDown, 0, buttonDown.Length);
            mouseDelta = Vector3.zero;
            scroll = 0f;
        }
    }

    // One fixed frame of 0.02 s
    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 in this stub. In Unity deltaTime is the measured length of the last frame,
        /// and it is 0.02 only inside FixedUpdate with the default fixed timestep.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float unscaledDeltaTime => 0.02f;
    }

    public struct LayerMask
    {
        private int mask;

        public static implicit operator int(LayerMask layerMask) => layerMask.mask;
        public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };
    }

    public static class Physics
    {
        /// <summary>
        /// Read-only here, whereas Unity's Physics.gravity can also be set.
        /// </summary>
        public static Vector3 gravity => new Vector3(0f, -9.81f, 0f);

        // True when an active object on a layer in the mask stands within the sphere
        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            return GameObject.scene.Any(o => o.active && (layerMask & (1 << o.layer)) != 0
                && (o.transform.position - position).magnitude <= radius);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Console.WriteLine($"Gizmos: wire sphere at {center}, radius {radius}, {color}");
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    // The host runs the scene one frame at a time, as Unity's player loop does
    public static class PlayerLoop
    {
        public static void RunFrame()
        {
            List<MonoBehaviour> scripts = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (string method in new[] { "Start", "FixedUpdate", "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour script in scripts)
                {
                    // Start once on each script that runs, before its first update
                    if (script.enabled && script.gameObject.active && script.started == (method != "Start"))
                    {
                        script.started = true;
                        script.Call(method);
                    }
                }
            }
            Input.EndFrame();
        }
    }
}
