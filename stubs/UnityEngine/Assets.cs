// Stand-in for UnityEngine (Unity engine): the asset types (Sprite, Texture, Texture2D, AudioClip, AssetBundle),
// TextureFormat and ImageConversion. Art stays blank: a texture only keeps the bytes it is given.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }

    public sealed class Texture2D : Texture
    {
        internal byte[] m_Bytes;
        TextureFormat m_Format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            m_Format = textureFormat;
        }

        public TextureFormat format
        {
            get { return m_Format; }
        }

        public void Apply() { }

        // A new size; the pixels are left undefined, as Unity's Resize does.
        public bool Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
            return true;
        }

        public Color GetPixelBilinear(float u, float v)
        {
            return new Color(0f, 0f, 0f, 0f);
        }

        public void SetPixel(int x, int y, Color color) { }

        public void ReadPixels(Rect source, int destX, int destY) { }

        // Reads the size from a PNG header; other data leaves the size as it is.
        internal void Keep(byte[] data)
        {
            m_Bytes = data;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
        }
    }

    public static class ImageConversion
    {
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            tex.Keep(data);
            return true;
        }

        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            return tex.m_Bytes ?? new byte[0];
        }
    }

    public sealed class AudioClip : Object
    {
        public float length
        {
            get { return 1f; }
        }
    }

    public sealed class AssetBundle : Object
    {
        internal static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        readonly Dictionary<string, GameObject> m_Assets = new Dictionary<string, GameObject>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle bundle = new AssetBundle();
            bundle.name = Path.GetFileName(path).ToLower();
            s_Loaded.Add(bundle);
            return bundle;
        }

        // The asset is an empty prefab named after it; it carries an Animator, as the animations loaded
        // this way are played through one.
        public Object LoadAsset(string name)
        {
            GameObject asset;
            if (!m_Assets.TryGetValue(name, out asset))
            {
                asset = new GameObject(name, typeof(RectTransform), true);
                asset.AddComponent<Animator>();
                m_Assets[name] = asset;
            }
            return asset;
        }
    }
}
