// Stand-in for the engine's physics and camera (UnityEngine): bodies that fall, rest on solid boxes,
// slow by their drag and enter trigger boxes; raycasts against boxes; an orthographic camera. Not the
// engine: boxes are axis-aligned, bodies are points, nothing rotates.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public bool useGravity = true;
        [NonSerialized] internal HashSet<BoxCollider> inside = new HashSet<BoxCollider>();

        /// <summary>One 0.02 s physics step of the force on a mass of 1.</summary>
        public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal Vector3 Min => transform.position + center - size * 0.5f;
        internal Vector3 Max => transform.position + center + size * 0.5f;
        internal bool Contains(Vector3 p) => p.x >= Min.x && p.x <= Max.x && p.y >= Min.y && p.y <= Max.y && p.z >= Min.z && p.z <= Max.z;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static IEnumerable<T> Live<T>() where T : Component =>
            PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        /// <summary>The nearest box that the ray passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var box in Live<BoxCollider>())
            {
                float near = 0, far = float.MaxValue;
                bool through = true;
                for (int a = 0; a < 3 && through; a++)
                {
                    float o = ray.origin[a], d = ray.direction[a];
                    if (MathF.Abs(d) < 1e-9f) through = o >= box.Min[a] && o <= box.Max[a];
                    else
                    {
                        float t1 = (box.Min[a] - o) / d, t2 = (box.Max[a] - o) / d;
                        near = MathF.Max(near, MathF.Min(t1, t2));
                        far = MathF.Min(far, MathF.Max(t1, t2));
                        through = near <= far;
                    }
                }
                // A box that holds the ray origin is hit at distance 0, whereas Unity's raycasts
                // skip colliders that contain the origin.
                if (through && near < best)
                {
                    best = near;
                    hit = new RaycastHit { point = ray.origin + ray.direction * near, transform = box.transform };
                }
            }
            return best < float.MaxValue;
        }

        internal static void Step(float dt)
        {
            var boxes = Live<BoxCollider>();
            foreach (var body in Live<Rigidbody>())
            {
                if (body.useGravity) body.velocity = body.velocity + gravity * dt;
                body.velocity = body.velocity * MathF.Max(0, 1 - body.drag * dt);
                var from = body.transform.position;
                var to = from + body.velocity * dt;
                foreach (var box in boxes.Where(b => !b.isTrigger))
                {
                    float top = box.Max.y;
                    if (from.y >= top - 1e-4f && to.y < top && to.x >= box.Min.x && to.x <= box.Max.x && to.z >= box.Min.z && to.z <= box.Max.z)
                    {
                        to.y = top;
                        body.velocity.y = 0;
                    }
                }
                body.transform.position = to;
                foreach (var box in boxes.Where(b => b.isTrigger))
                {
                    bool isIn = box.Contains(to);
                    if (isIn == body.inside.Contains(box)) continue;
                    if (isIn) body.inside.Add(box); else body.inside.Remove(box);
                    // Only the body's own behaviours are told, and only through parameterless
                    // methods, whereas Unity also tells the trigger's object and passes the other
                    // collider.
                    foreach (var b in body.gameObject.components.OfType<MonoBehaviour>().ToList())
                        PlayerLoop.Send(b, isIn ? "OnTriggerEnter" : "OnTriggerExit");
                }
            }
        }
    }

    public class Camera : Component
    {
        public float aspect = 16f / 9f;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // Orthographic, 10 world units high, centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            float unit = 10f / Screen.height;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
    }
}
