// Stand-in for DOTween's path tween (DOPath): moves a transform along its waypoints at an even speed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // The path starts at the transform's position when the tween starts (after its delay).
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration,
            PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            PathTweener t = new PathTweener(target, path, pathType, Math.Max(1, resolution));
            t.duration = duration;
            DOTween.Add(t);
            return t;
        }
    }

    sealed class PathTweener : Tweener
    {
        readonly Transform target;
        readonly Vector3[] waypoints;
        readonly PathType type;
        readonly int resolution;
        internal float lookAhead = -1;
        readonly List<Vector3> pts = new List<Vector3>(); // the path as a polyline
        float[] dist; // length along the polyline at each point

        internal PathTweener(Transform target, Vector3[] waypoints, PathType type, int resolution)
        {
            this.target = target; this.waypoints = waypoints ?? new Vector3[0];
            this.type = type; this.resolution = resolution;
        }

        internal override bool Alive() { return target != null; }

        internal override void Begin()
        {
            List<Vector3> c = new List<Vector3>(waypoints);
            if (c.Count == 0 || c[0] != target.position) c.Insert(0, target.position);
            pts.Add(c[0]);
            for (int i = 0; i + 1 < c.Count; i++)
            {
                if (type == PathType.Linear) { pts.Add(c[i + 1]); continue; }
                Vector3 p0 = c[Math.Max(i - 1, 0)], p1 = c[i], p2 = c[i + 1], p3 = c[Math.Min(i + 2, c.Count - 1)];
                for (int s = 1; s <= resolution; s++)
                {
                    float t = (float)s / resolution, t2 = t * t, t3 = t2 * t;
                    pts.Add((p1 * 2 + (p2 - p0) * t + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * t2 + (p1 * 3 - p0 - p2 * 3 + p3) * t3) * 0.5f);
                }
            }
            dist = new float[pts.Count];
            for (int i = 1; i < pts.Count; i++) dist[i] = dist[i - 1] + Vector3.Distance(pts[i - 1], pts[i]);
        }

        Vector3 At(float f)
        {
            int n = pts.Count;
            float d = Math.Clamp(f, 0, 1) * dist[n - 1];
            int i = 1;
            while (i < n - 1 && dist[i] < d) i++;
            if (n == 1 || dist[i] <= dist[i - 1]) return pts[Math.Min(i, n - 1)];
            return Vector3.Lerp(pts[i - 1], pts[i], (d - dist[i - 1]) / (dist[i] - dist[i - 1]));
        }

        // Looking ahead turns the object around Z so its X axis points ahead, as Sidescroller2D
        // does (the one mode the code looks ahead in).
        internal override void Apply(float f)
        {
            Vector3 pos = At(f);
            target.position = pos;
            if (lookAhead < 0) return;
            Vector3 d = At(f + lookAhead) - pos;
            if (d.sqrMagnitude < 1e-12f) return;
            target.eulerAngles = new Vector3(0, 0, (float)(Math.Atan2(d.y, d.x) * 180 / Math.PI));
        }
    }
}
