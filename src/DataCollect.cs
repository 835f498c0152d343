/*
 * Sends signed analytics and builds request signatures. Collect adds a timestamp, the device and
 * channel IDs, a fixed payid of "0" and an MD5 signature to the caller's key/value strings.
 * CollectRaw then turns the list into a query string on the Setting.setting.dataCollect URL
 * through DataToUrl and passes it to Util.Tool.HttpRes. GenFeedBackKey signs feedback with the
 * same key but joins the parts in a different order.
 */
using System;
using System.Collections.Generic;

using System.Text;
using Config;
using UnityEngine;


/// <summary>
/// 数据统计
/// </summary>
public class DataCollect
{
    /// <summary>
    /// 设备ID获取
    /// </summary>
    public static string DID = UnityEngine.SystemInfo.deviceUniqueIdentifier;

    /// <summary>
    /// 渠道号获取
    /// </summary>
    public static string CID = Setting.setting.channelId.ToString();

    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="ts">传入时间戳</param>
    /// <returns>返回加密过之后的签名</returns>
    public static string GenKey(string ts)
    {
        string key = "YOUR_SIGNING_KEY";
        // The signature is the MD5 of device ID, key and timestamp joined in that order, so a
        // checker must join them the same way.
        return FileUtils.getInstance().GenMd5(DID + key + ts);
    }

    public static void Collect(params string[] data)
    {
        // This is UTC ticks (100-nanosecond units from year 1), not Unix time.
        string ts = DateTime.UtcNow.Ticks.ToString();
        string sign = DataCollect.GenKey(ts);
        List<string> collectParams = new List<string>();
        // Caller data must come in key/value pairs, so there must be an even number of strings;
        // otherwise every name added below lands in a value position.
        collectParams.AddRange(data);
        collectParams.Add("ts");
        collectParams.Add(ts);
        collectParams.Add("did");
        collectParams.Add(DataCollect.DID);
        collectParams.Add("cid");
        collectParams.Add(DataCollect.CID);
        collectParams.Add("payid");
        collectParams.Add("0");
        collectParams.Add("sign");
        collectParams.Add(sign);
        DataCollect.CollectRaw(collectParams.ToArray());
    }

    public static void CollectRaw(params string[] data)
    {
        Util.Tool.HttpRes(DataToUrl(Setting.setting.dataCollect, data), null);
    }

    public static string DataToUrl(string url, params string[] data)
    {
        bool first = true;
        int last = data.Length - 1;
        StringBuilder dataUrl = new StringBuilder(url);
        for (int i = 0; i < data.Length; i += 2)
        {
            // A trailing key with no value is dropped, e.g. ["a","1","b"] gives url?a=1.
            if (i + 1 > last)
            {
                break;
            }
            if (first)
            {
                // The first pair opens the query with '?' and later pairs use '&'; with empty data
                // the URL is returned unchanged.
                dataUrl.Append('?');
                first = false;
            }
            else
            {
                dataUrl.Append('&');
            }
            // Both key and value are percent-encoded, e.g. "a b" becomes "a%20b".
            dataUrl.Append(Uri.EscapeDataString(data[i]) + "=" + Uri.EscapeDataString(data[i + 1]));
        }
        return dataUrl.ToString();
    }

    /// <summary>
    /// 反馈签名
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GenFeedBackKey(string uid,string time)
    {
        string key = "YOUR_SIGNING_KEY";
        // ClientVersion is empty until it is set, so a signature made before then leaves out the
        // version.
        return FileUtils.getInstance().GenMd5(AppConfig.ClientVersion+time+uid+key);
    }
}
