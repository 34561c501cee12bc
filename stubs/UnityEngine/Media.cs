// Stand-in for the Unity engine (UnityEngine): rendering classes as plain objects that keep their properties; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Shader properties kept by name; the main texture, its offset and the colour are the usual named ones.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();
        private int m_renderQueue = -1;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            m_renderQueue = source.m_renderQueue;
            m_floats = new Dictionary<string, float>(source.m_floats);
            m_colors = new Dictionary<string, Color>(source.m_colors);
            m_textures = new Dictionary<string, Texture>(source.m_textures);
            m_offsets = new Dictionary<string, Vector2>(source.m_offsets);
        }

        public Shader shader { get; set; }

        /// <summary>-1 until set: the shader's queue, which is Geometry (2000) for every stand-in shader.</summary>
        public int renderQueue
        {
            get { return m_renderQueue < 0 ? 2000 : m_renderQueue; }
            set { m_renderQueue = value; }
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

        public void SetFloat(string name, float value) { m_floats[name] = value; }
        public float GetFloat(string name) { return m_floats.TryGetValue(name, out float v) ? v : 0f; }
        public void SetColor(string name, Color value) { m_colors[name] = value; }
        public Color GetColor(string name) { return m_colors.TryGetValue(name, out Color v) ? v : Color.white; }
        public void SetTexture(string name, Texture value) { m_textures[name] = value; }
        public Texture GetTexture(string name) { return m_textures.TryGetValue(name, out Texture v) ? v : null; }
        public void SetTextureOffset(string name, Vector2 value) { m_offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return m_offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    /// <summary>Keeps its size, its pixels when set one by one, and the size read from a loaded PNG or JPEG.</summary>
    public class Texture2D : Texture
    {
        private Color[] m_pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (m_pixels == null || m_pixels.Length != width * height)
            {
                m_pixels = new Color[width * height];
            }
            m_pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return m_pixels == null ? Color.white : m_pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }

        /// <summary>Nothing is uploaded: the pixels are already where GetPixel reads them.</summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }

        /// <summary>Takes the size from the PNG or JPEG header; false for other data.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                SetSize(BigEndian(data, 16, 4), BigEndian(data, 20, 4));
                return true;
            }
            for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length; i += 2 + BigEndian(data, i + 2, 2))
            {
                byte marker = data[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    SetSize(BigEndian(data, i + 7, 2), BigEndian(data, i + 5, 2));
                    return true;
                }
            }
            return false;
        }

        private void SetSize(int w, int h)
        {
            width = w;
            height = h;
            // Unity's LoadImage replaces the texture's pixels with the decoded image; this stub
            // only takes the size and drops any pixels set, so GetPixel then gives white
            // everywhere.
            m_pixels = null;
        }

        private static int BigEndian(byte[] d, int at, int count)
        {
            int v = 0;
            for (int i = 0; i < count; i++) v = (v << 8) | d[at + i];
            return v;
        }
    }

    public class RenderTexture : Texture { }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

        /// <summary>The one shader of that name; any name is found, as no shader is compiled.</summary>
        public static Shader Find(string name)
        {
            // Unity's Shader.Find returns null for a name it has no shader for; this stub never
            // returns null, since an unknown name makes and keeps a new shader.
            if (!s_shaders.TryGetValue(name, out Shader s))
            {
                s_shaders[name] = s = new Shader { name = name };
            }
            return s;
        }

        /// <summary>Nothing to warm up: no shader is compiled.</summary>
        public static void WarmupAllShaders() { }
    }

    public class Mesh : Object { }

    /// <summary>A texture region; the pivot is given normalised to Create and read back in pixels.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
        }

        /// <summary>Local bounds in world units, around the pivot.</summary>
        public Bounds bounds => new Bounds(
            new Vector3((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit, 0),
            new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
    }

    public class Renderer : Component
    {
        private Material m_shared;
        private Material m_instance;

        public bool enabled { get; set; } = true;
        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_shared; }
            set { m_shared = value; m_instance = null; }
        }

        /// <summary>This renderer's own copy of the shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (m_instance == null && m_shared != null)
                {
                    m_shared = m_instance = new Material(m_shared) { name = m_shared.name + " (Instance)" };
                }
                return m_instance;
            }
            set { sharedMaterial = value; }
        }

        public Material[] materials => material == null ? new Material[0] : new[] { material };
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }
    public class ParticleRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    /// <summary>
    /// Maps screen pixels (the full Screen, origin bottom-left) to world points and back, looking
    /// along its own forward axis; orthographic or perspective.
    /// </summary>
    public class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        private static readonly List<Camera> s_cameras = new List<Camera>();

        public Camera() { s_cameras.Add(this); }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => (float)pixelWidth / pixelHeight;

        /// <summary>Enabled cameras on active scene objects, lowest depth first.</summary>
        public static Camera[] allCameras
        {
            get
            {
                s_cameras.RemoveAll(c => !Alive(c));
                List<Camera> list = s_cameras.FindAll(c => c.enabled && c.gameObject.m_inScene && c.gameObject.activeInHierarchy);
                list.Sort((a, b) => a.depth.CompareTo(b.depth));
                return list.ToArray();
            }
        }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main => Array.Find(allCameras, c => c.gameObject.tag == "MainCamera");

        private Vector2 HalfView(float z)
        {
            float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * z;
            return new Vector2(h * aspect, h);
        }

        /// <summary>position.z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfView(position.z);
            Vector3 local = new Vector3((position.x / pixelWidth * 2f - 1f) * half.x, (position.y / pixelHeight * 2f - 1f) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfView(local.z);
            return new Vector3((local.x / half.x + 1f) / 2f * pixelWidth, (local.y / half.y + 1f) / 2f * pixelHeight, local.z);
        }
    }

    public class Light : Behaviour { }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>Immediate-mode GUI: nothing is drawn.</summary>
    public static class GUI
    {
        public static Color backgroundColor { get; set; } = Color.white;
        public static void Box(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class GL
    {
        /// <summary>No native rendering plugin is loaded, so the event reaches nobody.</summary>
        public static void IssuePluginEvent(int eventID) { }
    }

    public static class Profiler
    {
        /// <summary>Bytes held by the managed heap.</summary>
        public static uint GetTotalAllocatedMemory() => (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue);
    }

    public static class QualitySettings { }
    public static class RenderSettings { }

    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum LightType { Spot, Directional, Point, Area }
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
    public enum FilterMode { Point, Bilinear, Trilinear }
}
