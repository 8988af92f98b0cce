// Engine stand-in: colliders as boxes around their objects, and the ray cast the scripts make.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        internal virtual Vector3 Center { get { return new Vector3(); } }
        internal virtual Vector3 Half { get { return new Vector3(Radius, Radius, Radius); } }
        internal virtual float Radius { get { return 0.5f; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal override Vector3 Center { get { return center; } }
        internal override Vector3 Half { get { return size * 0.5f; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // The mask -1 includes every layer, unlike Unity's default, which leaves out the
            // Ignore Raycast layer.
            return Raycast(origin, direction, out hitInfo, maxDistance, -1);
        }

        /// <summary>
        /// The nearest enabled collider on a layer of the mask within maxDistance. A box that holds
        /// the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            bool found = false;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                // Every collider is treated as a box aligned with the world axes around its
                // object, ignoring its shape and rotation, unlike Unity, which tests the real
                // sphere, capsule or rotated box.
                Vector3 min = c.transform.position + c.Center - c.Half, max = c.transform.position + c.Center + c.Half;
                float near = 0f, far = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    inside &= origin[i] > min[i] && origin[i] < max[i];
                    if (dir[i] == 0f)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i])
                            near = far + 1f;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (inside || near > far || (found && near >= hitInfo.distance))
                    continue;
                found = true;
                hitInfo = new RaycastHit { transform = c.transform, collider = c, point = origin + dir * near, distance = near };
            }
            return found;
        }
    }
}
