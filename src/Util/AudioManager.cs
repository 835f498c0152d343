/*
 * A lazily created singleton that loads audio clips from asset bundles obtained through
 * AssetBundleMgr and asks that manager to remove a bundle by path.
 */
using UnityEngine;

namespace Util
{
    public class AudioManager
    {
        private static AudioManager _ins;

        /// <summary>
        /// Because the constructor is protected, outside code can only reach the shared object
        /// through Instance.
        /// </summary>
        protected AudioManager()
        {
        }

        public static AudioManager Instance
        {
            get
            {
                if (_ins == null)
                {
                    _ins = new AudioManager();
                }
                return _ins;
            }
        }

        public AudioClip getClip(string ab_path, string clip_name)
        {
            // The bundle path is lowercased but clip_name is passed as given, and null comes back
            // when no bundle is returned.
            ab_path = ab_path.ToLower();
            var assetBundle = getAssetBundle(ab_path);
            if (assetBundle)
            {
                return assetBundle.LoadAsset<AudioClip>(clip_name);
            }
            return null;
        }


        private AssetBundle getAssetBundle(string ab_path)
        {
            return AssetBundleMgr.Instance.Add(ab_path);
        }


        public void remove(string ab_path)
        {
            AssetBundleMgr.Instance.Remove(ab_path, true);
        }
    }
}
