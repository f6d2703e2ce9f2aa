// Stand-in for the Unity engine (UnityEngine): Input (touches and keys fed by the host for one frame each),
// Physics.Raycast against BoxColliders, Ray, RaycastHit, Camera and colliders.
// Convention: screen coordinates equal world x,y. Camera.ScreenPointToRay(p) is a ray from (p.x, p.y, -10000)
// along +z, whatever the camera. A BoxCollider is the axis-aligned box centred on transform.position + center
// with extent size (default 1,1,1); rotation and scale are ignored.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// This stub has only Began, Ended and Canceled; Unity also has Moved (1) and Stationary (2).
    /// </summary>
    public enum TouchPhase { Began = 0, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] frameTouches = new Touch[0];
        static HashSet<KeyCode> frameKeys = new HashSet<KeyCode>();
        internal static void BeginFrame(List<Touch> touches, List<KeyCode> keys)
        {
            frameTouches = touches?.ToArray() ?? new Touch[0];
            frameKeys = new HashSet<KeyCode>(keys ?? new List<KeyCode>());
        }
        internal static void EndFrame() { frameTouches = new Touch[0]; frameKeys = new HashSet<KeyCode>(); }

        public static Touch[] touches => (Touch[])frameTouches.Clone();
        public static int touchCount => frameTouches.Length;
        public static bool GetKeyDown(KeyCode key) => frameKeys.Contains(key);
    }

    public struct Ray
    {
        Vector3 dir;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get => dir; set => dir = value.normalized; }
        public override string ToString() => $"Origin: {origin}, Dir: {dir}";
    }

    /// <summary>
    /// Here a hit carries only its collider and transform; Unity's also gives point, normal and
    /// distance.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        internal virtual bool Intersect(Ray ray, out float distance) { distance = 0; return false; }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override bool Intersect(Ray ray, out float distance)
        {
            distance = 0;
            Vector3 c = transform.position + center, h = size * 0.5f, o = ray.origin, d = ray.direction;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float lo = c[i] - Math.Abs(h[i]), hi = c[i] + Math.Abs(h[i]);
                if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo || o[i] > hi) return false; continue; }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            // A ray that starts inside a box counts as a hit at distance 0 here, whereas Unity's
            // Physics.Raycast does not detect a collider that contains the ray's origin.
            if (tmax < Math.Max(tmin, 0)) return false;
            distance = Math.Max(tmin, 0);
            return true;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);
        /// <summary>
        /// There is no layer mask here; Unity's default mask skips the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            Collider best = null; float bestD = float.PositiveInfinity;
            foreach (Collider c in UnityPlayer.FindComponents(typeof(Collider)))
                if (c.enabled && c.Intersect(ray, out float d) && d <= distance && d < bestD) { best = c; bestD = d; }
            if (best == null) return false;
            hitInfo = new RaycastHit { collider = best };
            return true;
        }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main => UnityPlayer.FindComponents(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.go.CompareTag("MainCamera"));
        public static Camera[] allCameras => UnityPlayer.FindComponents(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray();
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, p.y, -10000f), Vector3.forward);
    }
}
