using System;
using System.Collections.Generic;
using UnityEngine;

namespace Util
{
    /// <summary>
    /// Keeps each bundle loaded once by its path and counts its uses. Add counts a use, Remove
    /// drops one and unloads the bundle when none is left. PreLoad loads without counting a use,
    /// so UnloadUnusedAssets unloads preloaded bundles nothing has taken.
    /// </summary>
    public class AssetBundleMgr
    {
        private static AssetBundleMgr _ins;

        private class Entry
        {
            public AssetBundle bundle;
            public int uses;
        }

        private Dictionary<string, Entry> bundles = new Dictionary<string, Entry>();

        public static AssetBundleMgr Instance
        {
            get
            {
                if (_ins == null)
                {
                    _ins = new AssetBundleMgr();
                }
                return _ins;
            }
        }

        /// <summary>
        /// Unloads every held bundle (loaded assets stay) and forgets the instance.
        /// </summary>
        public static void Clear()
        {
            if (_ins == null)
            {
                return;
            }
            foreach (var e in _ins.bundles.Values)
            {
                if (e.bundle)
                {
                    e.bundle.Unload(false);
                }
            }
            _ins.bundles.Clear();
            _ins = null;
        }

        /// <summary>
        /// Null when the bundle cannot be loaded; then no use is counted.
        /// </summary>
        public AssetBundle Add(string path)
        {
            Entry e = Load(path);
            if (e == null)
            {
                return null;
            }
            e.uses++;
            return e.bundle;
        }

        private Entry Load(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            Entry e;
            if (bundles.TryGetValue(path, out e))
            {
                if (e.bundle)
                {
                    return e;
                }
                bundles.Remove(path);
            }
            AssetBundle ab = FileUtils.getInstance().getAssetBundle(path);
            if (!ab)
            {
                return null;
            }
            e = new Entry { bundle = ab };
            bundles.Add(path, e);
            return e;
        }

        public void Remove(string path)
        {
            Entry e;
            if (string.IsNullOrEmpty(path) || !bundles.TryGetValue(path, out e))
            {
                return;
            }
            e.uses--;
            if (e.uses <= 0)
            {
                Remove(path, false);
            }
        }

        /// <summary>
        /// Unloads the bundle now, whatever its uses; unloadAllLoadedObjects also unloads the
        /// assets taken from it.
        /// </summary>
        public void Remove(string path, bool unloadAllLoadedObjects)
        {
            Entry e;
            if (string.IsNullOrEmpty(path) || !bundles.TryGetValue(path, out e))
            {
                return;
            }
            bundles.Remove(path);
            if (e.bundle)
            {
                e.bundle.Unload(unloadAllLoadedObjects);
            }
        }

        /// <summary>
        /// Loads each path; prefab paths are formed as ResourceMgr.LoadGameObject forms them. After
        /// each path cb gets the count loaded so far, so a path that fails keeps it below
        /// paths.Length.
        /// </summary>
        public void PreLoad(string[] paths, Action<int> cb, bool isGameObject)
        {
            int loaded = 0;
            for (int i = 0; i < paths.Length; i++)
            {
                string path = paths[i];
                if (isGameObject)
                {
                    if (!path.EndsWith(".prefab"))
                        path += ".prefab";
                    path = path.ToLower();
                }
                if (Load(path) != null)
                {
                    loaded++;
                }
                else
                {
                    Debug.LogError("AssetBundleMgr.PreLoad can't load " + path);
                }
                if (cb != null)
                {
                    cb(loaded);
                }
            }
        }

        public void UnloadUnusedAssets()
        {
            var unused = new List<string>();
            foreach (var kv in bundles)
            {
                if (kv.Value.uses <= 0)
                {
                    unused.Add(kv.Key);
                }
            }
            for (int i = 0; i < unused.Count; i++)
            {
                Remove(unused[i], false);
            }
        }
    }
}
