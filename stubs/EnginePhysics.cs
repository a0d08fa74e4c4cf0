// Stand-in for Unity's physics, kept plain: a Rigidbody moves by its velocity, box colliders overlap as world boxes
// (rotation ignored), and overlaps that start, last or end send the trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic, freezeRotation;
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool Overlaps(BoxCollider o)
        {
            Vector3 a = transform.TransformPoint(center), b = o.transform.TransformPoint(o.center);
            Vector3 ha = Vector3.Scale(transform.lossyScale, size) / 2, hb = Vector3.Scale(o.transform.lossyScale, o.size) / 2;
            return Mathf.Abs(a.x - b.x) <= Mathf.Abs(ha.x) + Mathf.Abs(hb.x)
                && Mathf.Abs(a.y - b.y) <= Mathf.Abs(ha.y) + Mathf.Abs(hb.y)
                && Mathf.Abs(a.z - b.z) <= Mathf.Abs(ha.z) + Mathf.Abs(hb.z);
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Vector3 relativeVelocity;
    }

    internal static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal static void Reset() => touching.Clear();

        static bool Live(Collider c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;

        internal static void Step()
        {
            var colliders = Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<BoxCollider>().Where(Live).ToList();
            // Bodies move only by their velocity, with no gravity, drag or push-back between solid
            // colliders, unlike Unity, where a Rigidbody with useGravity (on by default) falls and
            // solid colliders keep each other apart.
            foreach (var rb in colliders.Select(c => c.GetComponent<Rigidbody>()).Where(r => r != null && !r.isKinematic).Distinct())
                rb.transform.position += rb.velocity * Time.deltaTime;

            var now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (var a in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
                foreach (var b in colliders)
                    if (b.gameObject != a.gameObject && !now.Contains((b, a)) && a.Overlaps(b)) now.Add((a, b));

            foreach (var (a, b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                if (touching.Contains((a, b))) { if (trigger) Both(a, b, "OnTriggerStay"); continue; }
                if (trigger) Both(a, b, "OnTriggerEnter");
                else
                {
                    // Solid overlaps only ever get OnCollisionEnter; Unity also sends
                    // OnCollisionStay while they touch and OnCollisionExit when they part.
                    Vector3 va = a.GetComponent<Rigidbody>()?.velocity ?? Vector3.zero, vb = b.GetComponent<Rigidbody>()?.velocity ?? Vector3.zero;
                    SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, relativeVelocity = vb - va });
                    SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, relativeVelocity = va - vb });
                }
            }
            // An overlap ends with OnTriggerExit only while both colliders are still there; a destroyed or hidden one says nothing.
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && Live(p.Item1) && Live(p.Item2)).ToList())
                if (a.isTrigger || b.isTrigger) Both(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Both(Collider a, Collider b, string message)
        {
            SendAll(a.gameObject, message, b);
            SendAll(b.gameObject, message, a);
        }

        static void SendAll(GameObject go, string message, object arg)
        {
            foreach (var m in go.components.ToArray().OfType<MonoBehaviour>())
                if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Engine.Send(m, message, arg);
        }
    }
}
