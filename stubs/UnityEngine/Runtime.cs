// Plain stand-in for the engine API that the game's scripts use (not the engine): time, input,
// logging, quitting, the camera, colliders and raycasts, and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Counts frames at a fixed 30 per second, unlike Unity, which measures real elapsed time.
        /// </summary>
        public static float time => EngineHost.frame / 30f;
        public static float deltaTime => 1f / 30f;
    }

    public enum KeyCode
    {
        None, Space, Return, UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift,
        A, D, E, R, S, W,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        JoystickButton7,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineHost.down.Contains(key);
        public static bool GetKey(KeyCode key) => EngineHost.down.Contains(key) || EngineHost.held.Contains(key);
        /// <summary>
        /// An axis that is not set gives 0 here, unlike Unity, which throws for an axis that is not
        /// set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) => EngineHost.axes.TryGetValue(axisName, out float v) ? v : 0f;
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.print(message?.ToString()); }
    }

    public static class Application
    {
        public static void Quit()
        {
            EngineHost.print("Application.Quit");
            EngineHost.QuitRequested = true;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;

        /// <summary>
        /// Boxes are axis-aligned and ignore the transform's rotation and scale, unlike Unity's box
        /// collider.
        /// </summary>
        internal bool holds(Vector3 p) => p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;

        internal bool overlaps(BoxCollider o) =>
            min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;

        // Distance along the ray to the box, or -1 when the ray misses it.
        internal float hit(Vector3 o, Vector3 d)
        {
            float near = 0, far = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-6f)
                {
                    if (os[i] <= lo[i] || os[i] >= hi[i]) return -1;
                    continue;
                }
                float a = (lo[i] - os[i]) / ds[i], b = (hi[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : -1;
        }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        // The nearest solid box within maxDistance, skipping boxes that hold the origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (BoxCollider box in EngineHost.colliders())
            {
                // Triggers are always skipped, while Unity's raycast hits them by default.
                if (box.isTrigger || box.holds(origin)) continue;
                float t = box.hit(origin, d);
                if (t >= 0 && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is loaded at the end of the frame.
        public static void LoadScene(string sceneName) { EngineHost.pendingScene = sceneName; }
    }
}
