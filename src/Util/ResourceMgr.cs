/*
 * Acts as a singleton front for loading prefabs, textures and clips from bundles via
 * AssetBundleMgr, with a CacheGameObject holding instantiated objects for reuse. Each loaded
 * prefab instance gets a ResDestroy tag so destroying it removes its bundle. Clear drops the
 * singleton, and the next Instance call builds a new one with an empty cache.
 */
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;


namespace Util
{
    public class ResourceMgr
    {
        private static ResourceMgr _ins;
        private CacheGameObject cache;

        public static ResourceMgr Instance
        {
            get
            {
                if (_ins == null)
                {
                    _ins = new ResourceMgr();
                    _ins.cache = new CacheGameObject();
                }
                return _ins;
            }
        }

        public static void Clear()
        {
            _ins = null;
        }

        public void PreLoad(Action<int> cb, params string[] path)
        {
            AssetBundleMgr.Instance.PreLoad(path, cb, false);
        }

        public void PreLoadGameOjbect(Action<int> cb, params string[] path)
        {
            // In the editor with the debug setting on, nothing is preloaded and the callback
            // immediately receives the number of paths.
            if (Application.isEditor && Setting.setting.isDebug)
            {
                cb(path.Length);
                return;
            }

            AssetBundleMgr.Instance.PreLoad(path, cb, true);
        }

        public GameObject LoadGameObject(string path)
        {
            return LoadGameObject(path, false);
        }

        /// <summary>
        /// Appends ".prefab" when it is missing, so "ui/main" becomes "ui/main.prefab". Unless
        /// install is true, a cached object under that path is taken out and returned first;
        /// otherwise the lowercased path names the bundle and its file name names the asset to
        /// instantiate.
        /// </summary>
        public GameObject LoadGameObject(string path, bool install)
        {
            if (!path.EndsWith(".prefab"))
                path += ".prefab";

            GameObject go = null;
            if (!install)
            {
                go = cache.Get(path);
                if (go)
                {
                    return go;
                }
            }
            path = path.ToLower();
            AssetBundle ab = AssetBundleMgr.Instance.Add(path);
            if (ab)
            {
                var fileName = Path.GetFileName(path);
                go = ab.LoadAsset<GameObject>(fileName);
                GameObject res = Object.Instantiate(go);
                ResDestroy.Add(res, path);
                
                if (!install)
                {
                    // The new instance is also stored, so the next non-install load of this path
                    // returns this same object instead of a fresh copy.
                    cache.Add(path, res);
                }

                return res;
            }
            return null;
        }

        public Texture LoadTexture(string ab_path, string f_name)
        {
            var ab = AssetBundleMgr.Instance.Add(ab_path);
            if (ab)
            {
                return ab.LoadAsset<Texture>(f_name.ToLower());
            }
            return null;
        }

        public void CacheObject(string path, GameObject go)
        {
            // Deactivated before storing, so the object stays hidden while it is parked in the
            // cache.
            go.SetActive(false);
            cache.Add(path, go);
        }

        public void RemoveCache(string path, bool destroy)
        {
            cache.Remove(path, destroy);
        }

        public AudioClip LoadClip(string path)
        {
            path = path.ToLower();
            AssetBundle ab = AssetBundleMgr.Instance.Add(path);
            if (ab)
            {
                string fileName = Path.GetFileName(path);
                return ab.LoadAsset<AudioClip>(fileName);
            }
            return null;
        }
    }
}
