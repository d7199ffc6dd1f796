// Stand-in for Unity's components: they keep the state the scripts give them and show nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> Children = new List<Transform>();
        internal Vector3 EulerAngles;

        public Vector3 position { get; set; }

        public Vector3 localPosition
        {
            // Only the parent's position is taken into account, not its rotation or scale, unlike
            // Unity, which applies the parent's whole transform to local coordinates.
            get { return _parent == null ? position : position - _parent.position; }
            set { position = _parent == null ? value : new Vector3(value.x + _parent.position.x, value.y + _parent.position.y, value.z + _parent.position.z); }
        }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent.Children.Remove(this);
                _parent = value;
                if (_parent != null) _parent.Children.Add(this);
            }
        }

        public void DetachChildren()
        {
            foreach (Transform child in Children.ToArray()) child.parent = null;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Angles are added per axis, which matches Unity only for turns about a single axis;
            // Unity composes rotations in local space, turning about z, then x, then y.
            EulerAngles = new Vector3((EulerAngles.x + xAngle) % 360f, (EulerAngles.y + yAngle) % 360f, (EulerAngles.z + zAngle) % 360f);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get; set; }
    }

    public static class RectTransformUtility
    {
        /// <summary>There is no renderer: the world point is the rectangle's own position.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = rect == null ? Vector3.zero : rect.position;
            return rect != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Any camera on an active object is returned, the first found in scene order;
                // Unity returns only an enabled camera tagged MainCamera.
                foreach (GameObject go in GameObject.Scene)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && go.activeInHierarchy) return camera;
                }
                return null;
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Animation : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public string sortingLayerName { get; set; }
        public int sortingOrder { get; set; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        internal string State;

        public float speed { get; set; } = 1f;

        public void Play(string stateName)
        {
            State = stateName;
        }

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return _bools.TryGetValue(name, out bool value) && value;
        }

        public void SetFloat(string name, float value)
        {
            _floats[name] = value;
        }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public int maxParticles { get; set; } = 1000;
        public Color startColor { get; set; } = Color.white;
        public float startSpeed { get; set; } = 5f;
        public float playbackSpeed { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public bool isStopped
        {
            get { return !isPlaying && !isPaused; }
        }

        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }

        public void Stop()
        {
            isPlaying = false;
            isPaused = false;
        }

        public void Pause()
        {
            isPlaying = false;
            isPaused = true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float time { get; set; }
        public float volume { get; set; } = 1f;
        internal bool IsPlaying;

        public void Play()
        {
            // The flag is never cleared and time never advances, whereas Unity's isPlaying turns
            // false once the clip ends.
            IsPlaying = true;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts { get; set; } = true;
    }

    public enum TextureFormat
    {
        RGB24
    }

    public class Texture2D : Object
    {
        private readonly int _width;
        private readonly int _height;

        /// <summary>
        /// The format and mipmap arguments are ignored, so EncodeToPNG always writes 8-bit RGB;
        /// Unity uses both when it builds the texture.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            _width = width;
            _height = height;
        }

        /// <summary>There is no frame buffer: the pixels stay black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        /// <summary>
        /// Does nothing here; Unity uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>A real PNG (8-bit RGB) of the texture's pixels.</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            using (var zlib = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + _width * 3];
                for (int y = 0; y < _height; y++) zlib.Write(row, 0, row.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new byte[13];
            WriteBigEndian(header, 0, _width);
            WriteBigEndian(header, 4, _height);
            header[8] = 8;
            header[9] = 2;
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteChunk(Stream png, string type, byte[] data)
        {
            var length = new byte[4];
            WriteBigEndian(length, 0, data.Length);
            png.Write(length, 0, 4);
            byte[] typeAndData = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            png.Write(typeAndData, 0, typeAndData.Length);
            var crc = new byte[4];
            WriteBigEndian(crc, 0, (int)Crc32(typeAndData));
            png.Write(crc, 0, 4);
        }

        private static uint Crc32(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }

        private static void WriteBigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }

    /// <summary>Not Android: writes the class, the method and the arguments it was given to standard output, an array argument in brackets.</summary>
    public class AndroidJavaClass : IDisposable
    {
        private readonly string _className;

        public AndroidJavaClass(string className)
        {
            _className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("AndroidJavaClass " + _className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is Array items ? "[" + string.Join(", ", items.Cast<object>()) + "]" : a)) + ")");
        }

        /// <summary>
        /// Does nothing here; Unity releases the Java class reference it holds.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
