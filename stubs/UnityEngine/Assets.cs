// Plain stand-in for the engine API that the game's scripts use (not the engine): meshes, sprites,
// materials, drawing (which draws nothing), particles and audio (which print what they play).
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; }
        public int[] triangles { get; set; }
        public Vector2[] uv { get; set; }
        public void RecalculateNormals() { }
    }

    public class Texture2D : Object { }

    public class Sprite : Object
    {
        public Texture2D texture { get; } = new Texture2D();
    }

    public class Material : Object { }

    public class MaterialPropertyBlock
    {
        public void SetTexture(string name, Texture2D value) { }
    }

    public static class Graphics
    {
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer, Camera camera, int submeshIndex, MaterialPropertyBlock properties) { }
    }

    public static class Gizmos
    {
        public static Matrix4x4 matrix { get; set; }
        public static Color color { get; set; }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        public Mesh sharedMesh { get => mesh; set => mesh = value; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public bool enabled { get; set; } = true;
    }

    public class ParticleSystem : Component
    {
        bool looping = true;
        public bool isPlaying { get; private set; }
        public MainModule main => new MainModule(this);
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public bool loop { get => system.looping; set => system.looping = value; }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        float until = -1;
        public AudioClip clip { get; set; }
        // Playing lasts the clip's length of game time.
        public bool isPlaying => Time.time < until;

        public void Play()
        {
            if (clip == null) return;
            EngineHost.print("sound: " + clip.name);
            until = Time.time + clip.length;
        }

        public void Stop() { until = -1; }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null) EngineHost.print("sound: " + oneShot.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.Rendering
{
    // Present so that a script's `using UnityEngine.Rendering;` compiles.
    internal static class Namespace { }
}
