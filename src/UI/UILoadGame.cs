using System;
using Client.UIFramework.UI;
using Logic.Net.Handler;
using Util;
using VersionCtrl;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// The loading page opened at start. It checks the client's version against the server's,
    /// offers the update when a new big version is out, and then starts the game's Lua.
    /// </summary>
    public class UILoadGame : Page
    {
        public UILoadGame() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
        {
            uiPath = "ui/loading/ui_loadgame";
        }

        /// <summary>
        /// The server's answer to the version request.
        /// </summary>
        class VersionInfo
        {
            public string version;
            public string minVersion;
            public string updateText;
        }

        private bool started;

        /// <summary>
        /// The check (or the game) starts once the page is shown, so that what the game shows
        /// stands over the loading page.
        /// </summary>
        public override void Active()
        {
            base.Active();
            if (started)
            {
                return;
            }
            started = true;
            if (Setting.setting.update)
            {
                Tool.HttpRes(Setting.setting.api + "/version", OnVersion);
            }
            else
            {
                StartGame();
            }
        }

        private void OnVersion(int code, string text)
        {
            if (code != 0)
            {
                Debug.LogError("version check failed: " + text);
                StartGame();
                return;
            }
            UpdateInfo info = null;
            try
            {
                var res = LitJson.JsonMapper.ToObject<VersionInfo>(text);
                var cur = new VersionNumber(Setting.setting.version);
                var latest = new VersionNumber(res.version);
                // Within the same big version the client goes on without asking.
                if (cur < latest && !VersionNumber.IsInBigVersion(cur, latest))
                {
                    info = new UpdateInfo();
                    info.updateText = res.updateText;
                    info.curVersion = Setting.setting.version;
                    // Without a minimum the client's own version is the minimum, so "later" stays.
                    info.minVersion = string.IsNullOrEmpty(res.minVersion) ? Setting.setting.version : res.minVersion;
                    info.OnLater = StartGame;
                }
            }
            catch (Exception e)
            {
                Debug.LogError("version check failed: " + e.Message);
            }

            if (info == null)
            {
                StartGame();
                return;
            }
            ShowPage(typeof(UIUpdate).ToString(), new UIUpdate(), info);
        }

        private void StartGame()
        {
            LuaMgr.LuaManager.getInstance().Init();
        }
    }
}
