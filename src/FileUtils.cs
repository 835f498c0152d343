using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// File access for code and Lua. Relative paths are looked up in the writable path first, then in
/// the search paths in the order they were added; written relative paths go under the writable
/// path.
/// </summary>
public class FileUtils
{
    private static FileUtils _instance;
    private List<string> searchPaths = new List<string>();

    public static FileUtils getInstance()
    {
        if (_instance == null)
        {
            _instance = new FileUtils();
        }
        return _instance;
    }

    public void addSearchPath(string path)
    {
        if (!string.IsNullOrEmpty(path) && !searchPaths.Contains(path))
        {
            searchPaths.Add(path);
        }
    }

    public string getWritablePath()
    {
        return Application.persistentDataPath;
    }

    /// <summary>
    /// An existing absolute path comes back as given; "" when the file is found nowhere.
    /// </summary>
    public string getFullPath(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return "";
        }
        if (Path.IsPathRooted(path))
        {
            return File.Exists(path) ? path : "";
        }
        string full = Path.Combine(getWritablePath(), path);
        if (File.Exists(full))
        {
            return full;
        }
        for (int i = 0; i < searchPaths.Count; i++)
        {
            full = Path.Combine(searchPaths[i], path);
            if (File.Exists(full))
            {
                return full;
            }
        }
        return "";
    }

    public bool isFileExist(string path)
    {
        return getFullPath(path) != "";
    }

    /// <summary>
    /// Empty when the file is missing.
    /// </summary>
    public string getString(string path)
    {
        string full = getFullPath(path);
        if (!File.Exists(full))
        {
            return string.Empty;
        }
        return File.ReadAllText(full, Encoding.UTF8);
    }

    /// <summary>
    /// Null when the file is missing.
    /// </summary>
    public byte[] getBytes(string path)
    {
        string full = getFullPath(path);
        if (!File.Exists(full))
        {
            return null;
        }
        return File.ReadAllBytes(full);
    }

    public void writeString(string path, string text)
    {
        writeFileWithCode(path, text, null);
    }

    public void writeBytes(string path, byte[] data)
    {
        path = WritePath(path);
        File.WriteAllBytes(path, data ?? new byte[0]);
    }

    /// <summary>
    /// code names the text encoding; null writes UTF-8 without a byte order mark.
    /// </summary>
    public void writeFileWithCode(string path, string text, string code)
    {
        Encoding encoding = code == null ? new UTF8Encoding(false) : Encoding.GetEncoding(code);
        path = WritePath(path);
        File.WriteAllText(path, text ?? string.Empty, encoding);
    }

    /// <summary>
    /// Makes the folders of the path; a relative path is placed under the writable path.
    /// </summary>
    string WritePath(string path)
    {
        if (!Path.IsPathRooted(path))
        {
            path = Path.Combine(getWritablePath(), path);
        }
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir))
        {
            Directory.CreateDirectory(dir);
        }
        return path;
    }

    public void removeFile(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    public void removeDirectory(string path)
    {
        if (Directory.Exists(path))
        {
            Directory.Delete(path, true);
        }
    }

    /// <summary>
    /// Lowercase hex MD5 of the UTF-8 text.
    /// </summary>
    public string GenMd5(string text)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty));
        return Convert.ToHexStringLower(hash);
    }

    /// <summary>
    /// Null when the file is missing or is not an image.
    /// </summary>
    public Texture2D getTexture2D(string path)
    {
        byte[] data = getBytes(path);
        if (data == null)
        {
            return null;
        }
        Texture2D t = new Texture2D(2, 2);
        if (!t.LoadImage(data))
        {
            UnityEngine.Object.DestroyImmediate(t);
            return null;
        }
        t.name = Path.GetFileNameWithoutExtension(path);
        return t;
    }

    /// <summary>
    /// Saves the texture as PNG.
    /// </summary>
    public void writeTexture2D(string path, Texture2D t)
    {
        writeBytes(path, t.EncodeToPNG());
    }

    public AssetBundle getAssetBundle(string path)
    {
        string full = getFullPath(path);
        if (!File.Exists(full))
        {
            return null;
        }
        return AssetBundle.LoadFromFile(full);
    }
}
