// Stand-in for Unity's UI API (engine not available here): Image and RawImage.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { if (ReferenceEquals(m_Sprite, value)) return; m_Sprite = value; SetVerticesDirty(); }
        }

        // The rect's size becomes the sprite's size in pixels.
        public void SetNativeSize()
        {
            if (m_Sprite == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            // Unity divides the sprite size by pixelsPerUnit here; this stub takes the raw pixel
            // size.
            rectTransform.sizeDelta = m_Sprite.rect.size;
            SetVerticesDirty();
        }

        public float preferredWidth { get { return m_Sprite != null ? m_Sprite.rect.width : 0; } }
        public float preferredHeight { get { return m_Sprite != null ? m_Sprite.rect.height : 0; } }

        // One quad over the rect with the sprite's part of its texture as UVs.
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var s = m_Sprite;
            if (s == null) { base.OnPopulateMesh(vh); return; }
            var uv = new Rect(0, 0, 1, 1);
            var tex = s.texture;
            if (tex != null && tex.width > 0 && tex.height > 0)
                uv = new Rect(s.rect.x / tex.width, s.rect.y / tex.height, s.rect.width / tex.width, s.rect.height / tex.height);
            AddQuad(vh, rectTransform.rect, uv, color);
        }

        internal override string Describe() { return m_Sprite != null ? m_Sprite.name : null; }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { if (ReferenceEquals(m_Texture, value)) return; m_Texture = value; SetVerticesDirty(); }
        }

        internal override string Describe() { return m_Texture != null ? m_Texture.name : null; }
    }
}
