using System.Collections.Generic;
using UnityEngine;

namespace Util
{
    /// <summary>
    /// Takes sprites from bundles got through AssetBundleMgr. It holds one use of each bundle it
    /// has opened, and opens it again once it has been unloaded.
    /// </summary>
    public class SpriteManager
    {
        private static SpriteManager _ins;
        private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        public static SpriteManager Instance
        {
            get
            {
                if (_ins == null)
                {
                    _ins = new SpriteManager();
                }
                return _ins;
            }
        }

        /// <summary>
        /// The bundle path is lowercased, sp_name is used as given. Null when there is no such
        /// bundle or sprite.
        /// </summary>
        public Sprite GetSprite(string ab_path, string sp_name)
        {
            if (string.IsNullOrEmpty(ab_path) || string.IsNullOrEmpty(sp_name))
            {
                return null;
            }
            ab_path = ab_path.ToLower();
            AssetBundle ab;
            if (!bundles.TryGetValue(ab_path, out ab) || !ab)
            {
                ab = AssetBundleMgr.Instance.Add(ab_path);
                if (!ab)
                {
                    return null;
                }
                bundles[ab_path] = ab;
            }
            return ab.LoadAsset<Sprite>(sp_name);
        }
    }
}
