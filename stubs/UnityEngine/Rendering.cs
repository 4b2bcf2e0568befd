// Stand-in for Unity's rendering types (Renderer, Material, Texture, Texture2D, Mesh, MeshFilter, RenderSettings, Font, TextMesh): they hold values; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material materialInstance;

        public Material material { get => materialInstance ??= new Material(); set => materialInstance = value; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;

        public Material() { }
        public Material(Material source) { name = source.name; mainTexture = source.mainTexture; color = source.color; }
    }

    public class Texture : Object
    {
        /// <summary>
        /// Always 256 by 256 in this stub, whereas Unity reports the size of the loaded image.
        /// </summary>
        public int width { get; internal set; } = 256;
        public int height { get; internal set; } = 256;
    }

    public class Texture2D : Texture
    {
    }

    public class Mesh : Object
    {
        /// <summary>
        /// A new Mesh starts with four UVs here, while a new Unity Mesh has none.
        /// </summary>
        public Vector2[] uv { get; set; } = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
    }

    public class MeshFilter : Component
    {
        Mesh meshInstance;

        public Mesh mesh { get => meshInstance ??= new Mesh(); set => meshInstance = value; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
    }

    public class Font : Object
    {
    }

    // A 3D text: its format; the text itself is not drawn.
    public class TextMesh : Component
    {
        public Font font;
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public TextAlignment alignment = TextAlignment.Left;
        public float characterSize = 1;
        public float lineSpacing = 1;
    }
}
