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

    // The vertices of the quads added, four corners each (triangles 0-1-2 and 2-3-0).
    public class VertexHelper
    {
        internal readonly List<UIVertex> verts = new List<UIVertex>();
        public void Clear() { verts.Clear(); }
        public void AddUIVertexQuad(UIVertex[] quad) { verts.AddRange(quad); }
    }

    // A graphic made dirty (by a change, by being enabled, or by its rect changing size) is rebuilt
    // once, at the next EngineHost frame: OnPopulateMesh fills a new VertexHelper and the result is
    // kept in meshVertices.
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        static HashSet<Graphic> s_Dirty = new HashSet<Graphic>();
        static readonly List<Graphic> s_Enabled = new List<Graphic>();

        static Graphic() { EngineHost.OnFrame += RebuildDirty; }

        [SerializeField] Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        [NonSerialized] public List<UIVertex> meshVertices = new List<UIVertex>();
        [NonSerialized] Vector2 m_BuiltSize;

        public Color color
        {
            get { return m_Color; }
            set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); }
        }
        public bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public Material material { get { return m_Material; } set { m_Material = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public void SetVerticesDirty()
        {
            if (IsActive()) s_Dirty.Add(this);
        }

        // No canvas scaling here, so points are already on pixels.
        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_Enabled.Contains(this)) s_Enabled.Add(this);
            SetVerticesDirty();
        }
        protected override void OnDisable()
        {
            s_Enabled.Remove(this);
            s_Dirty.Remove(this);
            base.OnDisable();
        }

        // A plain quad over the rect in the graphic's color.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            AddQuad(vh, rectTransform.rect, new Rect(0, 0, 1, 1), color);
        }

        internal static void AddQuad(VertexHelper vh, Rect r, Rect uv, Color32 c)
        {
            vh.AddUIVertexQuad(new[] {
                new UIVertex { position = new Vector3(r.xMin, r.yMin), color = c, uv0 = new Vector2(uv.xMin, uv.yMin) },
                new UIVertex { position = new Vector3(r.xMin, r.yMax), color = c, uv0 = new Vector2(uv.xMin, uv.yMax) },
                new UIVertex { position = new Vector3(r.xMax, r.yMax), color = c, uv0 = new Vector2(uv.xMax, uv.yMax) },
                new UIVertex { position = new Vector3(r.xMax, r.yMin), color = c, uv0 = new Vector2(uv.xMax, uv.yMin) } });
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
                try
                {
                    var vh = new VertexHelper();
                    g.OnPopulateMesh(vh);
                    g.meshVertices = vh.verts;
                    g.m_BuiltSize = g.rectTransform.rect.size;
                }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
