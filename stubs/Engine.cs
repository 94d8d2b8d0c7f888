// Stand-in for Unity's input, physics queries, GUI, logging, levels and frame loop: the host drives it
// through Input.Press, Input.SetAxis and Engine.Frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { F10 }

    public static class Input
    {
        static readonly HashSet<object> pressed = new HashSet<object>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition;

        // A KeyCode, a button name or a mouse button number: down for this frame.
        public static void Press(object key) => pressed.Add(key);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void EndFrame() => pressed.Clear();

        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
        /// <summary>
        /// An axis never set reads 0 in this stub, where Unity throws for an axis its input manager
        /// lacks.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        const int IgnoreRaycastLayer = 2;

        static IEnumerable<Collider> Colliders() => GameObject.scene.Where(g => g.layer != IgnoreRaycastLayer).SelectMany(g => g.components.OfType<Collider>());

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider c in Colliders())
            {
                Bounds b = c.bounds;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Get(origin, axis), d = Get(direction, axis), min = Get(b.min, axis), max = Get(b.max, axis);
                    if (d == 0)
                    {
                        if (o < min || o > max) exit = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                    exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                }
                if (enter > 0 && enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hit.collider = c;
                }
            }
            return hit.collider != null;
        }

        // A sphere swept from origin along direction: a collider box that the sphere meets at its start is not hit.
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit { collider = Colliders().FirstOrDefault(c => Meets(c, origin, origin + direction * distance, radius) && !Meets(c, origin, origin, radius)) };
            return hit.collider != null;
        }

        static bool Meets(Collider c, Vector3 start, Vector3 end, float radius)
        {
            return Enumerable.Range(0, 3).All(axis =>
                Get(c.bounds.min, axis) <= System.Math.Max(Get(start, axis), Get(end, axis)) + radius &&
                Get(c.bounds.max, axis) >= System.Math.Min(Get(start, axis), Get(end, axis)) - radius);
        }

        static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public enum EventType { MouseDown, Repaint, Layout }

    public class Event
    {
        public static Event current;
        public EventType type;
    }

    public static class GUI
    {
        public static Color color;

        /// <summary>
        /// Unity's GUI.Button reports a click when the mouse is released over it, but this stub
        /// answers on the mouse-down event.
        /// </summary>
        public static bool Button(Rect position, Texture image) => Event.current.type == EventType.MouseDown && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        // No scene is stored: loading a level empties the current one.
        public static void LoadLevel(string name)
        {
            // Unity completes LoadLevel at the end of the frame, but here the scene is emptied and
            // the name changed at once.
            GameObject.scene.ToList().ForEach(Object.Destroy);
            loadedLevelName = name;
        }
    }

    public static class Screen
    {
        public static bool showCursor = true;
        public static int width = 1280, height = 720;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, unlike Unity, which writes them to disk.
        /// </summary>
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue) => values.GetValueOrDefault(key, defaultValue);
        public static void SetString(string key, string value) => values[key] = value;
    }

    // The host's frame, which Unity's player loop would run.
    public static class Engine
    {
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => b && b.enabled && !b.started).ToList())
            {
                b.started = true;
                b.Call("Start", null);
            }
            Send(behaviours, "Update");
            // OnGUI runs once for each event of the frame: a layout, a click if there was one, a repaint.
            foreach (EventType type in new[] { EventType.Layout, EventType.MouseDown, EventType.Repaint })
            {
                Event.current = new Event { type = type };
                if (type != EventType.MouseDown || Input.GetMouseButtonDown(0)) Send(behaviours, "OnGUI");
            }
            Input.EndFrame();
        }

        static void Send(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                if (b && b.enabled) b.Call(message, null);
            }
        }
    }
}
