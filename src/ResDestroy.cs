/*
 * Tags an instantiated object with its bundle name so that destroying the object removes that
 * bundle through AssetBundleMgr.
 */
using Util;
using UnityEngine;

public class ResDestroy : MonoBehaviour
{
    public string m_abName;

    public static void Add(GameObject go, string name)
    {
        var res = go.AddComponent<ResDestroy>();
        res.m_abName = name;
    }

    private void OnDestroy()
    {
        if (string.IsNullOrEmpty(m_abName))
            return;
        AssetBundleMgr.Instance.Remove(m_abName);
    }
}
