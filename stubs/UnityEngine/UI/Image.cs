// Stand-in for Unity's UI API (engine not available here): Image and RawImage.
using System;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] Sprite m_Sprite;
        [NonSerialized] Sprite m_OverrideSprite;
        [SerializeField] Type m_Type;
        [SerializeField] FillMethod m_FillMethod;
        [SerializeField] float m_FillAmount = 1;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { if (ReferenceEquals(m_Sprite, value)) return; m_Sprite = value; SetAllDirty(); }
        }
        public Sprite overrideSprite
        {
            get { return activeSprite; }
            set { if (ReferenceEquals(m_OverrideSprite, value)) return; m_OverrideSprite = value; SetAllDirty(); }
        }
        Sprite activeSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } }

        public Type type { get { return m_Type; } set { if (m_Type == value) return; m_Type = value; SetVerticesDirty(); } }
        public FillMethod fillMethod { get { return m_FillMethod; } set { if (m_FillMethod == value) return; m_FillMethod = value; SetVerticesDirty(); } }
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { value = Mathf.Clamp01(value); if (m_FillAmount == value) return; m_FillAmount = value; SetVerticesDirty(); }
        }

        public override Texture mainTexture { get { var s = activeSprite; return s != null ? s.texture : null; } }
        public float pixelsPerUnit { get { var s = activeSprite; return s != null ? s.pixelsPerUnit / 100f : 1; } }

        // The rect's size becomes the sprite's size in pixels.
        public override void SetNativeSize()
        {
            var s = activeSprite;
            if (s == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(s.rect.width / pixelsPerUnit, s.rect.height / pixelsPerUnit);
            SetAllDirty();
        }

        public virtual float preferredWidth { get { var s = activeSprite; return s != null ? s.rect.width / pixelsPerUnit : 0; } }
        public virtual float preferredHeight { get { var s = activeSprite; return s != null ? s.rect.height / pixelsPerUnit : 0; } }

        // One quad over the rect with the sprite's part of its texture as UVs; a Horizontal or
        // Vertical fill cuts it to fillAmount (other fills draw it whole).
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var s = activeSprite;
            if (s == null) { base.OnPopulateMesh(vh); return; }
            var r = GetPixelAdjustedRect();
            var uv = new Rect(0, 0, 1, 1);
            var tex = s.texture;
            if (tex != null && tex.width > 0 && tex.height > 0)
                uv = new Rect(s.rect.x / tex.width, s.rect.y / tex.height, s.rect.width / tex.width, s.rect.height / tex.height);
            if (m_Type == Type.Filled)
            {
                if (m_FillAmount <= 0) return;
                if (m_FillMethod == FillMethod.Horizontal) { r.width *= m_FillAmount; uv.width *= m_FillAmount; }
                else if (m_FillMethod == FillMethod.Vertical) { r.height *= m_FillAmount; uv.height *= m_FillAmount; }
            }
            AddQuad(vh, r, uv, color);
        }

        internal override string Describe() { var s = activeSprite; return s != null ? s.name : null; }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0, 0, 1, 1);

        public Texture texture
        {
            get { return m_Texture; }
            set { if (ReferenceEquals(m_Texture, value)) return; m_Texture = value; SetAllDirty(); }
        }
        public Rect uvRect { get { return m_UVRect; } set { if (m_UVRect == value) return; m_UVRect = value; SetVerticesDirty(); } }
        public override Texture mainTexture { get { return m_Texture; } }

        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
            SetAllDirty();
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            AddQuad(vh, GetPixelAdjustedRect(), m_UVRect, color);
        }

        internal override string Describe() { return m_Texture != null ? m_Texture.name : null; }
    }
}
