/*
 * Lazily loads one shared EmojiData asset from an asset bundle, points its material at the shader
 * found by name, and keeps the bundle so Clear can unload it.
 */
using UnityEngine;
using UI;

public class EmojiData : ScriptableObject
{
    public TextAsset mEmojiData;
    public Material mMaterial = null;
    public Shader mShader;

    private static EmojiData _ins;
    private AssetBundle ab;

    public static EmojiData Instance 
    {
        get
        {
            if (_ins)
            {
                return _ins;
            }
            AssetBundle assetBundle = FileUtils.getInstance().getAssetBundle("emoji/emojidata.asset");
            // If the bundle is missing, the getter returns null and tries again on the next
            // access.
            if (assetBundle)
            {
                _ins = assetBundle.LoadAsset<EmojiData>("emojidata.asset");

                _ins.ab = assetBundle;
                _ins.mMaterial.shader = Shader.Find(_ins.mShader.name);
            }
            return _ins;
        }
    }

    public static void Clear()
    {
        if (_ins)
        {
            // Unload(false) releases only the bundle; assets already loaded from it stay usable.
            _ins.ab.Unload(false);
            _ins = null;
        }
    }
}
