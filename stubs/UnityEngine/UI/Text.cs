// Stand-in for Unity's UI API (engine not available here): Text and the text generator behind it.
// There are no font files here: a glyph is fontSize/2 wide (fontSize for wide scripts such as CJK),
// fontSize tall, and lines advance by LineHeight * fontSize * lineSpacing: as in a font, a line is
// taller than its glyphs, so lines stand apart at spacing 1.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }

    public struct TextGenerationSettings
    {
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public TextAnchor textAnchor;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
    }

    // Lays text out as one quad per character of the string (line breaks, spaces and rich-text
    // tags included; the latter two kinds have no width), each quad's corners in the order
    // top-left, top-right, bottom-right, bottom-left, plus one empty quad after the last character,
    // as Unity's generator makes. Wrapping (HorizontalWrapMode.Wrap with a width) breaks before a
    // character that would cross the right edge. Positions are relative to the rect's pivot, in
    // pixels.
    public sealed class TextGenerator
    {
        static readonly Regex s_Tag = new Regex(@"\G</?(b|i|size|color|material|quad)\b[^>]*>");
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        const float LineHeight = 1.2f;

        public IList<UIVertex> verts { get { return m_Verts; } }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            Layout(str ?? "", settings);
            return true;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            return Widest(Break(str ?? "", settings, null, null, null));
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            return Height(Break(str ?? "", settings, null, null, null).Count, settings);
        }

        static float Advance(char c, int size) { return c < 0x1100 ? size * 0.5f : size; }
        static float Height(int lines, TextGenerationSettings s) { return ((lines - 1) * s.lineSpacing * LineHeight + 1) * s.fontSize; }
        static float Widest(List<float> lines) { float w = 0; foreach (var l in lines) w = Math.Max(w, l); return w; }

        // Places each character (and the end quad at index str.Length) on a line; returns line widths.
        static List<float> Break(string s, TextGenerationSettings st, float[] xs, float[] ws, int[] ln)
        {
            var lines = new List<float> { 0 };
            bool wrap = st.horizontalOverflow == HorizontalWrapMode.Wrap && st.generationExtents.x > 0;
            float x = 0;
            int tagEnd = 0;
            for (int i = 0; i <= s.Length; i++)
            {
                char c = i < s.Length ? s[i] : '\0';
                bool inTag = i < tagEnd;
                if (!inTag && st.richText && c == '<')
                {
                    var m = s_Tag.Match(s, i);
                    if (m.Success) { tagEnd = i + m.Length; inTag = true; }
                }
                float w = inTag || c == '\n' || i == s.Length ? 0 : Advance(c, st.fontSize);
                if (wrap && w > 0 && x > 0 && x + w > st.generationExtents.x) { lines.Add(0); x = 0; }
                if (xs != null) { xs[i] = x; ws[i] = w; ln[i] = lines.Count - 1; }
                x += w;
                lines[lines.Count - 1] = x;
                if (c == '\n' && !inTag && i < s.Length) { lines.Add(0); x = 0; }
            }
            return lines;
        }

        void Layout(string s, TextGenerationSettings st)
        {
            int size = st.fontSize;
            int n = s.Length + 1;
            var xs = new float[n]; var ws = new float[n]; var ln = new int[n];
            var lines = Break(s, st, xs, ws, ln);
            Vector2 ext = st.generationExtents, ap = UI.Text.GetTextAnchorPivot(st.textAnchor);
            float lineH = size * LineHeight * st.lineSpacing, blockH = Height(lines.Count, st);
            float xMin = -st.pivot.x * ext.x, yMin = -st.pivot.y * ext.y;
            float top = yMin + ap.y * (ext.y - blockH) + blockH;
            Color32 col = st.color;
            for (int i = 0; i < n; i++)
            {
                float x0 = xMin + ap.x * (ext.x - lines[ln[i]]) + xs[i], x1 = x0 + ws[i];
                float y1 = top - ln[i] * lineH, y0 = y1 - size;
                m_Verts.Add(new UIVertex { position = new Vector3(x0, y1), color = col, uv0 = new Vector2(0, 1) });
                m_Verts.Add(new UIVertex { position = new Vector3(x1, y1), color = col, uv0 = new Vector2(1, 1) });
                m_Verts.Add(new UIVertex { position = new Vector3(x1, y0), color = col, uv0 = new Vector2(1, 0) });
                m_Verts.Add(new UIVertex { position = new Vector3(x0, y0), color = col, uv0 = new Vector2(0, 0) });
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] protected string m_Text = "";
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] TextAnchor m_Alignment;
        [SerializeField] bool m_RichText = true;
        [SerializeField] float m_LineSpacing = 1;

        [NonSerialized] protected bool m_DisableFontTextureRebuiltCallback;
        [NonSerialized] TextGenerator m_Generator;

        public TextGenerator cachedTextGenerator { get { return m_Generator ?? (m_Generator = new TextGenerator()); } }

        void Set<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            SetVerticesDirty();
        }

        public virtual string text
        {
            get { return m_Text; }
            set { Set(ref m_Text, string.IsNullOrEmpty(value) ? "" : value); }
        }
        public Font font { get { return m_Font; } set { Set(ref m_Font, value); } }
        public int fontSize { get { return m_FontSize; } set { Set(ref m_FontSize, value); } }
        public TextAnchor alignment { get { return m_Alignment; } set { Set(ref m_Alignment, value); } }
        public bool supportRichText { get { return m_RichText; } set { Set(ref m_RichText, value); } }
        public float lineSpacing { get { return m_LineSpacing; } set { Set(ref m_LineSpacing, value); } }
        public float pixelsPerUnit { get { return 1; } }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings
            {
                color = color, fontSize = fontSize, lineSpacing = lineSpacing, richText = supportRichText,
                textAnchor = alignment, generationExtents = extents, pivot = rectTransform.pivot,
            };
        }

        // Fraction of the rect that an alignment holds still: (0, 1) for UpperLeft ... (1, 0) for LowerRight.
        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            int i = (int)anchor;
            return new Vector2((i % 3) * 0.5f, 1 - (i / 3) * 0.5f);
        }

        // The generator's quads without its final empty one; nothing without a font, as in Unity.
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
            if (font == null) return;
            m_DisableFontTextureRebuiltCallback = true;
            cachedTextGenerator.Populate(text, GetGenerationSettings(rectTransform.rect.size));
            var verts = cachedTextGenerator.verts;
            toFill.verts.AddRange(verts.Take(verts.Count - 4));
            m_DisableFontTextureRebuiltCallback = false;
        }

        public float preferredWidth { get { return cachedTextGenerator.GetPreferredWidth(text, GetGenerationSettings(Vector2.zero)); } }
        public float preferredHeight { get { return cachedTextGenerator.GetPreferredHeight(text, GetGenerationSettings(new Vector2(rectTransform.rect.width, 0))); } }

        // On one line for the screen printout: a line break shows as \n.
        internal override string Describe() { return text?.Replace("\n", "\\n"); }
    }
}
