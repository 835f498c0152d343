/*
 * Update prompt page. Refresh takes an UpdateInfo, shows its text and compares the current version
 * with the minimum. Below the minimum, a cancel button closes the prompt and quits the
 * application; otherwise a later button closes it and runs the OnLater callback. The update button
 * opens the download link with signed query parameters and leaves the prompt open.
 */
using System;
using System.Collections.Generic;
using Client.UIFramework.UI;
using Logic.Net.Handler;
using Util;
using PureMVC.Patterns;
using UnityEngine.UI;

public class UIUpdate : Page
{
    public UIUpdate() : base(UIType.PopUp, UIMode.DoNothing, UICollider.Normal)
    {
        name = GetType().ToString();
        uiPath = "ui/dialog/ui_update_tip";
    }

    private Text updateText;
    private Button laterBtn;
    private Button updateBtn;
    private Button cancelBtn;

    Action OnLater;
    UpdateInfo passData;

    public override void Awake(UnityEngine.GameObject go)
    {
        updateText = Get<Text>("updateText");
        laterBtn = Get<Button>("laterBtn");
        updateBtn = Get<Button>("updateBtn");
        cancelBtn = Get<Button>("cancelBtn");
    }

    public void OnDownload()
    {
        // The UTC tick count serves both as the timestamp and as the input that DataCollect.GenKey
        // turns into the sign value.
        string ts = DateTime.UtcNow.Ticks.ToString();
        string sign = DataCollect.GenKey(ts);
        // The list alternates keys and values (ts, did, cid and sign, each followed by its value)
        // and goes to DataToUrl with the download link from Setting.
        List<string> pairs = new List<string>();
        pairs.Add("ts");
        pairs.Add(ts);
        pairs.Add("did");
        pairs.Add(DataCollect.DID);
        pairs.Add("cid");
        pairs.Add(DataCollect.CID);
        pairs.Add("sign");
        pairs.Add(sign);
        string url = DataCollect.DataToUrl(Setting.setting.downloadLink, pairs.ToArray());
        UnityEngine.Application.OpenURL(url);
    }

    public void OnCancel()
    {
        UnityEngine.Application.Quit();
    }

    public override bool OnClick(Button btn, string name)
    {
        switch (name)
        {
            case "closeBtn":
                ClosePage(this);
                break;

            case "laterBtn":
                ClosePage(this);
                if (OnLater != null)
                {
                    OnLater();
                }
                break;

            case "updateBtn":
                OnDownload();
                break;

            case "cancelBtn":
                ClosePage(this);
                OnCancel();
                break;

        }
        return true;
    }

    public override void Refresh()
    {
        passData = GetMsg(data);
        SetMsg(passData);
    }

    private UpdateInfo GetMsg(object data)
    {
        // A direct cast, so data of any other type makes Refresh throw.
        return (UpdateInfo) data;
    }

    private void SetMsg(UpdateInfo msg)
    {
        updateText.text = msg.updateText;
        OnLater = msg.OnLater;
        if (IsLowerThanMinVersion(msg.curVersion, msg.minVersion))
        {
            laterBtn.gameObject.SetActive(false);
            cancelBtn.gameObject.SetActive(true);
        }
        else
        {
            laterBtn.gameObject.SetActive(true);
            cancelBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Compares the dot-separated numeric parts from left to right and stops at the first
    /// difference: 1.2.3 against a minimum of 1.3.0 gives true at the second part, and equal
    /// versions give false. Different part counts throw, and a non-numeric part makes int.Parse
    /// throw.
    /// </summary>
    bool IsLowerThanMinVersion(string curVersion, string minVersion)
    {
        var curVersionArray = curVersion.Split('.');
        var minVersionArray = minVersion.Split('.');
        if (curVersionArray.Length != minVersionArray.Length)
        {
            throw new Exception("version format error!");
        }
        for (int i = 0; i < curVersionArray.Length; i++)
        {
            int cur = int.Parse(curVersionArray[i]);
            int min = int.Parse(minVersionArray[i]);
            if (min > cur)
            {
                return true;
            }
            if (cur > min)
            {
                return false;
            }
        }
        return false;
    }
}
