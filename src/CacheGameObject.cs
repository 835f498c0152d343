/*
 * Keeps GameObjects keyed by path so callers can park an object and later take it back; Get hands
 * the object over and drops it from the store, and Remove can also destroy it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CacheGameObject
{
    private Dictionary<string, GameObject> mDict = new Dictionary<string, GameObject>();

    /// <summary>
    /// An object already stored under the same path is replaced without being destroyed.
    /// </summary>
    public void Add(string path, GameObject go)
    {
        if (mDict.ContainsKey(path))
        {
            mDict[path] = go;
        }
        else
        {
            mDict.Add(path, go);
        }
    }

    public GameObject Get(string path)
    {
        path = path.ToLower();
        if (mDict.ContainsKey(path))
        {
            GameObject go = mDict[path];
            // Taking an entry removes it, so a second Get on the same path returns null until
            // something is added again.
            Remove(path, false);
            return go;
        }
        return null;
    }

    internal void Remove(string path, bool destroy)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        if (mDict.ContainsKey(path))
        {
            var go = mDict[path];
            if (go && destroy)
            {
                GameObject.Destroy(go);
            }
            mDict.Remove(path);
        }
    }

}
