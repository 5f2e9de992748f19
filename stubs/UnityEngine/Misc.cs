// Stand-in for Unity's engine settings, device input, physics queries and immediate-mode GUI: they keep the
// values set on them (the host sets screen and input), a ray hits the boxes of the enabled colliders and the GUI
// draws nothing.
using System;

namespace UnityEngine
{
    public enum Space { World, Self }

    public static class QualitySettings
    {
        static int level = 2;

        // The three levels the game's project settings define (ChangeQuality is made for three).
        public static string[] names { get; } = { "Low", "Medium", "High" };
        public static int antiAliasing { get; set; }

        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) =>
            level = Mathf.Clamp(index, 0, names.Length - 1);
        public static void IncreaseLevel(bool applyExpensiveChanges = false) => SetQualityLevel(level + 1);
        public static void DecreaseLevel(bool applyExpensiveChanges = false) => SetQualityLevel(level - 1);
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
    }

    // Unity's getters; the host sets the device's screen.
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static float dpi { get; set; } = 400f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Unity's getters; the host sets the device's input.
    public static partial class Input
    {
        static readonly bool[] mouseButtons = new bool[3];

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => mouseButtons[button];

        // Host side: presses or releases a mouse button.
        public static void SetMouseButton(int button, bool pressed) => mouseButtons[button] = pressed;
    }

    public struct Ray
    {
        Vector3 dir;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            dir = direction.normalized;
        }

        public Vector3 origin { get; set; }
        public Vector3 direction { get => dir; set => dir = value.normalized; }
        public Vector3 GetPoint(float distance) => origin + dir * distance;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };
    }

    // No physics is simulated; a ray hits the world boxes of the enabled colliders on active objects.
    public static partial class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers)
            => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
            float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
            {
                // Triggers are always skipped here, while Unity by default
                // (Physics.queriesHitTriggers) also hits trigger colliders.
                if (!c.enabled || c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // The collider's axis-aligned world bounds stand in for its shape here; Unity
                // tests the real collider shape.
                float near = Enter(origin, dir, c.bounds);
                // A ray whose origin is inside a box hits it here at distance 0, while Unity does
                // not detect colliders that contain the ray's origin. The hit's normal is left at
                // zero, unlike Unity, which sets the surface normal.
                if (near < Mathf.Infinity && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = near, point = origin + dir * near };
            }
            return hitInfo.collider != null;
        }

        // Distance along the ray to where it enters the box (slab test), or infinity where it misses.
        static float Enter(Vector3 o, Vector3 d, Bounds b)
        {
            float near = 0f, far = Mathf.Infinity;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < b.min[i] || o[i] > b.max[i]) return Mathf.Infinity;
                    continue;
                }
                float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            return near <= far ? near : Mathf.Infinity;
        }
    }

    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6,
        Repaint = 7, Layout = 8, Ignore = 11, Used = 12
    }

    public enum FocusType { Keyboard = 1, Passive = 2 }

    public class Event
    {
        public static Event current { get; set; } = new Event();

        public EventType type { get; set; } = EventType.Layout;
        public Vector2 mousePosition { get; set; }

        public EventType GetTypeForControl(int controlID) => type;
    }

    public static class GUIUtility
    {
        static int lastControlID;

        public static int hotControl { get; set; }

        /// <summary>
        /// IDs only grow here. Unity restarts its count for each GUI event, so a control keeps the
        /// same ID from one pass to the next.
        /// </summary>
        public static int GetControlID(int hint, FocusType focus) => ++lastControlID;
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    // Nothing is drawn; controls return the values they were given.
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Box(Rect position, string text) { }
        public static string TextField(Rect position, string text, int maxLength) => text;
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) => selected;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
