// Stand-in for Unity's engine API (engine not available here): assets (textures, sprites, materials, text, audio, fonts, ScriptableObject) and Camera.
using System;
using System.IO;
using BigGustave;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        internal int m_Width, m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public sealed class Texture2D : Texture
    {
        Color[] m_Pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            m_Width = width; m_Height = height;
            m_Pixels = new Color[Math.Max(0, width * height)];
        }
        internal override Object CopyAsset() { var t = (Texture2D)base.CopyAsset(); t.m_Pixels = (Color[])m_Pixels.Clone(); return t; }

        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge here, while Unity clamps or
        /// repeats them according to the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            if (m_Pixels.Length == 0) return Color.clear;
            return m_Pixels[Math.Clamp(y, 0, m_Height - 1) * m_Width + Math.Clamp(x, 0, m_Width - 1)];
        }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) m_Pixels[y * m_Width + x] = c; }
        public Color[] GetPixels(int miplevel) => (Color[])m_Pixels.Clone();
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != m_Pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, m_Pixels, colors.Length);
        }
        /// <summary>
        /// This is empty in this stub because pixel writes land straight in the array that GetPixel
        /// and EncodeToPNG read, while Unity needs Apply to upload them to the GPU.
        /// </summary>
        public void Apply() { }

        // PNG rows run top-down, texture rows bottom-up.
        public byte[] EncodeToPNG()
        {
            var b = PngBuilder.Create(m_Width, m_Height, true);
            for (int y = 0; y < m_Height; y++)
                for (int x = 0; x < m_Width; x++)
                {
                    Color32 c = m_Pixels[y * m_Width + x];
                    b.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, m_Height - 1 - y);
                }
            using (var ms = new MemoryStream()) { b.Save(ms); return ms.ToArray(); }
        }
        public bool LoadImage(byte[] data)
        {
            Png png;
            try { png = Png.Open(data); } catch (Exception) { return false; }
            m_Width = png.Width; m_Height = png.Height; m_Pixels = new Color[m_Width * m_Height];
            for (int y = 0; y < m_Height; y++)
                for (int x = 0; x < m_Width; x++)
                {
                    var p = png.GetPixel(x, m_Height - 1 - y);
                    m_Pixels[y * m_Width + x] = new Color32(p.R, p.G, p.B, p.A);
                }
            return true;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
            => new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
    }

    public class Shader : Object
    {
        /// <summary>
        /// This always gives a new shader with the requested name here, while Unity gives null when
        /// no shader of that name exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
    }

    public class TextAsset : Object
    {
        internal string m_Text = "";
        public TextAsset() { }
        public TextAsset(string text) { m_Text = text ?? ""; }
        public string text => m_Text;
        public override string ToString() => m_Text;
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public sealed class Font : Object
    {
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// This only constructs the instance here, while Unity also calls Awake and OnEnable on it.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }

    public sealed class Camera : Behaviour
    {
    }
}
