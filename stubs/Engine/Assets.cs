// Stand-in for Unity's assets and renderers: Resources reads prefab text and text assets under
// the output's Resources folder, art (textures, clips, shaders) is a blank placeholder named after
// its path, and materials, shaders and renderers keep what is set on them so it can be read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            var baseName = Find(path);
            if ((type == typeof(GameObject) || type == typeof(Object)) && File.Exists(baseName + ".prefab.txt"))
                return Runtime.ParsePrefab(Path.GetFileName(path), File.ReadAllText(baseName + ".prefab.txt"));
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                var file = new[] { ".txt", ".json", ".bytes", "" }.Select(e => baseName + e).FirstOrDefault(File.Exists);
                if (file != null) return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
            }
            if (type == typeof(GameObject) || type == typeof(TextAsset)) return null;
            // Art is not shipped: a blank placeholder named after its path.
            var art = type == typeof(Object) || type == typeof(Texture2D) ? new Texture2D(1, 1) : (Object)Activator.CreateInstance(type);
            art.name = path;
            return art;
        }

        // Resource paths are not case-sensitive.
        static string Find(string path)
        {
            var folder = Runtime.ResourcesFolder;
            var parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1 && Directory.Exists(folder); i++)
                folder = Directory.GetDirectories(folder).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) ?? Path.Combine(folder, parts[i]);
            var last = parts[parts.Length - 1];
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).FirstOrDefault(f => f.StartsWith(last + ".", StringComparison.OrdinalIgnoreCase) && f.Length > last.Length && f.IndexOf('.', last.Length) == last.Length) : null;
            return Path.Combine(folder, file == null ? last : file.Substring(0, last.Length));
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest { asset = Load<T>(path) }; }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class Shader : Object
    {
        internal static readonly HashSet<string> globalKeywords = new HashSet<string>();
        internal static readonly Dictionary<string, object> globals = new Dictionary<string, object>();

        /// <summary>
        /// Always a new shader of that name; Unity's Shader.Find returns null for a shader it does
        /// not know.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static void EnableKeyword(string keyword) { globalKeywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { globalKeywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return globalKeywords.Contains(keyword); }
        public static void SetGlobalFloat(string name, float value) { globals[name] = value; }
        public static void SetGlobalTexture(string name, Texture value) { globals[name] = value; }
        public static object GetGlobal(string name) { return globals.TryGetValue(name, out var v) ? v : null; }
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, object> props = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader?.name;
            // The Standard shader's own properties and defaults.
            if (name == "Standard") { props["_Color"] = Color.white; props["_Glossiness"] = 0.5f; props["_Metallic"] = 0f; }
        }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            foreach (var p in source.props) props[p.Key] = p.Value;
            keywords.UnionWith(source.keywords);
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public bool HasProperty(string name) { return props.ContainsKey(name); }
        public void SetColor(string name, Color value) { props[name] = value; }
        public Color GetColor(string name) { return props.TryGetValue(name, out var v) && v is Color c ? c : Color.white; }
        public void SetFloat(string name, float value) { props[name] = value; }
        public void SetInt(string name, int value) { props[name] = (float)value; }
        public float GetFloat(string name) { return props.TryGetValue(name, out var v) && v is float f ? f : 0; }
        public void SetVector(string name, Vector4 value) { props[name] = value; }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        public Texture GetTexture(string name) { return props.TryGetValue(name, out var v) ? v as Texture : null; }
        public void SetTextureScale(string name, Vector2 value) { props[name + "_ST.scale"] = value; }
        public void SetTextureOffset(string name, Vector2 value) { props[name + "_ST.offset"] = value; }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
        public void CopyPropertiesFromMaterial(Material m) { foreach (var p in m.props) props[p.Key] = p.Value; }
    }

    public enum TextureFormat { Alpha8, RGB24, RGBA32, ARGB32, RGB565, ETC_RGB4, DXT1, DXT5 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height; this.format = format;
            pixels = new Color[Math.Max(0, width * height)];
        }

        public TextureFormat format { get; private set; }
        public byte[] rawData { get; private set; }

        /// <summary>
        /// Unlike Unity, which decodes the image and resizes the texture to it, any non-empty data
        /// returns true here and the pixels stay blank.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            rawData = data;
            // PNG and JPEG carry their size in the header; the pixels are not decoded.
            if (data.Length > 24 && data[0] == 0x89 && data[1] == 'P')
            {
                width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            }
            pixels = new Color[width * height];
            return true;
        }

        public void SetPixels(Color[] colors) { pixels = colors.ToArray(); }
        public void SetPixels32(Color32[] colors) { pixels = colors.Select(c => (Color)c).ToArray(); }
        public void Apply() { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        /// <summary>
        /// Returns the bytes last given to LoadImage, or an empty array, whatever SetPixels wrote;
        /// Unity encodes the current pixels.
        /// </summary>
        public byte[] EncodeToPNG() { return rawData ?? new byte[0]; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depth) { return new RenderTexture(width, height, depth); }
        public static void ReleaseTemporary(RenderTexture t) { }
    }

    public class Cubemap : Texture { }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public class Renderer : Component
    {
        Material[] materials_;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get { return sharedMaterials.FirstOrDefault(); } set { sharedMaterials = new[] { value }; } }
        public Material[] sharedMaterials { get { return materials_ ?? (materials_ = new[] { new Material(Shader.Find("Standard")) }); } set { materials_ = value; } }
        /// <summary>
        /// Unity's material getter gives the renderer its own copy of the shared material; here it
        /// returns the shared one, so a change through material also shows in sharedMaterial and on
        /// every renderer sharing it.
        /// </summary>
        public Material material { get { return sharedMaterial ?? (sharedMaterial = new Material(Shader.Find("Standard"))); } set { sharedMaterial = value; } }
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
        /// <summary>
        /// Centered on the object's position with its world scale as size, not Unity's box around
        /// the rendered mesh.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public int vertexCount { get { return vertices.Length; } }
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }
        /// <summary>
        /// Unlike Unity's Clear, normals and colors are kept.
        /// </summary>
        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        /// <summary>
        /// Both names reach one field; Unity's mesh getter instead duplicates the shared mesh the
        /// first time it is read.
        /// </summary>
        public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "NGUI" };
        public static int NameToLayer(string name) { return System.Array.IndexOf(names, name); }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider?.transform; } }
    }

    public static class Physics
    {
        /// <summary>
        /// Never hits anything; Unity casts against the scene's colliders.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { hit = new RaycastHit(); return false; }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Falls back to any camera when none is tagged MainCamera; Unity returns null then.
        /// </summary>
        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera") ?? FindObjectOfType<Camera>(); } }
        public float fieldOfView { get; set; } = 60;
        public RenderTexture targetTexture { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        // A 60-degree perspective onto a Screen.width x Screen.height view.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = worldToCameraMatrix.MultiplyPoint(p);
            float depth = -c.z, f = Screen.height / 2f / Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) * Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            return depth == 0 ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0) : new Vector3(Screen.width / 2f + c.x * f / depth, Screen.height / 2f + c.y * f / depth, depth);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float f = Screen.height / 2f / Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) * Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            var local = new Vector3((p.x - Screen.width / 2f) * p.z / f, (p.y - Screen.height / 2f) * p.z / f, p.z);
            return transform.position + transform.rotation * local;
        }
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                var inverse = Quaternion.Inverse(transform.rotation);
                return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, -1)) * Matrix4x4.TRS(inverse * -transform.position, inverse, Vector3.one);
            }
        }
        /// <summary>
        /// The screen point is ignored: the ray always runs along the camera's forward axis, while
        /// Unity's passes through that pixel.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, transform.forward); }
        public void Render() { }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class ReflectionProbe : Behaviour
    {
        public Texture bakedTexture { get; set; }
        public Texture customBakedTexture { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only records the state and logs; Unity plays the clip.
        /// </summary>
        public void Play() { isPlaying = clip != null; Debug.Log("[sound] play " + clip?.name); }
        public void Stop() { isPlaying = false; }
    }

    public enum LightmapsMode { NonDirectional, CombinedDirectional }

    public class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightmapsMode lightmapsMode { get; set; }
    }

    /// <summary>A bundle read from prefab text: its objects are the prefab's root, by name.</summary>
    public class AssetBundle : Object
    {
        internal string text;

        public static AssetBundle LoadFromMemory(byte[] data) { return data == null ? null : new AssetBundle { text = System.Text.Encoding.UTF8.GetString(data) }; }

        public Object LoadAsset(string name) { return Runtime.ParsePrefab(name, text); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name) as T; }
        public Object mainAsset { get { return LoadAsset(name ?? "bundle"); } }
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
