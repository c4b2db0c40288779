// Plain stand-in for the Unity engine's Material, Shader, Texture, Texture2D and Mesh (not the engine's code): data only.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Texture mainTexture;
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            floats = new Dictionary<int, float>(source.floats);
        }

        public void SetFloat(int id, float value)
        {
            floats[id] = value;
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            int id;
            if (!ids.TryGetValue(name, out id))
            {
                ids[name] = id = ids.Count + 1;
            }
            return id;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are dropped here, while Unity's Texture2D keeps them as its size.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public class Mesh : Object
    {
    }
}
