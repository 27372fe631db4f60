// Stand-in for the Unity engine (UnityEngine): rendering (renderers, materials, shaders, textures, cameras, lights, quality, screen) and animation.
// Nothing is drawn: components and assets hold the values the game sets; textures hold real pixels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }
    public enum ShadowResolution { Low = 0, Medium = 1, High = 2, VeryHigh = 3 }
    public enum ShadowmaskMode { Shadowmask = 0, DistanceShadowmask = 1 }
    public enum AnisotropicFiltering { Disable = 0, Enable = 1 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
    public enum LightmapsMode { CombinedDirectional = 1 }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }
    public enum RenderTextureFormat { ARGB32 = 0, ARGB4444 = 5, Default = 7 }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    // Property names share one id table, as Shader.PropertyToID does in Unity.
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<int, object> globals = new Dictionary<int, object>();

        public static int globalMaximumLOD { get; set; } = int.MaxValue;

        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
                return id;
            }
        }

        public static void SetGlobalFloat(string name, float value) { globals[PropertyToID(name)] = value; }
        public static void SetGlobalColor(string name, Color value) { globals[PropertyToID(name)] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { globals[PropertyToID(name)] = value; }
        public static void SetGlobalTexture(string name, Texture value) { globals[PropertyToID(name)] = value; }
        public static void SetGlobalFloat(int nameID, float value) { globals[nameID] = value; }
        public static void SetGlobalColor(int nameID, Color value) { globals[nameID] = value; }
        public static void SetGlobalVector(int nameID, Vector4 value) { globals[nameID] = value; }
        public static void SetGlobalMatrix(int nameID, Matrix4x4 value) { globals[nameID] = value; }
        public static Matrix4x4 GetGlobalMatrix(int nameID) { return globals.TryGetValue(nameID, out object value) ? (Matrix4x4)value : default(Matrix4x4); }
        public static float GetGlobalFloat(string name) { return globals.TryGetValue(PropertyToID(name), out object value) ? (float)value : 0f; }
        public static Color GetGlobalColor(string name) { return globals.TryGetValue(PropertyToID(name), out object value) ? (Color)value : default(Color); }
    }

    // A material's values by property id. Object.Instantiate copies objects member by member, so the
    // dictionary is copied the first time a copy touches it.
    public class Material : Object
    {
        Dictionary<int, object> values;
        HashSet<string> keywords;
        int valuesOwner;

        static readonly int colorId = Shader.PropertyToID("_Color");
        static readonly int mainTexId = Shader.PropertyToID("_MainTex");
        static readonly int mainTexStId = Shader.PropertyToID("_MainTex_ST");

        Material() : this((Shader)null) { }
        // The shaders are not modelled; every material has the standard shader's _Color (white) and _MainTex.
        public Material(Shader shader)
        {
            this.shader = shader;
            values = new Dictionary<int, object> { [colorId] = Color.white, [mainTexId] = null, [mainTexStId] = new Vector4(1f, 1f, 0f, 0f) };
            keywords = new HashSet<string>();
            valuesOwner = GetInstanceID();
            name = shader != null ? shader.name : "";
        }
        public Material(Material source)
        {
            shader = source.shader;
            values = new Dictionary<int, object>(source.Values);
            keywords = new HashSet<string>(source.Keywords);
            valuesOwner = GetInstanceID();
            renderQueue = source.renderQueue;
            name = source.name;
        }

        Dictionary<int, object> Values { get { Own(); return values; } }
        HashSet<string> Keywords { get { Own(); return keywords; } }
        void Own()
        {
            if (valuesOwner == GetInstanceID()) return;
            values = new Dictionary<int, object>(values);
            keywords = new HashSet<string>(keywords);
            valuesOwner = GetInstanceID();
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public bool enableInstancing { get; set; }

        public Color color { get { return Get<Color>(colorId); } set { Values[colorId] = value; } }
        public Texture mainTexture { get { return Get<Texture>(mainTexId); } set { Values[mainTexId] = value; } }
        public Vector2 mainTextureOffset
        {
            get { Vector4 st = Get<Vector4>(mainTexStId); return new Vector2(st.z, st.w); }
            set { Vector4 st = Get<Vector4>(mainTexStId); Values[mainTexStId] = new Vector4(st.x, st.y, value.x, value.y); }
        }

        T Get<T>(int id) { return Values.TryGetValue(id, out object v) && v is T t ? t : default(T); }

        /// <summary>
        /// Unlike Unity, which asks the material's shader, this is true only for the three default
        /// properties and for names that have been set on this material or its source.
        /// </summary>
        public bool HasProperty(string name) { return Values.ContainsKey(Shader.PropertyToID(name)); }
        public void SetFloat(string name, float value) { Values[Shader.PropertyToID(name)] = value; }
        public float GetFloat(string name) { return Get<float>(Shader.PropertyToID(name)); }
        public void SetColor(string name, Color value) { Values[Shader.PropertyToID(name)] = value; }
        public void SetColor(int nameID, Color value) { Values[nameID] = value; }
        public Color GetColor(string name) { return Get<Color>(Shader.PropertyToID(name)); }
        public void SetVector(string name, Vector4 value) { Values[Shader.PropertyToID(name)] = value; }
        public void SetTexture(string name, Texture value) { Values[Shader.PropertyToID(name)] = value; }
        public void EnableKeyword(string keyword) { Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return Keywords.Contains(keyword); }
        /// <summary>
        /// Activates nothing and always reports success; in Unity this sets up the given shader
        /// pass for the immediate draw calls that follow.
        /// </summary>
        public bool SetPass(int pass) { return true; }
    }

    public sealed class MaterialPropertyBlock
    {
        internal readonly Dictionary<int, object> values = new Dictionary<int, object>();

        public void Clear() { values.Clear(); }
        public void SetColor(int nameID, Color value) { values[nameID] = value; }
        public void SetColor(string name, Color value) { values[Shader.PropertyToID(name)] = value; }
        public void SetFloat(string name, float value) { values[Shader.PropertyToID(name)] = value; }
        public void SetVector(int nameID, Vector4 value) { values[nameID] = value; }
        public void SetTexture(int nameID, Texture value) { values[nameID] = value; }
        public Texture GetTexture(int nameID) { return values.TryGetValue(nameID, out object value) ? value as Texture : null; }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        readonly List<Material> instances = new List<Material>();
        MaterialPropertyBlock block;

        public bool enabled { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;
        public Bounds localBounds { get; set; }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = value == null ? new Material[0] : (Material[])value.Clone(); } }

        // Reading material(s) gives this renderer its own copies, as Unity does, once.
        public Material material
        {
            get { if (shared.Length == 0 || shared[0] == null) return null; return shared[0] = Instance(shared[0]); }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { shared = shared.Select(m => m == null ? null : Instance(m)).ToArray(); return (Material[])shared.Clone(); }
            set { sharedMaterials = value; }
        }
        Material Instance(Material m)
        {
            if (instances.Contains(m)) return m;
            var copy = new Material(m) { name = m.name + " (Instance)" };
            instances.Add(copy);
            return copy;
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            block = null;
            if (properties == null) return;
            block = new MaterialPropertyBlock();
            foreach (var kv in properties.values) block.values[kv.Key] = kv.Value;
        }
        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.Clear();
            if (block != null) foreach (var kv in block.values) dest.values[kv.Key] = kv.Value;
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public sealed class Mesh : Object { }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }

        // Nearest pixel for texture coordinates u, v in 0..1; a texture with no pixels written is transparent black.
        internal virtual Color Sample(float u, float v) { return default(Color); }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        readonly TextureFormat format;

        Texture2D() : this(1, 1) { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        /// <summary>
        /// mipChain is ignored and no mip levels are kept; Unity allocates the chain when it is
        /// true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            pixels = new Color[width * height];
            if (format == TextureFormat.RGB24) for (int i = 0; i < pixels.Length; i++) pixels[i].a = 1f;
        }

        // Coordinates outside the texture wrap around (the default Repeat wrap mode).
        public Color GetPixel(int x, int y)
        {
            x = ((x % width) + width) % width;
            y = ((y % height) + height) % height;
            return pixels[y * width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            if (format == TextureFormat.RGB24) color.a = 1f;
            pixels[y * width + x] = color;
        }
        public void SetPixels(Color[] colors)
        {
            if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            for (int i = 0; i < colors.Length; i++) SetPixel(i % width, i / width, colors[i]);
        }
        /// <summary>
        /// The pixel array is the texture, so there is nothing to upload; in Unity this copies the
        /// changes to the GPU, and changes made before it are not seen when drawing.
        /// </summary>
        public void Apply() { }

        // Copies from RenderTexture.active (its bottom-left origin, as in Unity) into this texture at destX, destY.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture rt = RenderTexture.active;
            // With no active render texture, Unity reads the screen; here the screen's area reads
            // as opaque black, and pixels outside it are left untouched.
            int w = rt != null ? rt.width : Screen.width, h = rt != null ? rt.height : Screen.height;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y;
                    if (sx < 0 || sy < 0 || sx >= w || sy >= h) continue;
                    SetPixel(destX + x, destY + y, rt != null ? rt.GetPixel(sx, sy) : Color.black);
                }
        }

        internal override Color Sample(float u, float v)
        {
            return pixels[Math.Min(height - 1, Math.Max(0, (int)(v * height))) * width + Math.Min(width - 1, Math.Max(0, (int)(u * width)))];
        }

        // Unity's default quality, 75.
        public byte[] EncodeToJPG() { return JpegEncoder.Encode(pixels, width, height, 75); }
    }

    public class RenderTexture : Texture
    {
        static readonly List<RenderTexture> pool = new List<RenderTexture>();
        Color[] pixels;

        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format == RenderTextureFormat.Default ? RenderTextureFormat.ARGB32 : format;
        }

        internal int depth;
        public RenderTextureFormat format { get; set; }
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; } = true;

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            if (format == RenderTextureFormat.Default) format = RenderTextureFormat.ARGB32;
            RenderTexture rt = pool.FirstOrDefault(t => t && t.width == width && t.height == height && t.depth == depthBuffer && t.format == format);
            // A reused texture comes back with its pixels cleared to transparent black; Unity
            // makes no promise about the contents of a temporary texture.
            if (rt != null) { pool.Remove(rt); rt.pixels = null; return rt; }
            return new RenderTexture(width, height, depthBuffer, format) { name = "TempBuffer " + width + "x" + height };
        }
        /// <summary>
        /// Released textures stay in the pool for good; Unity destroys pooled textures that go
        /// unused for a few frames.
        /// </summary>
        public static void ReleaseTemporary(RenderTexture temp) { if (temp && !pool.Contains(temp)) pool.Add(temp); }

        internal Color GetPixel(int x, int y) { return pixels == null ? default(Color) : pixels[y * width + x]; }
        internal override Color Sample(float u, float v)
        {
            return GetPixel(Math.Min(width - 1, Math.Max(0, (int)(u * width))), Math.Min(height - 1, Math.Max(0, (int)(v * height))));
        }
        internal void CopyFrom(Texture source)
        {
            var copy = new Color[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    copy[y * width + x] = source.Sample((x + 0.5f) / width, (y + 0.5f) / height);
            pixels = copy;
        }
    }

    public sealed class Sprite : Object
    {
        Sprite() { }
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            // pivot and pixelsPerUnit are dropped; Unity keeps them on the sprite.
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public static class Graphics
    {
        // No shader runs: the material is not applied and the destination gets a resampled copy of the source.
        public static void Blit(Texture source, RenderTexture dest) { Blit(source, dest, null); }
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            if (dest != null && source != null && source != dest) dest.CopyFrom(source);
        }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { Blit(source, dest, mat); }
    }

    public sealed class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);
        public static CameraCallback onPostRender;

        float? fixedAspect;

        // The first enabled camera tagged MainCamera.
        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.CompareTag("MainCamera")); } }

        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
        public RenderTexture targetTexture { get; set; }
        public float aspect { get { return fixedAspect ?? (float)PixelWidth / PixelHeight; } set { fixedAspect = value; } }

        int PixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        int PixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        // Nothing is drawn, so rendering changes nothing and raises no render callbacks.
        public void Render() { }

        // Perspective projection from the camera's position, rotation, field of view and aspect.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * local.z;
            float halfWidth = halfHeight * aspect;
            return new Vector3(0.5f + 0.5f * local.x / halfWidth, 0.5f + 0.5f * local.y / halfHeight, local.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * PixelWidth, v.y * PixelHeight, v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
            float halfWidth = halfHeight * aspect;
            var local = new Vector3((position.x * 2f - 1f) * halfWidth, (position.y * 2f - 1f) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float bounceIntensity { get; set; } = 1f;
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.212f, 0.227f, 0.259f, 1f);
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static float fogDensity { get; set; } = 0.01f;
    }

    public static class LightmapSettings
    {
        public static LightmapsMode lightmapsMode { get; set; } = LightmapsMode.CombinedDirectional;
    }

    public static class QualitySettings
    {
        static Rendering.RenderPipelineAsset pipeline;

        public static int masterTextureLimit { get; set; }
        public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
        public static int antiAliasing { get; set; }
        public static float lodBias { get; set; } = 1f;
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
        public static ShadowmaskMode shadowmaskMode { get; set; } = ShadowmaskMode.Shadowmask;
        public static ShadowResolution shadowResolution { get; set; } = ShadowResolution.Medium;
        public static float shadowDistance { get; set; } = 150f;
        // The game's quality levels use a Universal Render Pipeline asset.
        public static Rendering.RenderPipelineAsset renderPipeline
        {
            get { return pipeline ?? (pipeline = ScriptableObject.CreateInstance<Rendering.Universal.UniversalRenderPipelineAsset>()); }
            set { pipeline = value; }
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
        /// <summary>
        /// The whole screen counts as safe; on devices with a notch or rounded corners, Unity
        /// reports a smaller rectangle.
        /// </summary>
        public static Rect safeArea { get { return new Rect(0f, 0f, width, height); } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    // No controller runs, so no state is ever current.
    public struct AnimatorStateInfo
    {
        public bool IsName(string name) { return false; }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public float GetFloat(string name) { float value; return floats.TryGetValue(name, out value) ? value : 0f; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        // As in Unity, a damped set moves the parameter toward the value, a dampTime's share per deltaTime.
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            float current = GetFloat(name);
            floats[name] = dampTime > 0f ? current + (value - current) * Mathf.Clamp01(deltaTime / dampTime) : value;
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public sealed class Animation : Behaviour
    {
        /// <summary>
        /// Plays nothing and always returns true; Unity returns false when there is no default clip
        /// to play.
        /// </summary>
        public bool Play() { return true; }
        public void Stop() { }
    }

    // Nothing is simulated: Play and Stop only set isPlaying, Emit counts the particles it is asked for (they never die);
    // the modules write through to the system's values.
    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int particleCount { get; private set; }
        MinMaxCurve rateOverTime = new MinMaxCurve { constantMax = 10f };
        MinMaxGradient startColor = new MinMaxGradient(Color.white);

        public EmissionModule emission { get { return new EmissionModule(this); } }
        public MainModule main { get { return new MainModule(this); } }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Emit(EmitParams emitParams, int count) { particleCount += count; }

        public struct MinMaxCurve
        {
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve { constantMin = constant, constantMax = constant }; }
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color) { this.color = color; }
            public Color color { get; set; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public MinMaxCurve rateOverTime { get { return system.rateOverTime; } set { system.rateOverTime = value; } }
        }

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public MinMaxGradient startColor { get { return system.startColor; } set { system.startColor = value; } }
        }

        public struct EmitParams
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float startSize { get; set; }
            public float startLifetime { get; set; }
            public Color32 startColor { get; set; }
        }
        public struct Particle { }

        Vector3 velocity, velocityLimit;
        public VelocityOverLifetimeModule velocityOverLifetime { get { return new VelocityOverLifetimeModule(this); } }
        public LimitVelocityOverLifetimeModule limitVelocityOverLifetime { get { return new LimitVelocityOverLifetimeModule(this); } }

        // A constant per axis is all the game sets.
        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem system;
            internal VelocityOverLifetimeModule(ParticleSystem system) { this.system = system; }
            public MinMaxCurve x { get { return new MinMaxCurve { constantMax = system.velocity.x }; } set { system.velocity.x = value.constantMax; } }
            public MinMaxCurve y { get { return new MinMaxCurve { constantMax = system.velocity.y }; } set { system.velocity.y = value.constantMax; } }
            public MinMaxCurve z { get { return new MinMaxCurve { constantMax = system.velocity.z }; } set { system.velocity.z = value.constantMax; } }
        }

        public struct LimitVelocityOverLifetimeModule
        {
            readonly ParticleSystem system;
            internal LimitVelocityOverLifetimeModule(ParticleSystem system) { this.system = system; }
            public MinMaxCurve limitX { get { return new MinMaxCurve { constantMax = system.velocityLimit.x }; } set { system.velocityLimit.x = value.constantMax; } }
            public MinMaxCurve limitY { get { return new MinMaxCurve { constantMax = system.velocityLimit.y }; } set { system.velocityLimit.y = value.constantMax; } }
            public MinMaxCurve limitZ { get { return new MinMaxCurve { constantMax = system.velocityLimit.z }; } set { system.velocityLimit.z = value.constantMax; } }
        }
    }

    // Baseline JPEG (4:4:4, standard tables scaled by quality). Rows are written top first, so Unity's bottom row ends last.
    static class JpegEncoder
    {
        static readonly int[] zigzag = { 0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28, 35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63 };
        static readonly int[] lumQuant = { 16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62, 18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92, 49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99 };
        static readonly int[] chromQuant = { 17, 18, 24, 47, 99, 99, 99, 99, 18, 21, 26, 66, 99, 99, 99, 99, 24, 26, 56, 99, 99, 99, 99, 99, 47, 66, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99 };
        static readonly byte[] dcLumBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
        static readonly byte[] dcChromBits = { 0, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };
        static readonly byte[] dcValues = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        static readonly byte[] acLumBits = { 0, 2, 1, 3, 3, 2, 4, 3, 5, 5, 4, 4, 0, 0, 1, 0x7d };
        static readonly byte[] acLumValues = {
            0x01, 0x02, 0x03, 0x00, 0x04, 0x11, 0x05, 0x12, 0x21, 0x31, 0x41, 0x06, 0x13, 0x51, 0x61, 0x07, 0x22, 0x71, 0x14, 0x32, 0x81, 0x91, 0xa1, 0x08,
            0x23, 0x42, 0xb1, 0xc1, 0x15, 0x52, 0xd1, 0xf0, 0x24, 0x33, 0x62, 0x72, 0x82, 0x09, 0x0a, 0x16, 0x17, 0x18, 0x19, 0x1a, 0x25, 0x26, 0x27, 0x28,
            0x29, 0x2a, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59,
            0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69, 0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89,
            0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4, 0xb5, 0xb6,
            0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda, 0xe1, 0xe2,
            0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa };
        static readonly byte[] acChromBits = { 0, 2, 1, 2, 4, 4, 3, 4, 7, 5, 4, 4, 0, 1, 2, 0x77 };
        static readonly byte[] acChromValues = {
            0x00, 0x01, 0x02, 0x03, 0x11, 0x04, 0x05, 0x21, 0x31, 0x06, 0x12, 0x41, 0x51, 0x07, 0x61, 0x71, 0x13, 0x22, 0x32, 0x81, 0x08, 0x14, 0x42, 0x91,
            0xa1, 0xb1, 0xc1, 0x09, 0x23, 0x33, 0x52, 0xf0, 0x15, 0x62, 0x72, 0xd1, 0x0a, 0x16, 0x24, 0x34, 0xe1, 0x25, 0xf1, 0x17, 0x18, 0x19, 0x1a, 0x26,
            0x27, 0x28, 0x29, 0x2a, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58,
            0x59, 0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69, 0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x82, 0x83, 0x84, 0x85, 0x86, 0x87,
            0x88, 0x89, 0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4,
            0xb5, 0xb6, 0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda,
            0xe2, 0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa };
        static readonly double[,] cosTable = BuildCos();

        static double[,] BuildCos()
        {
            var t = new double[8, 8];
            for (int x = 0; x < 8; x++) for (int u = 0; u < 8; u++) t[x, u] = Math.Cos((2 * x + 1) * u * Math.PI / 16);
            return t;
        }

        // Canonical Huffman codes: (code, length) by symbol.
        static (int code, int length)[] Codes(byte[] bits, byte[] values)
        {
            var table = new (int, int)[256];
            int code = 0, k = 0;
            for (int len = 1; len <= 16; len++)
            {
                for (int i = 0; i < bits[len - 1]; i++) table[values[k++]] = (code++, len);
                code <<= 1;
            }
            return table;
        }

        static int[] Scale(int[] table, int quality)
        {
            quality = Math.Max(1, Math.Min(100, quality));
            int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
            return table.Select(q => Math.Max(1, Math.Min(255, (q * scale + 50) / 100))).ToArray();
        }

        sealed class BitWriter
        {
            readonly MemoryStream output;
            int buffer, count;
            public BitWriter(MemoryStream output) { this.output = output; }
            public void Write(int bits, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                {
                    buffer = (buffer << 1) | ((bits >> i) & 1);
                    if (++count == 8) { output.WriteByte((byte)buffer); if (buffer == 0xFF) output.WriteByte(0); buffer = count = 0; }
                }
            }
            public void Flush() { while (count != 0) Write(1, 1); }
        }

        internal static byte[] Encode(Color[] pixels, int width, int height, int quality)
        {
            int[] lq = Scale(lumQuant, quality), cq = Scale(chromQuant, quality);
            var dcL = Codes(dcLumBits, dcValues); var dcC = Codes(dcChromBits, dcValues);
            var acL = Codes(acLumBits, acLumValues); var acC = Codes(acChromBits, acChromValues);
            var ms = new MemoryStream();
            void Marker(int m, byte[] body) { ms.WriteByte(0xFF); ms.WriteByte((byte)m); int len = body.Length + 2; ms.WriteByte((byte)(len >> 8)); ms.WriteByte((byte)len); ms.Write(body, 0, body.Length); }

            ms.WriteByte(0xFF); ms.WriteByte(0xD8);
            Marker(0xE0, new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
            var dqt = new List<byte> { 0 }; dqt.AddRange(zigzag.Select(i => (byte)lq[i])); dqt.Add(1); dqt.AddRange(zigzag.Select(i => (byte)cq[i]));
            Marker(0xDB, dqt.ToArray());
            Marker(0xC0, new byte[] { 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1 });
            var dht = new List<byte>();
            void Table(int cls, byte[] bits, byte[] values) { dht.Add((byte)cls); dht.AddRange(bits); dht.AddRange(values); }
            Table(0x00, dcLumBits, dcValues); Table(0x10, acLumBits, acLumValues); Table(0x01, dcChromBits, dcValues); Table(0x11, acChromBits, acChromValues);
            Marker(0xC4, dht.ToArray());
            Marker(0xDA, new byte[] { 3, 1, 0x00, 2, 0x11, 3, 0x11, 0, 63, 0 });

            var bw = new BitWriter(ms);
            int[] prevDc = new int[3];
            var block = new double[3][] { new double[64], new double[64], new double[64] };
            for (int by = 0; by < height; by += 8)
                for (int bx = 0; bx < width; bx += 8)
                {
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 8; x++)
                        {
                            int px = Math.Min(width - 1, bx + x), py = Math.Min(height - 1, by + y);
                            Color c = pixels[(height - 1 - py) * width + px];
                            double r = Clamp255(c.r), g = Clamp255(c.g), b = Clamp255(c.b);
                            block[0][y * 8 + x] = 0.299 * r + 0.587 * g + 0.114 * b - 128;
                            block[1][y * 8 + x] = -0.168736 * r - 0.331264 * g + 0.5 * b;
                            block[2][y * 8 + x] = 0.5 * r - 0.418688 * g - 0.081312 * b;
                        }
                    for (int comp = 0; comp < 3; comp++)
                        EncodeBlock(bw, block[comp], comp == 0 ? lq : cq, ref prevDc[comp], comp == 0 ? dcL : dcC, comp == 0 ? acL : acC);
                }
            bw.Flush();
            ms.WriteByte(0xFF); ms.WriteByte(0xD9);
            return ms.ToArray();
        }

        static double Clamp255(float v) { return Math.Max(0.0, Math.Min(255.0, Math.Round(v * 255.0))); }

        static void EncodeBlock(BitWriter bw, double[] data, int[] quant, ref int prevDc, (int code, int length)[] dc, (int code, int length)[] ac)
        {
            var rows = new double[64];
            for (int y = 0; y < 8; y++)
                for (int u = 0; u < 8; u++)
                {
                    double sum = 0;
                    for (int x = 0; x < 8; x++) sum += data[y * 8 + x] * cosTable[x, u];
                    rows[y * 8 + u] = sum;
                }
            var q = new int[64];
            for (int v = 0; v < 8; v++)
                for (int u = 0; u < 8; u++)
                {
                    double sum = 0;
                    for (int y = 0; y < 8; y++) sum += rows[y * 8 + u] * cosTable[y, v];
                    double cu = u == 0 ? Math.Sqrt(0.5) : 1, cv = v == 0 ? Math.Sqrt(0.5) : 1;
                    q[v * 8 + u] = (int)Math.Round(0.25 * cu * cv * sum / quant[v * 8 + u]);
                }
            int diff = q[0] - prevDc;
            prevDc = q[0];
            WriteValue(bw, dc, 0, diff);
            int run = 0;
            for (int k = 1; k < 64; k++)
            {
                int value = q[zigzag[k]];
                if (value == 0) { run++; continue; }
                while (run > 15) { bw.Write(ac[0xF0].code, ac[0xF0].length); run -= 16; }
                WriteValue(bw, ac, run, value);
                run = 0;
            }
            if (run > 0) bw.Write(ac[0].code, ac[0].length);
        }

        static void WriteValue(BitWriter bw, (int code, int length)[] table, int run, int value)
        {
            int magnitude = Math.Abs(value), size = 0;
            while (magnitude > 0) { size++; magnitude >>= 1; }
            var symbol = table[(run << 4) | size];
            bw.Write(symbol.code, symbol.length);
            if (size > 0) bw.Write(value < 0 ? value + (1 << size) - 1 : value, size);
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsJobsMode { Native = 0 }

    public static class GraphicsSettings
    {
        /// <summary>
        /// Always Native here; Unity reports the mode set for the project.
        /// </summary>
        public static GraphicsJobsMode graphicsJobsMode { get { return GraphicsJobsMode.Native; } }
    }

    public abstract class RenderPipelineAsset : ScriptableObject { }
}

namespace UnityEngine.Rendering.Universal
{
    public class UniversalRenderPipelineAsset : RenderPipelineAsset
    {
        public float renderScale { get; set; } = 1f;
    }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class PostProcessLayer : MonoBehaviour { }
}

