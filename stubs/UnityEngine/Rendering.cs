// Stand-in for the Unity engine (UnityEngine): rendering, GL, GUI and screen types. They keep the values set
// on them and draw nothing.
namespace UnityEngine
{
    /// <summary>
    /// These types keep the values set on them; the GL calls draw nothing, and SetPass and Button
    /// return fixed results.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }

    public class Shader : Object { }

    public class Material : Object
    {
        public Material(string contents) { shader = new Shader { name = contents }; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public bool SetPass(int pass) => true;
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
    }

    public sealed class MeshFilter : Component
    {
        Mesh m;
        public Mesh mesh { get => m ??= new Mesh(); set => m = value; }
    }

    public static class GL
    {
        public const int LINES = 1, QUADS = 7;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex3(float x, float y, float z) { }
    }

    public sealed class GUIText : Behaviour
    {
        public string text { get; set; } = "";
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        /// <summary>
        /// Always returns false, so no button ever reports a click, unlike Unity, where it returns
        /// true on the click frame.
        /// </summary>
        public static bool Button(string text, params GUILayoutOption[] options) => false;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }
}
