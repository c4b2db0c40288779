// Plain stand-in for the Unity engine's Renderer, Collider and BoxCollider (not the engine's code): nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        [NonSerialized] Material instance;

        /// <summary>The renderer's own copy of its shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (instance == null)
                {
                    sharedMaterial = instance = new Material(sharedMaterial);
                }
                return instance;
            }
            set { sharedMaterial = instance = value; }
        }

        public Bounds bounds
        {
            get { return Bounds.Of(transform, Vector3.one); }
        }
    }

    public class Collider : Component
    {
        public virtual Bounds bounds
        {
            get { return Bounds.Of(transform, Vector3.one); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get { return Bounds.Of(transform, size); }
        }
    }
}
