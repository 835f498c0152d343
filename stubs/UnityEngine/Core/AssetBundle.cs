// Stand-in for Unity's engine API (engine not available here): AssetBundle over the JSON bundle format (README, "Content formats").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        string m_Path;
        Dictionary<string, JsonElement> m_Assets;
        readonly Dictionary<string, Object> m_Cache = new Dictionary<string, Object>();

        public static AssetBundle LoadFromFile(string path)
        {
            string full = Path.GetFullPath(path);
            if (s_Loaded.Any(b => b.m_Path == full))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            try
            {
                // The file is parsed as JSON, not as Unity's binary bundle format, so a bundle
                // built by Unity fails here and gives null.
                using (var doc = JsonDocument.Parse(File.ReadAllText(full)))
                {
                    var ab = new AssetBundle { m_Path = full, name = Path.GetFileName(path) };
                    ab.m_Assets = doc.RootElement.EnumerateObject().ToDictionary(p => p.Name, p => p.Value.Clone());
                    s_Loaded.Add(ab);
                    return ab;
                }
            }
            catch (Exception e) when (e is IOException || e is JsonException || e is InvalidOperationException || e is UnauthorizedAccessException)
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
        }
        internal static void UnloadAll() { foreach (var b in s_Loaded.ToArray()) b.Unload(true); }

        // Exact name, then ignoring case, then the name without folder or extension.
        string Key(string n)
        {
            if (m_Destroyed || n == null) return null;
            if (m_Assets.ContainsKey(n)) return n;
            Func<string, string, bool> eq = (a, b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
            return m_Assets.Keys.FirstOrDefault(k => eq(k, n)) ?? m_Assets.Keys.FirstOrDefault(k => eq(Path.GetFileNameWithoutExtension(k), n) || eq(Path.GetFileName(k), n));
        }

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        // Loading twice gives the same object; a prefab is a template outside the scene.
        public Object LoadAsset(string name, Type type)
        {
            // A null name gives null in this stub, unlike Unity, which throws.
            var key = Key(name);
            if (key == null) return null;
            if (m_Cache.TryGetValue(key, out var o) && o)
            {
                if (type.IsInstanceOfType(o)) return o;
                if (o is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type) as Object;
            }
            o = BundleReader.Build(m_Assets[key], type, Path.GetFileNameWithoutExtension(key));
            if (o) m_Cache[key] = o is Component c ? c.gameObject : o;
            return o;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            s_Loaded.Remove(this);
            if (unloadAllLoadedObjects) foreach (var o in m_Cache.Values) Scene.DestroyNow(o);
            m_Cache.Clear();
            m_Destroyed = true;
        }
    }

    // Builds objects from bundle JSON: GameObject trees, ScriptableObjects and placeholder assets.
    internal static class BundleReader
    {
        static readonly object Later = new object();
        class Ctx { public GameObject root; public readonly List<Action> fixups = new List<Action>(); }

        internal static Object Build(JsonElement e, Type type, string assetName)
        {
            var ctx = new Ctx();
            Scene.buildingAsset++;
            try
            {
                if (type == typeof(Object))
                    type = e.ValueKind == JsonValueKind.Object && (Has(e, "components") || Has(e, "children")) ? typeof(GameObject) : typeof(TextAsset);
                Object o;
                if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                {
                    var pending = new List<(Component, JsonElement)>();
                    var go = BuildGameObject(e, ctx, null, assetName, pending);
                    foreach (var (c, j) in pending) Apply(c, j, ctx, "type");
                    o = type == typeof(GameObject) ? go : go.GetComponent(type) as Object;
                }
                else o = Asset(type, e, assetName, ctx);
                foreach (var f in ctx.fixups) f();
                return o;
            }
            finally { Scene.buildingAsset--; }
        }

        static bool Has(JsonElement e, string k) => e.ValueKind == JsonValueKind.Object && e.TryGetProperty(k, out _);
        static JsonElement Get(JsonElement e, string k) => e.ValueKind == JsonValueKind.Object && e.TryGetProperty(k, out var v) ? v : default;
        static string Str(JsonElement e, string k) { var v = Get(e, k); return v.ValueKind == JsonValueKind.String ? v.GetString() : null; }
        static int Int(JsonElement e, string k, int def) { var v = Get(e, k); return v.ValueKind == JsonValueKind.Number ? (int)v.GetDouble() : def; }

        static GameObject BuildGameObject(JsonElement e, Ctx ctx, Transform parent, string defName, List<(Component, JsonElement)> pending)
        {
            var go = new GameObject(Str(e, "name") ?? defName, typeof(RectTransform));
            go.m_Active = Get(e, "active").ValueKind != JsonValueKind.False;
            go.layer = Int(e, "layer", 0);
            if (parent != null) { go.m_Transform.m_Parent = parent; parent.m_Children.Add(go.m_Transform); }
            ctx.root = ctx.root ?? go;
            if (Has(e, "components"))
                foreach (var c in Get(e, "components").EnumerateArray())
                {
                    var tn = Str(c, "type");
                    var t = tn == null ? null : Scene.FindType(tn);
                    if (t == null || !typeof(Component).IsAssignableFrom(t)) Debug.LogError("Bundle: no component type '" + tn + "' (" + go.name + ")");
                    else pending.Add((go.AddComponent(t), c));
                }
            if (Has(e, "children"))
                foreach (var c in Get(e, "children").EnumerateArray()) BuildGameObject(c, ctx, go.m_Transform, "GameObject", pending);
            return go;
        }

        // Assets other than GameObjects: text, blank placeholders, materials, ScriptableObjects.
        static Object Asset(Type t, JsonElement e, string name, Ctx ctx)
        {
            name = Str(e, "name") ?? name;
            int w = Int(e, "width", 64), h = Int(e, "height", 64);
            Object o;
            if (t == typeof(TextAsset)) o = new TextAsset(e.ValueKind == JsonValueKind.String ? e.GetString() : Str(e, "text"));
            else if (t == typeof(Texture2D) || t == typeof(Texture)) o = new Texture2D(w, h);
            else if (t == typeof(Sprite)) o = Sprite.Create(new Texture2D(w, h) { name = name }, new Rect(0, 0, w, h), default, 100);
            else if (t == typeof(AudioClip)) o = new AudioClip { length = Get(e, "length").ValueKind == JsonValueKind.Number ? (float)Get(e, "length").GetDouble() : 1 };
            else if (t == typeof(Shader)) o = new Shader();
            else if (t == typeof(Material)) o = new Material(Shader.Find(Str(e, "shader") ?? name));
            else if (t == typeof(Font)) o = new Font();
            else if (typeof(ScriptableObject).IsAssignableFrom(t) && !t.IsAbstract)
            {
                o = ScriptableObject.CreateInstance(t);
                if (e.ValueKind == JsonValueKind.Object) Apply(o, e, ctx, "name");
            }
            else { Debug.LogError("Bundle: can't make a " + t.Name + " named " + name); return null; }
            o.name = name;
            return o;
        }

        // Every key: a field (any access) or settable property of the target, searched up its base types.
        static void Apply(object target, JsonElement e, Ctx ctx, string skip)
        {
            const BindingFlags bf = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var p in e.EnumerateObject())
            {
                if (p.Name == skip) continue;
                FieldInfo f = null; PropertyInfo pr = null;
                for (var t = target.GetType(); t != null && f == null && pr == null; t = t.BaseType)
                    if ((f = t.GetField(p.Name, bf)) == null)
                        pr = t.GetProperties(bf).FirstOrDefault(x => x.Name == p.Name && x.CanWrite && x.GetIndexParameters().Length == 0);
                if (f == null && pr == null) { Debug.LogWarning("Bundle: " + target.GetType().Name + " has no member '" + p.Name + "'"); continue; }
                Action<object> set = v => { if (f != null) f.SetValue(target, v); else pr.SetValue(target, v); };
                try
                {
                    var val = Convert(p.Value, f?.FieldType ?? pr.PropertyType, ctx, set);
                    if (val != Later) set(val);
                }
                catch (Exception ex)
                {
                    Debug.LogError("Bundle: can't set " + target.GetType().Name + "." + p.Name + ": " + (ex.InnerException ?? ex).Message);
                }
            }
        }

        static object Convert(JsonElement v, Type t, Ctx ctx, Action<object> late)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (v.ValueKind == JsonValueKind.String && v.GetString().StartsWith("@"))
                {
                    var s = v.GetString();
                    ctx.fixups.Add(() => late(Resolve(s, t, ctx)));
                    return Later;
                }
                return Asset(t == typeof(Texture) ? typeof(Texture2D) : t == typeof(Object) ? typeof(TextAsset) : t, v, v.ValueKind == JsonValueKind.String ? v.GetString() : "", ctx);
            }
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.String ? bool.Parse(v.GetString()) : v.GetBoolean();
            if (t.IsPrimitive)
                return System.Convert.ChangeType(v.ValueKind == JsonValueKind.String ? (object)v.GetString() : v.TryGetInt64(out var l) ? (object)l : v.GetDouble(), t, CultureInfo.InvariantCulture);
            if (v.ValueKind == JsonValueKind.Array)
            {
                var a = v.EnumerateArray().Select(x => x.ValueKind == JsonValueKind.Number ? (float)x.GetDouble() : 0).Concat(new float[4]).ToArray();
                if (t == typeof(Vector2)) return new Vector2(a[0], a[1]);
                if (t == typeof(Vector3)) return new Vector3(a[0], a[1], a[2]);
                if (t == typeof(Rect)) return new Rect(a[0], a[1], a[2], a[3]);
                if (t == typeof(Color)) return new Color(a[0], a[1], a[2], v.GetArrayLength() > 3 ? a[3] : 1);
                if (t == typeof(Quaternion)) return Quaternion.Euler(a[0], a[1], a[2]);
                var et = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
                if (et != null)
                {
                    var items = v.EnumerateArray().ToArray();
                    IList list = t.IsArray ? Array.CreateInstance(et, items.Length) : (IList)Activator.CreateInstance(t);
                    for (int i = 0; i < items.Length; i++)
                    {
                        int k = i;
                        if (!t.IsArray) list.Add(et.IsValueType ? Activator.CreateInstance(et) : null);
                        var x = Convert(items[i], et, ctx, o => list[k] = o);
                        if (x != Later) list[i] = x;
                    }
                    return list;
                }
            }
            if (v.ValueKind == JsonValueKind.Object && !t.IsAbstract && !t.IsInterface)
            {
                var o = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                Apply(o, v, ctx, null);
                return o;
            }
            return JsonSerializer.Deserialize(v.GetRawText(), t);
        }

        // "@" the root, "@a/b" the object at a/b under it, "@a/b:Type" a component on that object.
        static object Resolve(string s, Type t, Ctx ctx)
        {
            if (ctx.root == null) return null;
            int colon = s.IndexOf(':');
            string path = colon < 0 ? s.Substring(1) : s.Substring(1, colon - 1), comp = colon < 0 ? null : s.Substring(colon + 1);
            var tr = path.Length == 0 ? ctx.root.m_Transform : ctx.root.m_Transform.Find(path);
            if (tr == null) { Debug.LogWarning("Bundle: no object at '" + s + "' in " + ctx.root.name); return null; }
            Object o = comp != null ? tr.gameObject.GetComponent(comp) : t.IsAssignableFrom(typeof(GameObject)) ? tr.gameObject : tr.gameObject.GetComponent(t);
            if (o is Component c && !t.IsInstanceOfType(o) && t.IsAssignableFrom(typeof(GameObject))) o = c.gameObject;
            return o != null && t.IsInstanceOfType(o) ? o : null;
        }
    }
}
