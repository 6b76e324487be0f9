// Stand-in for the engine's rendering, asset, animation and physics types (the engine is not
// rebuilt, nothing is drawn or played): components and assets keep the values the scripts set,
// Camera projects points with its field of view, art loaded from Resources (NGUI atlases too) is a
// blank placeholder, and a ray hits nothing since no scene geometry is loaded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, RGB565 = 4 }
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public class Texture : Object
    {
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        readonly int width, height;

        public static Texture2D whiteTexture { get; } = new Texture2D(4, 4);

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// This stub always returns transparent black, whatever u and v are and whatever the
        /// texture is; Unity samples the texture's pixels with bilinear filtering.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return new Color(0f, 0f, 0f, 0f); }

        /// <summary>Lays the textures out side by side in one row and returns each one's rect in 0..1 units.</summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding)
        {
            // This texture is left unchanged by this stub, and the heights of the textures are
            // ignored; Unity writes the packed atlas into this texture and resizes it.
            var rects = new Rect[textures.Length];
            float total = 0f;
            foreach (Texture2D t in textures) total += t.width + padding;
            float x = 0f;
            for (int i = 0; i < textures.Length; i++)
            {
                rects[i] = new Rect(total > 0 ? x / total : 0f, 0f, total > 0 ? textures[i].width / total : 0f, 1f);
                x += textures[i].width + padding;
            }
            return rects;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { }
        public bool Create() { return true; }
        public void Release() { }
    }

    public class Shader : Object
    {
        /// <summary>
        /// This stub always answers false; in Unity the answer depends on the graphics hardware.
        /// </summary>
        public bool isSupported { get { return false; } }

        /// <summary>
        /// This stub returns a new shader for any name; Unity returns null when no shader has that
        /// name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }
        /// <summary>
        /// This stub ignores contents and leaves the shader null; Unity builds the material's
        /// shader from that source text.
        /// </summary>
        public Material(string contents) { }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Color color { get; set; }

        public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
        public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }
        public void SetColor(string propertyName, Color color) { properties[propertyName] = color; }
        public void SetVector(string propertyName, Vector4 vector) { properties[propertyName] = vector; }
        /// <summary>
        /// This stub draws nothing and always returns false.
        /// </summary>
        public bool SetPass(int pass) { return false; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
    }

    public class AudioClip : Object { }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
    }

    /// <summary>
    /// No asset is bundled: art types load as blank placeholders (an NGUI atlas as a prefab holding
    /// a blank atlas with no sprites), prefabs and other assets as missing (null) unless the host
    /// holds them. A component type loads that component of the prefab, as in the engine.
    /// </summary>
    public static class Resources
    {
        static readonly Type[] art = { typeof(Texture), typeof(Material), typeof(Shader), typeof(AudioClip) };

        public static Object Load(string path) { return Host.Resource(path); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            foreach (Type t in art)
                if (t.IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract)
                    return systemTypeInstance == typeof(Material) ? new Material((Shader)null) { name = path }
                        : systemTypeInstance == typeof(Texture) ? new Texture2D(1, 1) { name = path }
                        : (Object)Activator.CreateInstance(systemTypeInstance, true);
            if (systemTypeInstance == typeof(UIAtlas) && Host.Resource(path) == null)
                Host.AddResource(path, () => new GameObject(path).AddComponent<UIAtlas>().gameObject);
            Object asset = Host.Resource(path);
            if (asset is GameObject prefab && typeof(Component).IsAssignableFrom(systemTypeInstance)) asset = prefab.GetComponent(systemTypeInstance);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
    }

    /// <summary>No bundle content is readable without the engine: an asset loads as missing.</summary>
    public sealed class AssetBundle : Object
    {
        public Object Load(string name) { return null; }
    }

    /// <summary>No network is reached from here: a download finishes with an error and no bundle.</summary>
    public sealed class WWW
    {
        public WWW(string url)
        {
            this.url = url;
            error = "The engine stand-in downloads nothing: " + url;
        }

        public string url { get; }
        public string error { get; }
        public bool isDone { get { return true; } }
        public AssetBundle assetBundle { get { return null; } }
        public void Dispose() { }
    }

    public class Mesh : Object
    {
        List<int[]> submeshes = new List<int[]> { new int[0] };

        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public BoneWeight[] boneWeights { get; set; } = new BoneWeight[0];
        public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];
        public Bounds bounds { get; private set; }
        public int vertexCount { get { return vertices.Length; } }

        public int[] triangles
        {
            get { return submeshes.Count == 1 ? submeshes[0] : Concat(); }
            set { submeshes = new List<int[]> { value ?? new int[0] }; }
        }

        public int subMeshCount { get { return submeshes.Count; } }

        int[] Concat()
        {
            var all = new List<int>();
            foreach (int[] s in submeshes) all.AddRange(s);
            return all.ToArray();
        }

        public int[] GetTriangles(int submesh) { return submeshes[submesh]; }

        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }

        public void Optimize() { }

        /// <summary>Merges the meshes into this one, each moved by its transform; one submesh when mergeSubMeshes.</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var verts = new List<Vector3>();
            var subs = new List<int[]>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                int offset = verts.Count;
                foreach (Vector3 v in ci.mesh.vertices) verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
                for (int s = 0; s < ci.mesh.subMeshCount; s++)
                {
                    int[] tris = (int[])ci.mesh.GetTriangles(s).Clone();
                    for (int i = 0; i < tris.Length; i++) tris[i] += offset;
                    subs.Add(tris);
                }
            }
            // Only positions and triangles are combined in this stub: normals, uv, uv2 and bone
            // weights keep their old arrays. Unity merges those channels too.
            vertices = verts.ToArray();
            submeshes = subs.Count == 0 ? new List<int[]> { new int[0] } : subs;
            if (mergeSubMeshes) submeshes = new List<int[]> { Concat() };
            RecalculateBounds();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public class MeshFilter : Component
    {
        Mesh meshValue;
        public Mesh sharedMesh { get { return meshValue; } set { meshValue = value; } }
        /// <summary>
        /// This stub returns the shared mesh object itself and creates an empty one when there is
        /// none. Unity gives the filter its own copy of the shared mesh on first access, so edits
        /// don't reach the shared asset.
        /// </summary>
        public Mesh mesh { get { return meshValue ?? (meshValue = new Mesh()); } set { meshValue = value; } }
    }

    public class Renderer : Component
    {
        Material materialValue;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get { return materialValue; } set { materialValue = value; } }
        /// <summary>
        /// This stub returns the same object as sharedMaterial. Unity gives the renderer its own
        /// copy of the material on first access.
        /// </summary>
        public Material material { get { return materialValue; } set { materialValue = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
    }

    public class LineRenderer : Renderer
    {
        readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class TrailRenderer : Renderer { }

    public class Projector : Behaviour
    {
        public Material material { get; set; }
    }

    public class ParticleSystem : Component
    {
        public float startLifetime { get; set; } = 5f;
        public void Play() { }
        public void Simulate(float t, bool withChildren) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
        public float orthographicSize { get; set; } = 5f;
        public RenderTexture targetTexture { get; set; }
        public int cullingMask { get; set; } = -1;

        /// <summary>The enabled camera on an active object tagged MainCamera, as the engine finds it.</summary>
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        float Scale { get { return (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0); } }
        static float Aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>Perspective projection to pixels; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // This stub always projects in perspective from fieldOfView, even when the camera is
            // orthographic. A point at depth zero maps to the zero vector.
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (local.z == 0f) return new Vector3(0f, 0f, 0f);
            float nx = local.x / (local.z * Scale * Aspect), ny = local.y / (local.z * Scale);
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            Vector3 local = new Vector3(nx * position.z * Scale * Aspect, ny * position.z * Scale, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // This stub starts the ray at the camera's position; Unity starts it on the near clip
            // plane.
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, (far - transform.position).normalized);
        }
    }

    /// <summary>Nothing is heard: a source keeps its clip and loop flag and whether it was last played or stopped.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
    public class AudioListener : Behaviour { }
    public class GUIText : Behaviour { public string text { get; set; } }
    public class GUITexture : Behaviour { public bool HitTest(Vector3 screenPosition) { return false; } }
    public class CharacterJoint : Component { }
    public class LightmapData { }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public class MeshCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>No physics scene is loaded: a ray hits nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public struct LayerMask
    {
        static readonly string[] builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>The built-in layers by index; a user layer has none here, which the engine answers with -1.</summary>
        public static int NameToLayer(string layerName) { return Array.IndexOf(builtin, layerName); }
    }

    /// <summary>
    /// Stand-in for the engine's agent, with no navigation mesh: the path to the destination is the
    /// straight line, always complete. Each frame while enabled it moves its object toward the point
    /// at speed units per second of game time and stops on it.
    /// </summary>
    public class NavMeshAgent : MonoBehaviour
    {
        Vector3? destination;

        public float speed { get; set; } = 3.5f;
        public float remainingDistance { get { return destination.HasValue ? Vector3.Distance(transform.position, destination.Value) : 0f; } }
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
        public bool SetDestination(Vector3 target) { destination = target; return true; }

        void Update()
        {
            if (!destination.HasValue) return;
            Vector3 rest = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = rest.magnitude <= step ? destination.Value : transform.position + rest / rest.magnitude * step;
        }
    }

    public class AnimationState
    {
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        /// <summary>
        /// This stub always reports zero; Unity gives the clip's length in seconds.
        /// </summary>
        public float length { get { return 0f; } }
        public void AddMixingTransform(Transform mix) { }
    }

    /// <summary>No clips are loaded: states keep the values set on them and nothing plays.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                // This stub creates and keeps a new state for any name; Unity returns null for a
                // name with no clip.
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        public bool Play(string animation) { return false; }
        public bool Play(string animation, PlayMode mode) { return false; }
        public void CrossFade(string animation) { }
        public void CrossFade(string animation, float fadeLength) { }
        public void Blend(string animation) { }
    }

    public class AnimationCurve
    {
        readonly List<Vector2> keys = new List<Vector2>();

        public int AddKey(float time, float value)
        {
            keys.Add(new Vector2(time, value));
            keys.Sort((a, b) => a.x.CompareTo(b.x));
            // When a key already exists at that time, this stub adds a second one and returns the
            // index of the first. Unity adds nothing and returns -1.
            return keys.FindIndex(k => k.x == time);
        }

        public void SmoothTangents(int index, float weight) { }

        /// <summary>Linear between the keys, clamped to the first and last.</summary>
        public float Evaluate(float time)
        {
            // This stub interpolates linearly and ignores tangents and wrap modes; Unity evaluates
            // a smooth curve through the keys' tangents.
            if (keys.Count == 0) return 0f;
            if (time <= keys[0].x) return keys[0].y;
            for (int i = 1; i < keys.Count; i++)
                if (time <= keys[i].x)
                    return Mathf.Lerp(keys[i - 1].y, keys[i].y, (time - keys[i - 1].x) / (keys[i].x - keys[i - 1].x));
            return keys[keys.Count - 1].y;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static Matrix4x4 matrix { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class GL
    {
        public const int QUADS = 7;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Vertex3(float x, float y, float z) { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
    }

    public enum TouchScreenKeyboardType { Default = 0, NamePhonePad = 6 }

    /// <summary>No on-screen keyboard: the text stays what it was opened with.</summary>
    public class TouchScreenKeyboard
    {
        public string text { get; set; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return new TouchScreenKeyboard { text = text }; }
    }
}
