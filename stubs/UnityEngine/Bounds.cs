// Plain stand-in for the Unity engine's Bounds and Ray (not the engine's code): an axis-aligned box.
namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        /// <summary>A box of the given size at the transform's position, scaled by its lossy scale.</summary>
        internal static Bounds Of(Transform t, Vector3 size)
        {
            Vector3 s = Vector3.Scale(t.lossyScale, size);
            return new Bounds(t.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
        }

        public bool Contains(Vector3 p)
        {
            Vector3 d = p - center;
            return Mathf.Abs(d.x) <= size.x / 2 && Mathf.Abs(d.y) <= size.y / 2 && Mathf.Abs(d.z) <= size.z / 2;
        }

        /// <summary>Slab test; distance is along the ray to where it enters the box.</summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] c = { center.x, center.y, center.z }, e = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (Mathf.Abs(o[i] - c[i]) > e[i])
                    {
                        distance = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (c[i] - e[i] - o[i]) / d[i], t2 = (c[i] + e[i] - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            distance = Mathf.Max(near, 0);
            return near <= far && far >= 0;
        }
    }
}
