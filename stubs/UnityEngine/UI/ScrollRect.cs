// Stand-in for Unity's UI API (engine not available here): ScrollRect and ContentSizeFitter.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // onValueChanged gets the normalized scroll position (where the content sits in the viewport)
    // at the frame's LateUpdate when the content was moved or resized.
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        /// <summary>
        /// This stub handles no drag or scroll-wheel input, unlike Unity's ScrollRect, so the
        /// content moves only when code moves it.
        /// </summary>
        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        [NonSerialized] Vector2 m_PrevPosition, m_PrevSize;
        [NonSerialized] bool m_HasPrev;

        public RectTransform content { get { return m_Content; } set { m_Content = value; m_HasPrev = false; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } }

        RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        // Per axis: 0 when the content's left (bottom) edge is at the view's, 1 when its right (top) edge is.
        public Vector2 normalizedPosition
        {
            // Read-only in this stub, unlike Unity's ScrollRect, whose normalizedPosition setter
            // also moves the content.
            get
            {
                var c = new Vector3[4];
                m_Content.GetWorldCorners(c);
                Vector2 min = viewRect.InverseTransformPoint(c[0]), max = min;
                for (int i = 1; i < 4; i++) { Vector2 p = viewRect.InverseTransformPoint(c[i]); min = Vector2.Min(min, p); max = Vector2.Max(max, p); }
                Rect v = viewRect.rect;
                var n = Vector2.zero;
                for (int a = 0; a < 2; a++)
                {
                    float hidden = max[a] - min[a] - v.size[a];
                    n[a] = hidden <= 0 ? (v.min[a] > min[a] ? 1 : 0) : (v.min[a] - min[a]) / hidden;
                }
                return n;
            }
        }

        void CheckChanged()
        {
            if (m_Content == null) return;
            Vector2 p = m_Content.anchoredPosition, s = m_Content.rect.size;
            if (!m_HasPrev) { m_HasPrev = true; m_PrevPosition = p; m_PrevSize = s; return; }
            if (p == m_PrevPosition && s == m_PrevSize) return;
            m_PrevPosition = p; m_PrevSize = s;
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        protected override void OnEnable() { base.OnEnable(); m_HasPrev = false; CheckChanged(); }
        protected virtual void LateUpdate() { CheckChanged(); }
    }

    // Sizes its rect to the preferred size of the layout elements (Text, Image) on the same object,
    // in the layout pass of each frame (before graphics rebuild).
    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        /// <summary>
        /// This stub has no MinSize mode, unlike Unity's ContentSizeFitter, which offers MinSize as
        /// well.
        /// </summary>
        public enum FitMode { Unconstrained, PreferredSize }

        static readonly List<ContentSizeFitter> s_Enabled = new List<ContentSizeFitter>();

        [SerializeField] FitMode m_HorizontalFit;
        [SerializeField] FitMode m_VerticalFit;
        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }
        public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; } }

        protected override void OnEnable() { base.OnEnable(); if (!s_Enabled.Contains(this)) s_Enabled.Add(this); }
        protected override void OnDisable() { s_Enabled.Remove(this); base.OnDisable(); }

        internal static void FitAll()
        {
            foreach (var f in s_Enabled.ToArray())
                if (f != null && f.IsActive()) f.Fit();
        }

        void Fit()
        {
            var rt = transform as RectTransform;
            if (rt == null) return;
            FitAxis(rt, 0, m_HorizontalFit);
            FitAxis(rt, 1, m_VerticalFit);
        }

        void FitAxis(RectTransform rt, int axis, FitMode mode)
        {
            if (mode == FitMode.Unconstrained) return;
            float size = 0;
            foreach (var e in GetComponents<ILayoutElement>())
                if (!(e is Behaviour b) || b.isActiveAndEnabled) size = Mathf.Max(size, axis == 0 ? e.preferredWidth : e.preferredHeight);
            if (rt.rect.size[axis] != size) rt.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
        }
    }
}
