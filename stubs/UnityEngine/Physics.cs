// A plain stand-in for the Unity engine: bodies that move by their velocity and axis-aligned box
// colliders that report when they begin to overlap. Nothing pushes bodies apart.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Every body has unit mass and no drag or gravity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>A box of size, scaled by its transform, centred on its position; rotation is ignored.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal Vector3 Extents()
        {
            var scale = transform.localScale;
            return new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z)) * 0.5f;
        }

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 d = transform.position - other.transform.position, a = Extents(), b = other.Extents();
            return Math.Abs(d.x) < a.x + b.x && Math.Abs(d.y) < a.y + b.y && Math.Abs(d.z) < a.z + b.z;
        }
    }

    public class CharacterController : Collider
    {
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
    }

    public static class Physics
    {
        /// <summary>True when the ray meets an enabled BoxCollider on one of the mask's layers within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            var d = direction.normalized;
            return Object.FindObjectsOfType<BoxCollider>().Any(box =>
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0)
                {
                    return false;
                }
                Vector3 min = box.transform.position - box.Extents(), max = box.transform.position + box.Extents();
                float near = 0f, far = maxDistance;
                return Slab(origin.x, d.x, min.x, max.x, ref near, ref far)
                    && Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
                    && Slab(origin.z, d.z, min.z, max.z, ref near, ref far);
            });
        }

        /// <summary>Narrows [near, far] to where the ray is between min and max on one axis.</summary>
        private static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-6f)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
