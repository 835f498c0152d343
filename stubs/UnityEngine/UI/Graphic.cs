// Stand-in for Unity's UI API (engine not available here): Graphic and MaskableGraphic, the mesh
// they build (VertexHelper, UIVertex) and the once-a-frame rebuild of dirty graphics.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
    }
}

namespace UnityEngine.UI
{
    // What a ContentSizeFitter asks a component for.
    public interface ILayoutElement
    {
        float preferredWidth { get; }
        float preferredHeight { get; }
    }

    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Verts.Count; } }
        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
        public void AddVert(UIVertex v) { m_Verts.Add(v); }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            AddVert(new UIVertex { position = position, color = color, uv0 = uv0 });
        }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }
        // Four corners in order; two triangles 0-1-2 and 2-3-0.
        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int s = m_Verts.Count;
            for (int i = 0; i < 4; i++) m_Verts.Add(verts[i]);
            AddTriangle(s, s + 1, s + 2);
            AddTriangle(s + 2, s + 3, s);
        }
        internal List<UIVertex> verts { get { return m_Verts; } }
        internal List<int> indices { get { return m_Indices; } }
        public void Dispose() { }
    }

    // A graphic made dirty (by a change, by being enabled, or by its rect changing size) is rebuilt
    // once, at the next EngineHost frame: OnPopulateMesh fills a new VertexHelper and the result is
    // kept in meshVertices/meshIndices.
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        static HashSet<Graphic> s_Dirty = new HashSet<Graphic>();
        static readonly List<Graphic> s_Enabled = new List<Graphic>();

        static Graphic() { EngineHost.OnFrame += RebuildDirty; }

        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        [NonSerialized] public List<UIVertex> meshVertices = new List<UIVertex>();
        [NonSerialized] public List<int> meshIndices = new List<int>();
        [NonSerialized] Vector2 m_BuiltSize;

        public virtual Color color
        {
            get { return m_Color; }
            set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); }
        }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public virtual Material material
        {
            get { return m_Material; }
            set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); }
        }
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public virtual void SetNativeSize() { }
        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void SetVerticesDirty()
        {
            if (IsActive()) s_Dirty.Add(this);
        }

        // No canvas scaling here, so points are already on pixels.
        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }
        public Rect GetPixelAdjustedRect() { return rectTransform.rect; }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_Enabled.Contains(this)) s_Enabled.Add(this);
            SetAllDirty();
        }
        protected override void OnDisable()
        {
            s_Enabled.Remove(this);
            s_Dirty.Remove(this);
            base.OnDisable();
        }

        protected virtual void UpdateGeometry()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            meshVertices = new List<UIVertex>(vh.verts);
            meshIndices = new List<int>(vh.indices);
            m_BuiltSize = rectTransform.rect.size;
        }

        // A plain quad over the rect in the graphic's color.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            var r = GetPixelAdjustedRect();
            vh.Clear();
            AddQuad(vh, r, new Rect(0, 0, 1, 1), color);
        }

        internal static void AddQuad(VertexHelper vh, Rect r, Rect uv, Color32 c)
        {
            int s = vh.currentVertCount;
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(uv.xMin, uv.yMin));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(uv.xMin, uv.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(uv.xMax, uv.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(uv.xMax, uv.yMin));
            vh.AddTriangle(s, s + 1, s + 2);
            vh.AddTriangle(s + 2, s + 3, s);
        }

        // Layout first (content size fitters), then every dirty graphic that is still active.
        static void RebuildDirty()
        {
            ContentSizeFitter.FitAll();
            foreach (var g in s_Enabled.ToArray())
                if (g != null && g.rectTransform != null && g.rectTransform.rect.size != g.m_BuiltSize) s_Dirty.Add(g);
            var dirty = s_Dirty;
            s_Dirty = new HashSet<Graphic>();
            foreach (var g in dirty)
            {
                if (g == null || !g.IsActive()) continue;
                try { g.UpdateGeometry(); } catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
