// Stand-in for Unity's engine API (engine not available here): Instantiate's deep copy of serialized state.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.m_GameObject;
            if (srcGo == null) return original.CopyAsset();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            Scene.suspend++;
            try
            {
                copy = CopyTree(srcGo, map);
                foreach (var kv in map.ToArray()) if (kv.Key is Component c) CopyFields(c, kv.Value, map, 0);
                copy.name = srcGo.name + "(Clone)";
            }
            finally { Scene.suspend--; }
            Scene.RefreshTree(copy);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.m_Transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.m_IsAsset = false; go.m_Active = src.m_Active; go.layer = src.layer;
            map[src] = go; map[src.m_Transform] = go.m_Transform;
            foreach (var c in src.Live)
            {
                if (c is Transform) continue;
                var d = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(d);
                map[c] = d;
            }
            foreach (var ch in src.m_Transform.m_Children)
            {
                if (ch.m_Destroyed) continue;
                var cc = CopyTree(ch.m_GameObject, map);
                cc.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        internal static bool Serialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!Serialized(f)) continue;
                    if (CloneValue(f.GetValue(src), f.FieldType, map, depth, out var v)) f.SetValue(dst, v);
                }
        }

        static bool CloneValue(object v, Type ft, Dictionary<object, object> map, int depth, out object result)
        {
            result = v;
            // A null field of a custom serializable class stays null in the copy here, while
            // Unity's serializer gives the clone a new instance of that class.
            if (v == null) return !typeof(Delegate).IsAssignableFrom(ft);
            var t = v.GetType();
            if (v is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
            if (t.IsValueType || v is string) return true;
            if (depth > 10 || v is Delegate) return false;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) if (CloneValue(a.GetValue(i), t.GetElementType(), map, depth + 1, out var e)) na.SetValue(e, i);
                result = na; return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                var et = t.GetGenericArguments()[0];
                foreach (var x in (IList)v) nl.Add(CloneValue(x, et, map, depth + 1, out var e) ? e : (et.IsValueType ? Activator.CreateInstance(et) : null));
                result = nl; return true;
            }
            if ((t.Attributes & TypeAttributes.Serializable) != 0 && !(t.Namespace ?? "").StartsWith("System"))
            {
                object n;
                try { n = Activator.CreateInstance(t, true); }
                catch (MissingMethodException) { n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
                CopyFields(v, n, map, depth + 1);
                result = n; return true;
            }
            return false;
        }
    }
}
