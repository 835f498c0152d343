using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an image from a local file or a web address on the RawImage beside it. A downloaded image
/// is saved as PNG at savePath when one is set.
/// </summary>
public class NetImage : MonoBehaviour
{
    public string savePath;

    private Texture2D m_texture;
    private Coroutine m_loading;

    public Texture2D texture
    {
        get { return m_texture; }
    }

    /// <summary>
    /// An empty value clears the image. A newer value replaces a download still under way.
    /// </summary>
    public string Url
    {
        set
        {
            if (m_loading != null)
            {
                StopCoroutine(m_loading);
                m_loading = null;
            }
            if (string.IsNullOrEmpty(value))
            {
                SetTexture(null);
            }
            else if (value.StartsWith("http://") || value.StartsWith("https://"))
            {
                m_loading = StartCoroutine(Download(value, savePath));
            }
            else
            {
                SetTexture(FileUtils.getInstance().getTexture2D(value));
            }
        }
    }

    IEnumerator Download(string url, string path)
    {
        WWW www = new WWW(url);
        yield return www;
        m_loading = null;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("NetImage " + url + " : " + www.error);
            yield break;
        }
        Texture2D tex = www.texture;
        if (tex != null && !string.IsNullOrEmpty(path))
        {
            FileUtils.getInstance().writeTexture2D(path, tex);
        }
        SetTexture(tex);
    }

    void SetTexture(Texture2D tex)
    {
        m_texture = tex;
        RawImage img = GetComponent<RawImage>();
        if (img)
        {
            img.texture = tex;
        }
    }
}
