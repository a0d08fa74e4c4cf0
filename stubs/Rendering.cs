// Stand-in for Unity's rendering and animation types: they keep their state for reading, nothing is drawn or animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public Color color = Color.white;
        public string text = "";
    }

    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class Animator : Behaviour
    {
        // The last trigger set, so a run or a test can see which animation was asked for.
        public string lastTrigger;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) { lastTrigger = name; }

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }
}
