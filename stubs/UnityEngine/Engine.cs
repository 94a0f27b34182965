// Stand-in for the Unity engine's host and services: one scene of objects, a frame loop with the
// keys held in it, contacts that the host reports, rays against the objects' positions, and the
// scene or quit asked for. No renderer and no physics engine: no gravity, no collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        public static string SceneAsked { get; internal set; }
        public static bool QuitAsked { get; internal set; }

        public static void NewScene()
        {
            objects.Clear();
            started.Clear();
            held.Clear();
            heldBefore.Clear();
            SceneAsked = null;
            QuitAsked = false;
        }

        // One frame: Start for scripts that have not had it, Update for each live script, then
        // every body moves by its velocity.
        public static void Frame(params KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(started.Add).ToList())
            {
                Send(script, "Start");
            }
            foreach (var script in scripts.Where(s => objects.Contains(s.gameObject)))
            {
                Send(script, "Update");
            }
            foreach (var body in objects.SelectMany(o => o.components.OfType<Rigidbody>()))
            {
                body.transform.position += body.velocity * Time.deltaTime;
            }
        }

        // Two objects touch: each one's scripts get the other's collider, as Unity's messages.
        public static void Touch(GameObject a, GameObject b)
        {
            Contact(a, b);
            Contact(b, a);
        }

        static void Contact(GameObject self, GameObject other)
        {
            var collider = other.GetComponent<Collider>();
            var collider2D = other.GetComponent<Collider2D>();
            foreach (var script in self.components.OfType<MonoBehaviour>().ToList())
            {
                if (collider != null)
                {
                    Send(script, "OnTriggerEnter", collider);
                }
                if (collider2D != null)
                {
                    Send(script, "OnTriggerEnter2D", collider2D);
                }
            }
        }

        // Like Unity, a script's exception is logged and the frame goes on.
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        // The nearest collider whose object lies ahead within the distance and within half a unit of
        // the ray (a direction of length 1), on a layer in the mask; flat rays stay in the x-y plane.
        internal static T Nearest<T>(Vector3 origin, Vector3 direction, float distance, int mask, bool flat) where T : Component
        {
            T nearest = null;
            if (flat)
            {
                direction.z = 0;
            }
            foreach (var hit in objects.SelectMany(o => o.components.OfType<T>()))
            {
                Vector3 d = hit.transform.position - origin;
                if (flat)
                {
                    d.z = 0;
                }
                float along = d.x * direction.x + d.y * direction.y + d.z * direction.z;
                Vector3 off = d - direction * along;
                if (along >= 0 && along <= distance && off.x * off.x + off.y * off.y + off.z * off.z <= 0.25f
                    && (mask & 1 << hit.gameObject.layer) != 0)
                {
                    nearest = hit;
                    distance = along;
                }
            }
            return nearest;
        }
    }

    public enum KeyCode { Space, E, UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift }

    public static class Input
    {
        public static bool anyKeyDown => Engine.held.Any(GetKeyDown);

        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Engine.heldBefore.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return Engine.Nearest<Collider>(origin, direction, maxDistance, -1, false) != null;
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask = -1)
        {
            return new RaycastHit2D { transform = Engine.Nearest<Collider2D>(origin, direction, distance, layerMask, true)?.transform };
        }
    }

    public struct RaycastHit2D
    {
        public Transform transform;

        public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.QuitAsked = true;
            Console.WriteLine("Quit asked");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.SceneAsked = sceneName;
            Console.WriteLine("Scene asked: " + sceneName);
        }
    }
}
