// Stands in for the Unity engine: meshes, rendering, physics, audio and animation; it draws no pixels and plays no sound
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public struct Bounds
    {
        public Vector3 min, max;

        public Vector3 center => (min + max) * 0.5f;
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0], pointNormals = new Vector3[0];
        int[] indices = new int[0];

        // The getters return copies, as Unity's do
        public Vector3[] vertices
        {
            get => (Vector3[])points.Clone();
            set
            {
                points = (Vector3[])value.Clone();
                RecalculateBounds();
            }
        }

        public Vector3[] normals
        {
            get => (Vector3[])pointNormals.Clone();
            set => pointNormals = (Vector3[])value.Clone();
        }

        public int[] triangles
        {
            get => (int[])indices.Clone();
            set
            {
                if (value.Any(i => i < 0 || i >= points.Length))
                    Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices.");
                else
                    indices = (int[])value.Clone();
            }
        }

        public Bounds bounds { get; private set; }

        // Set by the host: this stand-in keeps no blend shape data
        public int blendShapeCount { get; set; }

        // Each vertex gets the mean of the face normals of its triangles (clockwise is the front)
        public void RecalculateNormals()
        {
            pointNormals = new Vector3[points.Length];
            for (int i = 0; i < indices.Length; i += 3)
            {
                Vector3 a = points[indices[i]];
                Vector3 face = Vector3.Cross(points[indices[i + 1]] - a, points[indices[i + 2]] - a).normalized;
                for (int k = i; k < i + 3; k++)
                    pointNormals[indices[k]] += face;
            }
            pointNormals = pointNormals.Select(n => n.normalized).ToArray();
        }

        public void RecalculateBounds()
        {
            var box = new Bounds { min = points.FirstOrDefault(), max = points.FirstOrDefault() };
            foreach (var point in points)
            {
                box.min = Vector3.Min(box.min, point);
                box.max = Vector3.Max(box.max, point);
            }
            bounds = box;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }

        // A new mesh when none is assigned
        public Mesh mesh
        {
            // Hands back the shared mesh itself. Unity's getter instead gives a copy of a shared
            // mesh on first access.
            get => sharedMesh ??= new Mesh();
            set => sharedMesh = value;
        }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        public Mesh sharedMesh { get; set; }

        public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
        public float GetBlendShapeWeight(int index) => weights.GetValueOrDefault(index);
    }

    /// <summary>
    /// Camera.main here is any enabled camera on an active object, with no tag check. Unity returns
    /// only a camera tagged MainCamera.
    /// </summary>
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public RenderTexture targetTexture;

        // The first enabled camera
        public static Camera main => PlayerLoop.scene.SelectMany(o => o.components).OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled);

        // Draws no geometry: the target is cleared to the background colour
        public void Render() => Array.Fill(targetTexture.pixels, backgroundColor);
    }

    public class RenderTexture : Object
    {
        public static RenderTexture active;
        internal readonly int width;
        internal readonly Color[] pixels;

        /// <summary>
        /// The depth argument is ignored and no depth buffer is kept. Unity creates one with that
        /// many bits.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            pixels = new Color[width * height];
        }
    }

    public class Texture2D : Object
    {
        readonly int width;
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        // Copies the source rect of the active RenderTexture to destX, destY
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture from = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    pixels[(destY + y) * width + destX + x] = from.pixels[((int)source.y + y) * from.width + (int)source.x + x];
        }

        // Unity uploads the pixels to the GPU here; there is none
        public void Apply()
        {
        }

        public Color GetPixel(int x, int y) => pixels[y * width + x];
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Collider : Component
    {
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
    }

    /// <summary>
    /// Only the normal is filled in. Unity's hit also carries the point, distance and collider.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 normal;
    }

    public static class Physics
    {
        // The nearest front face of the MeshColliders on active objects
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            direction = direction.normalized;
            float nearest = float.PositiveInfinity;
            foreach (var collider in PlayerLoop.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MeshCollider>())
            {
                if (collider.sharedMesh == null)
                    continue;
                Vector3[] world = collider.sharedMesh.vertices.Select(collider.transform.TransformPoint).ToArray();
                int[] triangles = collider.sharedMesh.triangles;
                for (int i = 0; i < triangles.Length; i += 3)
                {
                    // Moller-Trumbore; det is positive for a front face only
                    Vector3 a = world[triangles[i]], edge1 = world[triangles[i + 1]] - a, edge2 = world[triangles[i + 2]] - a;
                    Vector3 p = Vector3.Cross(direction, edge2), s = origin - a, q = Vector3.Cross(s, edge1);
                    float det = Vector3.Dot(edge1, p);
                    if (det < 1e-8f)
                        continue;
                    float u = Vector3.Dot(s, p) / det, v = Vector3.Dot(direction, q) / det, distance = Vector3.Dot(edge2, q) / det;
                    if (u < 0 || v < 0 || u + v > 1 || distance < 0 || distance >= nearest)
                        continue;
                    nearest = distance;
                    hitInfo = new RaycastHit { normal = Vector3.Cross(edge1, edge2).normalized };
                }
            }
            return nearest < float.PositiveInfinity;
        }
    }

    public class AudioClip : Object
    {
        // Set by the host: this stand-in keeps no samples, and a clip plays forever unless given a length
        public float length { get; set; } = float.PositiveInfinity;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        float endTime;

        public bool isPlaying => Time.time < endTime;

        // Without a clip, nothing plays; a clip ends after its length
        public void Play() => endTime = clip == null ? 0 : Time.time + clip.length;
        public void Stop() => endTime = 0;
    }

    /// <summary>
    /// Any parameter name is stored and read back here. Unity sets only parameters defined in the
    /// controller and warns about others.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }
}
